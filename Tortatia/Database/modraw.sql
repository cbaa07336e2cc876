-- The projects of MoDraw, as Tortatia.MoMoney.MoProjectsDB, MoProjectLocksDB and MoMoneyDB read and
-- write them: one row per version of a project (its data is in the BigData store of the server's
-- data folder, under the row's ID), the templates, the lock each connected user holds, the
-- quotes of the sales system, and the freight requests. Loaded again on a loaded database, it
-- changes nothing.
CREATE DATABASE IF NOT EXISTS modraw;
USE modraw;

-- Only the current version has Archive = 0; a deleted project has Deleted = 1.
CREATE TABLE IF NOT EXISTS projects (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Dealer VARCHAR(64) NOT NULL,
  Project VARCHAR(255) NOT NULL,
  Country VARCHAR(10),
  Description VARCHAR(255),
  Created DATETIME,
  Ordered DATETIME,
  Shipped DATETIME,
  Discount FLOAT NOT NULL DEFAULT 0,
  ItemsPrice FLOAT NOT NULL DEFAULT 0,
  ListPrice FLOAT NOT NULL DEFAULT 0,
  Weight FLOAT NOT NULL DEFAULT 0,
  CustomerPrice FLOAT NOT NULL DEFAULT 0,
  `Lead` VARCHAR(64),
  Success INT NOT NULL DEFAULT 0,
  Market VARCHAR(16),
  Romeo BOOLEAN NOT NULL DEFAULT 0,
  Integra BOOLEAN NOT NULL DEFAULT 0,
  Modified DATETIME NOT NULL,
  Archive BOOLEAN NOT NULL DEFAULT 0,
  Deleted BOOLEAN NOT NULL DEFAULT 0,
  UserCommit VARCHAR(64),
  UserCreator VARCHAR(64),
  OriginalProject VARCHAR(255),
  Extra TEXT,
  QuoteName VARCHAR(32),
  Status INT NOT NULL DEFAULT 0,
  KEY (Dealer, Project)
);

CREATE TABLE IF NOT EXISTS templates (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Dealer VARCHAR(64) NOT NULL,
  Template VARCHAR(255) NOT NULL,
  Archive BOOLEAN NOT NULL DEFAULT 0,
  Deleted BOOLEAN NOT NULL DEFAULT 0,
  Data LONGBLOB
);

-- One row per connected user: the project they opened or saved last (none when Project is '').
CREATE TABLE IF NOT EXISTS projectlocks (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ConnectedUser VARCHAR(64) NOT NULL,
  `User` VARCHAR(64) NOT NULL DEFAULT '',
  Project VARCHAR(255) NOT NULL DEFAULT '',
  TimeStamp DATETIME NOT NULL,
  Opened BOOLEAN NOT NULL DEFAULT 0,
  Saved BOOLEAN NOT NULL DEFAULT 0
);

-- The quotes of the sales system (MoNet) with the follow-up that MoDraw records on them.
CREATE TABLE IF NOT EXISTS salesforce_quotes (
  quote_id VARCHAR(32) NOT NULL PRIMARY KEY,
  quote_name VARCHAR(32) NOT NULL,
  `user` VARCHAR(64) NOT NULL,
  project VARCHAR(255) NOT NULL,
  status VARCHAR(32),
  tech_user VARCHAR(64),
  tech_hours DOUBLE NOT NULL DEFAULT 0,
  reason VARCHAR(255),
  product_type VARCHAR(64),
  errors_count INT NOT NULL DEFAULT 0,
  errors TEXT,
  modified_bom BOOLEAN,
  product_list TEXT,
  product_line_list TEXT,
  orderentry_sentto BOOLEAN NOT NULL DEFAULT 0,
  orderentry_note TEXT,
  csr_note TEXT,
  tech_post_valid_checked BOOLEAN,
  tech_post_valid_by VARCHAR(64),
  tech_post_valid_date DATETIME
);

-- The freight requests that MoDraw sends, each kept as the JSON of its FreightRequest.
CREATE TABLE IF NOT EXISTS freight_requests (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  MoDrawUser VARCHAR(64) NOT NULL,
  CreationDate DATETIME NOT NULL,
  Request TEXT NOT NULL
);

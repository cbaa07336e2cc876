-- The users of MoDraw, as Tortatia.MoMoney.MoMoneyDB reads and writes them: the users, the
-- machines each one activated, whose projects each one may see, the countries, states and
-- discount bands, and the permissions of each user and each role. Loaded again on a loaded
-- database, it changes nothing.
CREATE DATABASE IF NOT EXISTS mousers;
USE mousers;

-- Password is compared as it is stored; SecretKeys holds keys of machines, one a line.
CREATE TABLE IF NOT EXISTS users (
  UserName VARCHAR(64) NOT NULL PRIMARY KEY,
  Password VARCHAR(128) NOT NULL,
  Name VARCHAR(128) NOT NULL DEFAULT '',
  EMail VARCHAR(128) NOT NULL DEFAULT '',
  `Group` VARCHAR(64) NOT NULL DEFAULT '',
  Country VARCHAR(10) NOT NULL DEFAULT '',
  State VARCHAR(10) NOT NULL DEFAULT '',
  DiscountGroup VARCHAR(32) NOT NULL DEFAULT '',
  Prefix VARCHAR(16) NOT NULL DEFAULT '',
  Features TEXT,
  SecretKeys TEXT,
  Activated BOOLEAN NOT NULL DEFAULT 0,
  IsAdmin BOOLEAN NOT NULL DEFAULT 0,
  AccessCountries BOOLEAN NOT NULL DEFAULT 0,
  UnlimitedCarriageLength BOOLEAN NOT NULL DEFAULT 0,
  GSA BOOLEAN NOT NULL DEFAULT 0,
  MoDraw BOOLEAN NOT NULL DEFAULT 0,
  MoManager BOOLEAN NOT NULL DEFAULT 0,
  MoPricing BOOLEAN NOT NULL DEFAULT 0,
  MoFreight BOOLEAN NOT NULL DEFAULT 0
);

-- A user sees the projects of the users of a group, or of one other user.
CREATE TABLE IF NOT EXISTS access (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `User` VARCHAR(64) NOT NULL,
  `Group` VARCHAR(64),
  OtherUser VARCHAR(64)
);

-- The machines (computer ids) on which a user activated MoDraw.
CREATE TABLE IF NOT EXISTS activations (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `user` VARCHAR(64) NOT NULL,
  computer_id VARCHAR(255) NOT NULL,
  activation_key VARCHAR(64) NOT NULL,
  description VARCHAR(255) NOT NULL DEFAULT '',
  last_access DATETIME,
  UNIQUE KEY (`user`, computer_id)
);

CREATE TABLE IF NOT EXISTS sessions (
  UserName VARCHAR(64) NOT NULL,
  UUID VARCHAR(64) NOT NULL,
  PRIMARY KEY (UserName, UUID)
);

CREATE TABLE IF NOT EXISTS countries (
  Code VARCHAR(10) NOT NULL PRIMARY KEY,
  Description VARCHAR(128) NOT NULL,
  Currency VARCHAR(3) NOT NULL,
  Discount VARCHAR(32) NOT NULL
);

CREATE TABLE IF NOT EXISTS states (
  Country VARCHAR(10) NOT NULL,
  Code VARCHAR(10) NOT NULL,
  Description VARCHAR(128) NOT NULL,
  Discount VARCHAR(32) NOT NULL,
  SeismicZone INT NOT NULL DEFAULT 0,
  PRIMARY KEY (Country, Code)
);

-- The discount bands (DiscountInfo).
CREATE TABLE IF NOT EXISTS discounts (
  Code VARCHAR(32) NOT NULL PRIMARY KEY,
  Description VARCHAR(128) NOT NULL,
  Currency VARCHAR(3) NOT NULL
);

CREATE TABLE IF NOT EXISTS permissions (
  `user` VARCHAR(64) NOT NULL,
  permission VARCHAR(64) NOT NULL,
  PRIMARY KEY (`user`, permission)
);

CREATE TABLE IF NOT EXISTS role_permissions (
  role VARCHAR(64) NOT NULL,
  permission VARCHAR(64) NOT NULL,
  PRIMARY KEY (role, permission)
);

CREATE OR REPLACE VIEW view_permissions AS SELECT `user`, permission FROM permissions;
CREATE OR REPLACE VIEW view_role_permissions AS SELECT role, permission FROM role_permissions;

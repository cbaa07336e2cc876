-- The products database of the MoClient service (Tortatia.MoMoney.Products.MoProductDB):
-- the tables and columns that its SQL and DTOs, Products.Factory, Generic, TelletraCarriageService
-- and the discount calculation read. Loaded again on a loaded database, it changes nothing.
CREATE DATABASE IF NOT EXISTS moproducts CHARACTER SET utf8mb4;
USE moproducts;

-- The generic products: Format is the pattern that a product name matches ({KEY:format} for each
-- value), Unit the UnitEnum of the price (0 Unit, 1 LinearFeet, 2 Surface, 3 Exact, 4 FirstBigger,
-- 5 Parent), Lookup the code whose pricing rows price it ("$": its own).
CREATE TABLE IF NOT EXISTS products (
  GenericNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Validated TINYINT(1) NOT NULL DEFAULT 1,
  Category VARCHAR(50) NOT NULL DEFAULT '',
  Code VARCHAR(50) NOT NULL DEFAULT '',
  Lookup VARCHAR(50) NOT NULL DEFAULT '',
  Format VARCHAR(255) NOT NULL DEFAULT '',
  Unit INT NOT NULL DEFAULT 0,
  Price DOUBLE NOT NULL DEFAULT 0,
  Weight DOUBLE NOT NULL DEFAULT 0,
  DescriptionEN VARCHAR(255) NOT NULL DEFAULT '',
  DescriptionFR VARCHAR(255) NOT NULL DEFAULT '',
  Resell TINYINT(1) NOT NULL DEFAULT 0,
  Type INT NOT NULL DEFAULT 0,
  Line VARCHAR(10) NOT NULL DEFAULT '',
  Markup DOUBLE NOT NULL DEFAULT 0,
  ExtraPrice DOUBLE NOT NULL DEFAULT 0,
  Discount DOUBLE NOT NULL DEFAULT 0,
  ExtensionFormat VARCHAR(50) NOT NULL DEFAULT '',
  ExtraPricing VARCHAR(255) NOT NULL DEFAULT '',
  Install VARCHAR(20) NOT NULL DEFAULT '',
  Painted TINYINT(1) NOT NULL DEFAULT 0,
  Labels VARCHAR(255) NOT NULL DEFAULT '',
  ConstraintH VARCHAR(50) NOT NULL DEFAULT '',
  ConstraintL VARCHAR(50) NOT NULL DEFAULT '',
  ConstraintP VARCHAR(50) NOT NULL DEFAULT '',
  Revision TINYINT(1) NOT NULL DEFAULT 0,
  InstFixe FLOAT NOT NULL DEFAULT 0,
  InstVariable FLOAT NOT NULL DEFAULT 0,
  MinimumH FLOAT NOT NULL DEFAULT 0,
  MaximumH FLOAT NOT NULL DEFAULT 0,
  MinimumL FLOAT NOT NULL DEFAULT 0,
  MaximumL FLOAT NOT NULL DEFAULT 0,
  MinimumP FLOAT NOT NULL DEFAULT 0,
  MaximumP FLOAT NOT NULL DEFAULT 0,
  SteelSurcharge TINYINT(1) NOT NULL DEFAULT 0,
  Product2Id VARCHAR(50) NOT NULL DEFAULT '',
  ProductType INT NOT NULL DEFAULT 0,
  PriceMultiplierType2 DOUBLE NOT NULL DEFAULT 1,
  InstallFormula VARCHAR(255) NOT NULL DEFAULT '0',
  ColorListId INT NOT NULL DEFAULT 0,
  DefaultColor VARCHAR(20) NOT NULL DEFAULT ''
);

-- Price tiers of a lookup code by size (H, L, P; -1 is any size), Unit as in products.
CREATE TABLE IF NOT EXISTS pricing (
  PricingNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(50) NOT NULL,
  DescriptionEN VARCHAR(255) NOT NULL DEFAULT '',
  DescriptionFR VARCHAR(255) NOT NULL DEFAULT '',
  H FLOAT NOT NULL DEFAULT -1,
  L FLOAT NOT NULL DEFAULT -1,
  P FLOAT NOT NULL DEFAULT -1,
  Price FLOAT NOT NULL DEFAULT 0,
  Weight FLOAT NOT NULL DEFAULT 0,
  Unit INT NOT NULL DEFAULT 0,
  ProductType INT NOT NULL DEFAULT 0
);

-- The index codes of a product's extension values.
CREATE TABLE IF NOT EXISTS extensions (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(50) NOT NULL,
  Extension VARCHAR(100) NOT NULL,
  `Index` VARCHAR(20) NOT NULL
);

-- Named values (TAUX: the exchange rate of converted prices, in percent).
CREATE TABLE IF NOT EXISTS Parameters (
  Name VARCHAR(50) NOT NULL PRIMARY KEY,
  Value DOUBLE NOT NULL
);

-- Install times by install code (Factory.GetInstallTime): UniteInst tells how Inst_h counts.
CREATE TABLE IF NOT EXISTS install (
  Install VARCHAR(20) NOT NULL PRIMARY KEY,
  UniteInst VARCHAR(10) NOT NULL DEFAULT 'H',
  Ordre INT NOT NULL DEFAULT 0,
  InstBase FLOAT NOT NULL DEFAULT 0,
  Inst_h FLOAT NOT NULL DEFAULT 0,
  Dims VARCHAR(50) NOT NULL DEFAULT '',
  Description VARCHAR(255) NOT NULL DEFAULT '',
  Codes VARCHAR(255) NOT NULL DEFAULT ''
);

-- The names of the product lines that discounts are grouped by.
CREATE TABLE IF NOT EXISTS discounts (
  Code VARCHAR(20) NOT NULL PRIMARY KEY,
  Name VARCHAR(100) NOT NULL DEFAULT ''
);

-- Discount periods (no expiration: open) with their steel surcharge per pound.
CREATE TABLE IF NOT EXISTS Discount_Date (
  ID INT UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Expiration DATE NULL,
  SteelSurchargeCAD DOUBLE NOT NULL DEFAULT 0,
  SteelSurchargeUSD DOUBLE NOT NULL DEFAULT 0,
  SteelSurchargeEUR DOUBLE NOT NULL DEFAULT 0
);

-- Discount bands of a product line by volume (VolMax 0: no upper bound), in percent, one column
-- for each discount code of mousers.discounts (MoMoneyDB.GetDiscountInfos).
CREATE TABLE IF NOT EXISTS New_Discount (
  DateID INT UNSIGNED NOT NULL,
  Line VARCHAR(10) NOT NULL,
  VolMin DOUBLE NOT NULL DEFAULT 0,
  VolMax DOUBLE NOT NULL DEFAULT 0,
  CA_East DOUBLE NOT NULL DEFAULT 0,
  CA_Ontario DOUBLE NOT NULL DEFAULT 0,
  CA_West DOUBLE NOT NULL DEFAULT 0,
  CA_North DOUBLE NOT NULL DEFAULT 0,
  US_West DOUBLE NOT NULL DEFAULT 0,
  US_Mountain DOUBLE NOT NULL DEFAULT 0,
  US_Southwest DOUBLE NOT NULL DEFAULT 0,
  US_Midwest DOUBLE NOT NULL DEFAULT 0,
  US_Northeast DOUBLE NOT NULL DEFAULT 0,
  US_Southeast DOUBLE NOT NULL DEFAULT 0,
  US_Northwest DOUBLE NOT NULL DEFAULT 0,
  `IN` DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (DateID, Line, VolMin)
);

-- Colours (Name: the colour code of a material), and the lists that a product's ColorListId
-- names.
CREATE TABLE IF NOT EXISTS colors (
  Id INT NOT NULL PRIMARY KEY,
  Name VARCHAR(20) NOT NULL,
  DescriptionEN VARCHAR(100) NOT NULL DEFAULT '',
  DescriptionFR VARCHAR(100) NOT NULL DEFAULT '',
  Serie VARCHAR(20) NOT NULL DEFAULT 'Standard',
  Discontinued TINYINT(1) NOT NULL DEFAULT 0,
  DiscontinuedSince DATETIME NULL,
  Notes VARCHAR(255) NOT NULL DEFAULT '',
  Active TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS colorlists (
  Id INT NOT NULL PRIMARY KEY,
  Name VARCHAR(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS colorlistitems (
  Id INT NOT NULL PRIMARY KEY,
  ColorListId INT NOT NULL,
  ColorId INT NOT NULL
);

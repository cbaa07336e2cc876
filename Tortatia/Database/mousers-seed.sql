-- What a signed-in user needs in mousers: the countries, the discount bands and the product
-- permissions of the standard role (AMD) and of the administrators' role (RSM / ISC). The users
-- are added with `MoClientServer adduser`. Loaded again, it changes nothing.
USE mousers;

INSERT IGNORE INTO countries (Code, Description, Currency, Discount) VALUES
  ('CA', 'Canada', 'CAD', 'CA_East'),
  ('US', 'United States', 'USD', 'US_Northeast');

INSERT IGNORE INTO discounts (Code, Description, Currency) VALUES
  ('CA_East', 'Canada East', 'CAD'),
  ('CA_Ontario', 'Canada Ontario', 'CAD'),
  ('CA_West', 'Canada West', 'CAD'),
  ('CA_North', 'Canada North', 'CAD'),
  ('US_West', 'US West', 'USD'),
  ('US_Mountain', 'US Mountain', 'USD'),
  ('US_Southwest', 'US Southwest', 'USD'),
  ('US_Midwest', 'US Midwest', 'USD'),
  ('US_Northeast', 'US Northeast', 'USD'),
  ('US_Southeast', 'US Southeast', 'USD'),
  ('US_Northwest', 'US Northwest', 'USD'),
  ('IN', 'International', 'USD');

INSERT IGNORE INTO role_permissions (role, permission) VALUES
  ('AMD (Standard)', 'PROD_MOBILE'), ('AMD (Standard)', 'PROD_MOBILE_QUADRAL'), ('AMD (Standard)', 'PROD_MOBILE_SMARTGLIDE'), ('AMD (Standard)', 'PROD_MOBILE_SMARTSPACE_2M'),
  ('AMD (Standard)', 'PROD_MOBILE_SMARTSPACE_2MA'), ('AMD (Standard)', 'PROD_MOBILE_SMARTSPACE_2P'), ('AMD (Standard)', 'PROD_MOBILE_TELLETRA'), ('AMD (Standard)', 'PROD_MOBILE_SAFEAISLE_SAFEST'),
  ('AMD (Standard)', 'PROD_MOBILE_SAFEAISLE_INTERMEDIATE'), ('AMD (Standard)', 'PROD_MOBILE_SAFEAISLE_BASIC'), ('AMD (Standard)', 'PROD_MOBILE_RACKNROLL_8MA'), ('AMD (Standard)', 'PROD_MOBILE_RACKNROLL_8P'),
  ('AMD (Standard)', 'PROD_MOBILE_GREENRAK'), ('AMD (Standard)', 'PROD_MOBILE_GROWNROLL'), ('AMD (Standard)', 'PROD_MOBILE_BULKNROLL'), ('AMD (Standard)', 'PROD_MOBILE_HD16MA'),
  ('AMD (Standard)', 'PROD_MOBILE_SAFERAK_32P_GEN1'), ('AMD (Standard)', 'PROD_MOBILE_SAFERAK_32P_GEN2'), ('AMD (Standard)', 'PROD_MOBILE_SAFERAK_60P'), ('AMD (Standard)', 'PROD_SHELVING'),
  ('AMD (Standard)', 'PROD_SHELVING_SMARTSHELF'), ('AMD (Standard)', 'PROD_SHELVING_GALROTOR'), ('AMD (Standard)', 'PROD_SHELVING_CABINETSTYLE'), ('AMD (Standard)', 'PROD_SHELVING_BULKRAK'),
  ('AMD (Standard)', 'PROD_SHELVING_4DWIDESPAN'), ('AMD (Standard)', 'PROD_SHELVING_LIGHTDUTY'), ('AMD (Standard)', 'PROD_SHELVING_GROWRAK'), ('AMD (Standard)', 'PROD_SHELVING_HIBAY'),
  ('AMD (Standard)', 'PROD_SHELVING_TBASE'), ('AMD (Standard)', 'PROD_SHELVING_PALLETRACKING'), ('AMD (Standard)', 'PROD_SHELVING_HYBRIACURVE'), ('AMD (Standard)', 'PROD_SHELVING_WITHDRAWERS'),
  ('AMD (Standard)', 'PROD_LOCKERS'), ('AMD (Standard)', 'PROD_LOCKERS_EVIDENCE'), ('AMD (Standard)', 'PROD_LOCKERS_GEAR'), ('AMD (Standard)', 'PROD_LOCKERS_ATHLETIC'),
  ('AMD (Standard)', 'PROD_LOCKERS_PERSONAL'), ('AMD (Standard)', 'PROD_CABINET'), ('AMD (Standard)', 'PROD_CABINET_LIGHTDUTY'), ('AMD (Standard)', 'PROD_WORKBENCH'),
  ('AMD (Standard)', 'PROD_HANGING_STORAGE'), ('AMD (Standard)', 'PROD_HANGING_STORAGE_MODULART'), ('AMD (Standard)', 'PROD_HANGING_STORAGE_ARTRACK'), ('AMD (Standard)', 'PROD_HANGING_STORAGE_PULLOUT'),
  ('AMD (Standard)', 'PROD_HANGING_STORAGE_STATICSCREEN'), ('AMD (Standard)', 'PROD_CARTS'), ('AMD (Standard)', 'PROD_CARTS_CASTERS'), ('AMD (Standard)', 'PROD_CARTS_DRYCART'),
  ('AMD (Standard)', 'PROD_CARTS_DRYINGCART'), ('AMD (Standard)', 'PROD_CARTS_VEGCART');

INSERT IGNORE INTO role_permissions (role, permission)
  SELECT 'RSM / ISC', permission FROM role_permissions WHERE role = 'AMD (Standard)';

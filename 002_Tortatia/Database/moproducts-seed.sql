-- A small seed of moproducts for the tests and the README's run: the rows that pricing the
-- placed systems reads. Loaded again, it puts the same rows back.
USE moproducts;

-- TAUX: the rate, in percent, of prices converted to another currency than CAD.
REPLACE INTO Parameters (Name, Value) VALUES ('TAUX', 75);

REPLACE INTO discounts (Code, Name) VALUES
  ('TBASE', 'T-Base'), ('SP', 'SmartSpace Plus'), ('SS', 'SmartShelf'), ('ME', 'Telletra');

-- One open discount period, and one band of it: 10 % on the T-base line, whatever the volume.
REPLACE INTO Discount_Date (ID, Expiration, SteelSurchargeCAD, SteelSurchargeUSD, SteelSurchargeEUR) VALUES (1, NULL, 0, 0, 0);
REPLACE INTO New_Discount (DateID, Line, VolMin, VolMax, CA_East, CA_Ontario, CA_West, CA_North, US_West,
  US_Mountain, US_Southwest, US_Midwest, US_Northeast, US_Southeast, US_Northwest, `IN`) VALUES
  (1, 'TBASE', 0, 0, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10);

REPLACE INTO colors (Id, Name, DescriptionEN, DescriptionFR, Serie) VALUES
  (1, '101.006', 'Artic White', 'Blanc arctique', 'Standard'),
  (2, '104.006', 'Pearl Grey', 'Gris perle', 'Standard'),
  (3, '204.002', 'Black', 'Noir', 'Standard'),
  (4, '999.999', 'Custom', 'Sur mesure', 'Custom');
REPLACE INTO colorlists (Id, Name) VALUES (1, 'Standard colours');
REPLACE INTO colorlistitems (Id, ColorListId, ColorId) VALUES (1, 1, 1), (2, 1, 2), (3, 1, 3);

-- Install times: a mobile carriage, single or double face, in feet of carriage an hour.
REPLACE INTO install (Install, UniteInst, Ordre, Inst_h, Description) VALUES
  ('CHSF', 'PH', 1, 8, 'Mobile carriage, single face'),
  ('CHDF', 'PH', 2, 6, 'Mobile carriage, double face');

-- T-base (SystemTemplate.CreateTBase): the starter and the adders after it.
REPLACE INTO products (GenericNo, Code, Format, Unit, Price, Weight, DescriptionEN, DescriptionFR, Line, Painted, ColorListId, InstallFormula) VALUES
  (1, 'TP423609S', 'TP423609S', 0, 300, 40, 'T-base starter', 'Base en T de départ', 'TBASE', 1, 1, '30'),
  (2, 'TP423609A', 'TP423609A', 0, 200, 30, 'T-base adder', 'Base en T additionnelle', 'TBASE', 1, 1, '20');

-- Telletra carriage of the older kind (TelletraCarriageService): a mechanical carriage for
-- SmartShelf, looked up by its code and priced by the first tier at least as long (L) and as wide
-- (P) as it.
REPLACE INTO products (GenericNo, Code, Lookup, Format, Unit, DescriptionEN, DescriptionFR, Line, Painted, ColorListId) VALUES
  (10, 'CMEQ', '$', 'CMEQ{L:#}/{P:#}', 4, 'MECHANICAL CARRIAGE', 'CHARIOT MÉCANIQUE', 'ME', 1, 1);
REPLACE INTO pricing (PricingNo, Code, H, L, P, Price, Weight, Unit) VALUES
  (1, 'CMEQ', -1, 108, 24, 2450, 310, 0),
  (2, 'CMEQ', -1, 144, 24, 3100, 400, 0);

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

-- SmartSpace 2M as Products > Mobile Storage Systems > SMARTSPACE 2M places it (3 double-face
-- mobile carriages, a single-face fixed one, 72" carriages): its parts, in the formats that the
-- program writes their sizes in; Unit 1 prices by the foot of the length, 0 by the piece.
REPLACE INTO products (GenericNo, Code, Format, Unit, Price, Weight, DescriptionEN, DescriptionFR, Line, Painted, ColorListId, InstallFormula) VALUES
  (20, 'SSP.450', 'SSP.450.{L:0000_8TH}', 1, 22, 3.5, 'SMARTSPACE FLOOR RAIL {L}', 'RAIL DE PLANCHER SMARTSPACE {L}', 'SP', 0, 0, 'PL * 4'),
  (21, 'SSP.601.401', 'SSP.601.401.{L:0000_8TH}', 1, 9, 1.5, 'SMARTSPACE RAIL TIE BAR {L}', 'BARRE DE LIAISON DE RAIL SMARTSPACE {L}', 'SP', 0, 0, 'PL * 2'),
  (22, 'D19.360.001', 'D19.360.001', 0, 1.5, 0.1, 'RAIL SHIM', 'CALE DE RAIL', 'SP', 0, 0, '1'),
  (23, 'SSP.160.003', 'SSP.160.003', 0, 6, 0.5, 'SMARTSPACE RAIL STOP', 'BUTÉE DE RAIL SMARTSPACE', 'SP', 0, 0, '3'),
  (24, 'SSP.600.100', 'SSP.600.100.{L:0000_8TH}', 1, 15, 2.5, 'SMARTSPACE CARRIAGE LONGERON {L}', 'LONGERON DE CHARIOT SMARTSPACE {L}', 'SP', 1, 1, 'PL * 2'),
  (25, 'SSP.600.101', 'SSP.600.101.{L:0000_8TH}', 1, 15, 2.5, 'SMARTSPACE CARRIAGE LONGERON {L}, OPPOSITE SIDE', 'LONGERON DE CHARIOT SMARTSPACE {L}, CÔTÉ OPPOSÉ', 'SP', 1, 1, 'PL * 2'),
  (26, 'SSP.427.003', 'SSP.427.003', 0, 12, 1.5, 'SMARTSPACE CARRIAGE END PLATE', 'PLAQUE D''EXTRÉMITÉ DE CHARIOT SMARTSPACE', 'SP', 1, 1, '2'),
  (27, 'SSP.427.004', 'SSP.427.004', 0, 14, 1.8, 'SMARTSPACE CARRIAGE PLATE', 'PLAQUE DE CHARIOT SMARTSPACE', 'SP', 1, 1, '2'),
  (28, 'MOCBUMPS', 'MOCBUMPS.{B:8TH}', 0, 4, 0.2, 'CARRIAGE BUMPER {B}', 'BUTOIR DE CHARIOT {B}', 'SP', 0, 0, '1'),
  (29, 'SSP.414.S', 'SSP.414.{L:0000_8TH}.S', 0, 38, 4, 'SMARTSPACE MANUAL HANDLE SUPPORT {L}', 'SUPPORT DE POIGNÉE MANUELLE SMARTSPACE {L}', 'SP', 1, 1, '5'),
  (30, 'QS.UB', 'QS.UB', 0, 3.5, 0.3, 'SMARTSHELF UNIVERSAL BRACKET', 'ÉQUERRE UNIVERSELLE SMARTSHELF', 'SS', 1, 1, '1'),
  (31, 'QS.WFRAME', 'QS.WFRAME/{P:00}.{H:0000_8TH}', 0, 85, 14, 'SMARTSHELF WELDED FRAME {P} x {H}', 'CADRE SOUDÉ SMARTSHELF {P} x {H}', 'SS', 1, 1, '10'),
  (32, 'QS.NCP', 'QS.NCP/{P:00}.{H:x10}', 0, 48, 9, 'SMARTSHELF CLOSURE PANEL {P} x {H}', 'PANNEAU DE FERMETURE SMARTSHELF {P} x {H}', 'SS', 1, 1, '6'),
  (33, 'QS.XSBST', 'QS.XSBST{N:#}.{L:8TH}.01', 0, 26, 3, 'SMARTSHELF SWAY BRACE {L}', 'CONTREVENTEMENT SMARTSHELF {L}', 'SS', 1, 1, '5'),
  (34, 'QS.XSBDT', 'QS.XSBDT{N:#}.{L:8TH}.01', 0, 30, 3.5, 'SMARTSHELF SWAY BRACE {L}, BACK-TO-BACK', 'CONTREVENTEMENT SMARTSHELF {L}, DOS À DOS', 'SS', 1, 1, '5');

-- The same SmartSpace with tiers of shelves, or with a seismic zone chosen (MoMoney > Project): the
-- centre longeron of a carriage of 3 sections, plain hooked QS shelves, welded frames with a tie bar
-- (QS.WFRAME1, also on a Telletra at zone 3 or 4), and on its grouted rails the Z-rail anti-tip
-- pack, the anti-tip rail piece and the drilling template.
REPLACE INTO products (GenericNo, Code, Format, Unit, Price, Weight, DescriptionEN, DescriptionFR, Line, Painted, ColorListId, InstallFormula) VALUES
  (70, 'SSP.600.102', 'SSP.600.102.{L:0000_8TH}', 1, 16, 2.8, 'SMARTSPACE CARRIAGE CENTRE LONGERON {L}', 'LONGERON CENTRAL DE CHARIOT SMARTSPACE {L}', 'SP', 1, 1, 'PL * 2'),
  (71, 'QS', 'QS{L:8TH}.{P:8TH}SHA', 0, 34, 6.5, 'SMARTSHELF PLAIN SHELF {L} x {P}, HOOKED', 'TABLETTE PLEINE SMARTSHELF {L} x {P}, ACCROCHÉE', 'SS', 1, 1, '3'),
  (72, 'QS.WFRAME1', 'QS.WFRAME1/{P:00}.{H:0000_8TH}', 0, 97, 16, 'SMARTSHELF WELDED FRAME {P} x {H}, 1 TIE BAR', 'CADRE SOUDÉ SMARTSHELF {P} x {H}, 1 BARRE DE LIAISON', 'SS', 1, 1, '12'),
  (73, 'PACK.SSP.ATZ', 'PACK.SSP.ATZ', 0, 32, 2.4, 'SMARTSPACE ANTI-TIP PACK, Z-RAIL', 'ENSEMBLE ANTIBASCULEMENT SMARTSPACE, RAIL EN Z', 'SP', 0, 0, '10'),
  (74, 'SSP.456', 'SSP.456.{L:0000_8TH}', 1, 8, 1.2, 'SMARTSPACE ANTI-TIP RAIL {L}', 'RAIL ANTIBASCULEMENT SMARTSPACE {L}', 'SP', 0, 0, 'PL * 2'),
  (75, 'SSP.501.001', 'SSP.501.001', 0, 18, 0.6, 'SMARTSPACE ANTI-TIP DRILLING TEMPLATE', 'GABARIT DE PERÇAGE ANTIBASCULEMENT SMARTSPACE', 'SP', 0, 0, '0');

-- Telletra as Products > Mobile Storage Systems > TELLETRA places it (3 double-face mobile
-- carriages of 3 x 36" sections, an aisle; SmartShelf 88" high, 12" deep, hooked shelves): its
-- parts, in the formats that the program writes their sizes in.
REPLACE INTO products (GenericNo, Code, Format, Unit, Price, Weight, DescriptionEN, DescriptionFR, Line, Painted, ColorListId, InstallFormula) VALUES
  (40, 'RSRATNG', 'RSRATNG/{L:#}', 1, 14, 2.2, 'RAIL WITH ANTI-TIP {L}', 'RAIL AVEC ANTIBASCULEMENT {L}', 'ME', 0, 0, 'PL * 3'),
  (41, 'ADJFL', 'ADJFL/{L:#}.{P:8TH}', 2, 9, 2.5, 'ADJUSTABLE FLOOR {L} x {P}', 'PLANCHER AJUSTABLE {L} x {P}', 'ME', 0, 0, 'S * 1.5'),
  (42, 'RAMP', 'RAMP/{L:#}', 1, 45, 6, 'INCLINE RAMP {L}', 'RAMPE INCLINÉE {L}', 'ME', 1, 1, 'PL * 4'),
  (43, 'TEXTPAINT', 'TEXTPAINT/{L:#}', 1, 6, 0.3, 'ANTI-SLIP PAINT {L}', 'PEINTURE ANTIDÉRAPANTE {L}', 'ME', 0, 0, 'PL * 1'),
  (44, '00.601.379.04', '00.601.379.04', 0, 18, 1.2, 'FLUSH STOP', 'BUTÉE AFFLEURANTE', 'ME', 1, 1, '10'),
  (45, 'C10.315.001', 'C10.315.001', 0, 25, 50, 'GROUT BAG', 'SAC DE COULIS', 'ME', 0, 0, '15'),
  (47, 'MC.WHEEL', 'MC.WHEEL.{P:00}', 0, 95, 12, 'CARRIAGE WHEEL ASSEMBLY {P}', 'ROUE DE CHARIOT {P}', 'ME', 0, 0, '10'),
  (48, 'MPMEPL', 'MPMEPL{P:8TH}.{H:0000_8TH}A', 0, 140, 22, 'MECHANICAL CARRIAGE END PANEL {P} x {H}', 'PANNEAU D''EXTRÉMITÉ DE CHARIOT MÉCANIQUE {P} x {H}', 'ME', 1, 1, '15'),
  (49, '00.601.098.01', '00.601.098.01', 0, 6, 0.4, 'ANTI-TIP CLIP', 'ATTACHE ANTIBASCULEMENT', 'ME', 0, 0, '2'),
  (50, 'L2CHA', 'L2CHA', 0, 2.5, 0.1, 'LABEL HOLDER', 'PORTE-ÉTIQUETTE', 'ME', 0, 0, '1'),
  (51, 'FRQSCH', 'FRQSCH', 0, 3, 0.3, 'SMARTSHELF FRAME TO CARRIAGE FASTENER', 'FIXATION DE CADRE SMARTSHELF AU CHARIOT', 'SS', 0, 0, '2'),
  (52, 'QSC', 'QSC{L:8TH}.{P:8TH}SHA', 0, 42, 8, 'SMARTSHELF SLOTTED BOX SHELF {L} x {P}, HOOKED', 'TABLETTE À FENTES SMARTSHELF {L} x {P}, ACCROCHÉE', 'SS', 1, 1, '3'),
  (53, 'QST', 'QST{L:8TH}.{P:8TH}SHA', 0, 36, 7, 'SMARTSHELF TOP {L} x {P}, HOOKED', 'DESSUS SMARTSHELF {L} x {P}, ACCROCHÉ', 'SS', 1, 1, '3'),
  (54, '00.620.180.01', '00.620.180.01', 0, 65, 2, 'SAFECRANK HANDLE, BLACK', 'POIGNÉE SAFECRANK, NOIRE', 'ME', 0, 0, '10'),
  (55, '00.620.182.01', '00.620.182.01', 0, 120, 6, 'SAFECRANK MECHANISM, BACK-TO-BACK', 'MÉCANISME SAFECRANK, DOS À DOS', 'ME', 0, 0, '20'),
  (56, 'CHH35B19', 'CHH35B19', 0, 12, 0.8, 'HANDLE DRIVE CHAIN', 'CHAÎNE D''ENTRAÎNEMENT DE POIGNÉE', 'ME', 0, 0, '5');

-- The same Telletra at a seismic zone of 3 or 4: every rail is a seismic rail with anti-tip.
REPLACE INTO products (GenericNo, Code, Format, Unit, Price, Weight, DescriptionEN, DescriptionFR, Line, Painted, ColorListId, InstallFormula) VALUES
  (76, 'RSRAT3-8NG', 'RSRAT3-8NG/{L:#}', 1, 17, 2.6, 'SEISMIC RAIL WITH ANTI-TIP {L}', 'RAIL SISMIQUE AVEC ANTIBASCULEMENT {L}', 'ME', 0, 0, 'PL * 4');

-- Its carriage section (NewCarriage): prefix, length (#N), width, then the extension of length,
-- wheel rails and traverses, which the extensions table names by an index; priced by the foot.
REPLACE INTO products (GenericNo, Code, Format, ExtensionFormat, Unit, Price, Weight, DescriptionEN, DescriptionFR, Line, Painted, ColorListId, InstallFormula) VALUES
  (46, 'MCSMEU', 'MCSMEU{L:#N}.{P:8TH}.{I:XXXX}', '{E:XXXX}', 1, 220, 30, 'MECHANICAL CARRIAGE SECTION {L} x {P}', 'SECTION DE CHARIOT MÉCANIQUE {L} x {P}', 'ME', 1, 1, 'PL * 6');
REPLACE INTO extensions (ID, Code, Extension, `Index`) VALUES
  (1, 'MCSMEU', '109250201863090630000002036630726300000000000000000000', '01');

-- Telletra as Applications > Archive places it (mobile double-face carriages of 39 3/8" sections,
-- SmartShelf 85" high, 16" deep, bolted frames, hooked shelves): rails without anti-tip, the
-- sections of a carriage of several (starter, adder, ender; extension named by its index, as
-- MCSMEU's), frames (their tie-bar count #N; at a seismic zone, with one or two closure panels)
-- and box shelves (the plain hooked QS shelf of the SmartSpace above).
REPLACE INTO products (GenericNo, Code, Format, ExtensionFormat, Unit, Price, Weight, DescriptionEN, DescriptionFR, Line, Painted, ColorListId, InstallFormula) VALUES
  (80, 'RSRNG', 'RSRNG/{L:#}', '', 1, 12, 2, 'RAIL {L}', 'RAIL {L}', 'ME', 0, 0, 'PL * 3'),
  (81, 'MCSMES', 'MCSMES{L:#N}.{P:8TH}.{I:XXXX}', '{E:XXXX}', 1, 235, 32, 'MECHANICAL CARRIAGE STARTER SECTION {L} x {P}', 'SECTION DE DÉPART DE CHARIOT MÉCANIQUE {L} x {P}', 'ME', 1, 1, 'PL * 6'),
  (82, 'MCSMEA', 'MCSMEA{L:#N}.{P:8TH}.{I:XXXX}', '{E:XXXX}', 1, 200, 28, 'MECHANICAL CARRIAGE ADDER SECTION {L} x {P}', 'SECTION D''AJOUT DE CHARIOT MÉCANIQUE {L} x {P}', 'ME', 1, 1, 'PL * 6'),
  (83, 'MCSMEE', 'MCSMEE{L:#N}.{P:8TH}.{I:XXXX}', '{E:XXXX}', 1, 225, 31, 'MECHANICAL CARRIAGE ENDER SECTION {L} x {P}', 'SECTION DE FIN DE CHARIOT MÉCANIQUE {L} x {P}', 'ME', 1, 1, 'PL * 6'),
  (84, 'QS.RFRAME', 'QS.RFRAME{N:#}/{P:00}.{H:x10}', '', 0, 70, 12, 'SMARTSHELF BOLTED FRAME {P} x {H}', 'CADRE BOULONNÉ SMARTSHELF {P} x {H}', 'SS', 1, 1, '12'),
  (85, 'QS.SFRAME1', 'QS.SFRAME1/{P:00}.{H:x10}', '', 0, 125, 21, 'SMARTSHELF SEISMIC FRAME {P} x {H}, ONE CLOSURE PANEL', 'CADRE SISMIQUE SMARTSHELF {P} x {H}, UN PANNEAU DE FERMETURE', 'SS', 1, 1, '16'),
  (86, 'QS.SFRAME2', 'QS.SFRAME2/{P:00}.{H:x10}', '', 0, 170, 30, 'SMARTSHELF SEISMIC FRAME {P} x {H}, TWO CLOSURE PANELS', 'CADRE SISMIQUE SMARTSHELF {P} x {H}, DEUX PANNEAUX DE FERMETURE', 'SS', 1, 1, '20');
REPLACE INTO extensions (ID, Code, Extension, `Index`) VALUES
  (80, 'MCSMES', '100380201863091380000002040000793800000000000000000000', '01'),
  (81, 'MCSMEA', '066750105775000000000002018380577500000000000000000000', '01'),
  (82, 'MCSMEE', '070380105175000000000001030380000000000000000000000000', '01');

-- SAFERAK 32P Gen2 and SAFERAK 60P Gen2 as their menu items place them (their wizard's defaults):
-- the parts that only the Gen2 quotes, in the formats that the program writes their sizes in (the
-- rail SR32.465, the grout bag, SR32.436, SR32.450 and the parts shared with SAFERAK 32P Gen1 are
-- in their own blocks). Cables, and the loom wire raceway, are coded by their length in feet:
-- priced by the piece, their length in feet in their description.
REPLACE INTO products (GenericNo, Code, Format, Unit, Price, Weight, DescriptionEN, DescriptionFR, Line, Painted, ColorListId, InstallFormula) VALUES
  (5000, 'SR60.100', 'SR60.100.{L:00.000}', 0, 640, 88, 'SAFERAK 60P STARTER TROLLEY {L}', 'TROLLEY DE DÉPART SAFERAK 60P {L}', 'SR', 1, 1, '35'),
  (5001, 'SR60.101', 'SR60.101.{L:00.000}', 0, 600, 84, 'SAFERAK 60P ADDER TROLLEY {L}', 'TROLLEY D''AJOUT SAFERAK 60P {L}', 'SR', 1, 1, '35'),
  (5002, 'SR60.102', 'SR60.102.{L:00.000}', 0, 620, 86, 'SAFERAK 60P ENDER TROLLEY {L}', 'TROLLEY DE FIN SAFERAK 60P {L}', 'SR', 1, 1, '35'),
  (5003, 'SR60.103', 'SR60.103.{L:00.000}', 0, 560, 80, 'SAFERAK 60P TANDEM TROLLEY {L}', 'TROLLEY EN TANDEM SAFERAK 60P {L}', 'SR', 1, 1, '30'),
  (5004, 'SR60.105', 'SR60.105.{L:00.000}', 0, 1450, 125, 'SAFERAK 60P ADDER TROLLEY {L}, MOTORIZED', 'TROLLEY D''AJOUT SAFERAK 60P {L}, MOTORISÉ', 'SR', 1, 1, '60'),
  (5005, 'SR60.120.001', 'SR60.120.001', 0, 58, 6, 'SAFERAK 60P CARRIAGE BUMPER SUPPORT', 'SUPPORT DE BUTOIR DE CHARIOT SAFERAK 60P', 'SR', 1, 1, '10'),
  (5006, 'SR60.124', 'SR60.124.{L:00.000}', 0, 145, 18, 'SAFERAK 60P CARRIAGE END BUMPER {L}', 'BUTOIR D''EXTRÉMITÉ DE CHARIOT SAFERAK 60P {L}', 'SR', 1, 1, '15'),
  (5007, 'SR60.126.001', 'SR60.126.001', 0, 420, 14, 'SAFERAK 60P MECHANICAL RATCHET', 'CLIQUET MÉCANIQUE SAFERAK 60P', 'SR', 0, 0, '30'),
  (5008, 'SR60.140.001', 'SR60.140.001', 0, 48, 5, 'SAFERAK 60P TANDEM COUPLING PLATE', 'PLAQUE D''ACCOUPLEMENT EN TANDEM SAFERAK 60P', 'SR', 1, 1, '10'),
  (5009, 'SR60.141.001', 'SR60.141.001', 0, 36, 3.5, 'SAFERAK 60P TANDEM COUPLING BRACKET', 'ÉQUERRE D''ACCOUPLEMENT EN TANDEM SAFERAK 60P', 'SR', 1, 1, '10'),
  (5010, 'SR60.149.001', 'SR60.149.001', 0, 14, 1.6, 'SAFERAK 60P TROLLEY ATTACHMENT BRACKET', 'ÉQUERRE DE FIXATION DE TROLLEY SAFERAK 60P', 'SR', 1, 1, '5'),
  (5011, 'SR60.190.003', 'SR60.190.003', 0, 65, 9, 'SAFERAK 60P RAIL END STOP', 'BUTÉE DE FIN DE RAIL SAFERAK 60P', 'SR', 1, 1, '10'),
  (5012, 'SR60.319', 'SR60.319.{L:000.000}', 1, 16, 4.2, 'SAFERAK 60P DRIVE SHAFT {L}', 'ARBRE D''ENTRAÎNEMENT SAFERAK 60P {L}', 'SR', 0, 0, 'PL * 2'),
  (5013, 'SR60.350.XXX', 'SR60.350.XXX', 0, 6.5, 0.9, 'SAFERAK 60P SHELVING ANCHOR PLATE', 'PLAQUE D''ANCRAGE DE RAYONNAGE SAFERAK 60P', 'SR', 0, 0, '2'),
  (5014, 'SR60.361', 'SR60.361.{L:00.000}', 0, 22, 2.4, 'SAFERAK 60P FLUE SPACER {L}', 'ENTRETOISE DE CHEMINÉE SAFERAK 60P {L}', 'SR', 1, 1, '5'),
  (5015, 'SR60.405', 'SR60.405.{L:000.000}', 1, 26, 6.5, 'SAFERAK 60P CARRIAGE SIDE MEMBER {L}', 'LONGERON LATÉRAL DE CHARIOT SAFERAK 60P {L}', 'SR', 1, 1, 'PL * 2'),
  (5016, 'SR60.445', 'SR60.445.{L:00.000}', 0, 120, 15, 'SAFERAK 60P CARRIAGE BUMPER BEAM {L}', 'POUTRE DE BUTOIR DE CHARIOT SAFERAK 60P {L}', 'SR', 1, 1, '15'),
  (5017, 'SR60.455', 'SR60.455.{L:00.000}', 1, 38, 7.5, 'SAFERAK 60P FLOOR RAIL {L}', 'RAIL DE PLANCHER SAFERAK 60P {L}', 'SR', 0, 0, 'PL * 5'),
  (5018, 'SR60.456.001', 'SR60.456.001', 0, 95, 28, 'SAFERAK 60P RAIL SOLE PLATE, 94 IN', 'SEMELLE DE RAIL SAFERAK 60P, 94 PO', 'SR', 0, 0, '15'),
  (5019, 'SR60.457', 'SR60.457.{L:00.000}', 1, 12, 3.6, 'SAFERAK 60P RAIL SOLE PLATE {L}, STARTER', 'SEMELLE DE RAIL SAFERAK 60P {L}, DE DÉPART', 'SR', 0, 0, 'PL * 2'),
  (5020, 'SR60.458', 'SR60.458.{L:00.000}', 1, 12, 3.6, 'SAFERAK 60P RAIL SOLE PLATE {L}, ENDER', 'SEMELLE DE RAIL SAFERAK 60P {L}, DE FIN', 'SR', 0, 0, 'PL * 2'),
  (5030, 'SR32.103', 'SR32.103.{L:00.000}', 0, 390, 58, 'SAFERAK 32P ADDER TROLLEY {L}', 'TROLLEY D''AJOUT SAFERAK 32P {L}', 'SR', 1, 1, '25'),
  (5031, 'SR32.127.005', 'SR32.127.005', 0, 42, 5, 'SAFERAK 32P RAIL END STOP, WALL SIDE', 'BUTÉE DE FIN DE RAIL SAFERAK 32P, CÔTÉ MUR', 'SR', 1, 1, '8'),
  (5032, 'SR32.307.XXX', 'SR32.307.XXX', 0, 5.5, 0.8, 'SAFERAK SHELVING ANCHOR PLATE', 'PLAQUE D''ANCRAGE DE RAYONNAGE SAFERAK', 'SR', 0, 0, '2'),
  (5033, 'SR32.330.003', 'SR32.330.003', 0, 185, 14, 'LIGHT CURTAIN POST', 'POTEAU DE RIDEAU LUMINEUX', 'SR', 1, 1, '20'),
  (5034, 'SR32.CBA2.PWRSF.30A', 'SR32.CBA2.PWRSF.30A', 0, 2650, 38, 'SAFERAK POWER SUPPLY BOX, 30 A', 'BOÎTE D''ALIMENTATION SAFERAK, 30 A', 'SR', 0, 0, '120'),
  (5035, 'SR32.CBA2.PWRSF.60A', 'SR32.CBA2.PWRSF.60A', 0, 3400, 46, 'SAFERAK POWER SUPPLY BOX, 60 A', 'BOÎTE D''ALIMENTATION SAFERAK, 60 A', 'SR', 0, 0, '120'),
  (5036, 'SR32.CBA5.CTRSF.L.02', 'SR32.CBA5.CTRSF.L.02', 0, 3900, 28, 'SAFERAK CONTROL BOX, LAST CARRIAGE, 2 MOTORS', 'BOÎTE DE COMMANDE SAFERAK, DERNIER CHARIOT, 2 MOTEURS', 'SR', 0, 0, '90'),
  (5037, 'SR32.CBA5.CTRSF.M.02', 'SR32.CBA5.CTRSF.M.02', 0, 5200, 32, 'SAFERAK CONTROL BOX, MASTER CARRIAGE, 2 MOTORS', 'BOÎTE DE COMMANDE SAFERAK, CHARIOT MAÎTRE, 2 MOTEURS', 'SR', 0, 0, '120'),
  (5038, 'SR32.CBA5.CTRSF.S.02', 'SR32.CBA5.CTRSF.S.02', 0, 3600, 27, 'SAFERAK CONTROL BOX, SECONDARY CARRIAGE, 2 MOTORS', 'BOÎTE DE COMMANDE SAFERAK, CHARIOT SECONDAIRE, 2 MOTEURS', 'SR', 0, 0, '90'),
  (5040, 'SR32.EW1.CBL04', 'SR32.EW1.CBL04.{L:000}', 0, 95, 3, 'FESTOON CONTROL CABLE 04, {L:feet}', 'CÂBLE DE COMMANDE FESTON 04, {L:feet}', 'SR', 0, 0, '15'),
  (5041, 'SR32.EW1.CBL05', 'SR32.EW1.CBL05.{L:000}', 0, 95, 3, 'FESTOON CONTROL CABLE 05, {L:feet}', 'CÂBLE DE COMMANDE FESTON 05, {L:feet}', 'SR', 0, 0, '15'),
  (5042, 'SR32.EW1.CBL6', 'SR32.EW1.CBL6.{L:000}', 0, 160, 6, 'FESTOON POWER CABLE, FIRST CARRIAGE, {L:feet}', 'CÂBLE D''ALIMENTATION FESTON, PREMIER CHARIOT, {L:feet}', 'SR', 0, 0, '20'),
  (5043, 'SR32.EW1.CBL07', 'SR32.EW1.CBL07.{L:000}', 0, 85, 2.5, 'ALARM INTERFACE CABLE 07, {L:feet}', 'CÂBLE D''INTERFACE D''ALARME 07, {L:feet}', 'SR', 0, 0, '15'),
  (5044, 'SR32.EW1.CBL08', 'SR32.EW1.CBL08.{L:000}', 0, 45, 1, 'ALARM INTERFACE CABLE 08, {L:feet}', 'CÂBLE D''INTERFACE D''ALARME 08, {L:feet}', 'SR', 0, 0, '10'),
  (5045, 'SR32.EW1.CBL9', 'SR32.EW1.CBL9.{L:000}', 0, 170, 6.5, 'FESTOON POWER CABLE, BETWEEN CARRIAGES, {L:feet}', 'CÂBLE D''ALIMENTATION FESTON, ENTRE CHARIOTS, {L:feet}', 'SR', 0, 0, '20'),
  (5046, 'SR32.EW1.CBL71A', 'SR32.EW1.CBL71A.{L:000}', 0, 38, 0.5, 'POSITION SENSOR CABLE 71A, {L:feet}', 'CÂBLE DE CAPTEUR DE POSITION 71A, {L:feet}', 'SR', 0, 0, '10'),
  (5047, 'SR32.EW1.CBL72A', 'SR32.EW1.CBL72A.{L:000}', 0, 42, 0.6, 'POSITION SENSOR CABLE 72A, {L:feet}', 'CÂBLE DE CAPTEUR DE POSITION 72A, {L:feet}', 'SR', 0, 0, '10'),
  (5048, 'SR32.EW1.CBL107A', 'SR32.EW1.CBL107A.{L:000}', 0, 68, 1.8, 'SAFETY SWEEP CABLE 107A, {L:feet}', 'CÂBLE DE BALAYAGE DE SÉCURITÉ 107A, {L:feet}', 'SR', 0, 0, '10'),
  (5049, 'SR32.EW1.CBL108A', 'SR32.EW1.CBL108A.{L:000}', 0, 32, 0.4, 'SAFETY SWEEP CABLE 108A, {L:feet}', 'CÂBLE DE BALAYAGE DE SÉCURITÉ 108A, {L:feet}', 'SR', 0, 0, '10'),
  (5050, 'SR32.EW1.CBL109A', 'SR32.EW1.CBL109A.{L:000}', 0, 36, 0.6, 'SAFETY SWEEP CABLE 109A, {L:feet}', 'CÂBLE DE BALAYAGE DE SÉCURITÉ 109A, {L:feet}', 'SR', 0, 0, '10'),
  (5051, 'SR32.EW1.CBL110A', 'SR32.EW1.CBL110A.{L:000}', 0, 64, 1.7, 'SAFETY SWEEP CABLE 110A, {L:feet}', 'CÂBLE DE BALAYAGE DE SÉCURITÉ 110A, {L:feet}', 'SR', 0, 0, '10'),
  (5060, 'SR32.JNCTN1.ENDA.01', 'SR32.JNCTN1.ENDA.01', 0, 280, 4, 'JUNCTION BOX, END CARRIAGE', 'BOÎTE DE JONCTION, CHARIOT D''EXTRÉMITÉ', 'SR', 0, 0, '45'),
  (5061, 'SR32.JNCTN1.FBOX.02', 'SR32.JNCTN1.FBOX.02', 0, 310, 4.5, 'FIELD JUNCTION BOX, SINGLE ACCESS', 'BOÎTE DE JONCTION DE CHAMP, ACCÈS SIMPLE', 'SR', 0, 0, '45'),
  (5062, 'SR32.JNCTN1.MSTRA.01', 'SR32.JNCTN1.MSTRA.01', 0, 420, 5, 'JUNCTION BOX, MASTER CARRIAGE', 'BOÎTE DE JONCTION, CHARIOT MAÎTRE', 'SR', 0, 0, '60'),
  (5063, 'SR32.JNCTN1.SBOX.05', 'SR32.JNCTN1.SBOX.05', 0, 340, 4.5, 'SAFETY JUNCTION BOX, SINGLE ACCESS', 'BOÎTE DE JONCTION DE SÉCURITÉ, ACCÈS SIMPLE', 'SR', 0, 0, '45'),
  (5064, 'SR32.JNCTN1.SECA.01', 'SR32.JNCTN1.SECA.01', 0, 260, 4, 'JUNCTION BOX, SECONDARY CARRIAGE', 'BOÎTE DE JONCTION, CHARIOT SECONDAIRE', 'SR', 0, 0, '45'),
  (5065, 'SR32.POS.SENSOR.BLF.CBL71', 'SR32.POS.SENSOR.BLF.CBL71', 0, 285, 0.8, 'POSITION SENSOR, MASTER CARRIAGE', 'CAPTEUR DE POSITION, CHARIOT MAÎTRE', 'SR', 0, 0, '30'),
  (5066, 'SR32.POS.SENSOR.BLF.CBL72', 'SR32.POS.SENSOR.BLF.CBL72', 0, 265, 0.8, 'POSITION SENSOR', 'CAPTEUR DE POSITION', 'SR', 0, 0, '30'),
  (5067, 'SR32.SFTY1.JMPR.05', 'SR32.SFTY1.JMPR.05', 0, 18, 0.1, 'LIGHT CURTAIN SAFETY JUMPER', 'CAVALIER DE SÉCURITÉ DE RIDEAU LUMINEUX', 'SR', 0, 0, '5'),
  (5068, 'W300.3.XX', 'W300.3.XX', 0, 350, 0, 'SAFERAK CONTROLLER FIRMWARE', 'MICROLOGICIEL DE CONTRÔLEUR SAFERAK', 'SR', 0, 0, '0'),
  (5070, 'B42.324.002', 'B42.324.002/{L:000}', 0, 12, 0.8, 'LOOM WIRE RACEWAY, {L:feet}', 'GOULOTTE DE CÂBLAGE, {L:feet}', 'SR', 0, 0, '10'),
  (5071, 'D34.305.001', 'D34.305.001', 0, 24, 1, 'CABLE PULLING LUBRICANT', 'LUBRIFIANT DE TIRAGE DE CÂBLE', 'SR', 0, 0, '0'),
  (5072, 'D34.308.002', 'D34.308.002', 0, 0.12, 0.01, 'SELF-DRILLING SCREW', 'VIS AUTOPERCEUSE', 'SR', 0, 0, '0.5'),
  (5073, 'D38.205.003', 'D38.205.003', 0, 12, 0.1, 'CARRIAGE ELECTRICAL WARNING LABEL', 'ÉTIQUETTE D''AVERTISSEMENT ÉLECTRIQUE DE CHARIOT', 'SR', 0, 0, '2');

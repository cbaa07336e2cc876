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

-- Products > Shelving Systems > Pallet Racking (its wizard's defaults), Hanging Storage Screens >
-- ModulArt, Art Rack Lateral and Static Screens, Movable Units > Movable Shelving Unit (1 x 30"
-- carriage), Drying Buds Cart and Clone & Veg Cart as they place them: their parts, in the formats
-- that the program writes their sizes in. The racking is of the CW line, whose lines the BOM
-- discounts together.
REPLACE INTO discounts (Code, Name) VALUES
  ('CW', 'Pallet Racking'), ('AR', 'Art Storage'), ('MU', 'Movable Units');
REPLACE INTO products (GenericNo, Code, Format, Unit, Price, Weight, DescriptionEN, DescriptionFR, Line, Painted, ColorListId, InstallFormula) VALUES
  (6000, 'BF-A', 'BF-A-{P:00}X{H:000}', 0, 185, 62, 'PALLET RACK BOLTED FRAME 3 1/4" X 2 11/16", 14 GA, {P} x {H}', 'CADRE BOULONNÉ DE PALETTIER 3 1/4" X 2 11/16", CAL. 14, {P} x {H}', 'CW', 0, 0, '20'),
  (6001, 'RS-A', 'RS-A-{L:00}00', 0, 9, 1.5, 'ROW SPACER FOR 3 1/4" FRAME {L}', 'ENTRETOISE DE RANGÉE POUR CADRE 3 1/4" {L}', 'CW', 0, 0, '5'),
  (6010, 'MODKS', 'MODKS.{H:000}.{P:000}.{L:000}', 0, 1450, 180, 'MODULART STARTER KIT {H} x {P} x {L}', 'ENSEMBLE DE DÉPART MODULART {H} x {P} x {L}', 'AR', 1, 1, '120'),
  (6011, 'MODP.02', 'MODP.{H:000}.{P:000}.02', 0, 260, 28, 'MODULART MESH PANEL {H} x {P}', 'PANNEAU GRILLAGÉ MODULART {H} x {P}', 'AR', 1, 1, '20'),
  (6012, '56.401.492.01', '56.401.492.01', 0, 1.2, 0.1, 'ARTWORK "S" HOOK', 'CROCHET EN "S" POUR ŒUVRES', 'AR', 0, 0, '0.5'),
  (6013, '56.401.606.01', '56.401.606.01', 0, 3.5, 0.1, 'CARD HOLDER', 'PORTE-CARTE', 'AR', 0, 0, '1'),
  (6014, 'C38.686.002', 'C38.686.002', 0, 6, 0.2, 'CARD INSERTS, PACK OF 10', 'CARTES D''IDENTIFICATION, PAQUET DE 10', 'AR', 0, 0, '0'),
  (6020, '56.221', '56.221.{L:8TH}.{H:0000_8TH}', 0, 210, 24, 'ART RACK MESH PANEL {L} x {H}', 'PANNEAU GRILLAGÉ ART RACK {L} x {H}', 'AR', 1, 1, '15'),
  (6021, '56.401.020.01', '56.401.020.01', 0, 85, 6, 'ART RACK CARRIAGE TROLLEY', 'CHARIOT ROULANT ART RACK', 'AR', 0, 0, '10'),
  (6022, '56.401.021.01', '56.401.021.01', 0, 14, 0.8, 'ART RACK ANTI-TIP', 'ANTIBASCULEMENT ART RACK', 'AR', 0, 0, '5'),
  (6023, '56.401.025', '56.401.025.{H:0000_8TH}', 0, 38, 5, 'ART RACK INTERMEDIATE UPRIGHT {H}', 'MONTANT INTERMÉDIAIRE ART RACK {H}', 'AR', 1, 1, '8'),
  (6024, '56.401.451.01', '56.401.451.01', 0, 7, 0.5, 'ART RACK TROLLEY WHEEL', 'ROUE DE CHARIOT ROULANT ART RACK', 'AR', 0, 0, '2'),
  (6025, '56.401.520', '56.401.520.{L:0000_8TH}', 1, 34, 4.5, 'ART RACK CARRIAGE {L}', 'CHARIOT ART RACK {L}', 'AR', 1, 1, 'PL * 3'),
  (6026, '56.401.532', '56.401.532.{L:0000_8TH}', 1, 9, 1.2, 'ART RACK TOP RAIL {L}', 'RAIL SUPÉRIEUR ART RACK {L}', 'AR', 1, 1, 'PL * 1'),
  (6027, '56.401.605.01', '56.401.605.01', 0, 22, 1, 'ART RACK CARRIAGE HANDLE', 'POIGNÉE DE CHARIOT ART RACK', 'AR', 1, 1, '5'),
  (6028, '56.401.620', '56.401.620.{H:0000_8TH}', 0, 65, 9, 'ART RACK CARRIAGE END FRAME {H}', 'CADRE D''EXTRÉMITÉ DE CHARIOT ART RACK {H}', 'AR', 1, 1, '10'),
  (6029, 'D26.328.001', 'D26.328.001', 0, 8, 0.3, 'CARRIAGE LOCK', 'VERROU DE CHARIOT', 'AR', 0, 0, '3'),
  (6030, '56.211', '56.211.{L:8TH}.{H:0000_8TH}', 0, 240, 26, 'STATIC SCREEN, WALL MOUNTED {L} x {H}', 'ÉCRAN FIXE MURAL {L} x {H}', 'AR', 1, 1, '30'),
  (6040, 'LA', 'L{L:8TH}.{H:0000_8TH}A', 0, 95, 16, 'GALROTOR FRAME {L} x {H}', 'CADRE GALROTOR {L} x {H}', 'MU', 1, 1, '10'),
  (6041, 'ATTOPD', 'ATTOPD.{P:#}', 0, 12, 0.6, 'TOP PANEL ATTACHMENT, DOUBLE FACE {P}', 'FIXATION DE PANNEAU EN HAUT, DOUBLE FACE {P}', 'MU', 1, 1, '3'),
  (6042, 'MODCAR.01A', 'MODCAR{L:NNDDD}.{P:NNDDD}.01A', 0, 420, 48, 'MOVABLE UNIT OPEN BASE {L} x {P}, 4 SWIVEL CASTERS', 'BASE OUVERTE D''UNITÉ MOBILE {L} x {P}, 4 ROULETTES PIVOTANTES', 'MU', 1, 1, '20'),
  (6043, 'MODCARGUS', 'MODCARGUS.{P:x10}.01', 0, 18, 1.5, 'MOVABLE UNIT BASE GUSSET {P}', 'GOUSSET DE BASE D''UNITÉ MOBILE {P}', 'MU', 1, 1, '3'),
  (6044, 'MPFXPL', 'MPFXPL{P:8TH}.{H:0000_8TH}A', 0, 120, 18, 'STEEL END PANEL {P} x {H}', 'PANNEAU D''EXTRÉMITÉ EN ACIER {P} x {H}', 'MU', 1, 1, '10'),
  (6050, 'D29.100.001', 'D29.100.001', 0, 650, 75, 'DRYING BUDS CART', 'CHARIOT DE SÉCHAGE DE BOURGEONS', 'MU', 0, 0, '30'),
  (6051, 'D29.101.002', 'D29.101.002', 0, 45, 4, 'DRYING BUDS CART CATCH PAN', 'BAC DE RÉCUPÉRATION DE CHARIOT DE SÉCHAGE', 'MU', 0, 0, '5'),
  (6052, 'AGC.140.240.746', 'AGC.140.240.746', 0, 160, 14, 'CLONE AND VEG CART END FRAME', 'CADRE D''EXTRÉMITÉ DE CHARIOT DE CLONAGE ET CROISSANCE', 'MU', 0, 0, '15'),
  (6053, 'AGC.141.480.240', 'AGC.141.480.240', 0, 390, 40, 'CLONE AND VEG CART BASE 48" x 24"', 'BASE DE CHARIOT DE CLONAGE ET CROISSANCE 48" x 24"', 'MU', 0, 0, '20');

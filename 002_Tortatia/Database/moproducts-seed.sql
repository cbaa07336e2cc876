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

-- SmartGlide as Products > Mobile Storage Systems > SMARTGLIDE places it (cabinet style on a
-- plywood floor: a fixed row of 4 x 36" sections 12" deep, a mobile row of 3 x 36" sections 15"
-- deep): its cabinet panels, bottoms, backs and base trims, the mobile base, the plywood floor
-- (starter, adder and ender pieces, priced by the square foot), the fixed row's guides, the
-- fascias and the cabinet tops, whose code packs length and depth in two digits each
-- (QS3612SHA, another form than the QS row's, which would read it as 0" x 0": a code is matched
-- against the rows in GenericNo order, so the tops' row comes before the QS row); each in the
-- format the program writes its code in.
REPLACE INTO products (GenericNo, Code, Format, Unit, Price, Weight, DescriptionEN, DescriptionFR, Line, Painted, ColorListId, InstallFormula) VALUES
  (1000, '66.722.107', '66.722.107.{P:8TH}.{H:0000_8TH}', 0, 145, 24, 'SMARTGLIDE CABINET END PANEL {P} x {H}', 'PANNEAU D''EXTRÉMITÉ DE CABINET SMARTGLIDE {P} x {H}', 'SP', 1, 1, '8'),
  (1001, '66.722.106', '66.722.106.{P:8TH}.{H:0000_8TH}', 0, 120, 20, 'SMARTGLIDE CABINET INTERMEDIATE PANEL {P} x {H}', 'PANNEAU INTERMÉDIAIRE DE CABINET SMARTGLIDE {P} x {H}', 'SP', 1, 1, '8'),
  (1002, '66.722.105', '66.722.105.{P:8TH}.{L:8TH}', 0, 55, 9, 'SMARTGLIDE CABINET BOTTOM {P} x {L}', 'FOND DE CABINET SMARTGLIDE {P} x {L}', 'SP', 1, 1, '5'),
  (1003, '66.722.010', '66.722.010.{L:8TH}.{H:0000_8TH}', 0, 95, 18, 'SMARTGLIDE CABINET BACK PANEL {L} x {H}', 'PANNEAU ARRIÈRE DE CABINET SMARTGLIDE {L} x {H}', 'SP', 1, 1, '8'),
  (1004, '66.722.014', '66.722.014.{L:8TH}', 0, 18, 2.5, 'SMARTGLIDE FIXED CABINET BASE TRIM {L}', 'MOULURE DE BASE DE CABINET FIXE SMARTGLIDE {L}', 'SP', 1, 1, '3'),
  (1005, 'SSPL.101', 'SSPL.101.{P:8TH}', 0, 24, 3, 'SMARTGLIDE MOBILE BASE CROSS MEMBER {P}', 'TRAVERSE DE BASE MOBILE SMARTGLIDE {P}', 'SP', 1, 1, '4'),
  (1006, 'SSPL.102', 'SSPL.102.{L:8TH}', 1, 12, 2, 'SMARTGLIDE MOBILE BASE LONGERON {L}', 'LONGERON DE BASE MOBILE SMARTGLIDE {L}', 'SP', 1, 1, 'PL * 2'),
  (1007, 'SSPL.180', 'SSPL.180.{P:00}.{L:8TH}', 2, 9, 2.2, 'SMARTGLIDE PLYWOOD FLOOR, STARTER {P} x {L}', 'PLANCHER DE CONTREPLAQUÉ SMARTGLIDE, DÉPART {P} x {L}', 'SP', 1, 1, 'S * 2'),
  (1008, 'SSPL.181', 'SSPL.181.{P:00}.{L:8TH}', 2, 8.5, 2.2, 'SMARTGLIDE PLYWOOD FLOOR, ADDER {P} x {L}', 'PLANCHER DE CONTREPLAQUÉ SMARTGLIDE, AJOUT {P} x {L}', 'SP', 1, 1, 'S * 2'),
  (1009, 'SSPL.182', 'SSPL.182.{P:00}.{L:8TH}', 2, 9, 2.2, 'SMARTGLIDE PLYWOOD FLOOR, ENDER {P} x {L}', 'PLANCHER DE CONTREPLAQUÉ SMARTGLIDE, FIN {P} x {L}', 'SP', 1, 1, 'S * 2'),
  (1010, 'SSPL.412', 'SSPL.412.{L:8TH}', 0, 28, 3, 'SMARTGLIDE FIXED ROW GUIDE {L}', 'GUIDE DE RANGÉE FIXE SMARTGLIDE {L}', 'SP', 0, 0, '6'),
  (1011, 'SSPL.415', 'SSPL.415.{L:8TH}', 0, 22, 2, 'SMARTGLIDE CABINET FASCIA, FIXED ROW {L}', 'BANDEAU DE CABINET SMARTGLIDE, RANGÉE FIXE {L}', 'SP', 1, 1, '4'),
  (1012, 'SSPL.416', 'SSPL.416.{L:8TH}', 0, 22, 2, 'SMARTGLIDE CABINET FASCIA, MOBILE ROW {L}', 'BANDEAU DE CABINET SMARTGLIDE, RANGÉE MOBILE {L}', 'SP', 1, 1, '4'),
  (69, 'QSSHA', 'QS{L:00}{P:00}SHA', 0, 32, 6, 'SMARTSHELF CABINET TOP {L} x {P}, HOOKED', 'DESSUS DE CABINET SMARTSHELF {L} x {P}, ACCROCHÉ', 'SS', 1, 1, '3');

-- SmartSpace 2MA as Products > Mobile Storage Systems > SMARTSPACE 2MA places it: the mechanical
-- drive column of each mobile carriage and its back-to-back handle support.
REPLACE INTO products (GenericNo, Code, Format, Unit, Price, Weight, DescriptionEN, DescriptionFR, Line, Painted, ColorListId, InstallFormula) VALUES
  (1020, 'SSP.106.003', 'SSP.106.003', 0, 85, 6.5, 'SMARTSPACE MECHANICAL DRIVE COLUMN', 'COLONNE D''ENTRAÎNEMENT MÉCANIQUE SMARTSPACE', 'SP', 1, 1, '10'),
  (1021, 'SSP.415.001', 'SSP.415.001', 0, 42, 3.2, 'SMARTSPACE HANDLE SUPPORT, BACK-TO-BACK', 'SUPPORT DE POIGNÉE SMARTSPACE, DOS À DOS', 'SP', 1, 1, '5');

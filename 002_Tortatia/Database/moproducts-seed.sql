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

-- RACK&ROLL 8MA as Products > Mobile Storage Systems > RACK&ROLL 8MA places it, the RACK&ROLL 16
-- of Applications > Tires (Dalmeto channel-beam shelving, 16" deep), and HD 16MA as its menu item
-- places it (signed in as a Tortatia user: Madix Wide Span racking): their parts, in the formats
-- that the program writes their sizes in. The floor rail SR32.465, the grout bag, the side member
-- SR32.436 and the shaft SR32.450 are also SafeRAK's; the Dalmeto shelving's CW parts are of the
-- pallet racking line.
REPLACE INTO discounts (Code, Name) VALUES ('RR', 'Rack&Roll'), ('HD', 'HD 16MA'), ('SR', 'SafeRAK');
REPLACE INTO products (GenericNo, Code, Format, Unit, Price, Weight, DescriptionEN, DescriptionFR, Line, Painted, ColorListId, InstallFormula) VALUES
  (3000, 'SR32.465', 'SR32.465.{L:0000_8TH}P', 1, 26, 5, 'HEAVY-DUTY FLOOR RAIL {L}', 'RAIL DE PLANCHER ROBUSTE {L}', 'SR', 0, 0, 'PL * 4'),
  (3001, 'C10.312.002', 'C10.312.002', 0, 28, 50, 'NON-SHRINK GROUT BAG', 'SAC DE COULIS SANS RETRAIT', 'SR', 0, 0, '15'),
  (3002, 'SR32.436', 'SR32.436.{L:000.000}', 1, 18, 4.2, 'CARRIAGE SIDE MEMBER {L}', 'LONGERON LATÉRAL DE CHARIOT {L}', 'SR', 1, 1, 'PL * 2'),
  (3003, 'SR32.450', 'SR32.450.{L:000.000}', 1, 12, 3, 'DRIVE SHAFT {L}', 'ARBRE D''ENTRAÎNEMENT {L}', 'SR', 0, 0, 'PL * 2'),
  (3010, 'RR.100', 'RR.100.{L:0000_8TH}', 0, 285, 42, 'RACK&ROLL STARTER TROLLEY {L}', 'TROLLEY DE DÉPART RACK&ROLL {L}', 'RR', 1, 1, '20'),
  (3011, 'RR.101', 'RR.101.{L:0000_8TH}', 0, 265, 40, 'RACK&ROLL ADDER TROLLEY {L}', 'TROLLEY D''AJOUT RACK&ROLL {L}', 'RR', 1, 1, '20'),
  (3012, 'RR.102', 'RR.102.{L:0000_8TH}', 0, 275, 41, 'RACK&ROLL ENDER TROLLEY {L}', 'TROLLEY DE FIN RACK&ROLL {L}', 'RR', 1, 1, '20'),
  (3013, 'RR.107', 'RR.107.{L:0000_8TH}', 0, 38, 9, 'RACK&ROLL CARRIAGE REINFORCEMENT {L}', 'RENFORT DE CHARIOT RACK&ROLL {L}', 'RR', 1, 1, '5'),
  (3014, 'RR.110.010', 'RR.110.010', 0, 165, 24, 'RACK&ROLL HANDLE COLUMN', 'COLONNE DE POIGNÉE RACK&ROLL', 'RR', 1, 1, '15'),
  (3015, 'RR.115', 'RR.115.{L:0000_8TH}', 1, 14, 3.2, 'RACK&ROLL CARRIAGE LONGERON {L}', 'LONGERON DE CHARIOT RACK&ROLL {L}', 'RR', 1, 1, 'PL * 2'),
  (3016, 'RR.130', 'RR.130.{L:0000_8TH}', 0, 22, 3, 'RACK&ROLL END COVER {L}, RIGHT OF THE COLUMN', 'COUVERCLE D''EXTRÉMITÉ RACK&ROLL {L}, À DROITE DE LA COLONNE', 'RR', 1, 1, '5'),
  (3017, 'RR.132', 'RR.132.{L:0000_8TH}', 0, 22, 3, 'RACK&ROLL END COVER {L}, LEFT OF THE COLUMN', 'COUVERCLE D''EXTRÉMITÉ RACK&ROLL {L}, À GAUCHE DE LA COLONNE', 'RR', 1, 1, '5'),
  (3018, 'RR.136.001', 'RR.136.001', 0, 18, 2.5, 'RACK&ROLL SIDE COVER, RIGHT', 'COUVERCLE LATÉRAL RACK&ROLL, DROIT', 'RR', 1, 1, '5'),
  (3019, 'RR.137.001', 'RR.137.001', 0, 18, 2.5, 'RACK&ROLL SIDE COVER, LEFT', 'COUVERCLE LATÉRAL RACK&ROLL, GAUCHE', 'RR', 1, 1, '5'),
  (3020, 'RR.144', 'RR.144.{L:0000_8TH}', 0, 36, 5, 'RACK&ROLL END COVER {L}', 'COUVERCLE D''EXTRÉMITÉ RACK&ROLL {L}', 'RR', 1, 1, '5'),
  (3021, 'RR.160.XXX', 'RR.160.XXX', 0, 4.5, 0.6, 'RACK&ROLL SHELVING FIXATION PLATE', 'PLAQUE DE FIXATION DE RAYONNAGE RACK&ROLL', 'RR', 0, 0, '2'),
  (3022, 'RR.162', 'RR.162.{L:0000_8TH}', 0, 48, 7, 'RACK&ROLL COLUMN SUPPORT {L}', 'SUPPORT DE COLONNE RACK&ROLL {L}', 'RR', 1, 1, '10'),
  (3023, 'RR.191.001', 'RR.191.001', 0, 12, 1.2, 'RACK&ROLL END BUMPER', 'BUTOIR D''EXTRÉMITÉ RACK&ROLL', 'RR', 0, 0, '3'),
  (3024, 'RR.418', 'RR.418.{L:0000_8TH}', 1, 11, 2.7, 'RACK&ROLL DRIVE SHAFT {L}', 'ARBRE D''ENTRAÎNEMENT RACK&ROLL {L}', 'RR', 0, 0, 'PL * 2'),
  (3025, 'RR.BUMPS.010', 'RR.BUMPS.010', 0, 6, 0.4, 'RACK&ROLL CARRIAGE BUMPER', 'BUTOIR DE CHARIOT RACK&ROLL', 'RR', 0, 0, '1'),
  (3030, 'CW.CB1525', 'CW.CB1525.{L:0000_8TH}', 1, 9, 2.1, 'CHANNEL BEAM 1 1/2 x 2 1/2 {L}', 'POUTRE EN U 1 1/2 x 2 1/2 {L}', 'CW', 1, 1, 'PL * 1'),
  (3031, 'CW.CT1525', 'CW.CT1525.{P:8TH}', 0, 14, 2, 'CHANNEL BEAM TIE {P}', 'ENTRETOISE DE POUTRE EN U {P}', 'CW', 1, 1, '3'),
  (3032, 'CW.LFB', 'CW.LFB.{P:8TH}.{H:0000_8TH}/KD', 0, 165, 38, 'BOLTED UPRIGHT FRAME {P} x {H}, KNOCKED DOWN', 'CADRE DE MONTANT BOULONNÉ {P} x {H}, DÉMONTÉ', 'CW', 1, 1, '20'),
  (3033, 'CW.RSP', 'CW.RSP.{P:8TH}', 0, 7, 0.8, 'ROW SPACER {P}', 'ENTRETOISE DE RANGÉE {P}', 'CW', 1, 1, '3'),
  (3040, '4D.700.400', '4D.700.400.{H:8TH}.{L:8TH}', 0, 9, 0.8, 'CARD HOLDER PLATE {H} x {L}', 'PLAQUE DE PORTE-CARTE {H} x {L}', 'HD', 1, 1, '2'),
  (3041, 'C16.130.011', 'C16.130.011', 0, 4, 0.1, 'CARD HOLDER', 'PORTE-CARTE', 'HD', 0, 0, '1'),
  (3042, 'RAMPTSC', 'RAMPTSC/{L:#}', 1, 52, 7, 'HEAVY-DUTY INCLINE RAMP {L}', 'RAMPE INCLINÉE ROBUSTE {L}', 'HD', 0, 0, 'PL * 4'),
  (3043, 'SR32.107', 'SR32.107.{L:00.000}', 0, 420, 55, 'HD 16MA STARTER TROLLEY {L}', 'TROLLEY DE DÉPART HD 16MA {L}', 'HD', 1, 1, '25'),
  (3044, 'SR32.108', 'SR32.108.{L:00.000}', 0, 410, 54, 'HD 16MA ENDER TROLLEY {L}', 'TROLLEY DE FIN HD 16MA {L}', 'HD', 1, 1, '25'),
  (3045, 'SR32.109', 'SR32.109.{L:00.000}', 0, 390, 52, 'HD 16MA ADDER TROLLEY {L}', 'TROLLEY D''AJOUT HD 16MA {L}', 'HD', 1, 1, '25'),
  (3046, 'SR32.117.001', 'SR32.117.001', 0, 24, 2, 'HD 16MA BUMPER SUPPORT, LEFT', 'SUPPORT DE BUTOIR HD 16MA, GAUCHE', 'HD', 1, 1, '3'),
  (3047, 'SR32.118.001', 'SR32.118.001', 0, 24, 2, 'HD 16MA BUMPER SUPPORT, RIGHT', 'SUPPORT DE BUTOIR HD 16MA, DROIT', 'HD', 1, 1, '3'),
  (3048, 'SR32.127.006', 'SR32.127.006', 0, 38, 4, 'HD 16MA RAIL END STOP', 'BUTÉE DE FIN DE RAIL HD 16MA', 'HD', 1, 1, '5'),
  (3049, 'SR32.135.001', 'SR32.135.001', 0, 45, 5, 'HD 16MA COLUMN GUARD', 'PROTECTEUR DE COLONNE HD 16MA', 'HD', 1, 1, '5'),
  (3050, 'SR32.140.010', 'SR32.140.010', 0, 210, 28, 'HD 16MA HANDLE COLUMN', 'COLONNE DE POIGNÉE HD 16MA', 'HD', 1, 1, '15'),
  (3051, 'SR32.307.025', 'SR32.307.025', 0, 16, 1.5, 'SHELVING MOUNTING PLATE, LEFT', 'PLAQUE DE MONTAGE DE RAYONNAGE, GAUCHE', 'HD', 1, 1, '3'),
  (3052, 'SR32.307.026', 'SR32.307.026', 0, 16, 1.5, 'SHELVING MOUNTING PLATE, RIGHT', 'PLAQUE DE MONTAGE DE RAYONNAGE, DROITE', 'HD', 1, 1, '3'),
  (3053, 'SR32.307.028', 'SR32.307.028', 0, 22, 2.2, 'SHELVING MOUNTING PLATE, DOUBLE', 'PLAQUE DE MONTAGE DE RAYONNAGE, DOUBLE', 'HD', 1, 1, '3'),
  (3054, 'SR32.331.002', 'SR32.331.002', 0, 19, 1.8, 'SHELVING MOUNTING PLATE, CENTRE', 'PLAQUE DE MONTAGE DE RAYONNAGE, CENTRE', 'HD', 1, 1, '3'),
  (3055, 'SR32.542', 'SR32.542.{L:00.000}', 0, 32, 3, 'HD 16MA CARRIAGE BUMPER {L}, RIGHT', 'BUTOIR DE CHARIOT HD 16MA {L}, DROIT', 'HD', 1, 1, '3'),
  (3056, 'SR32.543', 'SR32.543.{L:00.000}', 0, 32, 3, 'HD 16MA CARRIAGE BUMPER {L}, LEFT', 'BUTOIR DE CHARIOT HD 16MA {L}, GAUCHE', 'HD', 1, 1, '3'),
  (3057, 'SR32.546', 'SR32.546.{L:000.000}', 1, 19, 4.4, 'HD 16MA FRONT SIDE MEMBER {L}, LEFT', 'LONGERON LATÉRAL AVANT HD 16MA {L}, GAUCHE', 'HD', 1, 1, 'PL * 2'),
  (3058, 'SR32.547', 'SR32.547.{L:000.000}', 1, 19, 4.4, 'HD 16MA FRONT SIDE MEMBER {L}, RIGHT', 'LONGERON LATÉRAL AVANT HD 16MA {L}, DROIT', 'HD', 1, 1, 'PL * 2'),
  (3059, 'SR32.BUMPS.010', 'SR32.BUMPS.010', 0, 7, 0.5, 'HD 16MA TROLLEY BUMPER', 'BUTOIR DE TROLLEY HD 16MA', 'HD', 0, 0, '1');

-- SAFERAK 32P Gen1 (V4) as Products > Mobile Storage Systems > SAFERAK 32P Gen1 (V4) places it
-- (the wizard's defaults: five mobile carriages over four 72" bays, 36" wide): its parts, in the
-- formats that the program writes their sizes in (line SR, whose floor rail, grout, side member
-- and shaft rows are RACK&ROLL's above). Many are also SAFERAK Gen2's. Cables carry their length
-- in feet in their code, which Unit 1 would read as inches: they are priced by the piece, as the
-- motor cables SR32.EW.CBL12nA (their motor's index first). The power supply's amperage is read
-- as # so that 100 and 120 A price too.
REPLACE INTO products (GenericNo, Code, Format, Unit, Price, Weight, DescriptionEN, DescriptionFR, Line, Painted, ColorListId, InstallFormula) VALUES
  (4000, 'SR32.100', 'SR32.100.{L:00.000}', 0, 385, 58, 'SAFERAK ENDER TROLLEY {L}', 'TROLLEY DE FIN SAFERAK {L}', 'SR', 1, 1, '30'),
  (4001, 'SR32.102', 'SR32.102.{L:00.000}', 0, 395, 60, 'SAFERAK STARTER TROLLEY {L}', 'TROLLEY DE DÉPART SAFERAK {L}', 'SR', 1, 1, '30'),
  (4002, 'SR32.104', 'SR32.104.{L:00.000}', 0, 360, 55, 'SAFERAK TANDEM TROLLEY {L}', 'TROLLEY EN TANDEM SAFERAK {L}', 'SR', 1, 1, '30'),
  (4003, 'SR32.105', 'SR32.105.{L:00.000}', 0, 520, 72, 'SAFERAK MOTORIZED ADDER TROLLEY {L}', 'TROLLEY D''AJOUT MOTORISÉ SAFERAK {L}', 'SR', 1, 1, '40'),
  (4004, 'SR32.110.002', 'SR32.110.002', 0, 14, 2.2, 'BUMPER SUPPORT, BOTTOM', 'SUPPORT DE BUTOIR, DESSOUS', 'SR', 1, 1, '3'),
  (4005, 'SR32.110.003', 'SR32.110.003', 0, 14, 2.2, 'BUMPER SUPPORT, SIDE', 'SUPPORT DE BUTOIR, CÔTÉ', 'SR', 1, 1, '3'),
  (4006, 'SR32.120.001', 'SR32.120.001', 0, 65, 9, 'CONTROL BOX SUPPORT', 'SUPPORT DE BOÎTIER DE COMMANDE', 'SR', 1, 1, '10'),
  (4007, 'SR32.121', 'SR32.121.{L:00.000}', 1, 18, 3.5, 'CARRIAGE BUMPER, CONTROL SIDE {L}', 'BUTOIR DE CHARIOT, CÔTÉ COMMANDE {L}', 'SR', 1, 1, 'PL * 3'),
  (4008, 'SR32.125.001', 'SR32.125.001', 0, 9, 0.8, 'TROLLEY FASTENING KIT', 'ENSEMBLE DE FIXATION DE TROLLEY', 'SR', 0, 0, '2'),
  (4009, 'SR32.126.001', 'SR32.126.001', 0, 95, 4, 'MANUAL RATCHET HANDLE', 'POIGNÉE À ROCHET MANUELLE', 'SR', 0, 0, '5'),
  (4010, 'SR32.127.001', 'SR32.127.001', 0, 42, 6, 'RAIL END STOP', 'BUTÉE DE FIN DE RAIL', 'SR', 1, 1, '10'),
  (4011, 'SR32.300.001', 'SR32.300.001', 0, 22, 3, 'CARRIAGE CORNER GUARD, LEFT', 'PROTÈGE-COIN DE CHARIOT, GAUCHE', 'SR', 1, 1, '5'),
  (4012, 'SR32.301.001', 'SR32.301.001', 0, 22, 3, 'CARRIAGE CORNER GUARD, RIGHT', 'PROTÈGE-COIN DE CHARIOT, DROIT', 'SR', 1, 1, '5'),
  (4013, 'SR32.306', 'SR32.306.{L:00.000}', 0, 12, 1.4, 'FLUE SPACER {L}', 'ENTRETOISE DE CHEMINÉE {L}', 'SR', 1, 1, '3'),
  (4014, 'SR32.330.001', 'SR32.330.001', 0, 120, 14, 'LIGHT CURTAIN POST', 'POTEAU DE RIDEAU LUMINEUX', 'SR', 1, 1, '20'),
  (4015, 'SR32.438.001', 'SR32.438.001', 0, 38, 3, 'CONTROL BOX COVER', 'COUVERCLE DE BOÎTIER DE COMMANDE', 'SR', 1, 1, '5'),
  (4016, 'SR32.444', 'SR32.444.{L:00.000}', 1, 16, 3.2, 'CARRIAGE BUMPER {L}', 'BUTOIR DE CHARIOT {L}', 'SR', 1, 1, 'PL * 3'),
  (4017, 'SR32.501.XXX', 'SR32.501.XXX', 0, 4, 0.3, 'SAFERAK HARDWARE KIT', 'ENSEMBLE DE QUINCAILLERIE SAFERAK', 'SR', 0, 0, '2'),
  (4018, 'SR32.TRK.HNG.096', 'SR32.TRK.HNG.096', 0, 34, 2.5, 'FESTOON TRACK CEILING HANGER, 96"', 'SUSPENTE AU PLAFOND DE RAIL FESTON, 96"', 'SR', 0, 0, '15'),
  (4019, 'D36.812.001', 'D36.812.001', 0, 14, 0.6, 'FESTOON TRACK JOINT', 'JOINT DE RAIL FESTON', 'SR', 0, 0, '5'),
  (4020, 'D36.814.001', 'D36.814.001', 0, 48, 7, 'FESTOON C-TRACK SECTION', 'SECTION DE RAIL FESTON EN C', 'SR', 0, 0, '15'),
  (4021, 'D36.815.001', 'D36.815.001', 0, 22, 0.9, 'FESTOON CABLE SADDLE', 'SELLE DE CÂBLE FESTON', 'SR', 0, 0, '3'),
  (4022, 'D36.816.001', 'D36.816.001', 0, 18, 0.7, 'FESTOON END SADDLE', 'SELLE D''EXTRÉMITÉ FESTON', 'SR', 0, 0, '5'),
  (4023, 'D34.011.030', 'D34.011.030', 0, 35, 0.4, 'CONCRETE DRILL BIT', 'FORET À BÉTON', 'SR', 0, 0, '0'),
  (4024, 'D37.510.603', 'D37.510.603', 0, 0.15, 0.01, 'CABLE TIE', 'ATTACHE DE CÂBLE', 'SR', 0, 0, '0.2'),
  (4025, 'D37.513.001', 'D37.513.001', 0, 0.4, 0.01, 'CABLE TIE MOUNT', 'SUPPORT D''ATTACHE DE CÂBLE', 'SR', 0, 0, '0.3'),
  (4026, 'D37.560.006', 'D37.560.006', 0, 145, 3, 'MAIN DISCONNECT SWITCH', 'SECTIONNEUR PRINCIPAL', 'SR', 0, 0, '30'),
  (4027, 'D38.205.002', 'D38.205.002', 0, 6, 0.1, 'SAFETY WARNING DECAL', 'AUTOCOLLANT D''AVERTISSEMENT DE SÉCURITÉ', 'SR', 0, 0, '2'),
  (4028, 'D38.205.004', 'D38.205.004', 0, 6, 0.1, 'LOAD CAPACITY DECAL', 'AUTOCOLLANT DE CAPACITÉ DE CHARGE', 'SR', 0, 0, '2'),
  (4029, 'EUP-B.001', 'EUP-B.001', 0, 650, 4, 'SMARTBOX CONTROLLER', 'CONTRÔLEUR SMARTBOX', 'SR', 0, 0, '30'),
  (4030, 'SR32.UP-B.002', 'SR32.UP-B.002', 0, 85, 2, 'SAFERAK SMARTBOX MOUNTING KIT', 'ENSEMBLE DE MONTAGE SMARTBOX SAFERAK', 'SR', 0, 0, '15'),
  (4031, 'TECH.000', 'TECH.000', 0, 95, 0, 'TECHNICIAN, COMMISSIONING HOUR', 'TECHNICIEN, HEURE DE MISE EN SERVICE', 'SR', 0, 0, '0'),
  (4032, 'SR32.CBA.CTRSF.M', 'SR32.CBA.CTRSF.M.{N:00}', 0, 2400, 28, 'SAFERAK MASTER CONTROL BOX, {N:text} MOTORS', 'BOÎTIER DE COMMANDE MAÎTRE SAFERAK, {N:text} MOTEURS', 'SR', 0, 0, '60'),
  (4033, 'SR32.CBA.CTRSF.S', 'SR32.CBA.CTRSF.S.{N:00}', 0, 1900, 24, 'SAFERAK SLAVE CONTROL BOX, {N:text} MOTORS', 'BOÎTIER DE COMMANDE ESCLAVE SAFERAK, {N:text} MOTEURS', 'SR', 0, 0, '45'),
  (4034, 'SR32.CBA.PWRSF', 'SR32.CBA.PWRSF.{A:#}A{R:#}R', 0, 3200, 45, 'SAFERAK POWER SUPPLY CABINET, {A:text} A', 'ARMOIRE D''ALIMENTATION SAFERAK, {A:text} A', 'SR', 0, 0, '90'),
  (4035, 'SR32.JNCTN.MSTRA.01', 'SR32.JNCTN.MSTRA.01', 0, 280, 5, 'MASTER JUNCTION BOX', 'BOÎTE DE JONCTION MAÎTRE', 'SR', 0, 0, '30'),
  (4036, 'SR32.JNCTN.SECA.01', 'SR32.JNCTN.SECA.01', 0, 190, 4, 'SECTION JUNCTION BOX', 'BOÎTE DE JONCTION DE SECTION', 'SR', 0, 0, '25'),
  (4037, 'SR32.JNCTN.ENDA.01', 'SR32.JNCTN.ENDA.01', 0, 210, 4, 'END JUNCTION BOX', 'BOÎTE DE JONCTION D''EXTRÉMITÉ', 'SR', 0, 0, '25'),
  (4038, 'SR32.CAT2.FLS.RX.LEFT', 'SR32.CAT2.FLS.RX.LEFT', 0, 240, 1.2, 'FLOOR-LEVEL SAFETY SENSOR, RECEIVER, LEFT', 'CAPTEUR DE SÉCURITÉ AU SOL, RÉCEPTEUR, GAUCHE', 'SR', 0, 0, '15'),
  (4039, 'SR32.CAT2.FLS.RX.RIGHT', 'SR32.CAT2.FLS.RX.RIGHT', 0, 240, 1.2, 'FLOOR-LEVEL SAFETY SENSOR, RECEIVER, RIGHT', 'CAPTEUR DE SÉCURITÉ AU SOL, RÉCEPTEUR, DROIT', 'SR', 0, 0, '15'),
  (4040, 'SR32.CAT2.FLS.TX.LEFT', 'SR32.CAT2.FLS.TX.LEFT', 0, 240, 1.2, 'FLOOR-LEVEL SAFETY SENSOR, TRANSMITTER, LEFT', 'CAPTEUR DE SÉCURITÉ AU SOL, ÉMETTEUR, GAUCHE', 'SR', 0, 0, '15'),
  (4041, 'SR32.CAT2.FLS.TX.RIGHT', 'SR32.CAT2.FLS.TX.RIGHT', 0, 240, 1.2, 'FLOOR-LEVEL SAFETY SENSOR, TRANSMITTER, RIGHT', 'CAPTEUR DE SÉCURITÉ AU SOL, ÉMETTEUR, DROIT', 'SR', 0, 0, '15'),
  (4042, 'SR32.CAT4.SIK.RX', 'SR32.CAT4.SIK.RX', 0, 1450, 6, 'AISLE LIGHT CURTAIN, RECEIVER', 'RIDEAU LUMINEUX D''ALLÉE, RÉCEPTEUR', 'SR', 0, 0, '30'),
  (4043, 'SR32.CAT4.SIK.TX', 'SR32.CAT4.SIK.TX', 0, 1450, 6, 'AISLE LIGHT CURTAIN, TRANSMITTER', 'RIDEAU LUMINEUX D''ALLÉE, ÉMETTEUR', 'SR', 0, 0, '30'),
  (4044, 'SR32.POS.SENSOR.IFM.CBL71', 'SR32.POS.SENSOR.IFM.CBL71', 0, 165, 0.5, 'CARRIAGE POSITION SENSOR, NEAR SIDE', 'CAPTEUR DE POSITION DE CHARIOT, CÔTÉ PROCHE', 'SR', 0, 0, '15'),
  (4045, 'SR32.POS.SENSOR.IFM.CBL72', 'SR32.POS.SENSOR.IFM.CBL72', 0, 165, 0.5, 'CARRIAGE POSITION SENSOR, FAR SIDE', 'CAPTEUR DE POSITION DE CHARIOT, CÔTÉ ÉLOIGNÉ', 'SR', 0, 0, '15'),
  (4046, 'SR32.DIS.SENSOR.REF', 'SR32.DIS.SENSOR.REF', 0, 28, 0.3, 'DISTANCE SENSOR REFLECTOR', 'RÉFLECTEUR DE CAPTEUR DE DISTANCE', 'SR', 0, 0, '5'),
  (4047, 'SR32.ESTPA.02', 'SR32.ESTPA.02', 0, 85, 0.8, 'EMERGENCY STOP BUTTON', 'BOUTON D''ARRÊT D''URGENCE', 'SR', 0, 0, '15'),
  (4048, 'SR32.PVC.TBNG', 'SR32.PVC.TBNG', 0, 8, 0.6, 'PVC WIRE TUBING', 'TUBE PVC POUR FILS', 'SR', 0, 0, '5'),
  (4049, 'SR32.SFTY.JMPR.04', 'SR32.SFTY.JMPR.04', 0, 12, 0.1, 'SAFETY CIRCUIT JUMPER, POWER SUPPLY', 'CAVALIER DE CIRCUIT DE SÉCURITÉ, ALIMENTATION', 'SR', 0, 0, '2'),
  (4050, 'SR32.SFTY.JMPR.05', 'SR32.SFTY.JMPR.05', 0, 12, 0.1, 'SAFETY CIRCUIT JUMPER, LIGHT CURTAIN', 'CAVALIER DE CIRCUIT DE SÉCURITÉ, RIDEAU LUMINEUX', 'SR', 0, 0, '2'),
  (4051, 'B65.303.553', 'B65.303.553/{H:#}', 1, 3.5, 0.2, 'CONTROL BOX SIGNAL WIRE, RED {H}', 'FIL DE SIGNAL DE BOÎTIER DE COMMANDE, ROUGE {H}', 'SR', 0, 0, 'PL * 1'),
  (4052, 'B65.303.554', 'B65.303.554/{H:#}', 1, 3.5, 0.2, 'CONTROL BOX SIGNAL WIRE, BLACK {H}', 'FIL DE SIGNAL DE BOÎTIER DE COMMANDE, NOIR {H}', 'SR', 0, 0, 'PL * 1'),
  (4053, 'B65.303.651', 'B65.303.651/{H:#}', 1, 4.5, 0.3, 'CONTROL BOX POWER WIRE, RED {H}', 'FIL D''ALIMENTATION DE BOÎTIER DE COMMANDE, ROUGE {H}', 'SR', 0, 0, 'PL * 1'),
  (4054, 'B65.303.652', 'B65.303.652/{H:#}', 1, 4.5, 0.3, 'CONTROL BOX POWER WIRE, BLACK {H}', 'FIL D''ALIMENTATION DE BOÎTIER DE COMMANDE, NOIR {H}', 'SR', 0, 0, 'PL * 1'),
  (4055, 'B67.319.410', 'B67.319.410/{L:000}', 0, 95, 6, 'CARRIAGE POWER CABLE {L:feet}', 'CÂBLE D''ALIMENTATION DE CHARIOT {L:feet}', 'SR', 0, 0, '20'),
  (4056, 'B67.340.001', 'B67.340.001/{L:000}', 0, 40, 2.5, 'CARRIAGE GROUND WIRE {L:feet}', 'FIL DE MISE À LA TERRE DE CHARIOT {L:feet}', 'SR', 0, 0, '15'),
  (4057, 'SR32.EW.CBL01.200', 'SR32.EW.CBL01.200', 0, 310, 14, 'SECURITY CABLE, 200 FT', 'CÂBLE DE SÉCURITÉ, 200 PI', 'SR', 0, 0, '30'),
  (4058, 'SR32.EW.CBL01A', 'SR32.EW.CBL01A.{L:000}', 0, 65, 1.5, 'SECURITY CABLE TO FIRST CARRIAGE {L:feet}', 'CÂBLE DE SÉCURITÉ AU PREMIER CHARIOT {L:feet}', 'SR', 0, 0, '15'),
  (4059, 'SR32.EW.CBL101', 'SR32.EW.CBL101.{L:000}', 0, 80, 2, 'SECURITY CABLE BETWEEN CARRIAGES {L:feet}', 'CÂBLE DE SÉCURITÉ ENTRE CHARIOTS {L:feet}', 'SR', 0, 0, '15'),
  (4060, 'SR32.EW.CBL02A', 'SR32.EW.CBL02A.{L:000}', 0, 180, 7, 'LIGHT CURTAIN CABLE, RECEIVER {L:feet}', 'CÂBLE DE RIDEAU LUMINEUX, RÉCEPTEUR {L:feet}', 'SR', 0, 0, '20'),
  (4061, 'SR32.EW.CBL03A', 'SR32.EW.CBL03A.{L:000}', 0, 180, 7, 'LIGHT CURTAIN CABLE, TRANSMITTER {L:feet}', 'CÂBLE DE RIDEAU LUMINEUX, ÉMETTEUR {L:feet}', 'SR', 0, 0, '20'),
  (4062, 'SR32.EW.CBL107A', 'SR32.EW.CBL107A.{L:000}', 0, 70, 2, 'FLOOR SENSOR CABLE, FAR TRANSMITTER {L:feet}', 'CÂBLE DE CAPTEUR AU SOL, ÉMETTEUR ÉLOIGNÉ {L:feet}', 'SR', 0, 0, '10'),
  (4063, 'SR32.EW.CBL108A', 'SR32.EW.CBL108A.{L:000}', 0, 30, 0.5, 'FLOOR SENSOR CABLE, NEAR RECEIVER {L:feet}', 'CÂBLE DE CAPTEUR AU SOL, RÉCEPTEUR PROCHE {L:feet}', 'SR', 0, 0, '10'),
  (4064, 'SR32.EW.CBL109A', 'SR32.EW.CBL109A.{L:000}', 0, 35, 0.7, 'FLOOR SENSOR CABLE, NEAR TRANSMITTER {L:feet}', 'CÂBLE DE CAPTEUR AU SOL, ÉMETTEUR PROCHE {L:feet}', 'SR', 0, 0, '10'),
  (4065, 'SR32.EW.CBL110A', 'SR32.EW.CBL110A.{L:000}', 0, 55, 1.5, 'FLOOR SENSOR CABLE, FAR RECEIVER {L:feet}', 'CÂBLE DE CAPTEUR AU SOL, RÉCEPTEUR ÉLOIGNÉ {L:feet}', 'SR', 0, 0, '10'),
  (4066, 'SR32.EW.CBL12', 'SR32.EW.CBL12{N:#}A.{L:000}', 0, 60, 1.5, 'MOTOR CABLE {N:text} {L:feet}', 'CÂBLE DE MOTEUR {N:text} {L:feet}', 'SR', 0, 0, '10'),
  (4067, 'SR32.EW.CBL71A', 'SR32.EW.CBL71A.{L:000}', 0, 30, 0.5, 'POSITION SENSOR CABLE, NEAR SIDE {L:feet}', 'CÂBLE DE CAPTEUR DE POSITION, CÔTÉ PROCHE {L:feet}', 'SR', 0, 0, '10'),
  (4068, 'SR32.EW.CBL72A', 'SR32.EW.CBL72A.{L:000}', 0, 55, 1.5, 'POSITION SENSOR CABLE, FAR SIDE {L:feet}', 'CÂBLE DE CAPTEUR DE POSITION, CÔTÉ ÉLOIGNÉ {L:feet}', 'SR', 0, 0, '10'),
  (4069, 'SR32.EW.CBL9', 'SR32.EW.CBL9.{L:000}', 0, 75, 2.5, 'CARRIAGE LINK CABLE {L:feet}', 'CÂBLE DE LIAISON ENTRE CHARIOTS {L:feet}', 'SR', 0, 0, '15');

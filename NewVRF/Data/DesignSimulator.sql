-- Schema and seed rows of the program's database (SQLite).
-- The program builds its database file from this file when the file is missing.

-- ===== Masters =====
CREATE TABLE M_AltitudeAF (Refrigerant TEXT, Altitude REAL, AF REAL, PRIMARY KEY (Refrigerant, Altitude));
INSERT INTO M_AltitudeAF VALUES ('R32', 0, 1.00), ('R32', 400, 0.98), ('R32', 800, 0.95), ('R32', 1200, 0.93),
  ('R32', 1600, 0.90), ('R32', 2000, 0.88), ('R32', 2400, 0.85), ('R32', 2800, 0.83), ('R32', 3200, 0.80);

-- ===== Project =====
CREATE TABLE D_Project (Series TEXT PRIMARY KEY, ProjectName TEXT, dsp_Breaker INTEGER, dsp_Cable INTEGER, dsp_MCA INTEGER,
  dsp_Voltage INTEGER, WiringPline INTEGER, ReducerKit INTEGER);
INSERT INTO D_Project VALUES ('ML', 'Sample project', 1, 1, 1, 1, 0, 0);

CREATE TABLE D_Outdoor (Outdr_Index INTEGER, Series TEXT, Outdr_UName TEXT, Outdr_Comment TEXT, Refrigerant TEXT,
  Outdr_Type INTEGER, Outdr_Model INTEGER, xModelName TEXT, Outdr_Status INTEGER, PrtectFlag INTEGER, MA_Flag INTEGER, PercialFlg INTEGER,
  Temp_C REAL, Temp_H REAL, IndrTemp_C REAL, IndrTemp_H REAL, xTemp_C TEXT, xTemp_H TEXT, xIndrTemp_C TEXT, xIndrTemp_H TEXT,
  ActPLength REAL, HeightDiff REAL, Connect REAL, ActConnect REAL, PipeInFlg INTEGER DEFAULT 0, realActPLength REAL DEFAULT 0,
  ActCapa_C REAL, ActCapa_H REAL, ActCapa_SC REAL, xActCapa_C TEXT, xActCapa_H TEXT, xActCapa_SC TEXT, xRer_TC TEXT, xRer_HC TEXT,
  xAct_IndrTC TEXT, xAct_IndrHC TEXT, xAct_IndrSC TEXT, Position INTEGER, ActPLength_ft REAL, HeightDiff_ft REAL,
  PRIMARY KEY (Outdr_Index, Series));
INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Comment, Refrigerant, Outdr_Type, Outdr_Model, xModelName, Outdr_Status,
  PrtectFlag, MA_Flag, PercialFlg, Temp_C, Temp_H, IndrTemp_C, IndrTemp_H, xTemp_C, xTemp_H, xIndrTemp_C, xIndrTemp_H,
  ActPLength, HeightDiff, Connect, ActConnect, xAct_IndrTC, xAct_IndrHC, Position, ActPLength_ft, HeightDiff_ft,
  ActCapa_C, ActCapa_H, ActCapa_SC, xActCapa_C, xActCapa_H, xActCapa_SC, xAct_IndrSC) VALUES
  (1, 'ML', 'OU-1', 'Floor 1', 'R32', 1, 101, 'MO-50', 0, 0, 0, 0, 35, 7, 27, 20, '35.0', '7.0', '27.0', '20.0', 20, 5, 120, 88, '4.4', '5.0', 0, 65.6, 16.4,
    4.905, 5.454, 3.79, '4.9', '5.5', '3.8', '3.4'),
  (2, 'ML', 'OU-2', 'Floor 2', 'R32', 1, 102, 'MO-68', 0, 0, 0, 0, 35, 7, 27, 20, '35.0', '7.0', '27.0', '20.0', 25, 3, 120, 94, '6.4', '7.2', 1, 82.0, 9.8,
    6.637, 7.736, 4.978, '6.6', '7.7', '5.0', '4.8'),
  (3, 'ML', 'OU-3', 'Floor 3', 'R32', 2, 201, 'MX-80', 0, 0, 0, 0, 35, 7, 27, 20, '35.0', '7.0', '27.0', '20.0', 30, 8, 130, 108, '8.3', '9.3', 2, 98.4, 26.2,
    8.333, 9.288, 6.299, '8.3', '9.3', '6.3', '6.3');

CREATE TABLE D_Indoor (INDR_Index INTEGER, Series TEXT, Outdr_Index INTEGER, CnectOrder INTEGER, INDR_UName TEXT, INDR_Comment TEXT,
  INDR_Type INTEGER, INDR_Model INTEGER, xModel TEXT, Indr_Status INTEGER, MA_Flag INTEGER,
  xOutdoor TEXT DEFAULT '', RC1_Type TEXT DEFAULT '', RC2_Type TEXT DEFAULT '', FutureFlag INTEGER DEFAULT 0, CHFlag INTEGER DEFAULT 0, Cnect_Restrct INTEGER DEFAULT 0, Mixed_Restrict INTEGER DEFAULT 0,
  ActCapa_C REAL, ActCapa_SC REAL, ActCapa_H REAL, xActCapa_C TEXT, xActCapa_SC TEXT, xActCapa_H TEXT,
  PRIMARY KEY (INDR_Index, Series));
INSERT INTO D_Indoor (INDR_Index, Series, Outdr_Index, CnectOrder, INDR_UName, INDR_Comment, INDR_Type, INDR_Model, xModel,
  Indr_Status, MA_Flag, ActCapa_C, ActCapa_SC, ActCapa_H, xActCapa_C, xActCapa_SC, xActCapa_H) VALUES
  (1, 'ML', 1, 1, 'Room 101', 'Office', 1, 1001, 'MI-22', 1, 0, 2.2, 1.7, 2.5, '2.2', '1.7', '2.5'),
  (2, 'ML', 1, 2, 'Room 102', 'Office', 1, 1001, 'MI-22', 1, 0, 2.2, 1.7, 2.5, '2.2', '1.7', '2.5'),
  (3, 'ML', 2, 1, 'Room 201', 'Meeting', 1, 1002, 'MI-28', 1, 0, 2.8, 2.1, 3.2, '2.8', '2.1', '3.2'),
  (4, 'ML', 2, 2, 'Room 202', 'Hall', 2, 1003, 'MD-36', 1, 0, 3.6, 2.7, 4.0, '3.6', '2.7', '4.0'),
  (5, 'ML', 3, 1, 'Room 301', '', 1, 1001, 'MI-22', 1, 0, 2.132, 1.647, 2.376, '2.1', '1.6', '2.4'),
  (6, 'ML', 3, 2, 'Room 302', '', 1, 1002, 'MI-28', 1, 0, 2.713, 2.035, 3.024, '2.7', '2.0', '3.0'),
  (7, 'ML', 3, 3, 'Room 303', '', 2, 1003, 'MD-36', 1, 0, 3.488, 2.616, 3.888, '3.5', '2.6', '3.9'),
  (8, 'ML', 0, 0, 'Room 104', 'Not connected yet', 1, 1001, 'MI-22', 1, 0, NULL, NULL, NULL, '', '', ''),
  (9, 'ML', 0, 0, 'Room 105', 'Not connected yet', 1, 1002, 'MI-28', 1, 0, NULL, NULL, NULL, '', '', '');

-- Connection (branch group per unit and dan), outdoor pipes and indoor pipes (SubNo -1: main pipe, 0: branch pipe)
CREATE TABLE D_ConnectInfo (Outdr_Index INTEGER, Series TEXT, CnectOrder INTEGER, Dan INTEGER, DanInfo INTEGER, HdrInfo INTEGER, SPInfo INTEGER,
  Sum_INDR_ModelCD_Hor REAL, Sum_INDR_ModelCD_Ver REAL, PRIMARY KEY (Outdr_Index, Series, CnectOrder, Dan));
CREATE TABLE D_OutdoorPipe (Outdr_Index INTEGER, Series TEXT, PipeNo INTEGER, Plength REAL, PRIMARY KEY (Outdr_Index, Series, PipeNo));
INSERT INTO D_OutdoorPipe VALUES (1, 'ML', 1, 10), (2, 'ML', 1, 12), (3, 'ML', 1, 15);
CREATE TABLE D_IndoorPipe (Outdr_Index INTEGER, Series TEXT, CnectOrder INTEGER, SubNo INTEGER, Plength REAL, PRIMARY KEY (Outdr_Index, Series, CnectOrder, SubNo));
INSERT INTO D_IndoorPipe VALUES (1, 'ML', 1, -1, 10), (1, 'ML', 1, 0, 5), (1, 'ML', 2, -1, 10), (1, 'ML', 2, 0, 8),
  (2, 'ML', 1, -1, 12), (2, 'ML', 1, 0, 6), (2, 'ML', 2, -1, 12), (2, 'ML', 2, 0, 15),
  (3, 'ML', 1, -1, 15), (3, 'ML', 1, 0, 5), (3, 'ML', 2, -1, 15), (3, 'ML', 2, 0, 7), (3, 'ML', 3, -1, 15), (3, 'ML', 3, 0, 20);
CREATE TABLE D_Wiring (Outdr_Index INTEGER, Series TEXT, INDR_Index INTEGER, RCGrNo INTEGER);
CREATE TABLE D_UserOption (Outdr_Index INTEGER, Series TEXT, Optn_Kind TEXT, Nos INTEGER);
CREATE TABLE D_OutdoorOption (Outdr_Index INTEGER, Series TEXT, Optn_Kind TEXT, Nos INTEGER);

-- ===== Outdoor and indoor masters =====
-- Alt_OutDR_Type: type that replaces this one (0: none); Connect_From/To: connection ratio range (%); Temp_Less: heating
-- outdoor temperature below which the low-load check fails; Capa_MaxPct: capacity (% of rated) reached by over-connection;
-- Capa_LowPct: least share (%) of their required capacity the indoor units may be cut to when the outdoor capacity is short
CREATE TABLE M_OutdrType (Series TEXT, Outdr_Type INTEGER, TypeName TEXT, HrFlag INTEGER, V3Flag INTEGER, CHFlag INTEGER,
  Alt_OutDR_Type INTEGER, Connect_From REAL, Connect_To REAL, Temp_Less REAL, Capa_MaxPct REAL, Capa_LowPct REAL,
  PRIMARY KEY (Series, Outdr_Type));
INSERT INTO M_OutdrType VALUES ('ML', 1, 'Multi split', 0, 0, 0, 0, 50, 120, -15, 110, 80),
  ('ML', 2, 'Multi split, large', 0, 0, 0, 0, 50, 130, -15, 110, 80);
CREATE TABLE M_Outdoor (Outdr_Model INTEGER PRIMARY KEY, Outdr_Type INTEGER, OutDR_Name_F TEXT, OutDR_Name_G TEXT, OutDR_Name_X TEXT,
  PS TEXT, Pict_FileName TEXT, C_Capa REAL, H_Capa REAL, Kind_Capa INTEGER, Connect_Nos INTEGER, Sales_End INTEGER, RLConnect_Low REAL);
INSERT INTO M_Outdoor VALUES (101, 1, 'MO-50', 'MO-50G', 'MO-50X', '1~ 230V 50Hz', 'mo50.png', 5.0, 5.6, 0, 2, 0, 30),
  (102, 1, 'MO-68', 'MO-68G', 'MO-68X', '1~ 230V 50Hz', 'mo68.png', 6.8, 8.0, 0, 3, 0, 30),
  (201, 2, 'MX-80', 'MX-80G', 'MX-80X', '1~ 230V 50Hz', 'mx80.png', 8.0, 9.0, 1, 4, 0, 30);
CREATE TABLE M_IndoorType (Series TEXT, INDR_Type INTEGER, TypeName TEXT, Default_RC TEXT, PRIMARY KEY (Series, INDR_Type));
INSERT INTO M_IndoorType VALUES ('ML', 1, 'Wall mounted', 'RC-W'), ('ML', 2, 'Ducted', 'RC-W');
CREATE TABLE M_Indoor (INDR_Model INTEGER PRIMARY KEY, INDR_Type INTEGER, INDR_Name_F TEXT, INDR_Name_G TEXT, INDR_Name_X TEXT,
  INDR_ModelCD REAL, C_Capa REAL, H_Capa REAL, FanAirFlow_H REAL, FanAirFlow_L REAL, Sound_H INTEGER, Sound_L INTEGER, Power INTEGER,
  SC_Capa REAL, Sales_End INTEGER DEFAULT 0);
INSERT INTO M_Indoor VALUES (1001, 1, 'MI-22', 'MI-22G', 'MI-22X', 22, 2.2, 2.5, 9.5, 5.5, 38, 22, 20, 1.7, 0),
  (1002, 1, 'MI-28', 'MI-28G', 'MI-28X', 28, 2.8, 3.2, 10.5, 6.0, 40, 23, 22, 2.1, 0),
  (1003, 2, 'MD-36', 'MD-36G', 'MD-36X', 36, 3.6, 4.0, 12.0, 7.0, 35, 25, 45, 2.7, 0);

-- ===== Multi-split (ML) capacity tables =====
-- Combinations: the indoor model codes, sorted, in slots 1 to 8 (0: empty)
CREATE TABLE M_ML_Combination (Outdr_Model INTEGER, Combination_No INTEGER, Indr1 REAL, Indr2 REAL, Indr3 REAL, Indr4 REAL,
  Indr5 REAL, Indr6 REAL, Indr7 REAL, Indr8 REAL, PRIMARY KEY (Outdr_Model, Combination_No));
INSERT INTO M_ML_Combination VALUES (101, 1, 22, 22, 0, 0, 0, 0, 0, 0), (101, 2, 22, 0, 0, 0, 0, 0, 0, 0),
  (102, 1, 28, 36, 0, 0, 0, 0, 0, 0), (102, 2, 28, 0, 0, 0, 0, 0, 0, 0), (102, 3, 36, 0, 0, 0, 0, 0, 0, 0),
  (201, 1, 22, 28, 36, 0, 0, 0, 0, 0), (201, 2, 22, 28, 0, 0, 0, 0, 0, 0);
-- Outdoor capacity (CapaKind 0: cooling, 1: heating, 2: sensible) by outdoor / indoor temperature; Kind 1 is keyed by
-- the sum of the indoor model codes
CREATE TABLE M_ML_OutdoorCapa (Kind INTEGER, Outdr_Model INTEGER, Combination_No INTEGER, CapaKind INTEGER, Temp_Out REAL, Temp_In REAL, Capa REAL);
INSERT INTO M_ML_OutdoorCapa VALUES
  (0, 101, 1, 0, 35, 27, 5.0), (0, 101, 1, 2, 35, 27, 3.8), (0, 101, 1, 1, 7, 20, 5.6), (0, 101, 1, 0, 43, 27, 4.5), (0, 101, 1, 1, -7, 20, 4.2),
  (0, 101, 2, 0, 35, 27, 2.5), (0, 101, 2, 2, 35, 27, 1.9), (0, 101, 2, 1, 7, 20, 3.0),
  (0, 102, 1, 0, 35, 27, 6.8), (0, 102, 1, 2, 35, 27, 5.0), (0, 102, 1, 1, 7, 20, 8.0),
  (0, 102, 2, 0, 35, 27, 2.8), (0, 102, 2, 2, 35, 27, 2.1), (0, 102, 2, 1, 7, 20, 3.4),
  (0, 102, 3, 0, 35, 27, 3.6), (0, 102, 3, 2, 35, 27, 2.7), (0, 102, 3, 1, 7, 20, 4.2),
  (1, 201, 86, 0, 35, 27, 8.0), (1, 201, 86, 2, 35, 27, 6.0), (1, 201, 86, 1, 7, 20, 9.0),
  (1, 201, 50, 0, 35, 27, 5.0), (1, 201, 50, 2, 35, 27, 3.8), (1, 201, 50, 1, 7, 20, 5.6);
-- Indoor capacity of each slot for a combination and pattern
CREATE TABLE M_ML_IndoorTC (Outdr_Model INTEGER, Combination_No INTEGER, Pattern_No INTEGER, TC_Capa_R1 REAL, TC_Capa_R2 REAL, TC_Capa_R3 REAL,
  TC_Capa_R4 REAL, TC_Capa_R5 REAL, TC_Capa_R6 REAL, TC_Capa_R7 REAL, TC_Capa_R8 REAL);
INSERT INTO M_ML_IndoorTC VALUES (101, 1, 1, 2.5, 2.5, 0, 0, 0, 0, 0, 0), (101, 2, 1, 2.5, 0, 0, 0, 0, 0, 0, 0),
  (102, 1, 1, 2.9, 3.9, 0, 0, 0, 0, 0, 0), (102, 2, 1, 2.8, 0, 0, 0, 0, 0, 0, 0), (102, 3, 1, 3.6, 0, 0, 0, 0, 0, 0, 0),
  (201, 1, 1, 2.1, 2.6, 3.3, 0, 0, 0, 0, 0), (201, 2, 1, 2.2, 2.8, 0, 0, 0, 0, 0, 0);
CREATE TABLE M_ML_IndoorHC (Outdr_Model INTEGER, Combination_No INTEGER, Pattern_No INTEGER, HC_Capa_R1 REAL, HC_Capa_R2 REAL, HC_Capa_R3 REAL,
  HC_Capa_R4 REAL, HC_Capa_R5 REAL, HC_Capa_R6 REAL, HC_Capa_R7 REAL, HC_Capa_R8 REAL);
INSERT INTO M_ML_IndoorHC VALUES (101, 1, 1, 2.8, 2.8, 0, 0, 0, 0, 0, 0), (101, 2, 1, 3.0, 0, 0, 0, 0, 0, 0, 0),
  (102, 1, 1, 3.4, 4.6, 0, 0, 0, 0, 0, 0), (102, 2, 1, 3.4, 0, 0, 0, 0, 0, 0, 0), (102, 3, 1, 4.2, 0, 0, 0, 0, 0, 0, 0),
  (201, 1, 1, 2.4, 3.0, 3.6, 0, 0, 0, 0, 0), (201, 2, 1, 2.5, 3.1, 0, 0, 0, 0, 0, 0);
-- Pattern of the capacity split (Kind 0: cooling, 1: heating) by the number of running indoor units
CREATE TABLE M_ML_Pattern (Outdr_Model INTEGER, Kind INTEGER, Indoor_Nos INTEGER, Pattern_No INTEGER);
INSERT INTO M_ML_Pattern WITH m(Outdr_Model) AS (VALUES (101), (102), (201)), k(Kind) AS (VALUES (0), (1)), n(Nos) AS (VALUES (1), (2), (3))
  SELECT Outdr_Model, Kind, Nos, 1 FROM m, k, n;
-- Indoor capacity of a model on an outdoor model by temperature (units with their own tables)
CREATE TABLE M_MCML_IndoorCapa (Outdr_Model INTEGER, INDR_Model INTEGER, CapaKind TEXT, Temp_Out REAL, Temp_In REAL, Capa REAL, SCapa REAL);
INSERT INTO M_MCML_IndoorCapa VALUES (201, 1001, 'C', 35, 27, 2.3, 1.7), (201, 1002, 'C', 35, 27, 2.9, 2.1), (201, 1003, 'C', 35, 27, 3.7, 2.7),
  (201, 1001, 'H', 7, 20, 2.6, 0), (201, 1002, 'H', 7, 20, 3.2, 0), (201, 1003, 'H', 7, 20, 4.0, 0);
CREATE TABLE M_ML_THCoeff (Series TEXT, INDR_Model INTEGER, Connect_Nos INTEGER, Kind_Capa INTEGER, Coeff_C REAL, Coeff_H REAL);
INSERT INTO M_ML_THCoeff VALUES ('ML', 1003, 4, 1, 0.95, 0.95);
-- Capacity coefficient by pipe length (the shortest tabled length that covers the pipe)
CREATE TABLE M_ML_PLengthCoeff (Series TEXT, Outdr_Model INTEGER, INDR_ModelCD REAL, CH TEXT, Length REAL, Coeff REAL);
INSERT INTO M_ML_PLengthCoeff WITH m(Outdr_Model) AS (VALUES (101), (102), (201)), c(CD) AS (VALUES (22), (28), (36)),
  ch(CH) AS (VALUES ('C'), ('H')), l(Length, Coeff) AS (VALUES (15, 1.0), (25, 0.97), (50, 0.93))
  SELECT 'ML', Outdr_Model, CD, CH, Length, CASE CH WHEN 'H' THEN Coeff + 0.01 ELSE Coeff END FROM m, c, ch, l;

-- ===== Language texts =====
CREATE TABLE M_Language (LangID INTEGER PRIMARY KEY, Text TEXT);
INSERT INTO M_Language VALUES (9001, 'The remote controller connects up to 16 indoor units.'),
  (9002, 'The central controller connects up to 64 indoor units.'),
  (166, 'Capacity simulation'), (535, 'rated'), (1001, '{0}'), (1002, 'The cooling outdoor temperature is below its limit.'),
  (1003, 'The pipe length exceeds the normal range.'), (1004, 'The height difference exceeds the normal range.'),
  (1005, 'The installed pipe length to an indoor unit is too short.'), (1006, 'The outdoor model is no longer sold.'),
  (3111, 'Room area'), (3112, 'Refrigerant charge'), (3113, 'Forbidden'), (3115, 'LFL zone 2'), (3116, 'LFL zone 1'),
  (3117, 'No safety measures'), (3127, 'Enter the room area.'), (3128, 'Room'), (3131, 'Zone 1: safety measures needed'),
  (3132, 'Zone 2: safety measures needed'), (3133, 'Zone 3: ventilation needed'), (3134, 'LFL zone 3'), (3138, 'System limit');

-- ===== Controllers of the series =====
CREATE TABLE M_Controller (Series TEXT, CntrllrID INTEGER, DispOrder INTEGER, CntrllrName TEXT, MaxIndoor INTEGER, btnMsg_No INTEGER,
  PRIMARY KEY (Series, CntrllrID));
INSERT INTO M_Controller VALUES ('ML', 11, 0, 'Wired remote controller', 16, 9001), ('ML', 12, 1, 'Simple remote controller', 16, 0),
  ('ML', 21, 2, 'Central controller', 64, 9002);

-- Control captions: form, control kind, text kind, control number
CREATE TABLE M_LanguageCtrl (FormID INTEGER, CtrlKind INTEGER, TextKind INTEGER, CtrlNo INTEGER, Text TEXT);
INSERT INTO M_LanguageCtrl VALUES (32, 1, 2, 30, 'Indoor unit'), (32, 1, 2, 31, 'Cooling'), (32, 1, 2, 32, 'Sensible'), (32, 1, 2, 17, 'Heating'),
  (32, 1, 2, 18, 'TC'), (32, 1, 2, 19, 'SC'), (32, 1, 2, 20, 'HC'), (32, 1, 2, 61, 'Capacities at the system''s temperatures and pipe lengths.'),
  (32, 1, 2, 62, 'Only the checked indoor units run.'), (32, 5, 2, 3, 'Simulate');

-- ===== Capacity calculation =====
-- Standard units of the stored values, by preference name (0: SI, 1: imperial)
CREATE TABLE M_DefaultPreference (Capacity INTEGER, Length INTEGER, Temperature INTEGER, AirFlow INTEGER, Weight INTEGER);
INSERT INTO M_DefaultPreference VALUES (0, 0, 0, 0, 0);
-- Modules of an outdoor model, in order
CREATE TABLE M_OutdoorComb (Outdr_Model INTEGER, ModuleNo INTEGER, Module_Name TEXT, C_Capa REAL, H_Capa REAL, PRIMARY KEY (Outdr_Model, ModuleNo));
INSERT INTO M_OutdoorComb VALUES (101, 1, 'MO-50', 5.0, 5.6), (102, 1, 'MO-68', 6.8, 8.0), (201, 1, 'MX-80', 8.0, 9.0);
-- Capacity coefficient of an outdoor type by temperature (CH 'C': outdoor DBT / indoor WBT, 'H': outdoor WBT / indoor DBT)
CREATE TABLE M_CapaTempCoeff (Series TEXT, Outdr_Type INTEGER, CH TEXT, Temp_Out REAL, Temp_In REAL, Coeff REAL);
INSERT INTO M_CapaTempCoeff WITH t(Outdr_Type) AS (VALUES (1), (2)),
  c(CH, Temp_Out, Temp_In, Coeff) AS (VALUES ('C', -5, 19, 1.08), ('C', 25, 19, 1.05), ('C', 35, 19, 1.00), ('C', 43, 19, 0.90), ('C', 46, 19, 0.84),
    ('H', -20, 20, 0.62), ('H', -8, 20, 0.78), ('H', 0, 20, 0.90), ('H', 6, 20, 1.00), ('H', 15, 20, 1.08))
  SELECT 'ML', Outdr_Type, CH, Temp_Out, Temp_In, Coeff FROM t, c;
-- Limits for indoor units with a connection restriction code, paired with the mixed codes of the system
CREATE TABLE M_ConnectRestrict (Series TEXT, Outdr_Type INTEGER, Cnect_Restrct INTEGER, Mixed_Restrict INTEGER, Connect REAL,
  Outdr_TmpHiLmt_C REAL, RoomTempWBTLmt_C REAL, RoomTempDBTLmt_H REAL, MixedLimit REAL);
INSERT INTO M_ConnectRestrict VALUES ('ML', 2, 1, 0, 100, 43, 23, 15, 50);
-- Sets of three indoor models that must not share an outdoor unit (in this order)
CREATE TABLE M_ConnectNG_FM (Series TEXT, INDR_Model1 INTEGER, INDR_Model2 INTEGER, INDR_Model3 INTEGER);
INSERT INTO M_ConnectNG_FM VALUES ('ML', 1003, 1003, 1001);
-- Most indoor units of a type that one outdoor unit of a type takes
CREATE TABLE M_IndoorLimitNos (Series TEXT, Outdr_Type INTEGER, INDR_Type INTEGER, MaxNos INTEGER);
INSERT INTO M_IndoorLimitNos VALUES ('ML', 1, 2, 1);
INSERT INTO M_Language VALUES (1127, 'The indoor units installed now are below the lowest load of the outdoor unit.'),
  (1287, 'The outdoor modules that run for the installed indoor units cannot give them enough capacity.'),
  (1288, 'The installed indoor units are out of the connection range of the outdoor modules.'),
  (1550, 'Too many indoor units of the type {0} ({1}) for this outdoor unit.'),
  (1560, 'Connect at least one indoor unit that is installed now.'),
  (1561, 'A cooling-only indoor unit cannot be connected to a heating-only outdoor unit.'),
  (1562, 'This combination of indoor units cannot be connected.'),
  (1563, 'No outdoor model of this type takes the connected indoor units.'),
  (1564, 'The connection ratio {0}% is out of the range {1}% to {2}%.'),
  (1565, 'The outdoor cooling temperature is above {0}, the limit of the connected indoor units.'),
  (1566, 'The room cooling temperature (wet bulb) is above {0}, the limit of the connected indoor units.'),
  (1567, 'The room heating temperature is below {0}, the limit of the connected indoor units.'),
  (1568, 'The indoor units with a connection restriction exceed {0}% of the connected capacity.'),
  (1569, 'The outdoor unit has no capacity at these temperatures and this pipe length.'),
  (1570, 'The outdoor capacity is too short for the connected indoor units.');

-- ===== Outdoor system dialog =====
INSERT INTO M_Language VALUES (9, 'Enter the name.'), (45, 'Enter the outdoor temperatures.'), (129, 'Enter the pipe length.'),
  (130, 'Enter the height difference.'), (131, 'The height difference is longer than the pipe length.'),
  (484, 'The pipe length comes from the piping input.'), (1010, 'The outdoor type or model is no longer sold; a current one is chosen.');
INSERT INTO M_LanguageCtrl VALUES (2, 0, 2, 1, 'New outdoor system'), (2, 0, 3, 1, 'Edit outdoor system'),
  (2, 1, 2, 2, 'Name'), (2, 1, 2, 3, 'Comment'), (2, 1, 2, 4, 'Refrigerant'), (2, 1, 2, 5, 'Type'), (2, 1, 2, 6, 'Model'),
  (2, 1, 2, 7, 'Power supply'), (2, 1, 2, 8, 'Combination'), (2, 1, 2, 9, 'Cooling'), (2, 1, 2, 10, 'Heating'),
  (2, 1, 2, 11, 'Cooling'), (2, 1, 2, 12, 'Heating'), (2, 1, 2, 13, 'Pipe length to the farthest indoor unit'),
  (2, 1, 2, 14, 'Height difference between outdoor and indoor units'), (2, 1, 2, 15, 'Indoor units'),
  (2, 3, 2, 1, 'Cancel'), (2, 3, 2, 2, 'OK'), (2, 3, 2, 3, 'Recalculate'),
  (2, 4, 2, 1, 'Above'), (2, 4, 2, 2, 'Level'), (2, 4, 2, 3, 'Below'), (2, 5, 2, 1, 'Choose'),
  (2, 6, 2, 1, 'Outdoor unit'), (2, 6, 2, 2, 'Outdoor temperature'), (2, 6, 2, 3, 'Actual capacity'), (2, 6, 2, 4, 'Piping'),
  (2, 6, 2, 5, 'Outdoor unit position');
CREATE TABLE M_RCAttach (Series TEXT, INDR_Type INTEGER, RC_Type TEXT);
INSERT INTO M_RCAttach VALUES ('ML', 1, 'RC-W'), ('ML', 1, 'RC-S'), ('ML', 2, 'RC-W');
CREATE TABLE M_UserOption (Series TEXT, Optn_Kind TEXT, Mandatory INTEGER, Sales_End INTEGER);
INSERT INTO M_UserOption VALUES ('ML', 'Drain pump', 0, 0), ('ML', 'Refrigerant leak detector', 1, 0), ('ML', 'Old filter kit', 0, 1);

-- ===== Piping =====
-- Columns the piping screen reads: the indoor unit's required capacity, the outdoor system's closed ports, the outdoor
-- model's main pipe (pipe B) and port sizes (mm and inch), rising pipes, least indoor units, factory charge and pipe-length
-- limits (m; 0: no limit), the outdoor type's charge limit (kg; 0: no check) and main-pipe rule, the indoor model's kits
ALTER TABLE D_Indoor ADD COLUMN Rer_TC REAL DEFAULT 0;
ALTER TABLE D_Outdoor ADD COLUMN stopNos TEXT DEFAULT '';
ALTER TABLE M_Outdoor ADD COLUMN PipeB_Liquid TEXT DEFAULT '';
ALTER TABLE M_Outdoor ADD COLUMN PipeB_Gas TEXT DEFAULT '';
ALTER TABLE M_Outdoor ADD COLUMN PipeB_Liquid_ft TEXT DEFAULT '';
ALTER TABLE M_Outdoor ADD COLUMN PipeB_Gas_ft TEXT DEFAULT '';
ALTER TABLE M_Outdoor ADD COLUMN Port_Liquid TEXT DEFAULT '';
ALTER TABLE M_Outdoor ADD COLUMN Port_Gas TEXT DEFAULT '';
ALTER TABLE M_Outdoor ADD COLUMN RisingPipe INTEGER DEFAULT 0;
ALTER TABLE M_Outdoor ADD COLUMN Min_IndoorNos INTEGER DEFAULT 0;
ALTER TABLE M_Outdoor ADD COLUMN Refrg_Factory REAL DEFAULT 0;
ALTER TABLE M_Outdoor ADD COLUMN Lmt_PipeLength_a REAL DEFAULT 0;
ALTER TABLE M_Outdoor ADD COLUMN Lmt_PipeLength_Total REAL DEFAULT 0;
ALTER TABLE M_Outdoor ADD COLUMN Lmt_PipeLength_abc REAL DEFAULT 0;
ALTER TABLE M_Outdoor ADD COLUMN Lmt_PipeLength_Min REAL DEFAULT 0;
ALTER TABLE M_Outdoor ADD COLUMN Lmt_PipeLength_cde REAL DEFAULT 0;
ALTER TABLE M_Outdoor ADD COLUMN Lmt_PipeLength_df REAL DEFAULT 0;
ALTER TABLE M_OutdrType ADD COLUMN Refrg_Check REAL DEFAULT 0;
ALTER TABLE M_OutdrType ADD COLUMN PipeB_Change INTEGER DEFAULT 0;
ALTER TABLE M_Indoor ADD COLUMN DXKitKind INTEGER DEFAULT 0;
ALTER TABLE M_Indoor ADD COLUMN EVKit INTEGER DEFAULT 0;
-- Pipe-length limits (m): a from the first branch to an indoor unit, Total all pipes, abc from the outdoor unit to an
-- indoor unit, Min its least; cde and df (pipes of combined outdoor units) stay 0, as no sample model is a combination.
-- The sample systems' lengths keep within them; the factory charge and the charge limit leave room for their pipes.
UPDATE M_Outdoor SET PipeB_Liquid = '6.35', PipeB_Gas = '12.70', PipeB_Liquid_ft = '1/4', PipeB_Gas_ft = '1/2', Port_Liquid = '6.35', Port_Gas = '12.70',
  Refrg_Factory = 1.2, Lmt_PipeLength_a = 25, Lmt_PipeLength_Total = 50, Lmt_PipeLength_abc = 40, Lmt_PipeLength_Min = 3 WHERE Outdr_Model = 101;
UPDATE M_Outdoor SET PipeB_Liquid = '9.52', PipeB_Gas = '15.88', PipeB_Liquid_ft = '3/8', PipeB_Gas_ft = '5/8', Port_Liquid = '9.52', Port_Gas = '15.88',
  Refrg_Factory = 1.6, Lmt_PipeLength_a = 30, Lmt_PipeLength_Total = 60, Lmt_PipeLength_abc = 45, Lmt_PipeLength_Min = 3 WHERE Outdr_Model = 102;
UPDATE M_Outdoor SET PipeB_Liquid = '9.52', PipeB_Gas = '15.88', PipeB_Liquid_ft = '3/8', PipeB_Gas_ft = '5/8', Port_Liquid = '9.52', Port_Gas = '15.88',
  Refrg_Factory = 1.6, Lmt_PipeLength_a = 50, Lmt_PipeLength_Total = 80, Lmt_PipeLength_abc = 70, Lmt_PipeLength_Min = 3 WHERE Outdr_Model = 201;
UPDATE M_OutdrType SET Refrg_Check = 4.0 WHERE Series = 'ML' AND Outdr_Type = 1;
UPDATE M_OutdrType SET Refrg_Check = 5.0 WHERE Series = 'ML' AND Outdr_Type = 2;

-- Pipe diameters (mm, inch) by summed indoor model codes: Pipe_Kind 1 a branch pipe, 2 the pipe into one indoor unit
CREATE TABLE M_PipeDia (Series TEXT, Pipe_Kind INTEGER, CD_From REAL, CD_To REAL, Dia_Liquid TEXT, Dia_Gas TEXT, Dia_Liquid_ft TEXT, Dia_Gas_ft TEXT);
INSERT INTO M_PipeDia VALUES ('ML', 1, 0, 56, '6.35', '12.70', '1/4', '1/2'), ('ML', 1, 56.1, 112, '9.52', '15.88', '3/8', '5/8'),
  ('ML', 1, 112.1, 9999, '12.70', '19.05', '1/2', '3/4'),
  ('ML', 2, 0, 28, '6.35', '9.52', '1/4', '3/8'), ('ML', 2, 28.1, 56, '6.35', '12.70', '1/4', '1/2'), ('ML', 2, 56.1, 9999, '9.52', '15.88', '3/8', '5/8');
-- Headers: kind (HdrInfo) with its ports, the largest summed model codes of a size, its model and inlet pipe
CREATE TABLE M_Header (Series TEXT, HdrInfo INTEGER, Ports INTEGER, INDR_ModelCD REAL, Header_Model TEXT, Dia_Liquid TEXT, Dia_Gas TEXT,
  Dia_Liquid_ft TEXT, Dia_Gas_ft TEXT);
INSERT INTO M_Header VALUES ('ML', 1, 4, 112, 'HD-4S', '9.52', '15.88', '3/8', '5/8'), ('ML', 1, 4, 224, 'HD-4L', '12.70', '19.05', '1/2', '3/4'),
  ('ML', 2, 8, 224, 'HD-8', '12.70', '19.05', '1/2', '3/4');
-- Refrigerant to add per m of liquid pipe (kg) by its diameter (mm, inch)
CREATE TABLE M_RefrgCharge (Series TEXT, Dia_Liquid TEXT, Dia_Liquid_ft TEXT, Charge REAL);
INSERT INTO M_RefrgCharge VALUES ('ML', '6.35', '1/4', 0.02), ('ML', '9.52', '3/8', 0.05), ('ML', '12.70', '1/2', 0.11);
-- Reducers, reducer kits and the branch boxes of heat-recovery series (none for ML)
CREATE TABLE M_Reducer (Series TEXT, xIndex INTEGER, Kind INTEGER, Disp_Char TEXT, Dia_PP TEXT, Dia_Unit TEXT, Dia_PP_ft TEXT, Dia_Unit_ft TEXT);
CREATE TABLE M_ReducerKit (Optn_ID INTEGER, Reducer_Text TEXT, Condition TEXT, Reducer_A TEXT, Reducer_B TEXT, OPnName_F TEXT, OPnName_G TEXT);
CREATE TABLE M_SPReducer (Outdr_Type INTEGER, SP_Model TEXT, Nos INTEGER, CD_From REAL, CD_To REAL, Reducer_ID INTEGER);
CREATE TABLE M_SPReducer2 (Pipe_Kind INTEGER, SP_Model TEXT, Std_Dia TEXT, Chg_Dia TEXT, Reducer_ID INTEGER);
CREATE TABLE M_RbReducer (Series TEXT, Outdr_Type INTEGER, Ports INTEGER, RbModel INTEGER, Pipe_Kind INTEGER, PipeDia TEXT, PipeDia_ft TEXT, xIndex INTEGER);
CREATE TABLE M_HeaderReducer (Series TEXT, INDR_ModelCD REAL, HdrInfo INTEGER, Pipe_Kind INTEGER, PipeDia TEXT, PipeDia_ft TEXT, xIndex INTEGER);
CREATE TABLE M_OutdrReducer (Outdr_Model INTEGER, Cond INTEGER, position INTEGER, xIndex_Liq INTEGER, xIndex_Gas INTEGER);
CREATE TABLE M_RbLimit (Series TEXT, Outdr_Type INTEGER, Ports INTEGER, MaxIndoor INTEGER, Ttl_Capa REAL, Tree_Capa REAL, P2_Capa REAL, P4_Capa REAL,
  Nzl_Capa REAL, VcntPort INTEGER, SP_Model2 TEXT, SP_Model4 TEXT);
CREATE TABLE M_IndoorOptionKind (Optn_Kind INTEGER, R32Safe INTEGER);
-- Reducers of the series (Kind 1 on the main pipe, 2 on low-capacity branches): a pipe of Dia_PP on a part of Dia_Unit;
-- a header of a size (its summed model codes) takes a pipe of PipeDia on its ports through reducer xIndex
INSERT INTO M_Reducer VALUES ('ML', 11, 2, 'A', '12.70', '15.88', '1/2', '5/8'), ('ML', 12, 2, 'B', '15.88', '19.05', '5/8', '3/4'),
  ('ML', 13, 2, 'C', '15.88', '12.70', '5/8', '1/2'), ('ML', 14, 2, 'D', '12.70', '9.52', '1/2', '3/8'),
  ('ML', 15, 2, 'E', '12.70', '19.05', '1/2', '3/4');
INSERT INTO M_HeaderReducer VALUES ('ML', 112, 1, 1, '12.70', '1/2', 14), ('ML', 224, 1, 1, '12.70', '1/2', 14), ('ML', 224, 2, 1, '12.70', '1/2', 14);
CREATE TABLE IF NOT EXISTS D_IndoorOption (INDR_Index INTEGER, Series TEXT, Optn_Kind INTEGER, Nos INTEGER);
-- Work tables: the pipes of a system with their lengths, the broken pipe-length and layout rules, the CAD rows
CREATE TABLE T_PipeLength (Outdr_Index INTEGER, Series TEXT, Pipe_Kind INTEGER, PipeDia TEXT, Plength REAL);
CREATE TABLE T_PpLengthErr (ErrKind INTEGER, UnitKind INTEGER, UnitIndex INTEGER, LimitVal TEXT);
CREATE TABLE T_UnitErr (ErrCode INTEGER, ErrKind INTEGER, UnitIndex INTEGER);
CREATE TABLE IF NOT EXISTS T_DXF (Outdr_Index INTEGER, Series TEXT, DrawKind INTEGER, SeqNo INTEGER, DXFKind INTEGER,
  PosX_1 REAL, PosX_2 REAL, PosX_3 REAL, PosX_4 REAL, PosY_1 REAL, PosY_2 REAL, PosY_3 REAL, PosY_4 REAL,
  Data_1 TEXT, Data_2 TEXT, Data_3 TEXT, Data_4 TEXT, Param_1 INTEGER, Param_2 INTEGER, Param_3 INTEGER, Param_4 INTEGER);

INSERT INTO M_Language VALUES (123, 'limit'), (137, 'Outdoor unit above'), (138, 'Outdoor unit level'), (139, 'Outdoor unit below'),
  (155, 'Combine indoor units'), (156, 'Put indoor units on a header'), (157, 'Release'), (158, 'Move indoor unit up'),
  (159, 'Move indoor unit down'), (160, 'Undo'), (161, 'Redo'), (162, 'Reset the order'),
  (209, 'The actual pipe length differs from the one of the outdoor system.'),
  (584, 'Select indoor units next to each other on one branch line.'), (585, 'Release the header first.'),
  (586, 'Select at least two indoor units, but not the whole branch line.'),
  (588, 'The indoor units are over the capacity of the header or the branch box.'),
  (1011, 'Reset all pipe lengths of this outdoor system?'),
  (1501, 'Enter the pipe length.'), (1502, 'The pipe from the first branch to the indoor unit is too long.'),
  (1503, 'The total pipe length is too long.'), (1504, 'The pipe from the outdoor unit to the indoor unit is too long.'),
  (1505, 'The pipe from the outdoor unit to the indoor unit is too short.'), (1506, 'The pipe between the outdoor units is too long.'),
  (1507, 'The pipe between the outdoor units and the third branch is too long.'), (1508, 'The refrigerant charge is over the limit.'),
  (1509, 'The longest pipe is shorter than the height difference.'), (1510, 'Unit'), (1511, 'Error'), (1512, 'Outdoor pipe'),
  (1513, 'Pipe length'), (1514, 'Length of the clicked pipe'), (1530, 'Connect at least {0} indoor units.'),
  (1547, 'Closed'), (1548, 'Stopped');
INSERT INTO M_LanguageCtrl VALUES (3, 1, 2, 1, 'Unit size'), (3, 1, 2, 2, 'Direction'), (3, 1, 2, 3, 'Height difference'),
  (3, 1, 2, 4, 'Actual pipe length'), (3, 1, 2, 5, 'Total pipe length'), (3, 1, 2, 6, 'Refrigerant charge'),
  (3, 5, 2, 1, 'Small'), (3, 5, 2, 2, 'Horizontal'), (3, 5, 2, 3, 'Enter pipe lengths'),
  (3, 3, 2, 1, 'Lengths'), (3, 3, 2, 2, 'Reset lengths');

-- Branch boxes of heat-recovery types (M_RbLimit by ports: 1 single, 4, 8, 12): the box model of the row and its name;
-- the outdoor system's summed required capacity (the reducers behind a box)
ALTER TABLE M_RbLimit ADD COLUMN RbModel INTEGER DEFAULT 0;
ALTER TABLE M_RbLimit ADD COLUMN RbName TEXT DEFAULT '';
ALTER TABLE D_Outdoor ADD COLUMN Rer_TC REAL DEFAULT 0;
-- The first pipe's length (m) from which the joints of combined outdoor units take the reducers of condition 1
-- (M_OutdrReducer.Cond; 0: one condition)
ALTER TABLE M_OutdrType ADD COLUMN SP_Length REAL DEFAULT 0;
-- Texts of the branch-box engines, their checks, the diagram's notes and the port dialog
INSERT INTO M_Language VALUES (587, 'Select branch boxes on one branch line and one level.'),
  (591, 'An indoor unit is over the capacity of one port of the box.'), (592, 'This outdoor type has no single branch box.'),
  (593, 'The indoor units cannot be spread over the ports of the box.'),
  (594, 'Too many ports of the multi-port branch boxes stay vacant.'),
  (615, 'A header cannot serve cooling-only units together with other units.'),
  (619, 'Too many indoor units for one single branch box.'), (620, 'Too many indoor units for one multi-port branch box.'),
  (810, 'A heat-recovery system needs at least two branch boxes or a multi-port box.'),
  (1087, 'A header cannot serve cooling-only units together with other units.'), (1088, 'A header cannot serve a large DX kit.'),
  (1089, 'A branch box cannot serve cooling-only units together with other units.'),
  (1090, 'Assign the ports of the multi-port branch box again.'), (1107, 'A header needs an installed indoor unit.'),
  (1110, 'A future unit cannot be the last unit of a header.'),
  (1116, 'Connect at least three indoor units to a multi-port branch box.'), (1122, 'Future indoor units are not drawn.'),
  (1168, 'The future indoor units need ports of their own: assign them in the port dialog.'),
  (1387, '[Main pipe]'), (1388, '[Branches of low capacity]'), (2447, 'Reducers to apply:'),
  (2480, 'Two indoor units take the same port of the box.'),
  (2471, 'Ports of the branch box'), (2472, 'Indoor unit'), (2473, 'Port'), (2474, 'Vacant ports of the other boxes: {0} (limit {1})'),
  (2475, 'Port {0}: {1} (limit {2})'), (2476, 'Port {0}: vacant'), (2478, 'Too many indoor units on port {0}.');

-- ===== Wiring =====
-- Outdoor systems: direction of the automatic address line (1: down, 2: sideways), units without a
-- remote controller allowed (DelFlag)
ALTER TABLE D_Outdoor ADD COLUMN WiredAuto INTEGER DEFAULT 1;
ALTER TABLE D_Outdoor ADD COLUMN DelFlag INTEGER DEFAULT 0;
-- Remote-controller group of each indoor row of a system (RCGrNo: connection order of the group's first
-- unit, 0: a group of its own)
ALTER TABLE D_Wiring ADD COLUMN CnectOrder INTEGER;
INSERT INTO D_Wiring (Outdr_Index, Series, CnectOrder, INDR_Index, RCGrNo) VALUES (1, 'ML', 1, 1, 1), (1, 'ML', 2, 2, 1),
  (2, 'ML', 1, 3, 0), (2, 'ML', 2, 4, 0), (3, 'ML', 1, 5, 1), (3, 'ML', 2, 6, 1), (3, 'ML', 3, 7, 1);
-- Remote controllers of the sample units; OU-3 puts three wired controllers in one group, one more than
-- their line kind takes
UPDATE D_Indoor SET RC1_Type = 'RC-W' WHERE Series = 'ML' AND INDR_Index IN (1, 3, 5, 6, 7);
UPDATE D_Indoor SET RC1_Type = 'RC-S' WHERE Series = 'ML' AND INDR_Index = 4;
-- The wiring diagrams show breaker, MCA, cable and voltage (0: shown)
UPDATE D_Project SET dsp_Breaker = 0, dsp_Cable = 0, dsp_MCA = 0, dsp_Voltage = 0 WHERE Series = 'ML';
-- Options of the sample indoor units (M_IndoorOptionKind)
INSERT INTO D_IndoorOption (INDR_Index, Series, Optn_Kind, Nos) VALUES (2, 'ML', 1, 1), (3, 'ML', 1, 1), (4, 'ML', 2, 1);
-- Rooms of the indoor units (the V2 room check)
CREATE TABLE IF NOT EXISTS D_RoomIndoor (INDR_Index INTEGER, Series TEXT, FloorIndex INTEGER, RoomIndex INTEGER);

-- Remote-controller types: LineNos 0 wireless, 1 and 2 the line kinds (a group takes 2 controllers and
-- wired options of kind 1, 4 of kind 2); no_Group 1: not in a group; Only_One 1, 3: single-use, 2: one
-- per group; DesignRC > 0: a design controller
CREATE TABLE IF NOT EXISTS M_RCType (RCType INTEGER PRIMARY KEY, RC_Code TEXT, RCName_F TEXT, RCName_G TEXT, LineNos INTEGER,
  no_Group INTEGER, Only_One INTEGER, DesignRC INTEGER);
INSERT OR IGNORE INTO M_RCType VALUES (1, 'RC-W', 'Wired RC', 'Wired RC', 1, 0, 0, 0), (2, 'RC-S', 'Simple RC', 'Simple RC', 2, 0, 0, 0),
  (3, 'RC-R', 'Wireless RC', 'Wireless RC', 0, 0, 1, 0);
-- Option kinds: names, model, LineNos > 0 wired on the controller line, Only_One 1 single-use (drawn
-- apart), WiFiADP 1 a Wi-Fi adapter, PressSensor 1 a pressure sensor kit (R32Safe: enm_R32Safe)
ALTER TABLE M_IndoorOptionKind ADD COLUMN OptnName_F TEXT DEFAULT '';
ALTER TABLE M_IndoorOptionKind ADD COLUMN OptnName_G TEXT DEFAULT '';
ALTER TABLE M_IndoorOptionKind ADD COLUMN Model TEXT DEFAULT '';
ALTER TABLE M_IndoorOptionKind ADD COLUMN LineNos INTEGER DEFAULT 0;
ALTER TABLE M_IndoorOptionKind ADD COLUMN Only_One INTEGER DEFAULT 0;
ALTER TABLE M_IndoorOptionKind ADD COLUMN WiFiADP INTEGER DEFAULT 0;
ALTER TABLE M_IndoorOptionKind ADD COLUMN PressSensor INTEGER DEFAULT 0;
INSERT INTO M_IndoorOptionKind (Optn_Kind, R32Safe, OptnName_F, OptnName_G, Model, LineNos, Only_One, WiFiADP, PressSensor) VALUES
  (1, 0, 'External input', 'External input', 'EI-10', 1, 0, 0, 0), (2, 1, 'Leak sensor', 'Leak sensor', 'LS-32', 0, 1, 0, 0),
  (3, 0, 'Wi-Fi adapter', 'Wi-Fi adapter', 'WF-20', 1, 1, 1, 0), (4, 0, 'Pressure sensor kit', 'Pressure sensor kit', 'PSK-1', 0, 1, 0, 1);
-- Modules of an outdoor model as the wiring draws them: number, own model, names by brand and MCA (A)
ALTER TABLE M_OutdoorComb ADD COLUMN Conpo_No INTEGER DEFAULT 0;
ALTER TABLE M_OutdoorComb ADD COLUMN OutDR_SubModel INTEGER DEFAULT 0;
ALTER TABLE M_OutdoorComb ADD COLUMN OutDR_Name_F TEXT DEFAULT '';
ALTER TABLE M_OutdoorComb ADD COLUMN OutDR_Name_G TEXT DEFAULT '';
ALTER TABLE M_OutdoorComb ADD COLUMN OutDR_Name_X TEXT DEFAULT '';
ALTER TABLE M_OutdoorComb ADD COLUMN MCA REAL DEFAULT 0;
UPDATE M_OutdoorComb SET Conpo_No = ModuleNo, OutDR_SubModel = Outdr_Model,
  OutDR_Name_F = (SELECT o.OutDR_Name_F FROM M_Outdoor o WHERE o.Outdr_Model = M_OutdoorComb.Outdr_Model),
  OutDR_Name_G = (SELECT o.OutDR_Name_G FROM M_Outdoor o WHERE o.Outdr_Model = M_OutdoorComb.Outdr_Model),
  OutDR_Name_X = (SELECT o.OutDR_Name_X FROM M_Outdoor o WHERE o.Outdr_Model = M_OutdoorComb.Outdr_Model);
UPDATE M_OutdoorComb SET MCA = 9.5 WHERE Outdr_Model = 101;
UPDATE M_OutdoorComb SET MCA = 12.8 WHERE Outdr_Model = 102;
UPDATE M_OutdoorComb SET MCA = 15.0 WHERE Outdr_Model = 201;

-- Wiring of an outdoor type: drawType 0 (address lines drawn), terminal and supply labels, MaxMCA of a
-- shared run (A), param1 the supply phases, param2 the units on a leakage breaker (0: no limit), breaker,
-- PS1 the cable of a simultaneous multi
CREATE TABLE IF NOT EXISTS M_Series (Series TEXT, Outdr_Type INTEGER, drawType INTEGER, y1y2y3 TEXT, x1x2 TEXT, LN TEXT, MaxMCA REAL,
  param1 TEXT, param2 INTEGER, Breaker TEXT, PS1 TEXT, PRIMARY KEY (Series, Outdr_Type));
INSERT OR IGNORE INTO M_Series VALUES ('ML', 1, 0, '1,2,3', 'X1,X2', '1,2,3', 16, 'L,N', 0, '16A', '3 x 2.5 mm²'),
  ('ML', 2, 0, '1,2,3', 'X1,X2', '1,2,3', 16, 'L,N', 0, '16A', '3 x 2.5 mm²');
-- Supply of the indoor units' shared runs of an outdoor type: MCA limit, breaker (A), cable, voltage and
-- leakage current (mA)
CREATE TABLE IF NOT EXISTS M_WiringTtlPower (Series TEXT, Outdr_Type INTEGER, tp_MaxMCA REAL, tp_Breaker TEXT, Cable_Size1 TEXT,
  tp_Voltage TEXT, tp_Current_Leakage INTEGER, PRIMARY KEY (Series, Outdr_Type));
INSERT OR IGNORE INTO M_WiringTtlPower VALUES ('ML', 1, 6, '10', '3 x 1.5 mm²', '1~ 230V 50Hz', 30),
  ('ML', 2, 6, '10', '3 x 1.5 mm²', '1~ 230V 50Hz', 30);
-- Most indoor units of a type on one leakage breaker of the current (mA)
CREATE TABLE IF NOT EXISTS M_CurrentLeakage (Series TEXT, Current_Leakage INTEGER, INDR_Type INTEGER, CnnctIndr_MaxNos INTEGER);
INSERT INTO M_CurrentLeakage VALUES ('ML', 30, 1, 8), ('ML', 30, 2, 2);
-- Power data of a unit by kind (eum_IndoorKind 0: indoor unit, 1: R-box), ports and model
CREATE TABLE IF NOT EXISTS M_WiringPower (Series TEXT, UnitKind INTEGER, PortNos INTEGER, Model INTEGER, MCA REAL, MFA TEXT,
  Cable_Size TEXT, PS TEXT, UART INTEGER, SP_Model TEXT, PRIMARY KEY (Series, UnitKind, PortNos, Model));
INSERT OR IGNORE INTO M_WiringPower VALUES ('ML', 0, 1, 1001, 0.20, '15', '3 x 1.5 mm²', '1~ 230V', 1, ''),
  ('ML', 0, 1, 1002, 0.25, '15', '3 x 1.5 mm²', '1~ 230V', 1, ''), ('ML', 0, 1, 1003, 0.55, '15', '3 x 1.5 mm²', '1~ 230V', 0, '');
-- Supply of each module of an outdoor model (its MCA is in M_OutdoorComb)
CREATE TABLE IF NOT EXISTS M_WiringOutdoor (Series TEXT, Outdr_Type INTEGER, Outdr_Model INTEGER, Conpo_No INTEGER, MFA TEXT,
  Cable_Size TEXT, PS TEXT, PRIMARY KEY (Series, Outdr_Model, Conpo_No));
INSERT OR IGNORE INTO M_WiringOutdoor VALUES ('ML', 1, 101, 1, '16', '3 x 2.5 mm²', '1~ 230V 50Hz'),
  ('ML', 1, 102, 1, '20', '3 x 2.5 mm²', '1~ 230V 50Hz'), ('ML', 2, 201, 1, '20', '3 x 4.0 mm²', '1~ 230V 50Hz');
-- Supply phases of an indoor type (simultaneous multi)
CREATE TABLE IF NOT EXISTS M_WiringIndoorType (Series TEXT, INDR_Type INTEGER, L1L2L3N TEXT);
INSERT INTO M_WiringIndoorType VALUES ('ML', 1, 'L,N'), ('ML', 2, 'L,N');
-- MCA limit (A) of a partial-load setting (PercialFlg)
CREATE TABLE IF NOT EXISTS M_MCALimit (Series TEXT, PercialFlg INTEGER, MCA TEXT);
INSERT INTO M_MCALimit VALUES ('ML', 1, '10');
-- CAD outlines of the unit types (Kind 0: indoor, 1: outdoor; Unit_Model 0: the type's) and models:
-- Devision 1 line, 2 rectangle, 3 circle, points relative to the unit (Y up)
CREATE TABLE IF NOT EXISTS M_UnitDXF (Series TEXT, Kind INTEGER, Unit_Type INTEGER, Unit_Model INTEGER, LineNo INTEGER, Devision INTEGER,
  PosX_1 INTEGER, PosY_1 INTEGER, PosX_2 INTEGER, PosY_2 INTEGER, PosX_3 INTEGER, PosY_3 INTEGER, PosX_4 INTEGER, PosY_4 INTEGER, ColourCD TEXT);
INSERT INTO M_UnitDXF VALUES ('ML', 1, 1, 0, 1, 2, 0, 0, 85, 0, 85, -65, 0, -65, '5'), ('ML', 1, 1, 0, 2, 3, 42, -32, 20, 0, 0, 0, 0, 0, '5'),
  ('ML', 1, 2, 0, 1, 2, 0, 0, 85, 0, 85, -65, 0, -65, '5'), ('ML', 0, 1, 0, 1, 2, 0, 0, 80, 0, 80, -40, 0, -40, '5'),
  ('ML', 0, 2, 0, 1, 2, 0, 0, 80, 0, 80, -40, 0, -40, '5');
INSERT OR IGNORE INTO M_Language VALUES (28, 'Indoor unit'), (171, 'Main'), (172, 'Sub '), (215, 'Outdoor unit'), (228, '2,4,6'),
  (238, 'MCA'), (596, 'Power wiring'), (597, 'Transmission wiring'), (602, 'Heat recovery unit'), (622, 'Remote controller wiring'),
  (647, 'Totals of each shared run:'), (649, 'Breaker'), (650, 'Cable'), (651, 'Voltage'), (948, 'DX kit'),
  (1314, 'Branch box'), (1315, '(field supply)'), (1458, 'Between the outdoor units: 2-core shielded cable'),
  (1459, 'Outdoor to indoor units: 2-core shielded cable'), (1460, 'Run along the refrigerant pipes'),
  (1461, 'Between the indoor units of a group (20% spare included)'), (1462, 'Indoor unit to remote controller (20% spare included)'),
  (1581, 'Power wiring and breakers must follow the local regulations.'),
  (1582, 'Each outdoor unit and each shared run of indoor units needs its own breaker.'),
  (1583, 'Indoor power from the outdoor unit'), (1584, '3-core cable (power and transmission)'), (1585, '2-core signal cable'),
  (1892, 'Pressure sensor kit on'), (2432, 'Field supply'), (2482, '* An indoor unit takes two ports of the box.'),
  (2483, '  Connect it to the first of them.'), (2931, 'The MCA is limited by the partial-load setting.'), (2932, 'MCA limitation'),
  (3099, 'R32: the safety options of the indoor units need their own supply.'),
  (326, 'A remote-controller group has more remote controllers and wired options than its controller type allows.'),
  (610, 'Remote controllers and options of different line kinds cannot share one group.'),
  (611, 'An indoor unit has no remote controller.'), (780, 'A group cannot mix units of a branch box with other units.'),
  (781, 'A group cannot mix units of a branch box with units without one.'), (782, 'A group cannot share a multi-port box with another group.'),
  (898, 'Outdoor-air units and other indoor units cannot share a remote-controller group.'),
  (1278, 'A Wi-Fi adapter cannot serve a remote-controller group of several indoor units.'),
  (1494, 'This remote controller cannot be used in a group.'), (1495, 'Only one single-use remote controller or option per group.'),
  (1496, 'Only one remote controller of this kind per group.'), (1553, 'Too many remote controllers for the design remote controller of the group.'),
  (3174, 'A remote-controller group may only hold the indoor units of one room.'),
  (2601, 'Up motor'), (2602, 'Branch switch'), (2603, 'Expansion kit'), (2604, 'To the central controller'),
  (2611, 'Combine'), (2612, 'Release'), (2613, 'Delete RC'), (2614, 'Undo'), (2615, 'Redo'), (2616, 'Reset'),
  (2621, 'Options of the indoor units'), (2622, 'User options'), (2623, 'OK'), (2624, 'Cancel');
-- Captions of the wiring screen (form 4)
INSERT INTO M_LanguageCtrl VALUES (4, 3, 2, 1, 'Options'), (4, 3, 2, 2, 'User options'),
  (4, 5, 2, 1, 'Units without a remote controller'), (4, 5, 2, 3, 'Address line down'), (4, 6, 2, 1, 'Address line'),
  (4, 4, 2, 1, 'Power'), (4, 4, 2, 2, 'Control'), (4, 6, 2, 2, 'Wiring');

-- ===== Heat-recovery system =====
-- Outdoor type 3 of the ML series is heat recovery (HrFlag 1): its indoor units hang on branch boxes. Model MR-112
-- (one module) with its capacity, piping, wiring and CAD rows as the other models have them.
INSERT INTO M_OutdrType (Series, Outdr_Type, TypeName, HrFlag, V3Flag, CHFlag, Alt_OutDR_Type, Connect_From, Connect_To, Temp_Less,
  Capa_MaxPct, Capa_LowPct, Refrg_Check, PipeB_Change) VALUES ('ML', 3, 'Heat recovery', 1, 0, 0, 0, 50, 130, -15, 110, 80, 6.0, 0);
INSERT INTO M_Outdoor (Outdr_Model, Outdr_Type, OutDR_Name_F, OutDR_Name_G, OutDR_Name_X, PS, Pict_FileName, C_Capa, H_Capa, Kind_Capa,
  Connect_Nos, Sales_End, RLConnect_Low, PipeB_Liquid, PipeB_Gas, PipeB_Liquid_ft, PipeB_Gas_ft, Port_Liquid, Port_Gas, RisingPipe,
  Min_IndoorNos, Refrg_Factory, Lmt_PipeLength_a, Lmt_PipeLength_Total, Lmt_PipeLength_abc, Lmt_PipeLength_Min, Lmt_PipeLength_cde,
  Lmt_PipeLength_df) VALUES (301, 3, 'MR-112', 'MR-112G', 'MR-112X', '1~ 230V 50Hz', 'mr112.png', 11.2, 12.5, 1, 4, 0, 30,
  '9.52', '15.88', '3/8', '5/8', '9.52', '15.88', 0, 0, 2.0, 50, 100, 70, 3, 0, 0);
INSERT INTO M_OutdoorComb (Outdr_Model, ModuleNo, Module_Name, C_Capa, H_Capa, Conpo_No, OutDR_SubModel, OutDR_Name_F, OutDR_Name_G,
  OutDR_Name_X, MCA) VALUES (301, 1, 'MR-112', 11.2, 12.5, 1, 301, 'MR-112', 'MR-112G', 'MR-112X', 18.0);
-- Capacity (Kind_Capa 1: the outdoor capacity keyed by the sum of the indoor model codes, the indoor units' own tables)
INSERT INTO M_ML_Combination VALUES (301, 1, 22, 22, 28, 36, 0, 0, 0, 0), (301, 2, 22, 28, 36, 0, 0, 0, 0, 0);
INSERT INTO M_ML_OutdoorCapa VALUES (1, 301, 108, 0, 35, 27, 11.2), (1, 301, 108, 2, 35, 27, 8.4), (1, 301, 108, 1, 7, 20, 12.5),
  (1, 301, 86, 0, 35, 27, 8.6), (1, 301, 86, 2, 35, 27, 6.5), (1, 301, 86, 1, 7, 20, 9.7);
INSERT INTO M_ML_IndoorTC VALUES (301, 1, 1, 2.3, 2.3, 2.9, 3.7, 0, 0, 0, 0), (301, 2, 1, 2.3, 2.9, 3.7, 0, 0, 0, 0, 0);
INSERT INTO M_ML_IndoorHC VALUES (301, 1, 1, 2.6, 2.6, 3.2, 4.0, 0, 0, 0, 0), (301, 2, 1, 2.6, 3.2, 4.0, 0, 0, 0, 0, 0);
INSERT INTO M_ML_Pattern VALUES (301, 0, 1, 1), (301, 0, 2, 1), (301, 0, 3, 1), (301, 0, 4, 1),
  (301, 1, 1, 1), (301, 1, 2, 1), (301, 1, 3, 1), (301, 1, 4, 1);
INSERT INTO M_MCML_IndoorCapa VALUES (301, 1001, 'C', 35, 27, 2.3, 1.7), (301, 1002, 'C', 35, 27, 2.9, 2.1), (301, 1003, 'C', 35, 27, 3.7, 2.7),
  (301, 1001, 'H', 7, 20, 2.6, 0), (301, 1002, 'H', 7, 20, 3.2, 0), (301, 1003, 'H', 7, 20, 4.0, 0);
INSERT INTO M_ML_PLengthCoeff VALUES ('ML', 301, 22, 'C', 15, 1.0), ('ML', 301, 22, 'C', 25, 0.97), ('ML', 301, 22, 'C', 50, 0.93),
  ('ML', 301, 22, 'H', 15, 1.01), ('ML', 301, 22, 'H', 25, 0.98), ('ML', 301, 22, 'H', 50, 0.94),
  ('ML', 301, 28, 'C', 15, 1.0), ('ML', 301, 28, 'C', 25, 0.97), ('ML', 301, 28, 'C', 50, 0.93),
  ('ML', 301, 28, 'H', 15, 1.01), ('ML', 301, 28, 'H', 25, 0.98), ('ML', 301, 28, 'H', 50, 0.94),
  ('ML', 301, 36, 'C', 15, 1.0), ('ML', 301, 36, 'C', 25, 0.97), ('ML', 301, 36, 'C', 50, 0.93),
  ('ML', 301, 36, 'H', 15, 1.01), ('ML', 301, 36, 'H', 25, 0.98), ('ML', 301, 36, 'H', 50, 0.94);
INSERT INTO M_CapaTempCoeff VALUES ('ML', 3, 'C', -5, 19, 1.08), ('ML', 3, 'C', 25, 19, 1.05), ('ML', 3, 'C', 35, 19, 1.00),
  ('ML', 3, 'C', 43, 19, 0.90), ('ML', 3, 'C', 46, 19, 0.84), ('ML', 3, 'H', -20, 20, 0.62), ('ML', 3, 'H', -8, 20, 0.78),
  ('ML', 3, 'H', 0, 20, 0.90), ('ML', 3, 'H', 6, 20, 1.00), ('ML', 3, 'H', 15, 20, 1.08);
-- Wiring of the type: labels and supply as type 2; the module's supply; CAD outline; the boxes' power data
-- (M_WiringPower UnitKind 1: branch box, PortNos 1 single or 4 four ports, Model = D_ConnectRBInfo.RbModel, SP_Model its kit)
INSERT INTO M_Series VALUES ('ML', 3, 0, '1,2,3', 'X1,X2', '1,2,3', 16, 'L,N', 0, '16A', '3 x 2.5 mm²');
INSERT INTO M_WiringTtlPower VALUES ('ML', 3, 6, '10', '3 x 1.5 mm²', '1~ 230V 50Hz', 30);
INSERT INTO M_WiringOutdoor VALUES ('ML', 3, 301, 1, '25', '3 x 4.0 mm²', '1~ 230V 50Hz');
INSERT INTO M_UnitDXF VALUES ('ML', 1, 3, 0, 1, 2, 0, 0, 85, 0, 85, -65, 0, -65, '5');
INSERT INTO M_WiringPower VALUES ('ML', 1, 1, 2001, 0.10, '15', '3 x 1.5 mm²', '1~ 230V', 0, 'BB-1'),
  ('ML', 1, 4, 2004, 0.15, '15', '3 x 1.5 mm²', '1~ 230V', 0, 'BB-4');

-- The system OU-4 (MR-112) with four indoor units: Room 401 on a single branch box, Rooms 402-404 on ports 1-3 of a
-- four-port box; Rooms 402 and 403 share one remote controller
INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Comment, Refrigerant, Outdr_Type, Outdr_Model, xModelName, Outdr_Status,
  PrtectFlag, MA_Flag, PercialFlg, Temp_C, Temp_H, IndrTemp_C, IndrTemp_H, xTemp_C, xTemp_H, xIndrTemp_C, xIndrTemp_H,
  ActPLength, HeightDiff, Connect, ActConnect, xAct_IndrTC, xAct_IndrHC, Position, ActPLength_ft, HeightDiff_ft,
  ActCapa_C, ActCapa_H, ActCapa_SC, xActCapa_C, xActCapa_H, xActCapa_SC, xAct_IndrSC, WiredAuto, DelFlag) VALUES
  (4, 'ML', 'OU-4', 'Floor 4', 'R32', 3, 301, 'MR-112', 0, 0, 0, 0, 35, 7, 27, 20, '35.0', '7.0', '27.0', '20.0', 30, 6, 130, 96, '10.8', '12.0', 0,
    98.4, 19.7, 10.83, 12.0, 8.223, '10.8', '12.0', '8.2', '8.2', 1, 0);
INSERT INTO D_Indoor (INDR_Index, Series, Outdr_Index, CnectOrder, INDR_UName, INDR_Comment, INDR_Type, INDR_Model, xModel,
  Indr_Status, MA_Flag, RC1_Type, ActCapa_C, ActCapa_SC, ActCapa_H, xActCapa_C, xActCapa_SC, xActCapa_H) VALUES
  (10, 'ML', 4, 1, 'Room 401', 'Office', 1, 1001, 'MI-22', 1, 0, 'RC-W', 2.2, 1.7, 2.444, '2.2', '1.7', '2.4'),
  (11, 'ML', 4, 2, 'Room 402', 'Office', 1, 1002, 'MI-28', 1, 0, 'RC-W', 2.8, 2.1, 3.111, '2.8', '2.1', '3.1'),
  (12, 'ML', 4, 3, 'Room 403', 'Office', 1, 1001, 'MI-22', 1, 0, '', 2.2, 1.7, 2.444, '2.2', '1.7', '2.4'),
  (13, 'ML', 4, 4, 'Room 404', 'Hall', 2, 1003, 'MD-36', 1, 0, 'RC-W', 3.6, 2.7, 4.0, '3.6', '2.7', '4.0');
INSERT INTO D_OutdoorPipe VALUES (4, 'ML', 1, 20);
INSERT INTO D_IndoorPipe VALUES (4, 'ML', 1, -1, 20), (4, 'ML', 1, 0, 5), (4, 'ML', 2, -1, 20), (4, 'ML', 2, 0, 6),
  (4, 'ML', 3, -1, 20), (4, 'ML', 3, 0, 8), (4, 'ML', 4, -1, 20), (4, 'ML', 4, 0, 10);
INSERT INTO D_Wiring (Outdr_Index, Series, CnectOrder, INDR_Index, RCGrNo) VALUES (4, 'ML', 1, 10, 0), (4, 'ML', 2, 11, 2),
  (4, 'ML', 3, 12, 2), (4, 'ML', 4, 13, 0);
-- Branch box of each indoor row of a heat-recovery system (by connection order): RBInfo -1 on the box of a row above,
-- 0 a single box, 1 a row without a box of its own (independent), 2, 3, 4 the first row of a box of 4, 8, 12 ports;
-- CurrentDan the branch level of the box (from 1); RbDanInfo the connection order of the box's first row; NozzleNo the port
-- of a multi-port box (0: none); RbModel the box model (M_WiringPower); RB_Mconnect the connection order of a box it is
-- joined to (0: none)
CREATE TABLE D_ConnectRBInfo (Outdr_Index INTEGER, Series TEXT, CnectOrder INTEGER, RBInfo INTEGER, CurrentDan INTEGER,
  RbDanInfo INTEGER, NozzleNo INTEGER, RbModel INTEGER, RB_Mconnect INTEGER, PRIMARY KEY (Outdr_Index, Series, CnectOrder));
INSERT INTO D_ConnectRBInfo VALUES (4, 'ML', 1, 0, 1, 1, 0, 2001, 0), (4, 'ML', 2, 2, 1, 2, 1, 2004, 0),
  (4, 'ML', 3, -1, 1, 2, 2, 2004, 0), (4, 'ML', 4, -1, 1, 2, 3, 2004, 0);
-- Branch boxes of type 3 by ports (1: single): most indoor units (a single box: on it, a multi-port box: on one port),
-- capacity limits (summed model codes: the box, one tree, a unit taking 2 ports above P2_Capa and 4 above P4_Capa, one
-- port), most vacant ports of a system, the joint kits of a unit on 2 or 4 ports, the box model and its name; their power
INSERT INTO M_RbLimit (Series, Outdr_Type, Ports, MaxIndoor, Ttl_Capa, Tree_Capa, P2_Capa, P4_Capa, Nzl_Capa, VcntPort, SP_Model2,
  SP_Model4, RbModel, RbName) VALUES ('ML', 3, 1, 3, 56, 56, 0, 0, 56, 4, '', '', 2001, 'BB-1'),
  ('ML', 3, 4, 2, 112, 56, 0, 0, 56, 4, '', '', 2004, 'BB-4'), ('ML', 3, 8, 2, 224, 56, 40, 80, 112, 4, 'JK-2', 'JK-4', 2008, 'BB-8'),
  ('ML', 3, 12, 2, 336, 56, 40, 80, 112, 4, 'JK-2', 'JK-4', 2012, 'BB-12');
INSERT INTO M_WiringPower VALUES ('ML', 1, 8, 2008, 0.20, '15', '3 x 1.5 mm²', '1~ 230V', 0, 'BB-8'),
  ('ML', 1, 12, 2012, 0.25, '15', '3 x 1.5 mm²', '1~ 230V', 0, 'BB-12');
-- Reducers at the inlet of a box (SP_Model: its name) for its indoor units (Nos) of summed model codes; at the ports of
-- an 8- or 12-port box for a unit on four ports
INSERT INTO M_SPReducer WITH n(Nos) AS (VALUES (1), (2), (3), (4), (5), (6), (7), (8)),
  b(SP_Model, MaxNos, CD_From, CD_To, Reducer_ID) AS (VALUES ('BB-1', 3, 0, 56, 11), ('BB-4', 8, 0, 56, 15), ('BB-4', 8, 56.1, 112, 12))
  SELECT 3, SP_Model, Nos, CD_From, CD_To, Reducer_ID FROM n, b WHERE Nos <= MaxNos;
INSERT INTO M_RbReducer VALUES ('ML', 3, 8, 2008, 1, '15.88', '5/8', 13), ('ML', 3, 12, 2012, 1, '15.88', '5/8', 13);
-- The layout of OU-4 (dan 0 the main pipe, dan 1 the boxes, dan 2 their ports) and a shut-off valve on Room 404
INSERT INTO D_ConnectInfo VALUES (4, 'ML', 1, 0, 1, 0, 1, 22, 86), (4, 'ML', 1, 1, 1, 0, 1, 22, 0), (4, 'ML', 1, 2, 1, 0, 1, 22, 0),
  (4, 'ML', 2, 0, 1, 0, 1, 86, 0), (4, 'ML', 2, 1, 2, 0, 1, 86, 0), (4, 'ML', 2, 2, 2, 0, 1, 28, 0),
  (4, 'ML', 3, 0, 1, 0, 0, 0, 0), (4, 'ML', 3, 1, 2, 0, 0, 0, 0), (4, 'ML', 3, 2, 3, 0, 1, 22, 0),
  (4, 'ML', 4, 0, 1, 0, 0, 0, 0), (4, 'ML', 4, 1, 2, 0, 0, 0, 0), (4, 'ML', 4, 2, 4, 0, 1, 36, 0);
INSERT INTO M_IndoorOptionKind (Optn_Kind, R32Safe, OptnName_F, OptnName_G, Model, LineNos, Only_One, WiFiADP, PressSensor) VALUES
  (5, 2, 'Shut-off valve', 'Shut-off valve', 'SV-1', 0, 1, 0, 0);
INSERT INTO D_IndoorOption (INDR_Index, Series, Optn_Kind, Nos) VALUES (13, 'ML', 5, 1);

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
  Outdr_Type INTEGER, Outdr_Model INTEGER, Outdr_Status INTEGER, PercialFlg INTEGER,
  Temp_C REAL, Temp_H REAL, IndrTemp_C REAL, IndrTemp_H REAL, xTemp_C TEXT, xTemp_H TEXT, xIndrTemp_C TEXT, xIndrTemp_H TEXT,
  ActPLength REAL, HeightDiff REAL, Connect REAL, ActConnect REAL,
  ActCapa_C REAL, ActCapa_H REAL, ActCapa_SC REAL, xActCapa_C TEXT, xActCapa_H TEXT, xActCapa_SC TEXT, xRer_TC TEXT, xRer_HC TEXT,
  PRIMARY KEY (Outdr_Index, Series));
INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Comment, Refrigerant, Outdr_Type, Outdr_Model, Outdr_Status, PercialFlg,
  Temp_C, Temp_H, IndrTemp_C, IndrTemp_H, ActPLength, HeightDiff, Connect, ActConnect) VALUES
  (1, 'ML', 'OU-1', 'Floor 1', 'R32', 1, 101, 1, 0, 35, 7, 27, 20, 20, 5, 100, 95),
  (2, 'ML', 'OU-2', 'Floor 2', 'R32', 1, 102, 1, 0, 35, 7, 27, 20, 25, 3, 100, 110),
  (3, 'ML', 'OU-3', 'Floor 3', 'R32', 2, 201, 1, 0, 35, 7, 27, 20, 30, 8, 100, 100);

CREATE TABLE D_Indoor (INDR_Index INTEGER, Series TEXT, Outdr_Index INTEGER, CnectOrder INTEGER, INDR_UName TEXT, INDR_Comment TEXT,
  INDR_Type INTEGER, INDR_Model INTEGER, INDR_ModelCD REAL, Indr_Status INTEGER, xAct_IndrTC TEXT, xAct_IndrHC TEXT,
  PRIMARY KEY (INDR_Index, Series));
INSERT INTO D_Indoor (INDR_Index, Series, Outdr_Index, CnectOrder, INDR_UName, INDR_Comment, INDR_Type, INDR_Model, INDR_ModelCD, Indr_Status) VALUES
  (1, 'ML', 1, 1, 'Room 101', '', 1, 1001, 22, 1), (2, 'ML', 1, 2, 'Room 102', '', 1, 1001, 22, 1),
  (3, 'ML', 2, 1, 'Room 201', '', 1, 1002, 28, 1), (4, 'ML', 2, 2, 'Room 202', '', 2, 1003, 36, 1),
  (5, 'ML', 3, 1, 'Room 301', '', 1, 1001, 22, 1), (6, 'ML', 3, 2, 'Room 302', '', 1, 1002, 28, 1),
  (7, 'ML', 3, 3, 'Room 303', '', 2, 1003, 36, 1);

-- ===== Language texts =====
CREATE TABLE M_Language (LangID INTEGER PRIMARY KEY, Text TEXT);
INSERT INTO M_Language VALUES (9001, 'The remote controller connects up to 16 indoor units.'),
  (9002, 'The central controller connects up to 64 indoor units.'),
  (3111, 'Room area'), (3112, 'Refrigerant charge'), (3113, 'Forbidden'), (3115, 'LFL zone 2'), (3116, 'LFL zone 1'),
  (3117, 'No safety measures'), (3127, 'Enter the room area.'), (3128, 'Room'), (3131, 'Zone 1: safety measures needed'),
  (3132, 'Zone 2: safety measures needed'), (3133, 'Zone 3: ventilation needed'), (3134, 'LFL zone 3'), (3138, 'System limit');

-- ===== Controllers of the series =====
CREATE TABLE M_Controller (Series TEXT, CntrllrID INTEGER, DispOrder INTEGER, CntrllrName TEXT, MaxIndoor INTEGER, btnMsg_No INTEGER,
  PRIMARY KEY (Series, CntrllrID));
INSERT INTO M_Controller VALUES ('ML', 11, 0, 'Wired remote controller', 16, 9001), ('ML', 12, 1, 'Simple remote controller', 16, 0),
  ('ML', 21, 2, 'Central controller', 64, 9002);

using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Mono.Data.Sqlite;

namespace ClsSTC_GLB
{
    /// <summary>
    /// Database access behind STC_GLB.mgo_Dba: the program's SQLite database, built from the
    /// SQL file shipped beside the program when its file is missing.
    /// </summary>
    public partial class Dba_Class
    {
        private SqliteConnection go_Cnn = null;

        #region *** Open / Query ***
        /// <summary>
        /// Opens ps_DbFile; when it does not exist yet, it is created and the statements of
        /// ps_SqlFile (schema and seed rows) are run on it.
        /// </summary>
        public void Open(string ps_DbFile, string ps_SqlFile)
        {
            Close();
            bool lb_New = !File.Exists(ps_DbFile);
            go_Cnn = new SqliteConnection("Data Source=" + ps_DbFile + ";Version=3;");
            go_Cnn.Open();
            if (lb_New)
            {
                using (SqliteTransaction lo_Trn = go_Cnn.BeginTransaction())
                using (SqliteCommand lo_Cmd = new SqliteCommand(File.ReadAllText(ps_SqlFile), go_Cnn, lo_Trn))
                {
                    lo_Cmd.ExecuteNonQuery();
                    lo_Trn.Commit();
                }
            }
        }

        public void Close()
        {
            if (go_Cnn != null)
            {
                go_Cnn.Close();
                go_Cnn = null;
            }
        }

        /// <summary>Runs a SELECT; the values are bound to @p0, @p1, ... in order.</summary>
        public DataTable Select(string ps_Sql, params object[] po_Values)
        {
            DataTable ldt = new DataTable();
            using (SqliteCommand lo_Cmd = MakeCommand(ps_Sql, po_Values))
            using (SqliteDataAdapter lo_Adp = new SqliteDataAdapter(lo_Cmd))
            {
                lo_Adp.Fill(ldt);
            }
            return ldt;
        }

        /// <summary>Runs an INSERT, UPDATE or DELETE; the values are bound to @p0, @p1, ...</summary>
        public int Execute(string ps_Sql, params object[] po_Values)
        {
            using (SqliteCommand lo_Cmd = MakeCommand(ps_Sql, po_Values))
            {
                return lo_Cmd.ExecuteNonQuery();
            }
        }

        private SqliteCommand MakeCommand(string ps_Sql, object[] po_Values)
        {
            SqliteCommand lo_Cmd = new SqliteCommand(ps_Sql, go_Cnn);
            for (int i = 0; i < po_Values.Length; i++)
            {
                lo_Cmd.Parameters.AddWithValue("@p" + i, po_Values[i] ?? DBNull.Value);
            }
            return lo_Cmd;
        }
        #endregion

        #region *** Masters ***
        /// <summary>Altitude factor of the refrigerant at the (normalised) altitude; 1 below the table.</summary>
        public double Get_AltitudeAF(string ps_Refrigerant, double pd_Halt)
        {
            DataTable ldt = Select("SELECT AF FROM M_AltitudeAF WHERE Refrigerant = @p0 AND Altitude <= @p1 ORDER BY Altitude DESC LIMIT 1", ps_Refrigerant, pd_Halt);
            if (ldt.Rows.Count == 0) return 1.0;
            return STC_GLB.Cnvrt_Double(ldt.Rows[0]["AF"].ToString());
        }

        /// <summary>Text of the language id.</summary>
        public string Get_Language(int pi_ID)
        {
            DataTable ldt = Select("SELECT Text FROM M_Language WHERE LangID = @p0", pi_ID);
            if (ldt.Rows.Count == 0) return "";
            return ldt.Rows[0]["Text"].ToString();
        }

        /// <summary>Controller master of the series, in display order.</summary>
        public DataTable Get_ControllerMS(string ps_Series)
        {
            return Select("SELECT * FROM M_Controller WHERE Series = @p0 ORDER BY DispOrder", ps_Series);
        }
        #endregion

        #region *** Project ***
        /// <summary>Number of indoor units of the series; of one outdoor system when ps_Outdr_Index is given.</summary>
        public int get_AllIndoorNos(string ps_Series, string ps_Outdr_Index)
        {
            DataTable ldt = Select("SELECT COUNT(*) AS Nos FROM D_Indoor WHERE Series = @p0 AND (@p1 = '' OR Outdr_Index = @p1)", ps_Series, ps_Outdr_Index);
            return STC_GLB.Cnvrt_int(0, ldt.Rows[0]["Nos"].ToString());
        }

        /// <summary>
        /// Stores the project's data sets (the rows of the series) in the database, replacing the
        /// stored rows of each table. pb_Message: the callers store without a message.
        /// </summary>
        public void SaveData2MDB(string ps_Series, bool pb_Message)
        {
            using (SqliteTransaction lo_Trn = go_Cnn.BeginTransaction())
            {
                foreach (DataSet lds in new DataSet[] { NewVRF.Utils._dstOutdoor, NewVRF.Utils._dstIndoor })
                {
                    foreach (DataTable ldt in lds.Tables)
                    {
                        Save_Table(ldt, ps_Series);
                    }
                }
                lo_Trn.Commit();
            }
        }

        private void Save_Table(DataTable pdt, string ps_Series)
        {
            Execute("DELETE FROM " + pdt.TableName + " WHERE Series = @p0", ps_Series);
            foreach (DataRow ldr in pdt.Rows)
            {
                if (ldr.RowState == DataRowState.Deleted) continue;
                Insert(pdt.TableName, ldr);
            }
        }

        /// <summary>Inserts the row into the table of that name, column by column.</summary>
        public void Insert(string ps_Table, DataRow pdr)
        {
            string ls_Cols = "", ls_Prms = "";
            for (int i = 0; i < pdr.Table.Columns.Count; i++)
            {
                ls_Cols += (i == 0 ? "" : ", ") + pdr.Table.Columns[i].ColumnName;
                ls_Prms += (i == 0 ? "" : ", ") + "@p" + i;
            }
            Execute("INSERT INTO " + ps_Table + " (" + ls_Cols + ") VALUES (" + ls_Prms + ")", pdr.ItemArray);
        }
        #endregion

        #region *** Outdoor and indoor masters ***
        /// <summary>Text of a control caption: form, control kind, text kind and control number.</summary>
        public string Get_Language(int pi_Form, int pi_Kind, int pi_TextKind, int pi_No)
        {
            DataTable ldt = Select("SELECT Text FROM M_LanguageCtrl WHERE FormID = @p0 AND CtrlKind = @p1 AND TextKind = @p2 AND CtrlNo = @p3",
                                   pi_Form, pi_Kind, pi_TextKind, pi_No);
            if (ldt.Rows.Count == 0) return "";
            return ldt.Rows[0]["Text"].ToString();
        }

        public string Get_OutdoorTypeName(string ps_Series, string ps_OutdrType)
        {
            return Get_Value(Select("SELECT TypeName FROM M_OutdrType WHERE Series = @p0 AND Outdr_Type = @p1", ps_Series, ps_OutdrType));
        }

        /// <summary>Spec of an outdoor model (names by brand, PS, capacities, limits).</summary>
        public DataTable Get_OutdoorSpec(int pi_Model)
        {
            return Select("SELECT * FROM M_Outdoor WHERE Outdr_Model = @p0", pi_Model);
        }

        public string Get_IndoorTypeName(string ps_Series, string ps_IndrType)
        {
            return Get_Value(Select("SELECT TypeName FROM M_IndoorType WHERE Series = @p0 AND INDR_Type = @p1", ps_Series, ps_IndrType));
        }

        /// <summary>Model name of an indoor model in the brand (0: F, 1: G, other: X).</summary>
        public string Get_IndoorModelName(string ps_Model, int pi_Brand)
        {
            string ls_Col = (pi_Brand == (int)NewVRF.Modure.enm_CompanyBrand.Fcompany) ? "INDR_Name_F" : ((pi_Brand == (int)NewVRF.Modure.enm_CompanyBrand.Gerneral) ? "INDR_Name_G" : "INDR_Name_X");
            return Get_Value(Select("SELECT " + ls_Col + " FROM M_Indoor WHERE INDR_Model = @p0", ps_Model));
        }

        /// <summary>Spec of an indoor model (capacity, air flow, sound, power, model code).</summary>
        public DataTable Get_IndoorSpec(int pi_Model)
        {
            return Select("SELECT * FROM M_Indoor WHERE INDR_Model = @p0", pi_Model);
        }

        /// <summary>Capacity code of an indoor model (e.g. 22 for 2.2 kW).</summary>
        public double Get_IndoorModelCD(string ps_Model)
        {
            return STC_GLB.Cnvrt_Double(Get_Value(Select("SELECT INDR_ModelCD FROM M_Indoor WHERE INDR_Model = @p0", ps_Model)));
        }

        private string Get_Value(DataTable pdt)
        {
            if (pdt.Rows.Count == 0) return "";
            return pdt.Rows[0][0].ToString();
        }
        #endregion

        #region *** Multi-split (ML) capacity tables ***
        /// <summary>Number of connection ports of an ML outdoor model.</summary>
        public int get_ML_Connectin_Nos(string ps_OutdrModel)
        {
            return STC_GLB.Cnvrt_int(0, Get_Value(Select("SELECT Connect_Nos FROM M_Outdoor WHERE Outdr_Model = @p0", ps_OutdrModel)));
        }

        /// <summary>
        /// Combination number of the outdoor model for the indoor slots (sorted model codes, or
        /// models by port; 0 for an empty slot); 0 when the combination is not in the table.
        /// </summary>
        public int get_ML_CombinationNo(string ps_OutdrModel, decimal[] pd_Indoor)
        {
            string ls_Sql = "SELECT Combination_No FROM M_ML_Combination WHERE Outdr_Model = @p0";
            object[] lo_Val = new object[pd_Indoor.Length + 1];
            lo_Val[0] = ps_OutdrModel;
            for (int i = 0; i < pd_Indoor.Length; i++)
            {
                ls_Sql += " AND Indr" + (i + 1) + " = @p" + (i + 1);
                lo_Val[i + 1] = (double)pd_Indoor[i];
            }
            return STC_GLB.Cnvrt_int(0, Get_Value(Select(ls_Sql, lo_Val)));
        }

        /// <summary>
        /// Capacity of the outdoor unit (pi_CH 0: cooling, 1: heating, 2: sensible cooling) for a
        /// combination at the outdoor and indoor temperatures (the nearest row of the table); -1
        /// when the table has none.
        /// </summary>
        public double get_Outdoor_TCHCCapa_ML(int pi_Kind, int pi_CH, string ps_OutdrModel, int pi_CombiNo, double pd_TempOut, double pd_TempIn)
        {
            DataTable ldt = Select("SELECT Capa FROM M_ML_OutdoorCapa WHERE Kind = @p0 AND CapaKind = @p1 AND Outdr_Model = @p2 AND Combination_No = @p3 " +
                                   "ORDER BY ABS(Temp_Out - @p4) + ABS(Temp_In - @p5) LIMIT 1", pi_Kind, pi_CH, ps_OutdrModel, pi_CombiNo, pd_TempOut, pd_TempIn);
            if (ldt.Rows.Count == 0) return -1;
            return STC_GLB.Cnvrt_Double(ldt.Rows[0]["Capa"].ToString());
        }

        /// <summary>Cooling capacity of each indoor slot (TC_Capa_R1...) for a combination and pattern.</summary>
        public DataTable get_M_Indoor_TCCapa_ML(string ps_OutdrModel, int pi_CombiNo, int pi_PatternNo)
        {
            return Select("SELECT * FROM M_ML_IndoorTC WHERE Outdr_Model = @p0 AND Combination_No = @p1 AND Pattern_No = @p2", ps_OutdrModel, pi_CombiNo, pi_PatternNo);
        }

        /// <summary>Heating capacity of each indoor slot (HC_Capa_R1...) for a combination and pattern.</summary>
        public DataTable get_M_Indoor_HCCapa_ML(string ps_OutdrModel, int pi_CombiNo, int pi_PatternNo)
        {
            return Select("SELECT * FROM M_ML_IndoorHC WHERE Outdr_Model = @p0 AND Combination_No = @p1 AND Pattern_No = @p2", ps_OutdrModel, pi_CombiNo, pi_PatternNo);
        }

        /// <summary>Cooling and sensible capacity of an indoor model on the outdoor model at the temperatures.</summary>
        public void Get_IndoorCoolingActCapacity_MCML(string ps_OutdrModel, string ps_IndrModel, double pd_TempOut, double pd_TempIn, ref double pd_Capa, ref double pd_SCapa)
        {
            DataTable ldt = Get_IndoorActCapacity(ps_OutdrModel, ps_IndrModel, "C", pd_TempOut, pd_TempIn);
            if (ldt.Rows.Count == 0) return;
            pd_Capa = STC_GLB.Cnvrt_Double(ldt.Rows[0]["Capa"].ToString());
            pd_SCapa = STC_GLB.Cnvrt_Double(ldt.Rows[0]["SCapa"].ToString());
        }

        /// <summary>Heating capacity of an indoor model on the outdoor model at the temperatures.</summary>
        public void Get_IndoorHeatingActCapacity_MCML(string ps_OutdrModel, string ps_IndrModel, double pd_TempOut, double pd_TempIn, ref double pd_Capa)
        {
            DataTable ldt = Get_IndoorActCapacity(ps_OutdrModel, ps_IndrModel, "H", pd_TempOut, pd_TempIn);
            if (ldt.Rows.Count == 0) return;
            pd_Capa = STC_GLB.Cnvrt_Double(ldt.Rows[0]["Capa"].ToString());
        }

        private DataTable Get_IndoorActCapacity(string ps_OutdrModel, string ps_IndrModel, string ps_CH, double pd_TempOut, double pd_TempIn)
        {
            return Select("SELECT Capa, SCapa FROM M_MCML_IndoorCapa WHERE Outdr_Model = @p0 AND INDR_Model = @p1 AND CapaKind = @p2 " +
                          "ORDER BY ABS(Temp_Out - @p3) + ABS(Temp_In - @p4) LIMIT 1", ps_OutdrModel, ps_IndrModel, ps_CH, pd_TempOut, pd_TempIn);
        }

        /// <summary>
        /// Pipe-length coefficient ("C" cooling, "H" heating) for the pipe to an indoor unit: the
        /// row of the shortest tabled length that covers both lengths added; unchanged when none.
        /// </summary>
        public void Get_PLengthCoeff_ML(string ps_Series, string ps_OutdrModel, string ps_IndrModelCD, string ps_CH, double pd_Length1, double pd_Length2, ref double pd_Coeff)
        {
            DataTable ldt = Select("SELECT Coeff FROM M_ML_PLengthCoeff WHERE Series = @p0 AND Outdr_Model = @p1 AND INDR_ModelCD = @p2 AND CH = @p3 AND Length >= @p4 " +
                                   "ORDER BY Length LIMIT 1", ps_Series, ps_OutdrModel, STC_GLB.Cnvrt_Double(ps_IndrModelCD), ps_CH, pd_Length1 + pd_Length2);
            if (ldt.Rows.Count == 0) return;
            pd_Coeff = STC_GLB.Cnvrt_Double(ldt.Rows[0]["Coeff"].ToString());
        }
        #endregion

        #region *** Outdoor system dialog ***
        /// <summary>Fills the combo with the outdoor types of the series (where: series) or the models of a type (where: series, type).</summary>
        public DataTable Make_CombBox(ComboBox po_Comb, int pi_Kind, string[] ps_Where)
        {
            DataTable ldt;
            if (pi_Kind == (int)NewVRF.Modure.enm_OutdrCombModel.Type)
            {
                ldt = Select("SELECT Outdr_Type AS ValueMember, TypeName AS DisplayMember FROM M_OutdrType WHERE Series = @p0 ORDER BY Outdr_Type", ps_Where[0]);
            }
            else
            {
                ldt = Select("SELECT m.Outdr_Model AS ValueMember, m.OutDR_Name_F AS DisplayMember FROM M_Outdoor m JOIN M_OutdrType t ON t.Outdr_Type = m.Outdr_Type " +
                             "WHERE t.Series = @p0 AND m.Outdr_Type = @p1 ORDER BY m.Outdr_Model", ps_Where[0], ps_Where[1]);
            }
            // The values are ints, as the dialog sets SelectedValue with ints.
            DataTable ldt_Comb = new DataTable();
            ldt_Comb.Columns.Add("ValueMember", typeof(int));
            ldt_Comb.Columns.Add("DisplayMember", typeof(string));
            foreach (DataRow ldr in ldt.Rows)
            {
                ldt_Comb.Rows.Add(Convert.ToInt32(ldr["ValueMember"]), ldr["DisplayMember"].ToString());
            }
            ConbBoxData(po_Comb, ldt_Comb);
            return ldt_Comb;
        }

        /// <summary>The combo shows DisplayMember and gives ValueMember.</summary>
        public void ConbBoxData(ComboBox po_Comb, DataTable pdt)
        {
            po_Comb.DataSource = null;
            po_Comb.DisplayMember = "DisplayMember";
            po_Comb.ValueMember = "ValueMember";
            po_Comb.DataSource = pdt;
        }

        public string Get_IndoorTypeDescription(int pi_Kind, string ps_Series, int pi_IndrType)
        {
            return Get_IndoorTypeName(ps_Series, pi_IndrType.ToString());
        }

        public string Get_IndoorModelDescription(int pi_Model, int pi_Brand)
        {
            return Get_IndoorModelName(pi_Model.ToString(), pi_Brand);
        }

        /// <summary>The remote controller type when the indoor type takes it, else "".</summary>
        public string IsAttachableRC(string ps_Series, string ps_IndrType, string ps_IndrModel, string ps_RCType)
        {
            if (ps_RCType == "") return "";
            DataTable ldt = Select("SELECT RC_Type FROM M_RCAttach WHERE Series = @p0 AND INDR_Type = @p1 AND RC_Type = @p2", ps_Series, ps_IndrType, ps_RCType);
            return (ldt.Rows.Count == 0) ? "" : ps_RCType;
        }

        /// <summary>Deletes the user options of the system whose kind is no longer sold.</summary>
        public void Delete_D_UserOption_Discon(string ps_Series, string ps_Outdr_Index)
        {
            Execute("DELETE FROM D_UserOption WHERE Series = @p0 AND Outdr_Index = @p1 AND Optn_Kind IN (SELECT Optn_Kind FROM M_UserOption WHERE Series = @p0 AND Sales_End = 1)",
                    ps_Series, ps_Outdr_Index);
        }

        /// <summary>True when a model of the outdoor type has a cooling capacity.</summary>
        public bool IsExist_Outdoor_TCCapa_J(string ps_Series, string ps_OutdrType)
        {
            return Select("SELECT m.Outdr_Model FROM M_Outdoor m JOIN M_OutdrType t ON t.Outdr_Type = m.Outdr_Type WHERE t.Series = @p0 AND m.Outdr_Type = @p1 AND m.C_Capa > 0",
                          ps_Series, ps_OutdrType).Rows.Count > 0;
        }

        /// <summary>True when a model of the outdoor type has a heating capacity.</summary>
        public bool IsExist_Outdoor_HCCapa_J(string ps_Series, string ps_OutdrType)
        {
            return Select("SELECT m.Outdr_Model FROM M_Outdoor m JOIN M_OutdrType t ON t.Outdr_Type = m.Outdr_Type WHERE t.Series = @p0 AND m.Outdr_Type = @p1 AND m.H_Capa > 0",
                          ps_Series, ps_OutdrType).Rows.Count > 0;
        }
        #endregion
    }
}

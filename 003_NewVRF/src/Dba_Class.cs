using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace ClsSTC_GLB
{
    /// <summary>
    /// Database access behind STC_GLB.mgo_Dba: the program's SQLite database, built from the
    /// SQL file shipped beside the program when its file is missing.
    /// </summary>
    public class Dba_Class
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
            string ls_Cols = "", ls_Prms = "";
            for (int i = 0; i < pdt.Columns.Count; i++)
            {
                ls_Cols += (i == 0 ? "" : ", ") + pdt.Columns[i].ColumnName;
                ls_Prms += (i == 0 ? "" : ", ") + "@p" + i;
            }
            foreach (DataRow ldr in pdt.Rows)
            {
                if (ldr.RowState == DataRowState.Deleted) continue;
                Execute("INSERT INTO " + pdt.TableName + " (" + ls_Cols + ") VALUES (" + ls_Prms + ")", ldr.ItemArray);
            }
        }
        #endregion
    }
}

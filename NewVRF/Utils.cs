using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using ClsSTC_GLB;
using VRF_FTP;

namespace NewVRF
{
    /// <summary>
    /// The project's data sets, the preferences and the helpers that every screen reads.
    /// </summary>
    public static partial class Utils
    {
        #region *** Project Data ***
        public static string _Series = "";
        public static string _RefrigR32 = "R32";
        /// <summary>Refrigerant of the project.</summary>
        public static string _Refrigerant = "R32";
        /// <summary>First image index of the indoor-unit icons in the tree (status added to it).</summary>
        public static int _IndrImgStrtIdx = 0;
        public static DataTable _dtProject = new DataTable("D_Project");
        public static DataSet _dstOutdoor = new DataSet("Outdoor");
        public static DataSet _dstIndoor = new DataSet("Indoor");
        /// <summary>The outdoor system being shown or edited (schema of _dstOutdoor.Tables[0]).</summary>
        public static DataRow _dtRowOutdoor;
        /// <summary>Message of the last failed input check ("" when none).</summary>
        public static string _errorMessage = "";
        /// <summary>Menu state of each screen (0: not yet usable); the outdoor screen (2) always is.</summary>
        public static int[] _displayStatus = new int[] { 1, 1, 1, 0, 0, 0, 0 };
        #endregion

        #region *** Preference ***
        /// <summary>The preferences that FTP_Util.ReadConfig loads.</summary>
        public static DataTable _dtPrefernce
        {
            get { return FTP_Util._dtPrefernce; }
        }

        /// <summary>The user defaults that FTP_Util.readUserDefault loads.</summary>
        public static DataTable _dtUserDefault
        {
            get { return FTP_Util._dtUserDefault; }
        }
        #endregion

        /// <summary>
        /// Loads the project of the database into the data sets: the project row gives the series,
        /// and the outdoor systems and indoor units of that series follow.
        /// </summary>
        public static void Load_ProjectData()
        {
            _dtProject = STC_GLB.mgo_Dba.Select("SELECT * FROM D_Project");
            _Series = _dtProject.Rows[0]["Series"].ToString();

            _dstOutdoor = new DataSet("Outdoor");
            _dstOutdoor.Tables.Add(Load_Table("D_Outdoor", "Outdr_Index"));
            _dstOutdoor.Tables.Add(Load_Table("D_ConnectInfo", "Outdr_Index", "CnectOrder", "Dan"));
            _dstOutdoor.Tables.Add(Load_Table("D_OutdoorPipe", "Outdr_Index", "PipeNo"));
            _dstOutdoor.Tables.Add(Load_Table("D_IndoorPipe", "Outdr_Index", "CnectOrder", "SubNo"));
            _dtRowOutdoor = _dstOutdoor.Tables[0].NewRow();
            _dstIndoor = new DataSet("Indoor");
            _dstIndoor.Tables.Add(Load_Table("D_Indoor", "INDR_Index"));
        }

        private static DataTable Load_Table(string ps_Table, params string[] ps_Keys)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT * FROM " + ps_Table + " WHERE Series = @p0", _Series);
            ldt.TableName = ps_Table;
            DataColumn[] lc_Keys = new DataColumn[ps_Keys.Length + 1];
            for (int i = 0; i < ps_Keys.Length; i++)
            {
                lc_Keys[i] = ldt.Columns[ps_Keys[i]];
            }
            lc_Keys[ps_Keys.Length] = ldt.Columns["Series"];
            // The key order is the first key, the series, then the others: Rows.Find(index, series, ...).
            if (ps_Keys.Length > 1)
            {
                DataColumn lc_Series = lc_Keys[ps_Keys.Length];
                System.Array.Copy(lc_Keys, 1, lc_Keys, 2, ps_Keys.Length - 1);
                lc_Keys[1] = lc_Series;
            }
            ldt.PrimaryKey = lc_Keys;
            return ldt;
        }

        /// <summary>All controls of the form, those inside panels, group boxes and user controls included.</summary>
        public static Control[] GetAllControls(Control po_Top)
        {
            List<Control> lst = new List<Control>();
            foreach (Control lo_Ctrl in po_Top.Controls)
            {
                lst.Add(lo_Ctrl);
                if (lo_Ctrl is ScrollableControl || lo_Ctrl is GroupBox)
                {
                    lst.AddRange(GetAllControls(lo_Ctrl));
                }
            }
            return lst.ToArray();
        }

        /// <summary>
        /// Number of controls numbered like po_Sample ("nmTextBox1", "nmTextBox2", ...) on the
        /// form, counted from 1 to the first missing number.
        /// </summary>
        public static int GetControlsNos(Control po_Form, Control po_Sample)
        {
            string ls_Prefix = po_Sample.Name.TrimEnd("0123456789".ToCharArray());
            int li_Nos = 0;
            while (po_Form.Controls.Find(ls_Prefix + (li_Nos + 1), true).Length > 0) li_Nos++;
            return li_Nos;
        }

        /// <summary>The digits of a text ("label13" gives "13").</summary>
        public static string getNumeric(string ps_Value)
        {
            string ls = "";
            foreach (char c in ps_Value)
            {
                if (char.IsDigit(c)) ls += c;
            }
            return ls;
        }

        public static Cursor WaitCursol(bool pb_Wait)
        {
            return pb_Wait ? Cursors.WaitCursor : Cursors.Default;
        }

        public static void ShowOKDialog(MessageType pe_Type)
        {
            MessageBox.Show(STC_GLB.mgo_Dba.Get_Language((int)pe_Type), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Releases the indoor unit from its outdoor system.</summary>
        public static void releaseConnectIndoor(DataRow pdr_Indoor, bool pb_Release)
        {
            if (pdr_Indoor == null || !pb_Release) return;
            pdr_Indoor["Outdr_Index"] = 0;
            pdr_Indoor["CnectOrder"] = 0;
            pdr_Indoor["xOutdoor"] = "";
        }

        /// <summary>Unit text of a unit code in the unit system pi_Unit (0: SI, 1: imperial).</summary>
        public static string getUnitDescription(int pi_Code, int pi_Unit)
        {
            switch (pi_Code)
            {
                case 1: return (pi_Unit == 1) ? "°F" : "°C";
                case 3: return (pi_Unit == 1) ? "ft" : "m";
                case 4: return (pi_Unit == 1) ? "Btu/h" : "kW";
                case 8: return (pi_Unit == 1) ? "lbs" : "kg";
                case 11: return (pi_Unit == 1) ? "ft²" : "m²";
                case 12: return (pi_Unit == 1) ? "ft³" : "m³";
                default: return "";
            }
        }

        /// <summary>The decimal point of a number or format text in the local decimal separator.</summary>
        public static string ConvertLocalDecimalSeparator(string ps_Value)
        {
            return ps_Value.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }

        /// <summary>Highest outdoor index of the project (0 when there is none).</summary>
        public static int MaxOutdrIndex
        {
            get { return Max_Index(_dstOutdoor.Tables[0], "Outdr_Index"); }
        }

        /// <summary>Highest indoor index of the project (0 when there is none).</summary>
        public static int MaxIndrIndex
        {
            get { return Max_Index(_dstIndoor.Tables[0], "INDR_Index"); }
        }

        private static int Max_Index(DataTable pdt, string ps_Column)
        {
            int li_Max = 0;
            foreach (DataRow ldr in pdt.Rows)
            {
                if (ldr.RowState == DataRowState.Deleted) continue;
                li_Max = System.Math.Max(li_Max, STC_GLB.Cnvrt_int(0, ldr[ps_Column].ToString()));
            }
            return li_Max;
        }

        /// <summary>Number of outdoor systems whose piping can be drawn (a model is chosen).</summary>
        public static int IsExistPipingSystem()
        {
            return _dstOutdoor.Tables[0].Select("Outdr_Model > 0").Length;
        }

        /// <summary>A text value quoted for a DataTable filter.</summary>
        public static string StringAdd(string ps_Value)
        {
            return "'" + ps_Value.Replace("'", "''") + "'";
        }

        /// <summary>Text of an error message; {0}, {1}, ... take the given values.</summary>
        public static string get_ErrorMessage(ErrorMessageType pe_Type, params string[] ps_Values)
        {
            return string.Format(STC_GLB.mgo_Dba.Get_Language((int)pe_Type), ps_Values);
        }

        public static void ShowErrorMessage(ErrorMessageType pe_Type)
        {
            MessageBox.Show(get_ErrorMessage(pe_Type), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

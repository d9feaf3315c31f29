/*
 * Two helper classes share this file. FTP_Util is a static store of settings and helpers: it
 * builds per-user paths under the application-data folder, loads XML config files into shared
 * DataTables, and checks the local machine for a network adapter, a version number and a marker
 * file. MDBHandler wraps one OLE DB connection to the Access file named by mgs_Access and runs
 * SQL, returning DataTables or row counts. mgs_Access must be set before MDB_Open or any query,
 * because the query methods open the connection lazily with whatever path it holds. Both classes
 * report failure through return values, -1 or an unchanged table, rather than by throwing.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Data;
using System.ComponentModel;

namespace VRF_FTP
{
    #region ********** DEFINE FILE PATH NAME **********
    /// <summary>
    /// Static members serve as process-wide state, so every caller sees the same settings and
    /// tables.
    /// </summary>
    class FTP_Util
    {
        public static string mgs_LogPath;
        public static string mgs_LogFname;
        public static int mgi_LogKeepDay;
        public static int mgi_LogLevel;

        public  static String _XmlFile = "";           // XML FILE NAME : default is ""
        public static String _Server = "";           // FTP server name : default is ""
        public static String _Userid = "";           // FTP userid  : default is ""
        public static String _Pass = "";           // FTP password : default is ""
        public static String _HostPath = "";           // FTP host path : defatul is "" 
        public static String _LangXMLName = "";
        public static String _VRF_MDB = "";           // VRF firmware delta IC file name
        public static String _Mlt_MDB = "";           // Other firmware delta IC file name
        public static String _DistrictCD = "";           // Palce stamp code

        /// <summary>
        /// Starts as an empty table, so readers never get null; ReadConfig replaces it only after a
        /// successful load.
        /// </summary>
        public static DataTable _dtPrefernce = new DataTable("Prefernce");
        public static DataTable _dtUserDefault = new DataTable("Userdefault");

        public static String _HikakuName = "Hikaku";
        public static String _HikakuFile = "Hikaku.xxx";
        public static String _HikakuHostFile = "HikakuHost.xxx";
        
        public static bool _ssl = false;
        #region *** FILE SYSTEM PATH ***
        /// <summary>
        /// Each read rebuilds the path and may create the directory, so these properties touch the
        /// file system every time.
        /// </summary>
        public static string UserAppDataPath
        {
            get
            {
                return GetFileSystemPath(Environment.SpecialFolder.ApplicationData);
            }
        }

        public static string CommonAppDataPath
        {
            get
            {
                return GetFileSystemPath(Environment.SpecialFolder.CommonApplicationData);
            }
        }

        public static string LocalUserAppDataPath
        {
            get
            {
                return GetFileSystemPath(Environment.SpecialFolder.LocalApplicationData);
            }
        }

        /// <summary>
        /// Result has the form "&lt;special
        /// folder&gt;\&lt;Application.CompanyName&gt;\&lt;Application.ProductName&gt;", and the
        /// directory exists when this returns. For ApplicationData this could be
        /// "C:\Users\x\AppData\Roaming\Co\Prod".
        /// </summary>
        public static string GetFileSystemPath(Environment.SpecialFolder folder)
        {
            string ls_Path = string.Format("{0}\\{1}\\{2}",
            Environment.GetFolderPath(folder),
            Application.CompanyName,
            Application.ProductName);
            // The lock makes the check-and-create one step for callers in this process that lock
            // the same type object.
            lock (typeof(System.Windows.Forms.Application))
            {
                if (!System.IO.Directory.Exists(ls_Path))
                {
                    System.IO.Directory.CreateDirectory(ls_Path);
                }
            }
            return ls_Path;
        }
        #endregion

        #region *** VRF Path Setting ***
        /// <summary>
        /// Reads the file version of an executable next to this program; returns "" when that file
        /// is absent.
        /// </summary>
        public static string GetVRFVersion()
        {
            string ls_Version = "";
            string ls_FileName = "DesignSimulator.exe";
            string ls_TrgtFile = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, ls_FileName);
            if (File.Exists(ls_TrgtFile))
            {
                System.Diagnostics.FileVersionInfo vInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(ls_TrgtFile);
                if (vInfo != null)
                {
                    ls_Version = vInfo.FileVersion;
                }
            }
            return ls_Version;
        }
        #endregion

        #region *** FTP (IP, Port, User & Password) ***
        /// <summary>
        /// Takes the first IP-enabled adapter in the order WMI lists them and returns its MAC
        /// without separators, or "" when none is enabled.
        /// </summary>
        public string Get_MacAdress()
        {
            string strMd = "";
            ManagementObjectSearcher getMacId = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");

            foreach (ManagementObject MO in getMacId.Get())
            {
                if ((bool)MO["IPEnabled"])
                {
                    strMd = MO["MacAddress"].ToString();
                    // Both separators are removed, so "00:1A:2B:3C:4D:5E" and "00-1A-2B-3C-4D-5E"
                    // both become "001A2B3C4D5E".
                    strMd = strMd.Replace(":", string.Empty);
                    strMd = strMd.Replace("-", string.Empty);
                    break;
                }
            }
            return strMd;
        }

        public bool IsMailAddressFormat(String ps_trgt)
        {
            bool bResult = false;
            // The pattern has no anchors, so it only needs one non-@ character, an @ and one more
            // character somewhere: "a@b" and "x a@b y" match, "@b" and "a@" do not.
            Regex oReg = new Regex(@"(?<user>[^@]+)@(?<host>.+)");
            if (oReg.Match(ps_trgt).Success)
            {
                bResult = true;
            }
            return bResult;
        }
        #endregion

        #region *** FTP XML Read ***
        /// <summary>
        /// Loads the whole XML file as a DataSet and keeps the first table. A missing file, a parse
        /// error or a file with no tables leaves the previous _dtPrefernce in place, because every
        /// error is caught.
        /// </summary>
        public static void ReadConfig()
        {
            string path = getConfigPath();
            try
            {
                DataSet df = new DataSet();
                if (System.IO.File.Exists(path))
                {
                    df.ReadXml(path);
                    // Copy detaches the table from the local DataSet so it can live on in the
                    // static field.
                    _dtPrefernce = df.Tables[0].Copy();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same load pattern as ReadConfig, but for the user-default file and _dtUserDefault.
        /// </summary>
        public static void readUserDefault()
        {
            string path = getDefaultPath();
            try
            {
                DataSet df = new DataSet();
                if (System.IO.File.Exists(path))
                {
                    df.ReadXml(path);
                    _dtUserDefault = df.Tables[0].Copy();
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// The config, user-default, update and start-mode files all sit in the one folder given by
        /// UserAppDataPath, which is created on first access.
        /// </summary>
        public static string getConfigPath()
        {
            return System.IO.Path.Combine(UserAppDataPath, "JALNEMEX_DSM01.config");
        }

        public static string getDefaultPath()
        {
            return System.IO.Path.Combine(UserAppDataPath, "JALNEMEX_Userdefault.config");
        }

        public static string getUpdatePath()
        {
            return System.IO.Path.Combine(UserAppDataPath, "JALNEMEX_Update.config");
        }
        #endregion

        #region *** Folder & Mail Address Check ***
        /// <summary>
        /// Acts only when the folder is new; an existing folder keeps its attributes.
        /// </summary>
        public static void CreateFoler(String ps_LogPath)
        {
            if (!System.IO.Directory.Exists(ps_LogPath))
            {
                System.IO.Directory.CreateDirectory(ps_LogPath);
                //***** Foler Read Only Attribute Change *****
                FileAttributes attributes = System.IO.File.GetAttributes(ps_LogPath);
                // Clears just the ReadOnly bit and keeps every other attribute as it was.
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    System.IO.File.SetAttributes(ps_LogPath, attributes & ~FileAttributes.ReadOnly);
                }
            }
        }
        #endregion

        #region *** Superviser Check ***

        /// <summary>
        /// Supervisor mode depends only on whether the marker file exists in the startup directory;
        /// its content is not read.
        /// </summary>
        public static bool IsSuperviser()
        {
            bool bSup = false;
            if (System.IO.File.Exists(PathCombine(new string[]
                {
                    Application.StartupPath,
                    "superviser.txt"
                })))
            {
                bSup = true;
            }
            else
            {
                bSup = false;
            }

            return bSup;

        }

        #endregion

        #region ***** Path & File Check *****

        /// <summary>
        /// Joins the parts left to right with Path.Combine, so a rooted later part discards the
        /// parts before it. An empty array throws, because element 0 is read unconditionally.
        /// </summary>
        private static string PathCombine(string[] ps_Path)
        {
            String ls_Path = ps_Path[0];

            for (int i = 1; i < ps_Path.Length; i++)
            {
                ls_Path = Path.Combine(ls_Path, ps_Path[i]);
            }

            return ls_Path;
        }
        #endregion

        #region ***** Start Mode File Check *****
        public static string getStartModePath()
        {
            return Path.Combine(UserAppDataPath, "JALNEMEX_StartMode.config");
        }
        #endregion
    }

    #endregion

    #region *** MDB Handler ***
    /// <summary>
    /// One instance holds one connection, which stays open between queries until MDB_Close.
    /// </summary>
    public class MDBHandler
    {
        /// <summary>
        /// Put into the connection string by MDB_Open as the database password.
        /// </summary>
        private String mgs_Password = "<db-password>";

        /// <summary>
        /// Public, so callers can use or close the connection directly; the query methods test it
        /// for null and open state before each use.
        /// </summary>
        public System.Data.OleDb.OleDbConnection cnnect;
        public String mgs_Access;
        /// <summary>Open Access</summary>
        /// <returns>0 : Success
        ///  -1 : Error</returns>
        public int MDB_Open()
        {

            int li_Result = 0;

            try
            {

                // A connection is built only once. Later calls open it again when it is not open
                // (closed by MDB_Close, or a first open that failed).
                if (cnnect == null)
                {
                    // Jet 4.0 provider; mgs_Access is concatenated unquoted, so it must hold the
                    // .mdb path before the first open.
                    String ls_strCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source =" + mgs_Access + ";Jet OLEDB:Database Password=" + mgs_Password + ";";
                    cnnect = new System.Data.OleDb.OleDbConnection(ls_strCon);
                    cnnect.Open();
                }
                else if (cnnect.State.ToString() != "Open")
                {
                    cnnect.Open();
                }
            }
            catch (Exception)
            {
                // Any failure, including a bad path or password, becomes -1. The connection object
                // stays assigned, so the next call goes to the reopen branch.
                li_Result = -1;
            }
            return li_Result;
        }

        /// <summary>Close Access </summary>
        ///
        public void MDB_Close()
        {
            // Closes without disposing, so the same object can be reopened later by MDB_Open;
            // errors are ignored.
            try
            {
                if (cnnect != null)
                {
                    cnnect.Close();
                }

            }
            catch (Exception)
            {
            }
        }



        //--------------------------------------------------------------------
        // Do SQL Select
        //--------------------------------------------------------------------
        public int executeSelectQuery(String ps_Sql, ref DataTable po_DtTbl)
        {
            // Public entry with no parameters; an empty array makes the private overload skip
            // AddRange.
            return executeSelectQuery(ps_Sql, ref po_DtTbl, new System.Data.OleDb.OleDbParameter[0]);
        }

        /// <summary>
        /// Returns the row count filled into po_DtTbl, or -1 if the open or the query failed.
        /// po_DtTbl is never null on return.
        /// </summary>
        private int executeSelectQuery(String ps_Sql, ref DataTable po_DtTbl, System.Data.OleDb.OleDbParameter[] po_Params)
        {
            int li_Result = 0;

            System.Data.OleDb.OleDbDataAdapter adp = null;
            System.Data.OleDb.OleDbCommand cmd = null;

            // An existing table is emptied of columns and rows so Fill rebuilds its schema from
            // this query. If emptying throws, a fresh table takes its place.
            if (po_DtTbl == null)
            {
                po_DtTbl = new DataTable();
            }
            else
            {
                try
                {
                    po_DtTbl.Columns.Clear();
                    po_DtTbl.Rows.Clear();
                    po_DtTbl.Clear();
                    po_DtTbl.Dispose();
                    po_DtTbl.Columns.Clear();
                    po_DtTbl.Rows.Clear();
                }
                catch (Exception)
                {
                    po_DtTbl = null;
                    po_DtTbl = new DataTable();
                }
            }


            try
            {
                // The open is tried only when there is no connection or it is not in the Open
                // state. li_Result stays 0 when it is already open.
                if (cnnect == null)
                {
                    li_Result = MDB_Open();
                }
                else
                {
                    if (cnnect.State.ToString() != "Open")
                    {
                        li_Result = MDB_Open();
                    }
                }
                if (li_Result == 0)
                {
                    cmd = new System.Data.OleDb.OleDbCommand(ps_Sql, cnnect);
                    // OLE DB uses positional "?" markers, so parameters bind in array order, not
                    // by name.
                    if (po_Params != null && po_Params.Length > 0)
                    {
                        cmd.Parameters.AddRange(po_Params);
                    }
                    adp = new System.Data.OleDb.OleDbDataAdapter(cmd);
                    adp.Fill(po_DtTbl);

                    // For example, a query returning 3 rows gives 3, and an empty result gives 0,
                    // which callers can tell apart from -1.
                    li_Result = po_DtTbl.Rows.Count;
                }
                else
                {
                    li_Result = -1;
                }
            }
            catch (Exception)
            {
                li_Result = -1;
            }

            // Runs after both success and failure, because the try above catches everything, so
            // command and adapter are always disposed.
            releaseResource(ref cmd, ref adp);

            return li_Result;
        }

        //--------------------------------------------------------------------
        // Do SQL Data Insert, Updata, Delete
        //--------------------------------------------------------------------
        public int executeQuery(String ps_Sql)
        {
            // Runs ps_Sql as given and returns the affected-row count. A failed open passes on
            // MDB_Open's -1, and any exception also gives -1.
            int li_Result = 0;

            try
            {
                if (cnnect == null)
                {
                    li_Result = MDB_Open();
                }
                else
                {
                    if (cnnect.State.ToString() != "Open")
                    {
                        li_Result = MDB_Open();
                    }
                }
                if (li_Result == 0)
                {
                    //***** SQL Query Execute *****
                    using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(ps_Sql, cnnect))
                    {
                        // The command is disposed by using, but the shared connection stays open
                        // for later calls.
                        li_Result = cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                li_Result = -1;
            }

            return li_Result;
        }

        //--------------------------------------------------------------------
        // Release all Resource
        //--------------------------------------------------------------------
        private void releaseResource(
            ref System.Data.OleDb.OleDbCommand po_Cmd, ref System.Data.OleDb.OleDbDataAdapter po_Adp)
        {

            // ref lets the nulling reach the caller's variables; dispose errors are swallowed so
            // cleanup never throws.
            if (po_Cmd != null)
            {
                try
                {
                    po_Cmd.Dispose();
                    po_Cmd = null;
                }
                catch (Exception)
                {
                }
            }
            if (po_Adp != null)
            {
                try
                {
                    po_Adp.Dispose();
                    po_Adp = null;
                }
                catch (Exception)
                {
                }
            }


        }

        //--------------------------------------------------------------------
        // Release all Resource
        //--------------------------------------------------------------------
        private void releaseResource(
            ref System.Data.OleDb.OleDbCommand po_Cmd, ref System.Data.OleDb.OleDbDataAdapter po_Adp,
            ref System.Data.OleDb.OleDbCommandBuilder po_Bld)
        {

            // Same as the two-argument version, plus disposal of a command builder.
            if (po_Cmd != null)
            {
                try
                {
                    po_Cmd.Dispose();
                    po_Cmd = null;
                }
                catch (Exception)
                {
                }
            }
            if (po_Adp != null)
            {
                try
                {
                    po_Adp.Dispose();
                    po_Adp = null;
                }
                catch (Exception)
                {
                }
            }


            if (po_Bld != null)
            {
                try
                {
                    po_Bld.Dispose();
                    po_Bld = null;
                }
                catch (Exception)
                {
                }
            }


        }

        #region *** MDB method ***
        /// <summary>
        /// Returns a copy of the whole T_TotalizationUnit table. Because executeSelectQuery always
        /// creates dt, a failed query gives an empty table rather than null, and the row count is
        /// not passed on.
        /// </summary>
        public DataTable Get_TotalizationUnit()
        {
            int li_Result;
            DataTable dt = null;
            DataTable df = null;
            String ls_sql;

            try
            {
                ls_sql = "SELECT * FROM T_TotalizationUnit";
                li_Result = executeSelectQuery(ls_sql, ref dt);
                // The copy is returned so that the working table can be cleared and disposed in
                // the next step.
                df = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception)
            {
            }
            return df;
        }

        ///Data Clear

        public void releaseDataTable(ref DataTable po_Tbl)
        {
            // Clears and disposes the table and nulls the caller's reference; null input is
            // ignored.
            try
            {
                if (po_Tbl != null)
                {
                    po_Tbl.Clear();
                    po_Tbl.Dispose();
                    po_Tbl = null;
                }

            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Rows of M_MDBDistrict for one district code; failure gives an empty table.
        /// </summary>
        public DataTable Get_M_MDBDistrict(int pi_District)
        {
            int li_Result;
            DataTable dt = null;
            DataTable df = null;
            String ls_sql;

            try
            {
                ls_sql = "SELECT * FROM M_MDBDistrict WHERE District = {0}";
                // The int is formatted directly into the text, so 12 gives "SELECT * FROM
                // M_MDBDistrict WHERE District = 12".
                ls_sql = String.Format(ls_sql, pi_District);                

                li_Result = executeSelectQuery(ls_sql, ref dt);                
                df = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception)
            {
            }

            return df;
        }

        /// <summary>
        /// Rows of M_Category matching all three values exactly, passed as OLE DB parameters.
        /// </summary>
        public DataTable Get_M_Category(string category, string sub_category, string further_subcategory)
        {
            int li_Result;
            DataTable dt = null;
            DataTable df = null;
            String ls_sql;

            try
            {
                ls_sql = "SELECT * FROM M_Category WHERE Category = ? AND Sub_category = ? AND Further_subcategory = ?";
                // The array order must match the order of the three "?" markers in ls_sql.
                System.Data.OleDb.OleDbParameter[] lo_Params = new System.Data.OleDb.OleDbParameter[]
                {
                    new System.Data.OleDb.OleDbParameter("Category", category),
                    new System.Data.OleDb.OleDbParameter("Sub_category", sub_category),
                    new System.Data.OleDb.OleDbParameter("Further_subcategory", further_subcategory)
                };

                li_Result = executeSelectQuery(ls_sql, ref dt, lo_Params);
                df = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception)
            {
            }

            return df;
        }
        #endregion
    }
    #endregion
}

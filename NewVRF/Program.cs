using System;
using System.IO;
using System.Windows.Forms;
using ClsSTC_GLB;
using VRF_FTP;

namespace NewVRF
{
    static class Program
    {
        /// <summary>
        /// The start: preferences, database, project, then the outdoor screen as the main window;
        /// the project is stored when it closes.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The default preferences and user defaults ship beside the program and are copied on the first start.
            foreach (string ls_Path in new string[] { FTP_Util.getConfigPath(), FTP_Util.getDefaultPath() })
            {
                if (!File.Exists(ls_Path))
                {
                    File.Copy(Path.Combine(Application.StartupPath, Path.GetFileName(ls_Path)), ls_Path);
                }
            }
            FTP_Util.ReadConfig();
            FTP_Util.readUserDefault();

            STC_GLB.mgo_Dba.Open(Path.Combine(Application.StartupPath, "DesignSimulator.db"),
                                 Path.Combine(Application.StartupPath, "DesignSimulator.sql"));
            Utils.Load_ProjectData();

            Application.Run(new VRF_ML.ML_Outdoor_Form());
            STC_GLB.mgo_Dba.SaveData2MDB(Utils._Series, false);
            STC_GLB.mgo_Dba.Close();
        }
    }
}

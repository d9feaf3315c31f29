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

            // The default preferences ship beside the program and are copied on the first start.
            if (!File.Exists(FTP_Util.getConfigPass()))
            {
                File.Copy(Path.Combine(Application.StartupPath, "JALNEMEX_DSM01.config"), FTP_Util.getConfigPass());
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

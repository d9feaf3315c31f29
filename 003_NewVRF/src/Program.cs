using System;
using System.IO;
using System.Windows.Forms;
using ClsSTC_GLB;
using NewVRF.Forms;
using VRF_FTP;

namespace NewVRF
{
    static class Program
    {
        /// <summary>
        /// The start: preferences, database, project, then the main window.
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

            Application.Run(new J_Base_Form());
            STC_GLB.mgo_Dba.Close();
        }
    }
}

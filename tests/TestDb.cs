using System;
using System.IO;
using ClsSTC_GLB;
using NewVRF;
using VRF_FTP;

namespace DesignSimulator.Tests
{
    /// <summary>
    /// Builds the program's database from the shipped SQL file in a temporary folder and loads
    /// the shipped preferences, as the start does.
    /// </summary>
    public static class TestDb
    {
        public static string ShippedFile(string ps_Name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ps_Name);
        }

        public static void Open()
        {
            string ls_Dir = Path.Combine(Path.GetTempPath(), "DesignSimulatorTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(ls_Dir);
            STC_GLB.mgo_Dba.Open(Path.Combine(ls_Dir, "DesignSimulator.db"), ShippedFile("DesignSimulator.sql"));
            File.Copy(ShippedFile("JALNEMEX_DSM01.config"), FTP_Util.getConfigPath(), true);
            File.Copy(ShippedFile("JALNEMEX_Userdefault.config"), FTP_Util.getDefaultPath(), true);
            FTP_Util.ReadConfig();
            FTP_Util.readUserDefault();
            Utils.Load_ProjectData();
        }
    }
}

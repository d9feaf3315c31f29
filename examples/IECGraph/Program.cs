using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ClsSTC_GLB;
using NewVRF;
using NewVRF.Forms;
using VRF_FTP;

// Does the caller's part: reads the preferences and opens the database as the start does, then
// shows the graph for a room given on the command line:
//   IECGraph.Example.exe [area m2 = 20] [height m = 2.2] [charge kg = 5] [system limit kg = 20]
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        double[] ld_Val = new double[] { 20, 2.2, 5, 20 };
        for (int i = 0; i < args.Length && i < ld_Val.Length; i++)
        {
            ld_Val[i] = double.Parse(args[i], CultureInfo.InvariantCulture);
        }
        if (!File.Exists(FTP_Util.getConfigPath()))
        {
            File.Copy(Path.Combine(Application.StartupPath, "JALNEMEX_DSM01.config"), FTP_Util.getConfigPath());
        }
        FTP_Util.ReadConfig();
        STC_GLB.mgo_Dba.Open(Path.Combine(Application.StartupPath, "DesignSimulator.db"),
                             Path.Combine(Application.StartupPath, "DesignSimulator.sql"));

        IECpara lo_Room = new IECpara();
        lo_Room.RoomName = "Room";
        lo_Room.Area = ld_Val[0];
        lo_Room.H0 = ld_Val[1];
        lo_Room.Volume = ld_Val[0] * ld_Val[1];
        lo_Room.RefCharge = ld_Val[2];
        lo_Room.RefLimitSystem = ld_Val[3];
        Application.Run(new IECGraph(new ClsIEC(), lo_Room));
    }
}

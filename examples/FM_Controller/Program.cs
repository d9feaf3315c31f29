using System;
using System.IO;
using System.Windows.Forms;
using ClsSTC_GLB;
using NewVRF;
using VRF_FM;

// Does the caller's part: opens the database and the project as the start does, then shows
// the FM controller form.
static class Program
{
    [STAThread]
    static void Main()
    {
        STC_GLB.mgo_Dba.Open(Path.Combine(Application.StartupPath, "DesignSimulator.db"),
                             Path.Combine(Application.StartupPath, "DesignSimulator.sql"));
        Utils.Load_ProjectData();
        Application.Run(new FM_Controller_Form());
    }
}

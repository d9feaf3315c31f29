/*
 * Lays out one FM_ControllerUnit for each controller row of the current series, top to bottom in a
 * flow panel. On Load it passes itself to an FM_Controller, which fills those units.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF;
using STC_GLB = ClsSTC_GLB.STC_GLB;

namespace VRF_FM
{
  /// <summary>
  /// The FM controller form: one controller panel FM_ControllerUnit{DispOrder} per row of the
  /// series' controller table, filled by FM_Controller when the form loads.
  /// </summary>
  public class FM_Controller_Form : Form
  {
    private FlowLayoutPanel pnl_Units;

    public FM_Controller_Form()
    {
      pnl_Units = new FlowLayoutPanel();
      pnl_Units.Dock = DockStyle.Fill;
      pnl_Units.FlowDirection = FlowDirection.TopDown;
      pnl_Units.Padding = new Padding(8);
      foreach (DataRow ldr in STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series).Rows)
      {
        FM_ControllerUnit lo_Unit = new FM_ControllerUnit();
        // The name suffix comes from DispOrder; for example DispOrder 3 gives FM_ControllerUnit3.
        // Two rows with the same DispOrder give two units with the same name.
        lo_Unit.Name = string.Format("FM_ControllerUnit{0}", STC_GLB.Cnvrt_int(0, ldr["DispOrder"].ToString()));
        pnl_Units.Controls.Add(lo_Unit);
      }
      Controls.Add(pnl_Units);
      ClientSize = new Size(320, 300);
      Name = "FM_Controller_Form";
      Text = "Controller";
      Load += new EventHandler(FM_Controller_Form_Load);
    }

    private void FM_Controller_Form_Load(object sender, EventArgs e)
    {
      // The units already exist from the constructor when FM_Controller is given this form as its
      // owner.
      FM_Controller lo_Ctrl = new FM_Controller();
      lo_Ctrl.OwnerForm = this;
      lo_Ctrl.InitializeControl(2);
      lo_Ctrl.redispCntrllrID(this);
    }
  }
}

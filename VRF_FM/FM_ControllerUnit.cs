/*
 * A bordered panel for one controller that shows the controller's name and its indoor unit count
 * against MaxIndoor. The controller's row is looked up by CntrllrID in the controller table of
 * Series each time it is needed. The owner sets CntrllrID, IndoorNos, Series and FM_OwnerForm,
 * calls reDispSpec, and makes the panel visible, since it starts hidden.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using STC_GLB = ClsSTC_GLB.STC_GLB;

namespace VRF_FM
{
  /// <summary>
  /// One controller panel of the FM controller form: the controller's name and spec, and its
  /// message button.
  /// </summary>
  public class FM_ControllerUnit : UserControl
  {
    private Label lbl_Name;
    private Label lbl_Spec;
    private Button btn_Msg;

    /// <summary>
    /// With the default 0 the lookup finds a row only if the table has a controller with ID 0;
    /// otherwise both labels are cleared.
    /// </summary>
    public int CntrllrID = 0;
    public int IndoorNos = 0;
    public string Series = "";
    public FM_Controller_Form FM_OwnerForm = null;

    public bool ButtonVisible
    {
      get { return btn_Msg.Visible; }
      set { btn_Msg.Visible = value; }
    }

    public FM_ControllerUnit()
    {
      lbl_Name = new Label();
      lbl_Spec = new Label();
      btn_Msg = new Button();
      lbl_Name.Name = "lbl_Name";
      lbl_Spec.Name = "lbl_Spec";
      lbl_Name.Location = new Point(8, 8);
      lbl_Name.Size = new Size(200, 18);
      lbl_Name.Font = new Font(Font, FontStyle.Bold);
      lbl_Spec.Location = new Point(8, 30);
      lbl_Spec.Size = new Size(200, 18);
      btn_Msg.Location = new Point(214, 14);
      btn_Msg.Size = new Size(70, 26);
      btn_Msg.Text = "?";
      btn_Msg.Click += new EventHandler(btn_Msg_Click);
      Controls.Add(lbl_Name);
      Controls.Add(lbl_Spec);
      Controls.Add(btn_Msg);
      BorderStyle = BorderStyle.FixedSingle;
      Size = new Size(292, 56);
      // Starts hidden; the owner decides which panels to show.
      Visible = false;
    }

    /// <summary>
    /// Shows the spec of the controller CntrllrID from the controller table: its name, and the
    /// project's indoor units against the number it can control.
    /// </summary>
    public void reDispSpec()
    {
      DataRow ldr = Get_ControllerRow();
      if (ldr == null)
      {
        lbl_Name.Text = "";
        lbl_Spec.Text = "";
        return;
      }
      lbl_Name.Text = ldr["CntrllrName"].ToString();
      lbl_Spec.Text = IndoorNos.ToString() + " / " + ldr["MaxIndoor"].ToString();
      // Red only when the count exceeds the limit: 65 / 64 is red, 64 / 64 is not.
      lbl_Spec.ForeColor = (IndoorNos > STC_GLB.Cnvrt_int(0, ldr["MaxIndoor"].ToString())) ? Color.Red : SystemColors.ControlText;
    }

    private DataRow Get_ControllerRow()
    {
      // The table is fetched again on every call and scanned in order, and the first row with a
      // matching ID is used.
      foreach (DataRow ldr in STC_GLB.mgo_Dba.Get_ControllerMS(Series).Rows)
      {
        if (STC_GLB.Cnvrt_int(0, ldr["CntrllrID"].ToString()) == CntrllrID) return ldr;
      }
      return null;
    }

    private void btn_Msg_Click(object sender, EventArgs e)
    {
      DataRow ldr = Get_ControllerRow();
      if (ldr == null) return;
      // The message text is the language entry numbered by the row's btnMsg_No, shown over
      // FM_OwnerForm.
      MessageBox.Show(FM_OwnerForm, STC_GLB.mgo_Dba.Get_Language(STC_GLB.Cnvrt_int(0, ldr["btnMsg_No"].ToString())), lbl_Name.Text);
    }
  }
}

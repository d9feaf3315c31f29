using System.Drawing;
using System.Windows.Forms;
using ClsSTC_GLB;

namespace NewVRF.Forms
{
    /// <summary>
    /// Help of a screen: the text of the language id 8000 + the screen's menu index.
    /// </summary>
    public class Information_Form : Form
    {
        public Information_Form(int pi_DisplayNo)
        {
            Label lbl_Info = new Label();
            lbl_Info.Dock = DockStyle.Fill;
            lbl_Info.Padding = new Padding(12);
            lbl_Info.Text = STC_GLB.mgo_Dba.Get_Language(8000 + pi_DisplayNo);
            this.Controls.Add(lbl_Info);
            this.ClientSize = new Size(420, 200);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Information";
        }
    }
}

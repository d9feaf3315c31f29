using System;
using System.Drawing;
using System.Windows.Forms;
using ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    public delegate void AfterFormHideEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Tool window of the pipe-length input: the length typed here goes to each pipe clicked on
    /// the diagram. The box marks a text that is no length (the diagram refuses it). Closing the
    /// window only hides it and raises AfterFormHide.
    /// </summary>
    public class PipeLength_Form : Form
    {
        private Label lbl_Length;
        private NmTextBox txtLength;
        private Label lbl_Unit;

        /// <summary>Raised when the window is closed (hidden).</summary>
        public event AfterFormHideEventHandler AfterFormHide;

        public PipeLength_Form()
        {
            this.lbl_Length = new Label();
            this.txtLength = new NmTextBox();
            this.lbl_Unit = new Label();
            this.lbl_Length.AutoSize = true;
            this.lbl_Length.Location = new Point(8, 12);
            this.lbl_Length.Name = "lbl_Length";
            this.txtLength.Location = new Point(8, 32);
            this.txtLength.Name = "txtLength";
            this.txtLength.Size = new Size(90, 20);
            this.txtLength.TextAlign = HorizontalAlignment.Right;
            this.txtLength.CheckedTiming = NmTextBox.InputCheckedTiming.TextChanged;
            this.lbl_Unit.AutoSize = true;
            this.lbl_Unit.Location = new Point(102, 35);
            this.lbl_Unit.Name = "lbl_Unit";
            this.ClientSize = new Size(150, 64);
            this.Controls.Add(this.lbl_Length);
            this.Controls.Add(this.txtLength);
            this.Controls.Add(this.lbl_Unit);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.Name = "PipeLength_Form";
        }

        /// <summary>True while the window is shown for input.</summary>
        public bool FormStatus { get; set; }

        /// <summary>The typed length (display unit).</summary>
        public string txt_Length
        {
            get { return this.txtLength.Text; }
            set { this.txtLength.Text = value; }
        }

        /// <summary>Screen position {left, top} of the screen's work area; the window opens at its top right.</summary>
        public int[] ParentsTopLeft
        {
            set
            {
                if (value == null || value.Length < 2) return;
                this.Location = new Point(value[0] + 200, value[1] + 10);
            }
        }

        /// <summary>
        /// Texts of the window, the longest input (pi_MaxLength characters) and what the box takes:
        /// m with one decimal, or ft (12.5 or 12'6").
        /// </summary>
        public void init_others(int pi_MaxLength)
        {
            bool lb_ft = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == (int)enm_LengthUnit.enm_LengthUnit_ft;
            this.txtLength.MaxLength = pi_MaxLength;
            this.txtLength.CheckedKind = lb_ft ? NmTextBox.InputCheckedKind.ftfraction : NmTextBox.InputCheckedKind.Decimal;
            this.txtLength.DecimalPlace = 1;
            this.txtLength.set_errorProvider = "";
            this.Text = STC_GLB.mgo_Dba.Get_Language(1513);
            this.lbl_Length.Text = STC_GLB.mgo_Dba.Get_Language(1514);
            this.lbl_Unit.Text = Utils.getUnitDescription((int)UnitSelect.Length, STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
                this.FormStatus = false;
                if (AfterFormHide != null) AfterFormHide(this, EventArgs.Empty);
                return;
            }
            base.OnFormClosing(e);
        }
    }
}

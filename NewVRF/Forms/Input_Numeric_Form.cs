/*
 * Modal dialog that asks for a whole copy count from 1 to 99. OK and Cancel close it with the
 * matching DialogResult, and the caller then reads CopyTimes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.Forms
{
    /// <summary>
    /// Asks how many times the selected system is copied.
    /// </summary>
    public class Input_Numeric_Form : Form
    {
        private NumericUpDown nud_Times;
        private Button btn_OK;
        private Button btn_Cancel;

        public Input_Numeric_Form()
        {
            InitializeComponent();
        }

        /// <summary>Number of copies entered.</summary>
        public int CopyTimes
        {
            get { return (int)nud_Times.Value; }
        }

        private void InitializeComponent()
        {
            this.nud_Times = new NumericUpDown();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.SuspendLayout();
            // nud_Times
            this.nud_Times.Location = new Point(16, 16);
            this.nud_Times.Minimum = 1;
            this.nud_Times.Maximum = 99;
            this.nud_Times.Name = "nud_Times";
            this.nud_Times.Size = new Size(80, 20);
            // btn_OK
            this.btn_OK.DialogResult = DialogResult.OK;
            this.btn_OK.Location = new Point(16, 52);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(75, 23);
            this.btn_OK.Text = "OK";
            // btn_Cancel
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new Point(100, 52);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(75, 23);
            this.btn_Cancel.Text = "Cancel";
            // Input_Numeric_Form
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new Size(192, 88);
            this.Controls.Add(this.nud_Times);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Input_Numeric_Form";
            this.Text = "Copy";
            this.ResumeLayout(false);
        }
    }
}

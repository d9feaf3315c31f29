using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// Remote controller of an indoor unit on the wiring screen (two slots per unit): its type
    /// name on the top line and its model on the bottom line. An empty slot (RCType 0) stays
    /// hidden whatever Visible is set to.
    /// </summary>
    public class RemoconUnit : UserControl
    {
        private int gi_index = 0;
        private int gi_subindex = 0;
        private int gi_RCType = 0;
        private string gs_RCTypeName = "";
        private int gi_LineNos = 0;
        private bool gb_Visible = true;

        public RemoconUnit()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            this.BackColor = Color.White;
            this.Font = new Font("Arial", 7F, FontStyle.Regular);
            this.Size = new Size(96, 26);
        }

        /// <summary>Row of the indoor unit the controller belongs to.</summary>
        public int index
        {
            get { return this.gi_index; }
            set { this.gi_index = value; }
        }

        /// <summary>Slot of the controller on its unit (0, 1).</summary>
        public int subindex
        {
            get { return this.gi_subindex; }
            set { this.gi_subindex = value; }
        }

        /// <summary>Remote-controller type (M_RCType); 0 is an empty slot.</summary>
        public int RCType
        {
            get { return this.gi_RCType; }
            set
            {
                this.gi_RCType = value;
                base.SetVisibleCore(this.gb_Visible && value != 0);
                this.Invalidate();
            }
        }

        public string RCTypeName
        {
            get { return this.gs_RCTypeName; }
            set { this.gs_RCTypeName = value ?? ""; this.Invalidate(); }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; this.Invalidate(); }
        }

        /// <summary>Transmission lines of the controller type (0: wireless, and an empty slot).</summary>
        public int LineNos
        {
            get { return (this.gi_RCType == 0) ? 0 : this.gi_LineNos; }
            set { this.gi_LineNos = value; }
        }

        protected override void SetVisibleCore(bool value)
        {
            this.gb_Visible = value;
            base.SetVisibleCore(value && this.gi_RCType != 0);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(this.BackColor);
            g.DrawRectangle(Pens.Blue, 0, 0, this.Width - 1, this.Height - 1);
            g.DrawString(this.gs_RCTypeName, this.Font, Brushes.Blue, 1, 1);
            g.DrawString(this.Text, this.Font, Brushes.Blue, 1, this.Height - this.Font.Height - 1);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.Modure;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// A heat-recovery branch box in front of an indoor unit (entry i belongs to the indoor unit
    /// at position i). RBinfo gives its kind (RB_PIPE_INFO), CurrentDan its dan counted from 1,
    /// RB_Mconnect the group (index + 1) of the box it is joined to, NozzleNo the port of a
    /// multi-port box the unit takes.
    /// </summary>
    public class RBPipeUnit : Control
    {
        private bool gb_IsClicked = false;

        public RBPipeUnit()
        {
            this.Size = new Size(40, 24);
            this.RBinfo = (int)RB_PIPE_INFO.NONE;
        }

        public int index { get; set; }
        public int RBinfo { get; set; }
        public int CurrentDan { get; set; }
        public int RB_Mconnect { get; set; }
        public int RBMultiInfo { get; set; }
        public int RbDanInfo { get; set; }
        public int NozzleNo { get; set; }
        public int RbModel { get; set; }
        public _PipeDia PipeDiameter { get; set; }
        public string CableSize { get; set; } = "";
        public string Breaker { get; set; } = "";
        public string PS { get; set; } = "";

        public bool IsClicked
        {
            get { return gb_IsClicked; }
            set
            {
                if (gb_IsClicked == value) return;
                gb_IsClicked = value;
                this.Invalidate();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            this.IsClicked = !this.IsClicked;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(gb_IsClicked ? Color.FromArgb(255, 214, 153) : Color.White);
            using (Pen lo_Pen = new Pen(Color.Green))
            {
                e.Graphics.DrawRectangle(lo_Pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }
    }
}

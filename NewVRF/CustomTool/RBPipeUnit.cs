using System;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.Modure;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// The heat-recovery branch box in front of an indoor unit (entry i belongs to the indoor unit
    /// at position i). RBinfo gives the row's kind (RB_PIPE_INFO: the first row of a single or
    /// multi-port box, a row on the box of the row above, a cooling-only unit without a box),
    /// CurrentDan the dan of the box (from 1; the unit's DanGrNo[CurrentDan] is the box's group),
    /// RB_Mconnect the group (index + 1) of the box it is joined to, NozzleNo the port of a
    /// multi-port box the unit takes, PipeDiameter the pipe into the box with the box's name
    /// (SP_Model). On the piping diagram the first row's entry is the box's label: a press selects
    /// or deselects the box.
    /// </summary>
    public class RBPipeUnit : Control
    {
        private bool gb_IsClicked = false;

        public RBPipeUnit()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            // Every press counts: two quick presses (on two boxes) are no double click.
            this.SetStyle(ControlStyles.StandardDoubleClick, false);
            this.Size = new Size(40, 24);
            this.BackColor = Color.White;
            this.ForeColor = Color.Green;
            this.Cursor = Cursors.Hand;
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
        /// <summary>The box breaks a rule of the checks (its label is red).</summary>
        public bool IsError { get; set; }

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

        /// <summary>
        /// Puts the rows pi_First to pi_First + pi_Nos - 1 on one box of kind pi_Kind (RB_PIPE_INFO),
        /// on the dan of the first row: the first row takes the kind, the others follow it; their
        /// ports are pi_Nozzle (null: none), their joins go. Rows below the selection that hung on a
        /// box reaching into it keep a box of that kind of their own.
        /// </summary>
        public static void Make_Box(RBPipeUnit[] po_Rb, int pi_First, int pi_Nos, int pi_Kind, int[] pi_Nozzle)
        {
            int li_Last = pi_First + pi_Nos - 1;
            if (pi_First < 0 || pi_Nos <= 0 || li_Last >= po_Rb.Length) return;
            if (li_Last + 1 < po_Rb.Length && po_Rb[li_Last + 1].RBinfo == (int)RB_PIPE_INFO.NORMAL)
            {
                int li_Head = li_Last;
                while (li_Head > 0 && po_Rb[li_Head].RBinfo == (int)RB_PIPE_INFO.NORMAL) li_Head--;
                po_Rb[li_Last + 1].RBinfo = po_Rb[li_Head].RBinfo;
            }
            for (int i = pi_First; i <= li_Last; i++)
            {
                po_Rb[i].RBinfo = (i == pi_First) ? pi_Kind : (int)RB_PIPE_INFO.NORMAL;
                po_Rb[i].CurrentDan = po_Rb[pi_First].CurrentDan;
                po_Rb[i].NozzleNo = (pi_Nozzle != null && i - pi_First < pi_Nozzle.Length) ? pi_Nozzle[i - pi_First] : 0;
                po_Rb[i].RB_Mconnect = 0;
            }
        }

        /// <summary>Kind of a multi-port box of pi_Ports ports (RB_PIPE_INFO.D_2 for 4, D_3 for 8, D_4 for 12).</summary>
        public static int Multi_Kind(int pi_Ports)
        {
            if (pi_Ports <= 4) return (int)RB_PIPE_INFO.D_2;
            return (pi_Ports <= 8) ? (int)RB_PIPE_INFO.D_3 : (int)RB_PIPE_INFO.D_4;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) this.IsClicked = !this.IsClicked;
            base.OnMouseDown(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color lo_Line = this.IsError ? Color.Red : this.ForeColor;
            e.Graphics.Clear(gb_IsClicked ? Color.FromArgb(255, 214, 153) : this.BackColor);
            using (Pen lo_Pen = new Pen(lo_Line, gb_IsClicked ? 2 : 1))
            {
                e.Graphics.DrawRectangle(lo_Pen, 0, 0, this.Width - 1, this.Height - 1);
            }
            StringFormat lo_Fmt = new StringFormat();
            lo_Fmt.Alignment = StringAlignment.Center;
            lo_Fmt.LineAlignment = StringAlignment.Center;
            lo_Fmt.Trimming = StringTrimming.EllipsisCharacter;
            using (Font lo_Font = new Font(this.Font.FontFamily, 7.5f, FontStyle.Bold))
            using (Brush lo_Brush = new SolidBrush(lo_Line))
            {
                e.Graphics.DrawString(this.Text, lo_Font, lo_Brush, new RectangleF(1, 0, this.Width - 2, this.Height), lo_Fmt);
            }
        }
    }
}

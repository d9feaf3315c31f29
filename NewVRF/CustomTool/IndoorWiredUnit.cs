using System;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// Indoor unit of the wiring screen: its picture, name, model and comment in a box, with the
    /// data that the wiring drawing reads (remote-controller group, controller types, power).
    /// In control wiring, a click marks the unit for the grouping buttons when clicks are on.
    /// </summary>
    public class IndoorWiredUnit : UserControl
    {
        private int gi_index = 0;
        private string gs_IndoorName = "";
        private string gs_Address = "";
        private string gs_INDR_Index = "";
        private string gs_INDR_Model = "";
        private int gi_INDR_Type = 0;
        private int gi_ImageControl = 0;
        private bool gb_IsClicked = false;
        private bool gb_ClickAvailable = false;
        private int[] gi_RcType = new int[2];
        private int gi_RCGr = 0;
        private int gi_WireDan = 0;
        private int gi_FutureFlag = 0;
        private int gi_NetW_Index = 0;
        private int gi_IndrKind = 0;
        private int gi_LineMode = 2;
        private int gi_LineNos = 0;
        private double gd_MCA = 0;
        private string gs_Breaker = "";
        private string gs_CableSize = "";
        private string gs_PS = "";
        private string gs_Y1Y2Y3 = "";
        private string gs_x1x2 = "";
        private string gs_TopLeft = "";
        private string gs_LN = "";
        private bool gb_UART = false;
        private Size g_IndrImgSize = new Size(36, 36);

        public IndoorWiredUnit()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            this.BackColor = Color.White;
            this.Font = new Font("Arial", 7F, FontStyle.Regular);
            this.Size = new Size(130, 50);
        }

        #region Data
        /// <summary>Row of the unit in the outdoor system's indoor view.</summary>
        public int index
        {
            get { return this.gi_index; }
            set { this.gi_index = value; }
        }

        /// <summary>Model name shown in the box.</summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; this.Invalidate(); }
        }

        public string IndoorName
        {
            get { return this.gs_IndoorName; }
            set { this.gs_IndoorName = value ?? ""; this.Invalidate(); }
        }

        /// <summary>Third line of the box (the unit's comment).</summary>
        public string Address
        {
            get { return this.gs_Address; }
            set { this.gs_Address = value ?? ""; this.Invalidate(); }
        }

        public string INDR_Index
        {
            get { return this.gs_INDR_Index; }
            set { this.gs_INDR_Index = value ?? ""; }
        }

        public string INDR_Model
        {
            get { return this.gs_INDR_Model; }
            set { this.gs_INDR_Model = value ?? ""; }
        }

        public int INDR_Type
        {
            get { return this.gi_INDR_Type; }
            set { this.gi_INDR_Type = value; }
        }

        /// <summary>Picture kind of the unit (kept with the undo history).</summary>
        public int ImageControl
        {
            get { return this.gi_ImageControl; }
            set { this.gi_ImageControl = value; }
        }

        /// <summary>Size of the unit picture in the box.</summary>
        public Size IndrImgSize
        {
            get { return this.g_IndrImgSize; }
            set { this.g_IndrImgSize = value; this.Invalidate(); }
        }

        /// <summary>Marked by a click for the grouping buttons.</summary>
        public bool IsClicked
        {
            get { return this.gb_IsClicked; }
            set { this.gb_IsClicked = value; this.Invalidate(); }
        }

        /// <summary>True: a click marks or unmarks the unit.</summary>
        public bool ClickAvailable
        {
            get { return this.gb_ClickAvailable; }
            set { this.gb_ClickAvailable = value; }
        }

        /// <summary>Remote-controller types of the two slots (0: none).</summary>
        public int[] RcType
        {
            get { return this.gi_RcType; }
            set { this.gi_RcType = value; }
        }

        /// <summary>Remote-controller group: the 1-based row of the group's first unit (0: none).</summary>
        public int RCGr
        {
            get { return this.gi_RCGr; }
            set { this.gi_RCGr = value; }
        }

        /// <summary>Level of the group's wire (1 nearest the units).</summary>
        public int WireDan
        {
            get { return this.gi_WireDan; }
            set { this.gi_WireDan = value; }
        }

        /// <summary>1: a unit planned for later, not installed now.</summary>
        public int FutureFlag
        {
            get { return this.gi_FutureFlag; }
            set { this.gi_FutureFlag = value; this.Invalidate(); }
        }

        /// <summary>Network adapter the unit is on (0: none).</summary>
        public int NetW_Index
        {
            get { return this.gi_NetW_Index; }
            set { this.gi_NetW_Index = value; }
        }

        /// <summary>0: indoor unit, 1: R-box, 2: Hr, 3: R-box multi, 4: HiHr.</summary>
        public int IndrKind
        {
            get { return this.gi_IndrKind; }
            set { this.gi_IndrKind = value; }
        }

        /// <summary>1: power wiring (the box shows the power supply), 2: control wiring.</summary>
        public int LineMode
        {
            get { return this.gi_LineMode; }
            set { this.gi_LineMode = value; this.Invalidate(); }
        }

        /// <summary>Transmission lines of the unit's remote controllers.</summary>
        public int LineNos
        {
            get { return this.gi_LineNos; }
            set { this.gi_LineNos = value; }
        }

        /// <summary>Minimum circuit ampacity (A).</summary>
        public double MCA
        {
            get { return this.gd_MCA; }
            set { this.gd_MCA = value; }
        }

        /// <summary>Breaker current (A), without the unit.</summary>
        public string Breaker
        {
            get { return this.gs_Breaker; }
            set { this.gs_Breaker = value ?? ""; }
        }

        public string CableSize
        {
            get { return this.gs_CableSize; }
            set { this.gs_CableSize = value ?? ""; }
        }

        /// <summary>Power supply (voltage).</summary>
        public string PS
        {
            get { return this.gs_PS; }
            set { this.gs_PS = value ?? ""; this.Invalidate(); }
        }

        /// <summary>Terminal label of the transmission line.</summary>
        public string Y1Y2Y3
        {
            get { return this.gs_Y1Y2Y3; }
            set { this.gs_Y1Y2Y3 = value ?? ""; }
        }

        /// <summary>Terminal label of the remote-controller line.</summary>
        public string x1x2
        {
            get { return this.gs_x1x2; }
            set { this.gs_x1x2 = value ?? ""; }
        }

        /// <summary>Label of the top left terminal (network units).</summary>
        public string str_TopLeft
        {
            get { return this.gs_TopLeft; }
            set { this.gs_TopLeft = value ?? ""; }
        }

        /// <summary>Label of the power terminal.</summary>
        public string str_LN
        {
            get { return this.gs_LN; }
            set { this.gs_LN = value ?? ""; }
        }

        /// <summary>True when a UART adapter can be connected.</summary>
        public bool Can_Cnnect_UART
        {
            get { return this.gb_UART; }
            set { this.gb_UART = value; }
        }
        #endregion

        /// <summary>
        /// Each press of the left button marks or unmarks the unit for the grouping buttons,
        /// which work on the control wiring only. The press is taken rather than the click, so
        /// that a quick second click (on this unit or the next one), which counts as a double
        /// click and raises no Click, marks as well.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && this.gb_ClickAvailable && this.gi_LineMode == 2) this.IsClicked = !this.gb_IsClicked;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(this.gb_IsClicked ? Color.LightSkyBlue : this.BackColor);
            using (Pen lp = new Pen(this.gi_FutureFlag == 1 ? Color.Gray : Color.Blue))
            {
                if (this.gi_FutureFlag == 1) lp.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                g.DrawRectangle(lp, 0, 0, this.Width - 1, this.Height - 1);
                // The picture frame (no art ships: the frame stands for the picture).
                int li_ImgY = (this.Height - this.g_IndrImgSize.Height) / 2;
                g.DrawRectangle(lp, 3, li_ImgY, this.g_IndrImgSize.Width, this.g_IndrImgSize.Height);
            }
            int li_X = this.g_IndrImgSize.Width + 7;
            string ls_Third = (this.gi_LineMode == 1) ? this.gs_PS : this.gs_Address;
            string[] ls_Lines = { this.gs_IndoorName, this.Text, ls_Third };
            int li_Y = 3;
            using (Font lf_Bold = new Font(this.Font, FontStyle.Bold))
            {
                for (int i = 0; i < ls_Lines.Length; i++)
                {
                    Font lf = (i == 0) ? lf_Bold : this.Font;
                    g.DrawString(ls_Lines[i], lf, Brushes.Blue, new RectangleF(li_X, li_Y, this.Width - li_X - 2, lf.Height + 1));
                    li_Y += lf.Height + 2;
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.Modure;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// An indoor unit on the piping diagram. It carries the unit's data (name, model, status)
    /// and its place in the layout: DanGrNo holds the branch group of the unit at each dan
    /// (branch level; group numbers are the index + 1 of the group's first unit), HdrInfo the
    /// header kind of its last dan. A click selects or deselects the unit.
    /// </summary>
    public class IndoorPipeUnit : Control
    {
        private int gi_DrawMode = 0;
        private bool gb_Selectable = false;
        private bool gb_IsClicked = false;
        private List<int> g_DanGrNo = new List<int>();
        private List<string> g_PipeCLength = new List<string>();

        /// <summary>A unit of the drawing mode that is not shown (a work value of the engines).</summary>
        public IndoorPipeUnit(int pi_DrawMode) : this(pi_DrawMode, false)
        {
        }

        /// <summary>A unit of the drawing mode; pb_Selectable: a click selects it.</summary>
        public IndoorPipeUnit(int pi_DrawMode, bool pb_Selectable)
        {
            this.gi_DrawMode = pi_DrawMode;
            this.gb_Selectable = pb_Selectable;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            // Every press counts: two quick presses (on two units) are no double click.
            this.SetStyle(ControlStyles.StandardDoubleClick, false);
            this.BackColor = Color.White;
            this.Size = UnitSize(pi_DrawMode);
            this.Cursor = pb_Selectable ? Cursors.Hand : Cursors.Default;
            this.SPInfo = new List<int>();
            this.PipeDiameter = new List<_PipeDia[]>();
            this.TtlModelCD = new List<_TtlIndrModelCD>();
            this.HeaderDan = -1;
        }

        /// <summary>Size of a unit in a drawing mode (IndrUnitKind).</summary>
        public static Size UnitSize(int pi_DrawMode)
        {
            switch (pi_DrawMode)
            {
                case (int)IndrUnitKind.Wide: return new Size(100, 26);
                case (int)IndrUnitKind.Narrow: return new Size(84, 52);
                case (int)IndrUnitKind.HorizontalNarrow: return new Size(60, 30);
                default: return new Size(140, 50);
            }
        }

        #region *** Unit data ***
        /// <summary>Position of the unit in the diagram (0 = top / left); CnectOrder - 1.</summary>
        public int index { get; set; }
        public string IndoorName { get; set; } = "";
        public string Address { get; set; } = "";
        public string INDR_Index { get; set; } = "";
        public string INDR_Model { get; set; } = "";
        public string INDR_Type { get; set; } = "";
        /// <summary>Model code of the model (22 for 2.2 kW), the key of the pipe diameters.</summary>
        public double INDR_ModelCD { get; set; }
        /// <summary>0 installed, 1 future, 2 managed (IND_FUTURE).</summary>
        public int FutureFlag { get; set; }
        /// <summary>Cooling/heating mode on a heat-recovery system (COOL_HEAT_MODE).</summary>
        public int CoolingHeating { get; set; }
        /// <summary>Status of the unit (CalcErrorPriority); anything but 0 is marked.</summary>
        public int ImageControl { get; set; }
        public bool PressSensorKit { get; set; }
        #endregion

        #region *** Layout ***
        /// <summary>Branch group at each dan; the last entry is the unit's own branch.</summary>
        public List<int> DanGrNo
        {
            get { return g_DanGrNo; }
            set { g_DanGrNo = value ?? new List<int>(); }
        }

        /// <summary>The unit's deepest dan (DanGrNo.Count - 1).</summary>
        public int CurrentDan { get; set; }
        /// <summary>Header kind of the unit's header (0: none).</summary>
        public int HdrInfo { get; set; }
        /// <summary>Dan of the unit's header (-1: none).</summary>
        public int HeaderDan { get; set; }
        /// <summary>Where the header of the unit's group is drawn.</summary>
        public PointF HeaderPosInfo { get; set; }
        /// <summary>Branch part at each dan (SP_INFO): NORMAL where a branch pipe of its own reaches the unit's branch.</summary>
        public List<int> SPInfo { get; set; }
        /// <summary>
        /// Pipe diameters at each dan: [0] the pipe on along the row to the unit (at its last dan
        /// the pipe into it), [1] the pipe on down the branch line, [2] the pipe that reaches the
        /// unit's branch. [0].X/Y: where the text of that reaching pipe stands (0, 0: no pipe).
        /// </summary>
        public List<_PipeDia[]> PipeDiameter { get; set; }
        /// <summary>Summed model codes at each dan's branch.</summary>
        public List<_TtlIndrModelCD> TtlModelCD { get; set; }
        /// <summary>Length of the pipe into the unit (display unit, "" when not entered).</summary>
        public string PipeDLngth { get; set; } = "";

        /// <summary>Length of the pipe that reaches the unit's branch at each dan.</summary>
        public List<string> PipeCLength
        {
            get { return g_PipeCLength; }
            set { g_PipeCLength = value ?? new List<string>(); }
        }

        /// <summary>Puts the unit in group pi_GrNo at a new dan pi_Dan; the deeper dans move down.</summary>
        public void InsertDanGrNo(int pi_Dan, int pi_GrNo)
        {
            if (pi_Dan > g_DanGrNo.Count) pi_Dan = g_DanGrNo.Count;
            g_DanGrNo.Insert(pi_Dan, pi_GrNo);
        }

        /// <summary>Takes the dan out of the unit's groups; the deeper dans move up.</summary>
        public void removeDanGrNo(int pi_Dan)
        {
            if (pi_Dan >= 0 && pi_Dan < g_DanGrNo.Count) g_DanGrNo.RemoveAt(pi_Dan);
        }
        #endregion

        /// <summary>True while the unit is selected for the layout tools.</summary>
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

        public int DrawMode
        {
            get { return gi_DrawMode; }
        }

        /// <summary>Each press selects or deselects the unit (quick presses on two units are no double click).</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (gb_Selectable && e.Button == MouseButtons.Left) this.IsClicked = !this.IsClicked;
            base.OnMouseDown(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics lo_g = e.Graphics;
            Rectangle lo_Rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            lo_g.Clear(gb_IsClicked ? Color.FromArgb(255, 214, 153) : this.BackColor);
            using (Pen lo_Pen = new Pen(this.ForeColor, gb_IsClicked ? 2 : 1))
            {
                lo_g.DrawRectangle(lo_Pen, lo_Rect);
            }
            // A unit with an error status (catalog data, design, not sold) gets a red mark on its corner.
            if (this.ImageControl > (int)CalcErrorPriority.Mass)
            {
                using (Brush lo_Mark = new SolidBrush(Color.Red))
                {
                    lo_g.FillRectangle(lo_Mark, this.Width - 8, 1, 7, 7);
                }
            }
            StringFormat lo_Fmt = new StringFormat();
            lo_Fmt.Alignment = StringAlignment.Center;
            lo_Fmt.LineAlignment = StringAlignment.Center;
            lo_Fmt.Trimming = StringTrimming.EllipsisCharacter;
            string ls_Text;
            switch (gi_DrawMode)
            {
                case (int)IndrUnitKind.Wide:
                    ls_Text = this.IndoorName + " " + this.Text;
                    break;
                case (int)IndrUnitKind.HorizontalNarrow:
                    ls_Text = this.IndoorName;
                    break;
                case (int)IndrUnitKind.Narrow:
                    ls_Text = this.IndoorName + "\n" + this.Text;
                    break;
                default:
                    ls_Text = this.IndoorName + "\n" + this.Text + (this.Address != "" ? "\n" + this.Address : "");
                    break;
            }
            using (Font lo_Font = (gi_DrawMode == (int)IndrUnitKind.Normal) ? new Font(this.Font.FontFamily, 8.5f) : new Font(this.Font.FontFamily, 7.5f))
            using (Brush lo_Brush = new SolidBrush(this.ForeColor))
            {
                lo_g.DrawString(ls_Text, lo_Font, lo_Brush, new RectangleF(2, 1, this.Width - 4, this.Height - 2), lo_Fmt);
            }
        }
    }
}

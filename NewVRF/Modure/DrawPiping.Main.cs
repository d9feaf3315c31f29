using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using ClsSTC_GLB;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    /// <summary>
    /// The piping diagram of one outdoor system: the outdoor unit(s), the main pipe, the branch
    /// joints and headers of each dan (branch level) and the pipe into each indoor unit, with the
    /// pipe diameters from the masters by the summed indoor model codes. The layout itself lives
    /// in the indoor units (IndoorPipeUnit.DanGrNo, HdrInfo); the engines change it and keep an
    /// undo history.
    /// </summary>
    public partial class DrawPiping
    {
        private DataAccess_Class DA = new DataAccess_Class();
        private CommonModule CM = new CommonModule();
        private UnitConversion uc = new UnitConversion();
        private ResourceManager _rm = new ResourceGifManager();

        private Graphics _g;
        private Bitmap g_Bitmap;
        private PictureBox g_pb = null;

        #region "Bias"
        private int gi_OutdrWidth;                  // outdoor picture width
        private int gi_Outdrheight;                 // outdoor picture height
        private int gi_BiasX;                       // x of dan 0 (vertical) / of the first unit (horizontal)
        private int gi_BiasY;                       // y of the first unit (vertical) / of dan 0 (horizontal)
        private int gi_Pwidth;                      // step of the dans (vertical) / of the units (horizontal)
        private int gi_PHeight;                     // step of the units (vertical) / of the dans (horizontal)
        private int gi_OutDrBiasX;                  // outdoor picture x
        private int gi_OutDrBiasX2;                 // distance of the outdoor joint column from dan 0
        private int gi_OutDrBiasY;                  // outdoor picture y
        private int gi_OutrBitwn;                   // step between combined outdoor units
        private int gi_UpDnBiasX = 0;               // shift of the outdoor riser
        private int gi_SPwidth;                     // branch joint picture size
        private int gi_Rbwidth = 55;                // branch box width (along the dans)
        private int gi_SOw = 12;                    // shut-off valve width
        private int gi_SOh = 8;                     // shut-off valve height
        private int gi_SLn;                         // widest pipe-length label
        private int gi_PosBias = 8;                 // shift of the outdoor valve by the outdoor position
        private int gi_Position = 1;                // outdoor position (OutdrPositionKind)
        private int gi_Comment = 0;                 // x shift of the notes while they are drawn
        #endregion

        #region "Pen & Brush"
        private Pen[] Bluepen = new Pen[3];
        private Pen[] Redepen = new Pen[3];
        private Pen GrayPen;
        private Font g_fntX, g_fntX1, g_fntPP;
        private Brush g_Brush, g_RedBrush, g_GreenBrush, g_GrayBrush, g_WhiteBrush;
        private StringFormat g_strF;
        private Image g_SPImage;
        #endregion

        #region "--Variables--"
        private int g_Engine = 0;                   // last engine run (0 combine, 1 release, 2 header, ...)
        private int g_DrawMode = 0;                 // IndrUnitKind
        private bool gb_PlngthMode = false;         // pipe-length input: the lengths are shown
        private bool gb_ReportVRF = false;          // drawing for the report
        private bool gb_PSSneed = false;            // the system needs a pressure-sensor kit
        private bool gb_DXFMode = false;            // every drawing call is also stored in T_DXF
        private long gl_DXFSeqNo = 0;

        private DataRow gdtRow_Outdoor;
        private DataView g_dtViwIndr;
        private DataView g_dtViwConnect;
        private IndoorPipeUnit[] g_IndrUnit = new IndoorPipeUnit[0];
        private RBPipeUnit[] g_RbUnit = new RBPipeUnit[0];
        private IndoorPipeUnit g_AplFstIndrUnit;    // first selected indoor unit
        private IndoorPipeUnit g_AplLastIndrUnit;   // last selected indoor unit
        private RBPipeUnit g_AplFstRbUnit;          // first selected branch box
        private string[] gs_OutdrPLength = new string[] { "", "", "", "" };

        private string gs_Series = "";
        private string gs_OutdrIdx = "";
        private string gs_OutDR_Model = "";
        private int gi_OutDR_Type = 0;
        private int gi_HrFlag = 0;                  // 1: heat recovery (branch boxes)
        private int gi_OutdrNos = 1;                // outdoor units of the combination
        private double gd_RealActPLength = 0;

        private Point gi_FstSpPt = new Point();
        private Point gi_SndSpPt = new Point();
        private Point gp_MainPipeStart = new Point();
        private Point[] g_OutrPPos = new Point[6];
        private double[] gd_Outr_Th_Magnification = new double[5];
        private double gd_Th_Magnification = 1;
        private double gd_First_Lngth = 0;
        private string[] gs_PortSP = new string[] { "", "" };

        private DataTable gdt_PPAblTbl;
        private DataTable gdt_Reducer = new DataTable();
        private DataTable gdt_ReducerKit = new DataTable();

        /// <summary>Label boxes of the shut-off valve lengths by valve id.</summary>
        private Dictionary<int, RectangleF> g_ShutLR = new Dictionary<int, RectangleF>();
        /// <summary>Drawn pipe reaching the branch of unit [i] at dan [j] (null: none).</summary>
        private List<Point[]>[] g_CPipe = new List<Point[]>[0];
        /// <summary>Drawn pipe into unit [i].</summary>
        private Point[][] g_DPipe = new Point[0][];
        #endregion

        #region "constructor"
        public DrawPiping()
        {
            for (int i = 0; i < Bluepen.Length; i++)
            {
                Bluepen[i] = new Pen(Color.Blue, i + 1);
                Redepen[i] = new Pen(Color.Red, i + 1);
            }
            GrayPen = new Pen(Color.Gray, 1);
            g_fntX = new Font("Arial", 7, FontStyle.Regular);
            g_fntX1 = new Font("Arial", 8, FontStyle.Bold);
            g_fntPP = new Font("Arial", 7, FontStyle.Regular);
            g_Brush = new SolidBrush(Color.Blue);
            g_RedBrush = new SolidBrush(Color.Red);
            g_GreenBrush = new SolidBrush(Color.Green);
            g_GrayBrush = new SolidBrush(Color.Gray);
            g_WhiteBrush = new SolidBrush(Color.White);
            g_strF = new StringFormat();
            g_strF.Alignment = StringAlignment.Center;
            g_strF.LineAlignment = StringAlignment.Center;

            gdt_PPAblTbl = new DataTable("PPAbl");
            gdt_PPAblTbl.Columns.Add("Cnect_Index", typeof(int));
            gdt_PPAblTbl.Columns.Add("Dan", typeof(int));
            gdt_PPAblTbl.PrimaryKey = new DataColumn[] { gdt_PPAblTbl.Columns["Cnect_Index"], gdt_PPAblTbl.Columns["Dan"] };

            // history
            g_HistPointer = 0;
            g_IndrHist = new List<structPipeUnit[]>();
            initialize_GraphicBias();
        }
        #endregion

        #region "Properties"
        public string Series
        {
            set { gs_Series = value; }
        }

        /// <summary>The outdoor system drawn (schema of Utils._dstOutdoor.Tables[0]).</summary>
        public DataRow dtRowOutdoor
        {
            set
            {
                gdtRow_Outdoor = value;
                gs_OutdrIdx = value["Outdr_Index"].ToString();
                gs_OutDR_Model = value["Outdr_Model"].ToString();
                gi_OutDR_Type = STC_GLB.Cnvrt_int(0, value["Outdr_Type"].ToString());
                gi_Position = STC_GLB.Cnvrt_int((int)OutdrPositionKind.Horizontal, value["Position"].ToString());
                gi_HrFlag = (DA.get_HrFlag_M_OutdrType(gi_OutDR_Type.ToString()) == 1) ? 1 : 0;
                gd_RealActPLength = STC_GLB.Cnvrt_Double(value["realActPLength"].ToString());
                if (gs_Series == "") gs_Series = Utils._Series;
            }
        }

        /// <summary>The indoor units of the system, in connection order.</summary>
        public DataView dtViwIndoor
        {
            set { g_dtViwIndr = value; }
        }

        /// <summary>The stored layout rows (D_ConnectInfo) of the system.</summary>
        public DataView dtViwConnect
        {
            set { g_dtViwConnect = value; }
        }

        /// <summary>
        /// The indoor units drawn, each with the branch box entry of its row. On a heat-recovery
        /// system the boxes come from D_ConnectRBInfo, unless the units are the ones they were
        /// loaded for (the units made again in another size keep their boxes and header dans).
        /// </summary>
        public IndoorPipeUnit[] IndoorUnits
        {
            get { return g_IndrUnit; }
            set
            {
                IndoorPipeUnit[] lo_New = value ?? new IndoorPipeUnit[0];
                Dictionary<string, int> ldc_HeaderDan = new Dictionary<string, int>();
                foreach (IndoorPipeUnit lo_Old in g_IndrUnit)
                {
                    if (lo_Old.HdrInfo != (int)HEADER_INFO.NORMAL) ldc_HeaderDan[lo_Old.INDR_Index] = lo_Old.HeaderDan;
                }
                bool lb_Keep = gi_HrFlag == 1 && IsSame_RbOwner(lo_New);
                g_IndrUnit = lo_New;
                if (lb_Keep)
                {
                    foreach (IndoorPipeUnit lo_Unit in g_IndrUnit)
                    {
                        int li_Dan;
                        if (lo_Unit.HdrInfo != (int)HEADER_INFO.NORMAL && ldc_HeaderDan.TryGetValue(lo_Unit.INDR_Index, out li_Dan)) lo_Unit.HeaderDan = li_Dan;
                    }
                }
                else
                {
                    Dispose_RbControls();
                    g_RbUnit = new RBPipeUnit[g_IndrUnit.Length];
                    for (int i = 0; i < g_RbUnit.Length; i++)
                    {
                        g_RbUnit[i] = new RBPipeUnit();
                        g_RbUnit[i].index = i;
                    }
                    if (gi_HrFlag == 1) Load_RbUnits();
                }
                gs_RbOwner = Array.ConvertAll(g_IndrUnit, u => u.INDR_Index);
                if (gi_HrFlag == 1) Normalize_Hr();
                g_AplFstIndrUnit = null;
                g_AplLastIndrUnit = null;
            }
        }

        /// <summary>Lengths of the combined outdoor units' pipes (display unit): 0-2 each unit, 3 the shared run.</summary>
        public string[] OutdrPLength
        {
            get { return gs_OutdrPLength; }
            set
            {
                gs_OutdrPLength = new string[] { "", "", "", "" };
                if (value == null) return;
                for (int i = 0; i < value.Length && i < gs_OutdrPLength.Length; i++) gs_OutdrPLength[i] = value[i] ?? "";
            }
        }

        public int DrawMode
        {
            set { g_DrawMode = value; }
        }

        /// <summary>The bitmap drawn on.</summary>
        public Bitmap bitMap
        {
            set { g_Bitmap = value; }
        }

        /// <summary>Pipe-length input: the entered lengths are shown on the pipes (drawn again at once).</summary>
        public bool PlngthMode
        {
            set
            {
                if (gb_PlngthMode == value) return;
                gb_PlngthMode = value;
                Redraw();
            }
        }

        /// <summary>Real actual pipe length of the system (m), shown at the outdoor unit while lengths are entered.</summary>
        public double RealActPLength
        {
            set { gd_RealActPLength = value; }
        }

        /// <summary>Drawing for the report (future units follow the report preference).</summary>
        public bool ReportVRF
        {
            set { gb_ReportVRF = value; }
        }

        /// <summary>Every drawing call is also stored in T_DXF (the CAD copy of the diagram).</summary>
        public bool DXFMode
        {
            set
            {
                gb_DXFMode = value;
                gl_DXFSeqNo = 0;
            }
        }

        public int BiasX { get { return gi_BiasX; } }
        public int BiasY { get { return gi_BiasY; } }
        public int Pwidth { get { return gi_Pwidth; } }
        public int PHeight { get { return gi_PHeight; } }
        public int OutDrBiasY { get { return gi_OutDrBiasY; } }
        public int OutdrWidth { get { return gi_OutdrWidth; } }
        public int OutrBitwn { get { return gi_OutrBitwn; } }
        #endregion

        /// <summary>True when the units lie in one row (the horizontal drawing modes).</summary>
        private bool IsHorizontal
        {
            get { return g_DrawMode == (int)IndrUnitKind.Narrow || g_DrawMode == (int)IndrUnitKind.HorizontalNarrow; }
        }

        /// <summary>
        /// The steps of the diagram for the drawing mode: the units lie PHeight apart in a column
        /// (vertical modes) or Pwidth apart in a row (horizontal modes); the dans the other way.
        /// </summary>
        public void initialize_GraphicBias()
        {
            // The outdoor picture is square: the form takes its width as the height of a click
            // band. Combined units stand so far apart that the gap between the first two, where
            // the shared run's length is shown, is a band of its own.
            gi_OutdrWidth = 85;
            gi_Outdrheight = 85;
            gi_OutDrBiasX = 20;
            gi_OutrBitwn = 110;
            switch (g_DrawMode)
            {
                case (int)IndrUnitKind.Wide:
                    gi_BiasX = 200;
                    gi_BiasY = 45;
                    gi_Pwidth = 60;
                    gi_PHeight = 34;
                    break;
                case (int)IndrUnitKind.Narrow:
                    gi_BiasX = 170;
                    gi_BiasY = 80;
                    gi_Pwidth = 96;
                    gi_PHeight = 60;
                    break;
                case (int)IndrUnitKind.HorizontalNarrow:
                    gi_BiasX = 150;
                    gi_BiasY = 80;
                    gi_Pwidth = 80;
                    gi_PHeight = 40;
                    break;
                default:
                    gi_BiasX = 250;
                    gi_BiasY = 60;
                    gi_Pwidth = 110;
                    gi_PHeight = 64;
                    break;
            }
            // The outdoor unit's middle is on the main pipe.
            gi_OutDrBiasY = gi_BiasY - gi_Outdrheight / 2;
            gi_OutDrBiasX2 = (gi_BiasX - (gi_OutDrBiasX + gi_OutdrWidth)) / 2;
            gi_SPwidth = 9;
            gi_SLn = gi_Pwidth - 10;
            // A box takes half the step of the dans; the pipes of its ports leave it there.
            gi_Rbwidth = (IsHorizontal ? gi_PHeight : gi_Pwidth) / 2;
            g_SPImage = Make_SPImage(gi_SPwidth);
            gl_DXFSeqNo = 0;
        }

        /// <summary>The branch-joint symbol: a filled circle of the pipe colour.</summary>
        private static Image Make_SPImage(int pi_Size)
        {
            Bitmap lo_Bmp = new Bitmap(pi_Size, pi_Size);
            using (Graphics lo_g = Graphics.FromImage(lo_Bmp))
            {
                lo_g.SmoothingMode = SmoothingMode.AntiAlias;
                lo_g.FillEllipse(Brushes.Blue, 0, 0, pi_Size - 1, pi_Size - 1);
            }
            return lo_Bmp;
        }

        #region "Outdoor"
        /// <summary>
        /// Clears the bitmap and draws the outdoor unit(s) at the left; combined outdoor units get
        /// their joint pipes. The main pipe starts at the outdoor unit's right side.
        /// </summary>
        public void draw_Outdoor()
        {
            if (_g != null) _g.Dispose();
            _g = Graphics.FromImage(g_Bitmap);
            _g.Clear(Color.White);
            _g.SmoothingMode = SmoothingMode.None;
            g_ShutLR.Clear();
            for (int i = 0; i < g_OutrPPos.Length; i++) g_OutrPPos[i] = new Point();
            DXF_Size();

            DataTable ldt_Comb = STC_GLB.mgo_Dba.Get_OutdoorCombineName(gs_OutDR_Model);
            gi_OutdrNos = Math.Max(1, ldt_Comb.Rows.Count);

            int li_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            using (Brush lo_Fill = new SolidBrush(Color.FromArgb(220, 235, 250)))
            {
                for (int i = 0; i < gi_OutdrNos; i++)
                {
                    Rectangle lo_Rect = new Rectangle(gi_OutDrBiasX, gi_OutDrBiasY + gi_OutrBitwn * i, gi_OutdrWidth, gi_Outdrheight);
                    _g.FillRectangle(lo_Fill, lo_Rect);
                    _g.DrawRectangle(Bluepen[1], lo_Rect);
                    DXF_Outdoor(lo_Rect.X, lo_Rect.Y, lo_Rect.Width, lo_Rect.Height);
                    string ls_Name = (i == 0) ? gdtRow_Outdoor["Outdr_UName"].ToString() + "\n" : "";
                    ls_Name += (ldt_Comb.Rows.Count > i) ? ldt_Comb.Rows[i]["Module_Name"].ToString()
                                                         : STC_GLB.mgo_Dba.Get_OutdoorModelName(gs_OutDR_Model, li_Brand);
                    _g.DrawString(ls_Name, g_fntX1, g_Brush, lo_Rect, g_strF);
                    DXF_MLTEXT(ls_Name, g_fntX1, g_Brush, lo_Rect.X + 4, lo_Rect.Y + lo_Rect.Height / 2, 1);
                }
            }

            if (gi_OutdrNos > 1)
            {
                // Combined units: each unit's pipe to the joints; the run ends on the main pipe.
                for (int i = 0; i < gi_OutdrNos && i < 4; i++)
                {
                    DrawOuterPipe_Vert(i, Bluepen[2], gi_BiasY, gi_Position, ldt_Comb);
                }
                gp_MainPipeStart = new Point(gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, gi_BiasY);
            }
            else
            {
                gp_MainPipeStart = new Point(gi_OutDrBiasX + gi_OutdrWidth, gi_BiasY);
                if (g_DrawMode == (int)IndrUnitKind.Normal)
                {
                    // Position of the outdoor unit against the indoor units, under the unit.
                    string ls_Position = STC_GLB.mgo_Dba.Get_Language(137 + Math.Max(0, Math.Min(2, gi_Position)));
                    _g.DrawString(ls_Position, g_fntX, g_Brush, gi_OutDrBiasX, gi_OutDrBiasY + gi_Outdrheight + 3);
                    DXF_MLTEXT(ls_Position, g_fntX, g_Brush, gi_OutDrBiasX, gi_OutDrBiasY + gi_Outdrheight + 3, 1);
                }
            }
        }

        /// <summary>
        /// Diameter text ("liquid x gas") of an outdoor pipe of the combination: pi_Kind 0 the pipe of
        /// unit pi_Idx, 1 the shared run after a joint, 2 the run under a joint; ps_Sub picks the
        /// part of the fourth unit's run ("C", "1", "2").
        /// </summary>
        public string get_OutdrPipeDia(int pi_Kind, int pi_Idx, DataTable pdt_Comb, string ps_Sub = "")
        {
            gd_Th_Magnification = 1;
            string ls_Col = (pi_Kind == 0) ? "" : "Run_";
            string ls_Liq = "", ls_Gas = "";
            if (pdt_Comb != null && pdt_Comb.Rows.Count > 0)
            {
                DataRow ldr = pdt_Comb.Rows[Math.Max(0, Math.Min(pi_Idx, pdt_Comb.Rows.Count - 1))];
                string ls_ft = (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1) ? "_ft" : "";
                if (pdt_Comb.Columns.Contains(ls_Col + "Dia_Liquid" + ls_ft))
                {
                    ls_Liq = ldr[ls_Col + "Dia_Liquid" + ls_ft].ToString();
                    ls_Gas = ldr[ls_Col + "Dia_Gas" + ls_ft].ToString();
                }
            }
            if (ls_Liq == "" && ls_Gas == "")
            {
                // Units without their own sizes take the main pipe's.
                ls_Liq = PipeBText(true);
                ls_Gas = PipeBText(false);
            }
            return uc.ConvertLocalDecimalSeparator_PPDia(ls_Liq) + "x" + uc.ConvertLocalDecimalSeparator_PPDia(ls_Gas);
        }

        /// <summary>Main pipe (pipe B) size of the preference's unit.</summary>
        private string PipeBText(bool pb_Liquid)
        {
            bool lb_ft = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1;
            if (pb_Liquid) return lb_ft ? Utils.ps_PipeBLiquid_ft : Utils.ps_PipeBLiquid;
            return lb_ft ? Utils.ps_PipeBGas_ft : Utils.ps_PipeBGas;
        }

        /// <summary>
        /// The length of an outdoor pipe of combined units at its diameter text, while lengths are
        /// entered: above it for the units' own pipes (slots 0-2, where the joint texts lie under
        /// them), under it for the shared runs (slots 3-5, in the gap between the units).
        /// </summary>
        private void disp_OudrPPLength(int pi_Idx)
        {
            if (!gb_PlngthMode || pi_Idx < 0 || pi_Idx >= g_OutrPPos.Length) return;
            Point lo_Pos = g_OutrPPos[pi_Idx];
            if (lo_Pos.X == 0 && lo_Pos.Y == 0) return;
            string ls_Len = LengthLabel(gs_OutdrPLength[Math.Min(pi_Idx, gs_OutdrPLength.Length - 1)]);
            SizeF lo_Size = _g.MeasureString(ls_Len, g_fntX);
            float lf_y = (pi_Idx <= 2) ? lo_Pos.Y - lo_Size.Height + 2 : lo_Pos.Y + lo_Size.Height;
            _g.DrawString(ls_Len, g_fntX, g_GreenBrush, lo_Pos.X - lo_Size.Width, lf_y);
            DXF_MLTEXT(ls_Len, g_fntX, g_GreenBrush, lo_Pos.X - lo_Size.Width, lf_y, 7);
        }

        /// <summary>
        /// Draws the pipes of an outdoor length again with the pen (the highlight of a length
        /// error). Segment 0 (the actual distance): the main pipe to the first branch, with the
        /// first outdoor unit's own pipe of a combination (OutdrPLength[0]). Segments 1 and 2: the
        /// way of the second and third combined unit to the first joint (their own pipes
        /// OutdrPLength[1], [2], with the shared run). Segment 3: the shared run of the second
        /// and third unit (OutdrPLength[3]). The outdoor position does not move the pipes.
        /// </summary>
        public void Draw_EachOutdoorPiping(Pen p_pen, int pi_Segment, int pi_Position)
        {
            if (_g == null) return;
            int li_xOut = gi_OutDrBiasX + gi_OutdrWidth;
            int li_xJoint = (int)(gi_BiasX - 1.2 * gi_OutDrBiasX2);
            int li_y0 = gi_BiasY;
            switch (pi_Segment)
            {
                case (int)PpHitRectanKind.Idx_ActualDistance:
                    if (g_CPipe.Length > 0) DrawSegments(p_pen, g_CPipe[0].Count > 0 ? g_CPipe[0][0] : null);
                    if (gi_OutdrNos > 1) _g.DrawLine(p_pen, li_xOut, li_y0, gp_MainPipeStart.X, li_y0);
                    break;
                case 1:
                case 2:
                    if (gi_OutdrNos <= pi_Segment) return;
                    int li_y = li_y0 + gi_OutrBitwn * pi_Segment;
                    _g.DrawLine(p_pen, li_xOut, li_y, li_xJoint, li_y);
                    _g.DrawLine(p_pen, li_xJoint, li_y, li_xJoint, li_y0);
                    break;
                case 3:
                    if (gi_OutdrNos < 3) return;
                    _g.DrawLine(p_pen, li_xJoint, li_y0 + gi_OutrBitwn, li_xJoint, li_y0);
                    break;
            }
        }
        #endregion

        #region "Indoor piping"
        /// <summary>
        /// Draws the branch lines of every dan, the branch joints, the headers and the pipe into
        /// each indoor unit (a heat-recovery system with its branch boxes: Draw_Piping_Hr), and
        /// fills each unit's pipe diameters, branch parts and summed model codes; then the
        /// shut-off valves, reducers and notes. Returns the dan after which the indoor units
        /// stand (the deepest dan, one more with a header).
        /// </summary>
        public int Draw_Piping_J()
        {
            int li_Nos = g_IndrUnit.Length;
            if (li_Nos == 0 || _g == null) return 0;
            gdt_Reducer = new DataTable();
            gdt_ReducerKit = new DataTable();
            gs_PortSP = new string[] { "", "" };
            gd_First_Lngth = (g_IndrUnit[0].PipeCLength.Count > 0) ? uc.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0]) : 0;
            int li_UnitDan;
            if (gi_HrFlag == 1)
            {
                li_UnitDan = Draw_Piping_Hr();
            }
            else
            {
                Set_UnitData();
                int li_MaxDan = getMaxMinDan(0, g_IndrUnit[0], li_Nos);
                li_UnitDan = li_MaxDan + (HasHeader(g_IndrUnit[0], li_Nos) ? 1 : 0);
                Prepare_UnitPiping();

                Pen lo_Pen = Bluepen[2];
                for (int j = 0; j <= li_MaxDan; j++)
                {
                    int i = 0;
                    while (i < li_Nos)
                    {
                        if (g_IndrUnit[i].DanGrNo.Count <= j) { i++; continue; }
                        int li_GrNo = g_IndrUnit[i].DanGrNo[j];
                        List<int> lst_Member = new List<int>();
                        while (i < li_Nos && g_IndrUnit[i].DanGrNo.Count > j && g_IndrUnit[i].DanGrNo[j] == li_GrNo)
                        {
                            lst_Member.Add(i);
                            i++;
                        }
                        Draw_DanGroup(lo_Pen, j, lst_Member);
                    }
                }
                Draw_UnitPipes(lo_Pen, li_UnitDan);
            }
            Draw_Notes(li_UnitDan);
            return li_UnitDan;
        }

        /// <summary>Empty branch parts, diameters, sums and drawn pipes of each unit's dans.</summary>
        private void Prepare_UnitPiping()
        {
            int li_Nos = g_IndrUnit.Length;
            g_CPipe = new List<Point[]>[li_Nos];
            g_DPipe = new Point[li_Nos][];
            for (int i = 0; i < li_Nos; i++)
            {
                IndoorPipeUnit lo_Unit = g_IndrUnit[i];
                g_CPipe[i] = new List<Point[]>();
                lo_Unit.SPInfo = new List<int>();
                lo_Unit.PipeDiameter = new List<_PipeDia[]>();
                lo_Unit.TtlModelCD = new List<_TtlIndrModelCD>();
                for (int j = 0; j < lo_Unit.DanGrNo.Count; j++)
                {
                    g_CPipe[i].Add(null);
                    lo_Unit.SPInfo.Add((int)SP_INFO.NONE);
                    lo_Unit.PipeDiameter.Add(new _PipeDia[] { EmptyDia(), EmptyDia(), EmptyDia() });
                    lo_Unit.TtlModelCD.Add(new _TtlIndrModelCD());
                }
                while (lo_Unit.PipeCLength.Count < lo_Unit.DanGrNo.Count) lo_Unit.PipeCLength.Add("");
            }
        }

        /// <summary>The pipe into each unit: from its last branch (or its header) to the unit standing after dan pi_UnitDan.</summary>
        private void Draw_UnitPipes(Pen p_Pen, int pi_UnitDan)
        {
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                IndoorPipeUnit lo_Unit = g_IndrUnit[i];
                int li_Last = lo_Unit.DanGrNo.Count - 1;
                Point lo_Start = PtJ(li_Last, i);
                if (lo_Unit.HdrInfo != (int)HEADER_INFO.NORMAL && lo_Unit.HeaderDan == li_Last)
                {
                    lo_Start = IsHorizontal ? new Point(lo_Start.X, lo_Start.Y + 4) : new Point(lo_Start.X + 4, lo_Start.Y);
                }
                Point lo_End = PtUnit(pi_UnitDan, i);
                g_DPipe[i] = new Point[] { lo_Start, lo_End };
                _g.DrawLine(p_Pen, lo_Start, lo_End);
                DXF_Pipe(lo_Start.X, lo_Start.Y, lo_End.X, lo_End.Y, false, "5");

                _PipeDia lo_Dia = STC_GLB.mgo_Dba.get_M_PipeDia(gs_Series, 2, lo_Unit.INDR_ModelCD);
                _PipeDia[] lo_Dias = lo_Unit.PipeDiameter[li_Last];
                lo_Dias[0].Dia_Gas = lo_Dia.Dia_Gas;
                lo_Dias[0].Dia_Liquid = lo_Dia.Dia_Liquid;
                if (g_DrawMode == (int)IndrUnitKind.Normal)
                {
                    string ls_Dia = DiaText(lo_Dia);
                    SizeF lo_Size = _g.MeasureString(ls_Dia, g_fntPP);
                    float lf_x = lo_End.X - lo_Size.Width - 4;
                    float lf_y = lo_End.Y - lo_Size.Height;
                    _g.DrawString(ls_Dia, g_fntPP, g_Brush, lf_x, lf_y);
                    DXF_MLTEXT(ls_Dia, g_fntPP, g_Brush, lf_x, lf_y, 7);
                    if (gb_PlngthMode) Draw_LengthText(lo_Unit.PipeDLngth, lf_x, lo_End.Y + 1);
                }
            }
        }

        /// <summary>
        /// What the diagram adds to the pipes: the shut-off valves of the units with one, the
        /// reducers at the headers and beside the outdoor unit, and the notes under the units.
        /// </summary>
        private void Draw_Notes(int pi_UnitDan)
        {
            Draw_ShutOffValves(pi_UnitDan);
            if (g_DrawMode == (int)IndrUnitKind.Normal)
            {
                DataTable ldt_Keys = Make_rmHraderKey();
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    IndoorPipeUnit lo_Unit = g_IndrUnit[i];
                    if (lo_Unit.HdrInfo == (int)HEADER_INFO.NORMAL || lo_Unit.HeaderDan < 0 || getOrderofGroup(lo_Unit, lo_Unit.HeaderDan) != 0) continue;
                    set_Header_Keys(i, Calc_SumIndoorModelCD(lo_Unit, lo_Unit.HeaderDan), ldt_Keys);
                }
                if (ldt_Keys.Rows.Count > 0) Disp_Header_Reducer(gi_HrFlag, ldt_Keys);
                Draw_PipeDiaDiff_Outdoor();
            }
            if (!IsHorizontal) Disp_ReducerComment();
        }

        /// <summary>
        /// A shut-off valve with its model on the pipe into each unit that has the shut-off valve
        /// option (R32 safety kind ShutValve): halfway between its last branch and the unit.
        /// </summary>
        private void Draw_ShutOffValves(int pi_UnitDan)
        {
            DataTable ldt_Option = DA.Make_IndoorOptionTable();
            DA.Make_IndoorOptions(g_dtViwIndr.ToTable(), ldt_Option);
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                foreach (DataRow ldr in ldt_Option.Select("INDR_Index = " + STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index)))
                {
                    int li_Kind = STC_GLB.Cnvrt_int(0, ldr["Optn_Kind"].ToString());
                    if (DA.get_R32OptionKind(li_Kind) != enm_R32Safe.ShutValve) continue;
                    DataTable ldt_Kind = STC_GLB.mgo_Dba.Get_M_OptionKind(li_Kind.ToString());
                    string ls_Model = (g_DrawMode == (int)IndrUnitKind.Normal && ldt_Kind.Rows.Count > 0) ? ldt_Kind.Rows[0]["Model"].ToString() : "";
                    if (IsHorizontal) draw_ShutOff(i, i, pi_UnitDan + 2, ls_Model, string.Empty, false, enm_SODStyle.ver);
                    else draw_ShutOff(i, pi_UnitDan + 1, i + 1, ls_Model, string.Empty, false, enm_SODStyle.hor);
                    break;
                }
            }
        }

        /// <summary>
        /// Draws one branch group of dan pi_Dan (its members in order): the pipe reaching each
        /// branch, a joint at each branch but the last, or a header when the group is one.
        /// </summary>
        private void Draw_DanGroup(Pen p_Pen, int pi_Dan, List<int> pl_Member)
        {
            int li_First = pl_Member[0];
            int li_LastMember = pl_Member[pl_Member.Count - 1];
            IndoorPipeUnit lo_First = g_IndrUnit[li_First];
            bool lb_Header = lo_First.HdrInfo != (int)HEADER_INFO.NORMAL && lo_First.HeaderDan == pi_Dan;
            // With all units on one header the main pipe is only the first stretch of the one pipe
            // into the header, which takes the length: drawn, with no text or length.
            bool lb_OwnPipe = !(pi_Dan == 0 && IsConnectHeaderOnly());

            // The branches of the group: a member whose last dan this is, or the first member of
            // a group of the next dan.
            List<int> lst_Branch = new List<int>();
            foreach (int li_Idx in pl_Member)
            {
                IndoorPipeUnit lo_Unit = g_IndrUnit[li_Idx];
                if (lo_Unit.DanGrNo.Count - 1 == pi_Dan || lo_Unit.DanGrNo[pi_Dan + 1] == li_Idx + 1) lst_Branch.Add(li_Idx);
            }

            double ld_Total = 0;
            foreach (int li_Idx in pl_Member) ld_Total += g_IndrUnit[li_Idx].INDR_ModelCD;

            for (int k = 0; k < lst_Branch.Count; k++)
            {
                int li_Idx = lst_Branch[k];
                IndoorPipeUnit lo_Unit = g_IndrUnit[li_Idx];
                int li_End = (lo_Unit.DanGrNo.Count - 1 == pi_Dan) ? li_Idx : Get_GrLastIndoor(li_Idx + 1, pi_Dan + 1).index;

                _TtlIndrModelCD lo_Ttl = new _TtlIndrModelCD();
                foreach (int li_M in pl_Member)
                {
                    if (li_M < li_Idx) continue;
                    if (li_M <= li_End)
                    {
                        lo_Ttl.Hol += g_IndrUnit[li_M].INDR_ModelCD;
                        lo_Ttl.NosRH++;
                    }
                    else
                    {
                        lo_Ttl.Ver += g_IndrUnit[li_M].INDR_ModelCD;
                        lo_Ttl.NosRV++;
                    }
                }
                lo_Unit.TtlModelCD[pi_Dan] = lo_Ttl;
                double ld_Flow = lo_Ttl.Hol + lo_Ttl.Ver;

                // The pipe that reaches the branch.
                Point[] lo_Seg = null;
                _PipeDia lo_Dia;
                if (k == 0)
                {
                    Point lo_From = (pi_Dan == 0) ? gp_MainPipeStart : Branch_From(pi_Dan - 1, li_Idx);
                    lo_Seg = new Point[] { lo_From, PtJ(pi_Dan, li_Idx) };
                    if (lb_Header) lo_Dia = Make_Header_PipeDia(lo_First.HdrInfo, ld_Total);
                    else if (pi_Dan == 0 && PipeBText(false) != "") lo_Dia = MainPipeDia();
                    else lo_Dia = STC_GLB.mgo_Dba.get_M_PipeDia(gs_Series, 1, ld_Flow);
                }
                else if (!lb_Header)
                {
                    lo_Seg = new Point[] { PtJ(pi_Dan, lst_Branch[k - 1]), PtJ(pi_Dan, li_Idx) };
                    lo_Dia = STC_GLB.mgo_Dba.get_M_PipeDia(gs_Series, 1, ld_Flow);
                }
                else
                {
                    lo_Dia = EmptyDia();
                }

                // [2] the pipe that reaches the branch, [0] the pipe on to the unit (at its last
                // dan the pipe into it), [1] the pipe on down the branch line.
                _PipeDia[] lo_Dias = lo_Unit.PipeDiameter[pi_Dan];
                lo_Dias[2].Dia_Gas = lo_Dia.Dia_Gas;
                lo_Dias[2].Dia_Liquid = lo_Dia.Dia_Liquid;
                lo_Dias[2].Dia_Discharge = lo_Dia.Dia_Discharge;
                if (lo_Ttl.Hol > 0)
                {
                    _PipeDia lo_Hol = (li_End == li_Idx && lo_Unit.DanGrNo.Count - 1 == pi_Dan)
                                      ? STC_GLB.mgo_Dba.get_M_PipeDia(gs_Series, 2, lo_Ttl.Hol)
                                      : STC_GLB.mgo_Dba.get_M_PipeDia(gs_Series, 1, lo_Ttl.Hol);
                    lo_Dias[0].Dia_Gas = lo_Hol.Dia_Gas;
                    lo_Dias[0].Dia_Liquid = lo_Hol.Dia_Liquid;
                }
                if (lo_Ttl.Ver > 0)
                {
                    _PipeDia lo_Ver = STC_GLB.mgo_Dba.get_M_PipeDia(gs_Series, 1, lo_Ttl.Ver);
                    lo_Dias[1].Dia_Gas = lo_Ver.Dia_Gas;
                    lo_Dias[1].Dia_Liquid = lo_Ver.Dia_Liquid;
                }

                if (lo_Seg != null)
                {
                    // A branch pipe of its own (the pipe into a header goes with the header).
                    if (!lb_Header && lb_OwnPipe) lo_Unit.SPInfo[pi_Dan] = (int)SP_INFO.NORMAL;
                    g_CPipe[li_Idx][pi_Dan] = lo_Seg;
                    _g.DrawLine(p_Pen, lo_Seg[0], lo_Seg[1]);
                    DXF_Pipe(lo_Seg[0].X, lo_Seg[0].Y, lo_Seg[1].X, lo_Seg[1].Y, false, "5");
                    if (lb_OwnPipe)
                    {
                        PointF lo_Label = Draw_PipeLabel(lo_Seg, DiaText(lo_Dia), lo_Unit.PipeCLength[pi_Dan]);
                        // A pipe with its text has a place: the length input counts only these.
                        lo_Dias[0].X = (int)lo_Label.X;
                        lo_Dias[0].Y = Math.Max(1, (int)lo_Label.Y);
                    }
                }

                // A joint on every branch but the last (the line turns into the last one).
                if (!lb_Header && k < lst_Branch.Count - 1)
                {
                    Point lo_Pt = PtJ(pi_Dan, li_Idx);
                    _g.DrawImage(g_SPImage, lo_Pt.X - gi_SPwidth / 2, lo_Pt.Y - gi_SPwidth / 2, gi_SPwidth, gi_SPwidth);
                    DXF_SP(lo_Pt.X - gi_SPwidth / 2, lo_Pt.Y - gi_SPwidth / 2, gi_SPwidth, gi_SPwidth);
                }
            }

            if (lb_Header) Draw_Header(pi_Dan, li_First, li_LastMember, ld_Total);
        }

        /// <summary>The header of a group: a bar across its units' lines, with the header model.</summary>
        private void Draw_Header(int pi_Dan, int pi_First, int pi_Last, double pd_Total)
        {
            Point lo_P1 = PtJ(pi_Dan, pi_First);
            Point lo_P2 = PtJ(pi_Dan, pi_Last);
            Rectangle lo_Rect = IsHorizontal
                ? new Rectangle(lo_P1.X - 8, lo_P1.Y - 4, lo_P2.X - lo_P1.X + 16, 8)
                : new Rectangle(lo_P1.X - 4, lo_P1.Y - 8, 8, lo_P2.Y - lo_P1.Y + 16);
            using (Brush lo_Fill = new SolidBrush(Color.SteelBlue))
            {
                _g.FillRectangle(lo_Fill, lo_Rect);
            }
            _g.DrawRectangle(Bluepen[0], lo_Rect);
            DXF_Header(lo_Rect.X, lo_Rect.Y, lo_Rect.Width, lo_Rect.Height);

            string ls_Model = CM.get_HeaderModel(g_IndrUnit[pi_First].HdrInfo, pd_Total);
            PointF lo_Pos = IsHorizontal ? new PointF(lo_Rect.Right + 3, lo_Rect.Y - 4) : new PointF(lo_Rect.X + 6, lo_Rect.Bottom + 1);
            for (int i = pi_First; i <= pi_Last; i++) g_IndrUnit[i].HeaderPosInfo = lo_Pos;
            if (ls_Model != "@@@" && g_DrawMode != (int)IndrUnitKind.HorizontalNarrow)
            {
                _g.DrawString(ls_Model, g_fntX1, g_Brush, lo_Pos);
                DXF_MLTEXT(ls_Model, g_fntX1, g_Brush, lo_Pos.X, lo_Pos.Y, 1);
            }
        }

        /// <summary>
        /// The diameter (and, while lengths are entered, the length) of a pipe beside it, in the
        /// Normal mode; returns where the text starts (the middle of the pipe in other modes).
        /// </summary>
        private PointF Draw_PipeLabel(Point[] po_Seg, string ps_Dia, string ps_Length)
        {
            bool lb_Vertical = po_Seg[0].X == po_Seg[1].X;
            PointF lo_Pos;
            SizeF lo_Size = _g.MeasureString(ps_Dia, g_fntPP);
            if (lb_Vertical)
            {
                lo_Pos = new PointF(po_Seg[0].X + 3, (po_Seg[0].Y + po_Seg[1].Y) / 2f - lo_Size.Height);
            }
            else
            {
                lo_Pos = new PointF(Math.Min(po_Seg[0].X, po_Seg[1].X) + 4, po_Seg[0].Y - lo_Size.Height);
            }
            if (g_DrawMode != (int)IndrUnitKind.Normal)
            {
                return new PointF((po_Seg[0].X + po_Seg[1].X) / 2f, (po_Seg[0].Y + po_Seg[1].Y) / 2f);
            }
            _g.DrawString(ps_Dia, g_fntPP, g_Brush, lo_Pos);
            DXF_MLTEXT(ps_Dia, g_fntPP, g_Brush, lo_Pos.X, lo_Pos.Y, 7);
            if (gb_PlngthMode) Draw_LengthText(ps_Length, lo_Pos.X, lb_Vertical ? lo_Pos.Y + lo_Size.Height : po_Seg[0].Y + 1);
            return lo_Pos;
        }

        /// <summary>An entered pipe length with its unit ("--" when none).</summary>
        private static string LengthLabel(string ps_Length)
        {
            if (ps_Length == null || ps_Length.Trim() == "") return "--";
            return ps_Length + Utils.getUnitDescription((int)UnitSelect.Length, STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()));
        }

        /// <summary>An entered pipe length ("--" when none) in green.</summary>
        private void Draw_LengthText(string ps_Length, float pf_x, float pf_y)
        {
            string ls = LengthLabel(ps_Length);
            _g.DrawString(ls, g_fntX, g_GreenBrush, pf_x, pf_y);
            DXF_MLTEXT(ls, g_fntX, g_GreenBrush, pf_x, pf_y, 7);
        }

        /// <summary>Branch point of the unit at position pi_Idx on dan pi_Dan.</summary>
        private Point PtJ(int pi_Dan, int pi_Idx)
        {
            if (IsHorizontal) return new Point(gi_BiasX + gi_Pwidth * pi_Idx, gi_BiasY + gi_PHeight * pi_Dan);
            return new Point(gi_BiasX + gi_Pwidth * pi_Dan, gi_BiasY + gi_PHeight * pi_Idx);
        }

        /// <summary>Where the pipe meets the unit standing after dan pi_UnitDan (as J_Piping_Form places it).</summary>
        private Point PtUnit(int pi_UnitDan, int pi_Idx)
        {
            if (IsHorizontal) return new Point(gi_BiasX + gi_Pwidth * pi_Idx, gi_BiasY + gi_PHeight * (pi_UnitDan + 1));
            return new Point(gi_BiasX + gi_Pwidth * (pi_UnitDan + 1), gi_BiasY + gi_PHeight * pi_Idx);
        }

        /// <summary>Diameter text "liquid x gas" in the preference's unit.</summary>
        private string DiaText(_PipeDia p_Dia)
        {
            if ((p_Dia.Dia_Liquid ?? "") == "" && (p_Dia.Dia_Gas ?? "") == "") return "";
            return uc.ConvertLocalDecimalSeparator_PPDia(p_Dia.Dia_Liquid ?? "") + "x" + uc.ConvertLocalDecimalSeparator_PPDia(p_Dia.Dia_Gas ?? "");
        }

        private static _PipeDia EmptyDia()
        {
            _PipeDia lo_Dia = new _PipeDia();
            lo_Dia.Dia_Gas = "";
            lo_Dia.Dia_Liquid = "";
            lo_Dia.Dia_Discharge = "";
            return lo_Dia;
        }

        /// <summary>The main pipe (pipe B) of the outdoor model, in the preference's unit.</summary>
        private _PipeDia MainPipeDia()
        {
            _PipeDia lo_Dia = EmptyDia();
            lo_Dia.Dia_Gas = PipeBText(false);
            lo_Dia.Dia_Liquid = PipeBText(true);
            return lo_Dia;
        }

        /// <summary>
        /// Model code, type, future flag and mode of each unit from its indoor row (the form
        /// fills only the names and the stored layout); a stored header is on the last dan.
        /// </summary>
        private void Set_UnitData()
        {
            foreach (IndoorPipeUnit lo_Unit in g_IndrUnit)
            {
                lo_Unit.CurrentDan = lo_Unit.DanGrNo.Count - 1;
                if (lo_Unit.HdrInfo != (int)HEADER_INFO.NORMAL && lo_Unit.HeaderDan < 0) lo_Unit.HeaderDan = lo_Unit.CurrentDan;
                DataRow ldr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { lo_Unit.INDR_Index, Utils._Series });
                if (ldr == null) continue;
                lo_Unit.INDR_Type = ldr["INDR_Type"].ToString();
                lo_Unit.INDR_ModelCD = STC_GLB.mgo_Dba.Get_IndoorModelCD(ldr["INDR_Model"].ToString());
                lo_Unit.FutureFlag = STC_GLB.Cnvrt_int(0, ldr["FutureFlag"].ToString());
                int li_CH = STC_GLB.Cnvrt_int(0, ldr["CHFlag"].ToString());
                lo_Unit.CoolingHeating = (li_CH == (int)enm_IndrType_CHFlag.Cool) ? (int)COOL_HEAT_MODE.Mode_C
                                       : (li_CH == (int)enm_IndrType_CHFlag.Heat) ? (int)COOL_HEAT_MODE.Mode_H : (int)COOL_HEAT_MODE.Mode_CH;
            }
        }

        /// <summary>Draws the segments again with the pen.</summary>
        private void DrawSegments(Pen p_Pen, Point[] po_Seg)
        {
            if (po_Seg == null) return;
            _g.DrawLine(p_Pen, po_Seg[0], po_Seg[1]);
        }

        /// <summary>
        /// The path from the first branch to indoor unit pi_Idx: the pipes along the branch lines
        /// of each dan down to the unit's branch, and the pipe into the unit. pb_Draw draws them
        /// again with the pen; pb_Length sums their entered lengths (m), which is returned.
        /// </summary>
        public double Draw_EachIndoorPiping(Pen p_Pen, int pi_Idx, bool pb_Draw, bool pb_Length)
        {
            double ld_Length = 0;
            if (pi_Idx < 0 || pi_Idx >= g_IndrUnit.Length) return 0;
            IndoorPipeUnit lo_Unit = g_IndrUnit[pi_Idx];
            for (int j = 0; j < lo_Unit.DanGrNo.Count; j++)
            {
                IndoorPipeUnit lo_Fst = Get_FstIndoor(lo_Unit.DanGrNo[j], j);
                // The branch of the unit on this dan: itself on its last dan, else the first unit of its group on the next dan.
                int li_Branch = (j == lo_Unit.DanGrNo.Count - 1) ? pi_Idx : lo_Unit.DanGrNo[j + 1] - 1;
                for (int r = lo_Fst.index; r <= li_Branch; r++)
                {
                    if (g_CPipe.Length <= r || g_CPipe[r].Count <= j || g_CPipe[r][j] == null) continue;
                    // The main pipe is not part of the path.
                    if (j == 0 && r == 0) continue;
                    if (pb_Draw && _g != null) DrawSegments(p_Pen, g_CPipe[r][j]);
                    if (pb_Length && g_IndrUnit[r].PipeCLength.Count > j) ld_Length += uc.CnvertStdLemgth(g_IndrUnit[r].PipeCLength[j]);
                }
            }
            if (pb_Draw && _g != null && g_DPipe.Length > pi_Idx) DrawSegments(p_Pen, g_DPipe[pi_Idx]);
            if (pb_Length) ld_Length += uc.CnvertStdLemgth(lo_Unit.PipeDLngth);
            return ld_Length;
        }

        /// <summary>
        /// Gives the clicked pipe the typed length and shows it: pi_Kind 0 an outdoor pipe (pi_Idx,
        /// pi_Dan: the click band of the form), 1 the pipe of indoor unit pi_Idx on dan pi_Dan (past
        /// its last dan: the pipe into the unit). A single outdoor unit's band is its main pipe
        /// (the actual distance). Of combined units the bands are: 0 the first unit's pipe
        /// (OutdrPLength[0]), 2 on dan 0 the second unit's ([1]), 3 the third unit's ([2]), 2 on
        /// dan 1 the gap under the first unit, the shared run of the second and third ([3]; of two
        /// units the second unit's pipe). A text that is no length is refused: false, and the pipe
        /// keeps its length.
        /// </summary>
        public bool Set_PipeLength(int pi_Kind, int pi_Idx, int pi_Dan, string ps_Length)
        {
            string ls_Length;
            if (!uc.Check_PipeLength(ps_Length, out ls_Length)) return false;
            bool lb_Set = false;
            if (pi_Kind == (int)PpHitRectanKind.OutDoor)
            {
                if (gi_OutdrNos == 1)
                {
                    if (pi_Idx == (int)PpHitRectanKind.Idx_ActualDistance && g_IndrUnit.Length > 0 && g_IndrUnit[0].PipeCLength.Count > 0)
                    {
                        g_IndrUnit[0].PipeCLength[0] = ls_Length;
                        lb_Set = true;
                    }
                }
                else
                {
                    int li_Seg = -1;
                    if (pi_Idx == (int)PpHitRectanKind.Idx_ActualDistance) li_Seg = 0;
                    else if (pi_Idx == 2 && pi_Dan == 0) li_Seg = 1;
                    else if (pi_Idx == 2 && pi_Dan == 1) li_Seg = (gi_OutdrNos > 2) ? 3 : 1;
                    else if (pi_Idx == 3 && gi_OutdrNos > 2) li_Seg = 2;
                    if (li_Seg >= 0)
                    {
                        gs_OutdrPLength[li_Seg] = ls_Length;
                        lb_Set = true;
                    }
                }
            }
            else if (pi_Idx >= 0 && pi_Idx < g_IndrUnit.Length)
            {
                IndoorPipeUnit lo_Unit = g_IndrUnit[pi_Idx];
                if (pi_Dan >= lo_Unit.DanGrNo.Count)
                {
                    lo_Unit.PipeDLngth = ls_Length;
                    lb_Set = true;
                }
                else
                {
                    // A click beside a unit that has no pipe of its own on that dan sets the pipe
                    // of the branch below it on the same line.
                    for (int r = pi_Idx; r < g_IndrUnit.Length; r++)
                    {
                        if (g_IndrUnit[r].DanGrNo.Count <= pi_Dan || g_IndrUnit[r].DanGrNo[pi_Dan] != lo_Unit.DanGrNo[pi_Dan]) break;
                        if (g_CPipe.Length > r && g_CPipe[r].Count > pi_Dan && g_CPipe[r][pi_Dan] != null)
                        {
                            while (g_IndrUnit[r].PipeCLength.Count <= pi_Dan) g_IndrUnit[r].PipeCLength.Add("");
                            g_IndrUnit[r].PipeCLength[pi_Dan] = ls_Length;
                            lb_Set = true;
                            break;
                        }
                    }
                }
            }
            if (lb_Set) Redraw();
            return lb_Set;
        }

        /// <summary>
        /// Draws the diagram again on its bitmap (the lengths shown follow the units), unless the
        /// form is on its way to another system: then its own drawing follows.
        /// </summary>
        private void Redraw()
        {
            if (_g == null || g_Bitmap == null || gb_DXFMode || g_IndrUnit.Length == 0 || gdtRow_Outdoor == null) return;
            if (gs_OutdrIdx != Utils._dtRowOutdoor["Outdr_Index"].ToString()) return;
            draw_Outdoor();
            Draw_Piping_J();
        }
        #endregion

        #region "Sums and diameters"
        /// <summary>Summed model codes of the group of the unit on dan pi_Dan, from the unit on.</summary>
        public double Calc_SumIndoorModelCD(IndoorPipeUnit po_Unit, int pi_Dan)
        {
            double ld_Sum = 0;
            if (po_Unit.DanGrNo.Count <= pi_Dan) return po_Unit.INDR_ModelCD;
            int li_GrNo = po_Unit.DanGrNo[pi_Dan];
            for (int i = po_Unit.index; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count <= pi_Dan || g_IndrUnit[i].DanGrNo[pi_Dan] != li_GrNo) break;
                ld_Sum += g_IndrUnit[i].INDR_ModelCD;
            }
            return ld_Sum;
        }

        /// <summary>Summed model codes of pi_Nos units from position pi_Idx.</summary>
        private double Calc_SumIndoorModelCD(int pi_Idx, int pi_Nos)
        {
            double ld_Sum = 0;
            for (int i = pi_Idx; i < pi_Idx + pi_Nos && i < g_IndrUnit.Length; i++) ld_Sum += g_IndrUnit[i].INDR_ModelCD;
            return ld_Sum;
        }

        /// <summary>Diameters of the pipe into a header of the kind for the summed model codes.</summary>
        public _PipeDia Make_Header_PipeDia(int pi_HdrInfo, double pd_ModelCD)
        {
            _PipeDia lo_Dia = EmptyDia();
            DataRow ldr = CM.Get_HeaderTable_KeyIndrModeCD(pi_HdrInfo, pd_ModelCD);
            if (ldr == null) return lo_Dia;
            string ls_ft = (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1) ? "_ft" : "";
            lo_Dia.Dia_Gas = ldr["Dia_Gas" + ls_ft].ToString();
            lo_Dia.Dia_Liquid = ldr["Dia_Liquid" + ls_ft].ToString();
            lo_Dia.SP_Model = ldr["Header_Model"].ToString();
            return lo_Dia;
        }
        #endregion

        #region "Drawing parts"
        /// <summary>A shut-off valve symbol (red when in error).</summary>
        private void drawPath(GraphicsPath po_Path, bool pb_Err)
        {
            _g.FillPath(pb_Err ? g_RedBrush : g_WhiteBrush, po_Path);
            _g.DrawPath(pb_Err ? Redepen[0] : Bluepen[0], po_Path);
        }

        /// <summary>The model of a horizontal shut-off valve under it (the pipe's diameter stands above the pipe).</summary>
        private void disp_ModelShutOffH(Point po_Pt, string ps_Model, bool pb_Err)
        {
            if (ps_Model == null || ps_Model == "") return;
            SizeF lo_Size = _g.MeasureString(ps_Model, g_fntX);
            float lf_x = po_Pt.X - lo_Size.Width / 2;
            float lf_y = po_Pt.Y + gi_SOh / 2 + 1;
            _g.DrawString(ps_Model, g_fntX, pb_Err ? g_RedBrush : g_GrayBrush, lf_x, lf_y);
            DXF_MLTEXT(ps_Model, g_fntX, pb_Err ? g_RedBrush : g_GrayBrush, lf_x, lf_y, 7);
        }

        /// <summary>The model of a vertical shut-off valve at its right.</summary>
        private void disp_ModelShutOffV(Point po_Pt, string ps_Model, bool pb_Err)
        {
            if (ps_Model == null || ps_Model == "") return;
            SizeF lo_Size = _g.MeasureString(ps_Model, g_fntX);
            float lf_x = po_Pt.X + gi_SOh / 2 + 2;
            float lf_y = po_Pt.Y - lo_Size.Height / 2;
            _g.DrawString(ps_Model, g_fntX, pb_Err ? g_RedBrush : g_GrayBrush, lf_x, lf_y);
            DXF_MLTEXT(ps_Model, g_fntX, pb_Err ? g_RedBrush : g_GrayBrush, lf_x, lf_y, 7);
        }

        /// <summary>Keeps the length label box of valve pi_Id (where a click enters its length).</summary>
        private void upShutLR(int pi_Id, RectangleF po_Rect)
        {
            g_ShutLR[pi_Id] = po_Rect;
        }

        #endregion

        /// <summary>
        /// The resource names the drawing asks for (img_position_high/same/low) read from
        /// ResourceGif: no compiled resources ship with the program.
        /// </summary>
        private class ResourceGifManager : ResourceManager
        {
            public override object GetObject(string name)
            {
                return GetObject(name, null);
            }

            public override object GetObject(string name, CultureInfo culture)
            {
                System.Reflection.PropertyInfo lo_Prop = typeof(NewVRF.Resources.ResourceGif).GetProperty(name,
                    System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                return (lo_Prop == null) ? null : lo_Prop.GetValue(null, null);
            }
        }
    }
}

using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace NewVRF.Modure
{
    /// <summary>
    /// The sheet, the remote-controller groups and the selection of the wiring drawing.
    /// </summary>
    public partial class DrawWiring
    {
        #region "Structures Define"
        /// <summary>A remote-controller group: its number, first and last row, level and the number of groups inside it.</summary>
        public struct WireGroup
        {
            public int RCGr { get; set; }
            public int FstIdx { get; set; }
            public int LstIdx { get; set; }
            public int WireDan { get; set; }
            public int btweenNos { get; set; }
        }

        /// <summary>Undo snapshot of an indoor unit.</summary>
        public struct structWiredUnit
        {
            public string Text;
            public string IndoorName;
            public string Address;
            public string INDR_Index;
            public int index;
            public int RCGr;
            public int WireDan;
            public bool IsClicked;
            public int[] RcType;
            public int ImageControl;

            public void Reset()
            {
                Text = "";
                IndoorName = "";
                Address = "";
                INDR_Index = "";
                index = 0;
                RCGr = 0;
                WireDan = 0;
                IsClicked = false;
                RcType = new int[2];
                ImageControl = 0;
            }
        }

        /// <summary>Undo snapshot of a remote controller.</summary>
        public struct structRCUnit
        {
            public string Text;
            public string RCTypeName;
            public int index;
            public int subindex;
            public int RCType;
        }
        #endregion

        /// <summary>The option boxes that this drawing made itself from the IndoorOption table.</summary>
        private List<List<CustomTool.RcOptionUnit>> g_OwnOptionUnits = null;
        /// <summary>The sheet whose option boxes are laid out and painted already.</summary>
        private Graphics g_OptnSheet = null;

        #region Sheet
        /// <summary>
        /// Background of a new sheet: white, with a light sheet behind the indoor rows. The
        /// option boxes of the rows are made again from the IndoorOption table unless a caller
        /// gave its own (OptionUnits).
        /// </summary>
        public void draw_Back()
        {
            _g.FillRectangle(g_WhiteBrush, 0, 0, g_Bitmap.Width, g_Bitmap.Height);
            int li_Rows = (g_dtViwIndr == null) ? 0 : g_dtViwIndr.Count;
            if (li_Rows > 0)
            {
                int li_Width = g_Bitmap.Width - gi_BiasX - 5;
                if (li_Width > 0) _g.FillRectangle(g_DaishiBrush, gi_BiasX, gi_BiasY, li_Width, gi_PHeight * li_Rows);
            }
            Place_Units_J();
            Make_OptionUnits();
        }

        /// <summary>
        /// Puts the indoor units and their controllers on their rows as the wiring screen shows
        /// them (units at BiasX + BiasIndrX, controllers right-aligned at the wiring's right edge,
        /// the second below the first), so that the lines drawn before the screen places the
        /// controls meet them.
        /// </summary>
        private void Place_Units_J()
        {
            if (g_IndrUnit == null || g_RCUnit == null) return;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i] == null || g_RCUnit[0, i] == null || g_RCUnit[1, i] == null) continue;
                int li_Y = gi_BiasY + gi_PHeight * i + 2;
                g_IndrUnit[i].Location = new Point(gi_BiasX + gi_BiasIndrX, li_Y);
                int li_X = gi_BiasX + gi_Pwidth - gi_RCBiasX - g_RCUnit[0, i].Width;
                g_RCUnit[0, i].Location = new Point(li_X, li_Y);
                g_RCUnit[1, i].Location = new Point(li_X, li_Y + g_RCUnit[0, i].Height + 2);
            }
        }

        /// <summary>
        /// One list of option boxes per indoor row from gdt_IndrOptn: wired options first, the
        /// single-use ones (LineNo -1) last, as the controller wiring expects.
        /// </summary>
        private void Make_OptionUnits()
        {
            if (g_OptionUnits != null && g_OptionUnits.Count > 0 && g_OptionUnits != g_OwnOptionUnits) return;
            List<List<CustomTool.RcOptionUnit>> lst_All = new List<List<CustomTool.RcOptionUnit>>();
            int li_Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            for (int i = 0; g_IndrUnit != null && i < g_IndrUnit.Length; i++)
            {
                List<CustomTool.RcOptionUnit> lst_Wired = new List<CustomTool.RcOptionUnit>();
                List<CustomTool.RcOptionUnit> lst_Only = new List<CustomTool.RcOptionUnit>();
                if (gdt_IndrOptn != null)
                {
                    foreach (DataRow ldr in gdt_IndrOptn.Select("INDR_Index = " + ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index), "Optn_Kind"))
                    {
                        DataTable ldt_Kind = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_OptionKind(ldr["Optn_Kind"].ToString());
                        if (ldt_Kind.Rows.Count == 0) continue;
                        CustomTool.RcOptionUnit lo_Optn = new CustomTool.RcOptionUnit();
                        if (g_RCUnit != null) lo_Optn.Size = g_RCUnit[0, i].Size;
                        lo_Optn.INDR_Index = g_IndrUnit[i].INDR_Index;
                        lo_Optn.Optn_Kind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr["Optn_Kind"].ToString());
                        lo_Optn.OptnName = ldt_Kind.Rows[0][(li_Brand == (int)enm_CompanyBrand.Gerneral) ? "OptnName_G" : "OptnName_F"].ToString();
                        int li_Nos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr["Nos"].ToString());
                        lo_Optn.Text = ldt_Kind.Rows[0]["Model"].ToString() + ((li_Nos > 1) ? " x" + li_Nos : "");
                        bool lb_Only = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_Kind.Rows[0]["Only_One"].ToString()) == 1;
                        lo_Optn.LineNo = lb_Only ? -1 : ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_Kind.Rows[0]["LineNos"].ToString());
                        if (lb_Only) lst_Only.Add(lo_Optn);
                        else lst_Wired.Add(lo_Optn);
                    }
                }
                lst_Wired.AddRange(lst_Only);
                lst_All.Add(lst_Wired);
            }
            g_OwnOptionUnits = lst_All;
            g_OptionUnits = lst_All;
            g_OptnSheet = null;
        }

        /// <summary>
        /// Lays out the option boxes of every row once per sheet, right of the remote-controller
        /// column, and paints them (name on the top line, model on the bottom line).
        /// </summary>
        private void Draw_OptionUnits_J()
        {
            if (g_OptnSheet == _g) return;
            g_OptnSheet = _g;
            int[] li_Param = { 2, 0, 0, 0 };
            for (int i = 0; i < g_OptionUnits.Count && i < g_IndrUnit.Length; i++)
            {
                li_Param[2] = i;
                int li_Y = gi_BiasY + gi_PHeight * i + gi_yRCBias;
                for (int j = 0; j < g_OptionUnits[i].Count; j++)
                {
                    CustomTool.RcOptionUnit lo_Optn = g_OptionUnits[i][j];
                    int li_X = gi_BiasX + gi_Pwidth + gi_xRCBtween + (lo_Optn.Width + gi_xRCBtween) * j;
                    lo_Optn.Location = new Point(li_X, li_Y);
                    _g.FillRectangle(g_WhiteBrush, li_X, li_Y, lo_Optn.Width, lo_Optn.Height);
                    _g.DrawRectangle(Bluepen[0], li_X, li_Y, lo_Optn.Width, lo_Optn.Height);
                    DXF_Rectangle(li_X, li_Y, lo_Optn.Width, lo_Optn.Height, false, li_Param);
                    _g.DrawString(lo_Optn.OptnName, g_fntX, g_Brush, li_X + 1, li_Y);
                    DXF_MLTEXT(lo_Optn.OptnName, g_fntX, g_Brush, li_X + 5, li_Y + 3, li_Param);
                    SizeF lsz = _g.MeasureString(lo_Optn.Text, g_fntX);
                    int li_TextY = li_Y + lo_Optn.Height - (int)lsz.Height;
                    _g.DrawString(lo_Optn.Text, g_fntX, g_Brush, li_X + 1, li_TextY);
                    DXF_MLTEXT(lo_Optn.Text, g_fntX, g_Brush, li_X + 5, li_TextY, li_Param);
                }
            }
        }
        #endregion

        #region Remote-controller groups
        /// <summary>Number of indoor units in the remote-controller group.</summary>
        public int getSameRcGrNos(int pi_RCGr)
        {
            int li_Nos = 0;
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                if (g_IndrUnit[i].RCGr == pi_RCGr) li_Nos++;
            }
            return li_Nos;
        }

        /// <summary>
        /// Wire of the remote-controller group of the unit pi_idx (its first unit): the members
        /// are joined by a vertical line at the group's level (pi_WireDan, 1 nearest the units).
        /// pb_RcWire also draws each member's controller and option lines, with the group's pen,
        /// so a group that breaks a rule is red all through.
        /// </summary>
        private void draw_eachWiring(int pi_idx, Pen p_pen, int pi_WireDan, bool pb_RcWire)
        {
            int li_RCGr = g_IndrUnit[pi_idx].RCGr;
            int li_Fst, li_Lst;
            getFstLastWiredIndoor(li_RCGr, out li_Fst, out li_Lst);
            if (li_Fst < 0) return;
            Draw_OptionUnits_J();

            int[] li_Param = { 2, 0, pi_idx, 0 };
            int li_Nos = getSameRcGrNos(li_RCGr);
            int li_BusX = gi_BiasX + gi_BiasIndrX + g_IndrUnit[li_Fst].Width + gi_xRCBtween * (pi_WireDan + 1);
            for (int i = li_Fst; i <= li_Lst; i++)
            {
                if (g_IndrUnit[i].RCGr != li_RCGr) continue;
                if (pb_RcWire) draw_eachRCWire(i, p_pen);
                if (li_Nos < 2) continue;
                // Every member reaches the group line, with or without a controller of its own.
                int li_UnitX = gi_BiasX + gi_BiasIndrX + g_IndrUnit[i].Width;
                int li_Y = gi_BiasY + gi_PHeight * i + gi_RCBiasY;
                _g.DrawLine(p_pen, li_UnitX, li_Y, li_BusX, li_Y);
                li_Param[1] = 0;
                li_Param[2] = i;
                DXF_Wiring(li_UnitX, li_Y, li_BusX, li_Y, li_Param, "5");
                _g.FillEllipse(p_pen.Brush, li_BusX - 2, li_Y - 2, 5, 5);
            }
            if (li_Nos < 2) return;
            int li_FstY = gi_BiasY + gi_PHeight * li_Fst + gi_RCBiasY;
            int li_LstY = gi_BiasY + gi_PHeight * li_Lst + gi_RCBiasY;
            _g.DrawLine(p_pen, li_BusX, li_FstY, li_BusX, li_LstY);
            li_Param[1] = 2;
            li_Param[2] = pi_idx;
            DXF_Wiring(li_BusX, li_FstY, li_BusX, li_LstY, li_Param, "5");
        }

        /// <summary>First row of the remote-controller group; -1 when no unit has it.</summary>
        private int getSameRCGrFstIndoorIndex(int pi_RCGr)
        {
            int li_Fst, li_Lst;
            getFstLastWiredIndoor(pi_RCGr, out li_Fst, out li_Lst);
            return li_Fst;
        }

        /// <summary>First row of the group whose R-box port is pi_NozzleNo; -1 when none.</summary>
        private int serch_sameNozzle_FstRb(int pi_RCGr, int pi_NozzleNo)
        {
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                if (g_IndrUnit[i].RCGr == pi_RCGr && g_RbUnit[i].NozzleNo == pi_NozzleNo) return i;
            }
            return -1;
        }
        #endregion

        #region Address line
        /// <summary>
        /// End of the automatic upper address line under the outdoor unit: 1 turns it down to
        /// an arrow, 2 turns it sideways, 0 leaves it plain. The other ends are cleared first, so
        /// a change of direction redraws in place.
        /// </summary>
        private void drawAutoAdressLine(int pi_WiredAuto)
        {
            int[] li_Param = { 0, 600, 0, 0 };
            int li_X = gi_OutDrBiasX + gi_OutdrWidth + gi_AutoPosx;
            int li_Y = gi_OutDrBiasY + 500;
            if (gi_OutdrNos > 3 && li_Y < gi_OutDrBiasY + 620) li_Y = gi_OutDrBiasY + 620;
            string ls_Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2604);
            SizeF lsz = _g.MeasureString(ls_Text, g_fntX);

            // Clear both directions.
            _g.FillRectangle(g_WhiteBrush, li_X - 6, li_Y + 1, 12, 16);
            _g.FillRectangle(g_WhiteBrush, li_X + 1, li_Y - 6, 46, 12);
            _g.FillRectangle(g_WhiteBrush, li_X + 8, li_Y + 2, lsz.Width + 50, lsz.Height + 2);

            if (pi_WiredAuto == 1)
            {
                _g.DrawLine(Greenpen[1], li_X, li_Y, li_X, li_Y + 14);
                DXF_SignalLine(li_X, li_Y, li_X, li_Y + 14, li_Param);
                _g.FillPolygon(Brushes.Green, new Point[] { new Point(li_X - 5, li_Y + 8), new Point(li_X + 5, li_Y + 8), new Point(li_X, li_Y + 15) });
                _g.DrawString(ls_Text, g_fntX, g_Brush, li_X + 8, li_Y + 2);
                DXF_MLTEXT(ls_Text, g_fntX, g_Brush, li_X + 8, li_Y + 2, li_Param);
            }
            else if (pi_WiredAuto == 2)
            {
                _g.DrawLine(Greenpen[1], li_X, li_Y, li_X + 44, li_Y);
                DXF_SignalLine(li_X, li_Y, li_X + 44, li_Y, li_Param);
                _g.FillPolygon(Brushes.Green, new Point[] { new Point(li_X + 38, li_Y - 5), new Point(li_X + 38, li_Y + 5), new Point(li_X + 45, li_Y) });
                _g.DrawString(ls_Text, g_fntX, g_Brush, li_X + 48, li_Y + 2);
                DXF_MLTEXT(ls_Text, g_fntX, g_Brush, li_X + 48, li_Y + 2, li_Param);
            }
        }
        #endregion

        #region Power
        /// <summary>Sum of the MCA (A) of the indoor units installed now.</summary>
        private double Calc_IndoorSumMCA()
        {
            double ld_Sum = 0;
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                if (g_IndrUnit[i].FutureFlag == (int)FutureFlags.Existed) ld_Sum += g_IndrUnit[i].MCA;
            }
            return ld_Sum;
        }
        #endregion

        #region Selection
        /// <summary>Clears the marks of the indoor units.</summary>
        public void Reset_Applicable_Indoor()
        {
            g_AplFstIndrUnit = null;
            if (g_IndrUnit == null) return;
            foreach (CustomTool.IndoorWiredUnit lo_Unit in g_IndrUnit)
            {
                if (lo_Unit != null && !lo_Unit.IsDisposed) lo_Unit.IsClicked = false;
            }
        }

        /// <summary>Keeps the first marked indoor unit (null when none) in g_AplFstIndrUnit.</summary>
        private void Serch_Applicable_FstIndoor()
        {
            g_AplFstIndrUnit = null;
            if (g_IndrUnit == null) return;
            foreach (CustomTool.IndoorWiredUnit lo_Unit in g_IndrUnit)
            {
                if (lo_Unit.IsClicked)
                {
                    g_AplFstIndrUnit = lo_Unit;
                    return;
                }
            }
        }

        /// <summary>Number of marked indoor units.</summary>
        private int Serch_Applicable_IndoorNos()
        {
            int li_Nos = 0;
            if (g_IndrUnit == null) return 0;
            foreach (CustomTool.IndoorWiredUnit lo_Unit in g_IndrUnit)
            {
                if (lo_Unit.IsClicked) li_Nos++;
            }
            return li_Nos;
        }
        #endregion

        #region Grouping
        /// <summary>Temporary group numbers start here, above any row number.</summary>
        private const int ci_NewGroup = 100000;

        /// <summary>
        /// Puts the marked indoor units (two or more) into one remote-controller group; false
        /// when fewer are marked or they are a whole group already. The marks are cleared.
        /// </summary>
        public bool Engine_Groupine()
        {
            bool lb_Rtn = AplIndrUnitNos >= 2 && !Is_MarkedWholeGroup();
            if (lb_Rtn)
            {
                // A number no group has; End_Grouping numbers the new group by its first row.
                foreach (CustomTool.IndoorWiredUnit lo_Unit in g_IndrUnit)
                {
                    if (lo_Unit.IsClicked) lo_Unit.RCGr = ci_NewGroup;
                }
                End_Grouping();
            }
            Reset_Applicable_Indoor();
            return lb_Rtn;
        }

        /// <summary>
        /// Takes each marked indoor unit out of its group (it becomes a group of its own); false
        /// when no marked unit shares a group. The marks are cleared.
        /// </summary>
        public bool Engine_GroupingRelease()
        {
            List<int> lst_Out = new List<int>();
            for (int i = 0; g_IndrUnit != null && i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].IsClicked && getSameRcGrNos(g_IndrUnit[i].RCGr) > 1) lst_Out.Add(i);
            }
            foreach (int i in lst_Out)
            {
                g_IndrUnit[i].RCGr = ci_NewGroup + 1 + i;
            }
            if (lst_Out.Count > 0) End_Grouping();
            Reset_Applicable_Indoor();
            return lst_Out.Count > 0;
        }

        /// <summary>
        /// Removes the remote controllers of the marked indoor units; false when none of them has
        /// one. The marks are cleared.
        /// </summary>
        public bool Engine_DeleteRC()
        {
            bool lb_Rtn = false;
            for (int i = 0; g_IndrUnit != null && i < g_IndrUnit.Length; i++)
            {
                if (!g_IndrUnit[i].IsClicked) continue;
                for (int j = 0; j < 2; j++)
                {
                    if (g_IndrUnit[i].RcType[j] == 0) continue;
                    g_IndrUnit[i].RcType[j] = 0;
                    CF_Wiring.Set_RemoconType(g_RCUnit[j, i], 0);
                    lb_Rtn = true;
                }
            }
            if (lb_Rtn) End_Grouping();
            Reset_Applicable_Indoor();
            return lb_Rtn;
        }

        /// <summary>True when the marked indoor units are all the units of one group.</summary>
        private bool Is_MarkedWholeGroup()
        {
            int li_Gr = -1;
            foreach (CustomTool.IndoorWiredUnit lo_Unit in g_IndrUnit)
            {
                if (!lo_Unit.IsClicked) continue;
                if (li_Gr >= 0 && lo_Unit.RCGr != li_Gr) return false;
                li_Gr = lo_Unit.RCGr;
            }
            return getSameRcGrNos(li_Gr) == AplIndrUnitNos;
        }

        /// <summary>Numbers the groups by their first rows again, lays out their levels and stores the step for undo.</summary>
        private void End_Grouping()
        {
            CF_Wiring.Renumber_RCGr(g_IndrUnit);
            makeRCGrInfo();
            BackUp2Prv(false);
        }
        #endregion
    }
}

/*
 * Draws the wiring from one indoor unit's row to its RC units and option units onto _g, and sends
 * each segment and label to the DXF writers (DXF_Wiring, DXF_DashColorLine, DXF_MLTEXT) so the
 * screen and the DXF output match. Its private helpers tally RC types and options per unit or per
 * RC group from master-table lookups, check how groups relate through g_RbUnit's RBMultiInfo
 * values, and build those values in Set_RbMultInfo. State is shared through class fields:
 * g_IndrUnit, g_RCUnit, g_OptionUnits and g_RbUnit are indexed by the same row index as
 * dtViwIndoor. The code writes its results to gi_WrngErr, gs_DsgnRCName and gs_WifiADPName, and
 * the RBMultiInfo checks read the values that Set_RbMultInfo and Set_Rb4MultiIndex write.
 */
using ClsSTC_GLB;
using NewVRF.CustomTool;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using NewVRF;

namespace NewVRF.Modure
{
    public partial class DrawWiring
    {
        /// <summary>
        /// Lays out row pi_idx, draws the slot-0 and slot-1 RC wires, then the option-unit wires,
        /// then the extension-kit marker and the press-sensor marker, in that order. Later steps
        /// reuse coordinates left by earlier steps, so moving a block changes where the following
        /// lines land.
        /// </summary>
        public void draw_eachRCWire(int pi_idx, Pen p_pen)
        {
            SizeF RCsize = new SizeF();
            // In the SN series, a unit with NetW_Index above 0 and no option units has nothing to
            // draw, so the method returns before any drawing.
            if (Utils._Series == enm_Series.SN.ToString())
            {
                if (g_IndrUnit[pi_idx].NetW_Index > 0 && g_OptionUnits[pi_idx].Count == 0)
                {
                    return;
                }
            }

            // Shared by every DXF call in this method. Index 1 is set to 0 before horizontal runs,
            // 2 before vertical drops, and 1 or 3 before dashed ones. Index 3 is changed only in
            // the only-one loop below.
            int[] line_Param = new int[4] { 2, 0, pi_idx, 0 };
            int i_xBtween = 20;
            // Default run: from the right edge of the indoor unit to 20 px past the left edge of
            // the slot-0 RC unit. It sits on a row at gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY,
            // so each index moves down by one gi_PHeight.
            int pi_bx = gi_BiasX + gi_BiasIndrX + g_IndrUnit[pi_idx].Width;
            int pi_ex = gi_BiasX + gi_Pwidth - g_RCUnit[0, pi_idx].Width + i_xBtween;
            int pi_by = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY;
            int pi_ey = pi_by;

            // Captured before pi_bx and pi_by are changed, so the press-sensor square at the end
            // stays at the indoor unit's edge whatever branch ran.
            int x = pi_bx + 2;
            int y = pi_by - 5;

            if (g_IndrUnit[pi_idx].RcType[0] != 0)
            {
                bool lb_DrawRC = true;
                // In the SN series, a slot whose g_RCUnit entry has RCType 0 is skipped even
                // though the indoor unit reports a type for that slot.
                if (Utils._Series == enm_Series.SN.ToString())
                {
                    if (g_RCUnit[0, pi_idx].RCType == 0)
                    {
                        lb_DrawRC = false;
                    }
                }

                if (lb_DrawRC == true)
                {
                    if (Utils._Series == enm_Series.SN.ToString())
                    {
                        // Only row 0 of dtViwIndoor is read here, so the outdoor-type layout
                        // depends on the first unit, not on pi_idx.
                        if (STC_GLB.Cnvrt_int(0, dtViwIndoor[0]["INDR_Type"].ToString()) == (int)enm_indrtype.OutDr)
                        {
                            pi_bx = gi_OutDrBiasX + 80;
                            // The line moves to two thirds of the way down the RC unit box, and
                            // pi_ey follows it. The slot-1 and option code below then start from
                            // this y.
                            pi_by = g_RCUnit[0, pi_idx].Location.Y + (2 * g_RCUnit[0, pi_idx].Height / 3);
                            pi_ey = pi_by;
                            pi_ex = gi_BiasX + gi_Pwidth - g_RCUnit[0, pi_idx].Width;
                            _g.DrawLine(p_pen, pi_bx, pi_by, pi_ex, pi_ey);

                            line_Param[1] = 0;
                            DXF_Wiring(pi_bx, pi_by, pi_ex, pi_ey, line_Param, "5");

                            string s_Ment = STC_GLB.mgo_Dba.Get_Language((int)enm_language.lgUPmotor);
                            RCsize = _g.MeasureString(s_Ment, g_fntX);
                            // The label is right-aligned 20 px before the end of the line and sits
                            // 2 px above it. For example, with pi_ex 500 and a measured width of
                            // 60, the text starts at x 420.
                            int pi_tx = pi_ex - (int)RCsize.Width - 20;
                            int pi_ty = pi_ey - (int)RCsize.Height - 2;

                            _g.DrawString(s_Ment, g_fntX, g_Brush, pi_tx, pi_ty);
                            int[] param = { 0, 0, 0, 0 };
                            DXF_MLTEXT(s_Ment, g_fntX, g_Brush, pi_tx, pi_ty, param);
                        }
                        else if (g_RCUnit[0, pi_idx].LineNos > 0)
                        {
                            // A horizontal run to pi_ex, then a vertical drop at pi_ex to the RC
                            // unit's Location.Y. Nothing is drawn when LineNos is 0.
                            _g.DrawLine(p_pen, pi_bx, pi_by, pi_ex, pi_ey);
                            line_Param[1] = 0;
                            DXF_Wiring(pi_bx, pi_by, pi_ex, pi_ey, line_Param, "5");

                            int pi_ay = g_RCUnit[0, pi_idx].Location.Y;
                            _g.DrawLine(p_pen, pi_ex, pi_ey, pi_ex, pi_ay);
                            line_Param[1] = 2;
                            DXF_Wiring(pi_ex, pi_ey, pi_ex, pi_ay, line_Param, "5");
                        }
                    }
                    else
                    {
                        if (g_RCUnit[0, pi_idx].LineNos > 0)
                        {
                            _g.DrawLine(p_pen, pi_bx, pi_by, pi_ex, pi_ey);
                            line_Param[1] = 0;
                            DXF_Wiring(pi_bx, pi_by, pi_ex, pi_ey, line_Param, "5");

                            int pi_ay = g_RCUnit[0, pi_idx].Location.Y;
                            _g.DrawLine(p_pen, pi_ex, pi_ey, pi_ex, pi_ay);
                            line_Param[1] = 2;
                            DXF_Wiring(pi_ex, pi_ey, pi_ex, pi_ay, line_Param, "5");
                        }
                    }
                }
            }

            // The second controller reuses pi_bx, pi_by and pi_ey from the first-slot branch, so
            // for outdoor-type units it continues the line from the outdoor unit.
            if (g_IndrUnit[pi_idx].RcType[1] != 0)
            {
                // Slot 1 sits further right by gi_xRCBtween. Its drop uses the same start point as
                // slot 0, so both wires share one horizontal row.
                pi_ex = gi_BiasX + gi_Pwidth + gi_xRCBtween + i_xBtween;
                bool lb_DrawRC = true;

                if (Utils._Series == enm_Series.SN.ToString())
                {
                    if (g_RCUnit[1, pi_idx].RCType == 0)
                    {
                        lb_DrawRC = false;
                    }
                }

                if (lb_DrawRC == true)
                {
                    if (g_RCUnit[1, pi_idx].LineNos > 0)
                    {
                        _g.DrawLine(p_pen, pi_bx, pi_by, pi_ex, pi_ey);
                        line_Param[1] = 0;
                        DXF_Wiring(pi_bx, pi_by, pi_ex, pi_ey, line_Param, "5");

                        int pi_ay = g_RCUnit[1, pi_idx].Location.Y;
                        _g.DrawLine(p_pen, pi_ex, pi_ey, pi_ex, pi_ay);
                        line_Param[1] = 2;
                        DXF_Wiring(pi_ex, pi_ey, pi_ex, pi_ay, line_Param, "5");
                    }
                }
            }

            // Option wiring starts again at the indoor unit's edge but keeps pi_ey, which is the
            // outdoor-adjusted y when that branch ran.
            pi_bx = gi_BiasX + gi_BiasIndrX + g_IndrUnit[pi_idx].Width;
            pi_by = pi_ey;

            int iOpt_Count = 0;
            // A guard for an empty outer list. g_OptionUnits[pi_idx] itself is still indexed once
            // the list has entries.
            if (g_OptionUnits.Count > 0)
            {
                iOpt_Count = g_OptionUnits[pi_idx].Count;
            }

            bool isOnlyOneExist = false;
            bool isExp = false;
            int expIdx = 0;
            int onlyOneCnt = 0;

            if (iOpt_Count > 0)
            {
                // n holds the starting count, so decrementing iOpt_Count inside the loop does not
                // shorten the scan.
                for (int i = 0, n = iOpt_Count; i < n; i++)
                {
                    if (g_OptionUnits[pi_idx][i].LineNo == -1)
                    {
                        enm_R32Safe ers = DA.get_R32OptionKind(STC_GLB.Cnvrt_int(0, g_OptionUnits[pi_idx][i].Optn_Kind.ToString()));
                        // Only the last ExpKit entry found is kept in expIdx. Every LineNo -1
                        // entry, kit or not, is moved from the wired count to onlyOneCnt.
                        if ( ers == enm_R32Safe.ExpKit)
                        {
                            isExp = true;
                            expIdx = i;
                        }
                        isOnlyOneExist = true;
                        iOpt_Count--;
                        onlyOneCnt++;
                    }
                }
                // The wired runs use the first iOpt_Count entries, and the only-one loop uses the
                // last onlyOneCnt entries, so this indexing expects the LineNo -1 entries at the
                // end of the list.
                if (iOpt_Count > 0)
                {
                    // Example: with 4 options, the last of which has LineNo -1, iOpt_Count is 3
                    // and the bus reaches option[2].X + 20.
                    pi_ex = g_OptionUnits[pi_idx][iOpt_Count - 1].Location.X + i_xBtween;
                    _g.DrawLine(p_pen, pi_bx, pi_by, pi_ex, pi_by); /* 가로선 */

                    line_Param[1] = 0;
                    DXF_Wiring(pi_bx, pi_by, pi_ex, pi_by, line_Param, "5");

                    for (int i = 0; i < iOpt_Count; i++)
                    {
                        // Options with LineNo 0 or below get no drop, but the bus still passes
                        // them.
                        if (g_OptionUnits[pi_idx][i].LineNo > 0)
                        {
                            int pi_ay = g_OptionUnits[pi_idx][i].Location.Y;
                            pi_ex = g_OptionUnits[pi_idx][i].Location.X + i_xBtween;
                            _g.DrawLine(p_pen, pi_ex, pi_by, pi_ex, pi_ay);
                            line_Param[1] = 2;
                            DXF_Wiring(pi_ex, pi_by, pi_ex, pi_ay, line_Param, "5");
                        }
                    }
                }

                int i_expBias = 0;
                // When gi_HrFlag is 1, every only-one line and its label move up by 5 px.
                if (gi_HrFlag == 1)
                {
                    i_expBias = 5;
                }

                if (isOnlyOneExist)
                {
                    // This is a reference comparison: a caller passing Redepen[1] keeps red, and
                    // any other pen becomes Graypen[1].
                    Pen only_p = p_pen;

                    if (only_p != Redepen[1])
                    {
                        only_p = Graypen[1];
                    }

                    string s_DashColor = "8";

                    // i counts down, so index Count - i runs from the first only-one entry to the
                    // last.
                    for (int i = onlyOneCnt; i > 0; i--)
                    {
                        pi_bx = gi_BiasX + gi_BiasIndrX + g_IndrUnit[pi_idx].Width;
                        if (Utils._Series == enm_Series.SN.ToString())
                        {
                            if (STC_GLB.Cnvrt_int(0, dtViwIndoor[0]["INDR_Type"].ToString()) == (int)enm_indrtype.OutDr)
                            {
                                // The SN outdoor layout starts these lines at gi_OutDrBiasX + 80
                                // and puts a label right-aligned to the option's left X, 2 px
                                // below the first only-one line's y.
                                pi_bx = gi_OutDrBiasX + 80;
                                string s_Meg = STC_GLB.mgo_Dba.Get_Language((int)enm_language.lgBranchS);
                                RCsize = _g.MeasureString(s_Meg, g_fntX);
                                int pi_tx = g_OptionUnits[pi_idx][g_OptionUnits[pi_idx].Count - i].Location.X - (int)RCsize.Width;
                                int pi_ty = gi_BiasY + gi_PHeight * (pi_idx + 1) - gi_RCBiasY - 1 - i_expBias + 2;
                                _g.DrawString(s_Meg, g_fntX, g_Brush, pi_tx, pi_ty);

                                int[] param = { 0, 0, 0, 0 };
                                DXF_MLTEXT(s_Meg, g_fntX, g_Brush, pi_tx, pi_ty, param);
                            }
                        }

                        // The first line sits 5 px above the later ones, which all share one y.
                        // Example: with gi_BiasY 10, gi_PHeight 100, pi_idx 0, gi_RCBiasY 20 and
                        // no bias, the first is at y 89 and the rest at y 94.
                        if (i == onlyOneCnt)
                        {
                            pi_by = gi_BiasY + gi_PHeight * (pi_idx + 1) - gi_RCBiasY - 1 - i_expBias;
                            line_Param[3] = 0;
                        }
                        else
                        {
                            pi_by = gi_BiasY + gi_PHeight * (pi_idx + 1) - gi_RCBiasY + 4 - i_expBias;
                            line_Param[3] = 1;
                        }

                        pi_ex = g_OptionUnits[pi_idx][g_OptionUnits[pi_idx].Count - i].Location.X + i_xBtween;
                        _g.DrawLine(only_p, pi_bx, pi_by, pi_ex, pi_by); /* 가로선 */

                        line_Param[1] = 1;
                        DXF_DashColorLine(pi_bx, pi_by, pi_ex, pi_by, line_Param, s_DashColor);

                        // The drop ends at this entry's Location.Y plus the Height of the list's
                        // last entry.
                        int pi_ay = g_OptionUnits[pi_idx][g_OptionUnits[pi_idx].Count - i].Location.Y + g_OptionUnits[pi_idx][g_OptionUnits[pi_idx].Count - 1].Height;
                        _g.DrawLine(only_p, pi_ex, pi_by, pi_ex, pi_ay);
                        line_Param[1] = 3;
                        DXF_DashColorLine(pi_ex, pi_by, pi_ex, pi_ay, line_Param, s_DashColor);
                    }
                }

                // From 50 px right of the kit's bottom-left corner, the marker draws 15 px down,
                // places the label, then draws 50 px right solid and another 50 px dashed.
                if (isExp)
                {
                    int[] param = { 2, 0, pi_idx, 0 };
                    // draw_lineB overwrites index 1 of the array it gets, so the text uses param,
                    // which stays unchanged, while the lines use param2.
                    int[] param2 = { 2, 0, pi_idx, 0 };
                    Point Epx = new Point(g_OptionUnits[pi_idx][expIdx].Location.X + 50, g_OptionUnits[pi_idx][expIdx].Location.Y + g_OptionUnits[pi_idx][expIdx].Height);
                    // draw_lineB returns the segment's end point, so each call continues from
                    // where the previous one stopped.
                    Epx = draw_lineB(_g, Epx, 0, 15, Blackpen[1], param2, 3);

                    string s_Meg1 = STC_GLB.mgo_Dba.Get_Language((int)enm_language.lgExps);
                    _g.DrawString(s_Meg1, g_fntX, g_BlackBrush, Epx);
                    DXF_MLTEXT(s_Meg1, g_fntX, g_BlackBrush, Epx.X, Epx.Y, param);
                    Epx = draw_lineB(_g, Epx, 50, 0, Blackpen[1], param2, 1);
                    Epx = draw_lineB(_g, Epx, 50, 0, dashBlack, param2, 1);
                }
            }

            // A 10x10 green square at the saved (x, y) marks a unit with a press sensor kit, only
            // when gb_PSSneed is set.
            if (gb_PSSneed)
            {
                if (DA.IsThere_PressSensorKit(g_IndrUnit[pi_idx].INDR_Index))
                {
                    _g.FillRectangle(Brushes.Green, new RectangleF(x, y, 10, 10));
                }
            }
        }

        /// <summary>
        /// Draws one segment from wp, offset by (pi_X, pi_Y), on the given Graphics and as a DXF
        /// dashed line with color "0", and returns the end point for chaining. pi_way goes into
        /// pi_param[1].
        /// </summary>
        private Point draw_lineB(Graphics _g, Point wp, int pi_X, int pi_Y, Pen _p, int[] pi_param, int pi_way)
        {
            // If the surface is null or its type differs, or pi_param has fewer than 4 entries, it
            // draws nothing and returns wp unchanged, so a chain of calls stays at the same point.
            if (_g == null || _g.GetType() != typeof(Graphics) || pi_param.Length < 4) return wp;

            if (_p == null || _p.GetType() != typeof(Pen))
            {
                // A null pen, or one whose runtime type is not Pen, is replaced with a 2 px black
                // pen.
                _p = new Pen(Color.Black, 2f);
            }

            Point dp = new Point(wp.X + pi_X, wp.Y + pi_Y);

            _g.DrawLine(_p, wp, dp);
            // This writes into the caller's array.
            pi_param[1] = pi_way;
            DXF_DashColorLine(wp.X, wp.Y, dp.X, dp.Y, pi_param, "0");

            return dp;
        }

        /// <summary>
        /// The ML-layout version. RC wires are drawn only for units off the network, and the slot-0
        /// horizontal turns red when the unit's RC mix breaks a rule. The option wires are drawn in
        /// both cases.
        /// </summary>
        public void draw_eachRCWire_ML(int pi_idx, Pen p_pen)
        {
            bool lb_OnNetwork = g_IndrUnit[pi_idx].NetW_Index > 0;

            int[] line_Param = new int[4] { 2, 0, pi_idx, 0 };
            int i_xBtween = 20;
            int pi_bx = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth; /* 배관 출발점 X 위치 */
            int pi_ex = pi_bx + gi_RCBiasX; /* 가로선 X */
            // Calc_LowerRCLocation shifts the turn point, and pi_exx adds the 20 px offset where
            // the drop is drawn.
            pi_ex = pi_ex + Calc_LowerRCLocation();
            int pi_exx = pi_ex + i_xBtween;
            // The row y is half the slot-0 RC unit's height, less 2, below the top of row pi_idx.
            int pi_by = gi_BiasY + gi_PHeight * pi_idx + g_RCUnit[0, pi_idx].Height / 2 - 2;
            int pi_ey = pi_by;

            Pen hL_P;

            if (!lb_OnNetwork)
            {
                if (g_IndrUnit[pi_idx].RcType[0] != 0)
                {
                    int idx = 0, cnt = 0, only1Cnt = 0, only1Wnt = 0, only2Cnt = 0, only3Cnt = 0;
                    // By position, idx receives the wired RC count, cnt the Only_One 1 or 3 count,
                    // only1Cnt the wired Only_One 1 or 3 count, only1Wnt the Only_One 2 count,
                    // only2Cnt the Only_One 3 count, and only3Cnt the DesignRC value.
                    get_onlyRCGrRCNos(pi_idx, out idx, out cnt, out only1Cnt, out only1Wnt, out only2Cnt, out only3Cnt);

                    // -1495 is set when more than one Only_One 1 or 3 RC is present, or when one
                    // is present beside a wired RC that is not one of them. -1496 is set when more
                    // than one Only_One 2 RC is present.
                    if (cnt > 1)
                    {
                        hL_P = Redepen[1];
                        gi_WrngErr = -1495;
                    }
                    else if (cnt == 1 && idx - only1Cnt > 0)
                    {
                        hL_P = Redepen[1];
                        gi_WrngErr = -1495;
                    }
                    else if (only1Wnt > 1)
                    {
                        hL_P = Redepen[1];
                        gi_WrngErr = -1496;
                    }
                    else
                    {
                        hL_P = p_pen;
                    }

                    // Only the horizontal carries the warning pen. The drop to the RC unit's Top
                    // always uses p_pen.
                    if (g_RCUnit[0, pi_idx].LineNos > 0)
                    {
                        _g.DrawLine(hL_P, pi_bx, pi_ey, pi_exx, pi_ey);  /* 가로선 */
                        line_Param[1] = 0;
                        DXF_Wiring(pi_bx, pi_ey, pi_exx, pi_ey, line_Param, "5");
                        int pi_ay = g_RCUnit[0, pi_idx].Top;

                        _g.DrawLine(p_pen, pi_exx, pi_ey, pi_exx, pi_ay);
                        line_Param[1] = 2;
                        DXF_Wiring(pi_exx, pi_ey, pi_exx, pi_ay, line_Param, "5");
                    }
                }
                else
                {
                    // A missing slot-0 RC sets -611 unless the ML flag is DuctBelow or ERVAbove,
                    // gb_NoRc_Permit is set, or the unit has an RC group.
                    if (gi_SmlMLFlag != (int)enm_mlF.DuctBelow && gi_SmlMLFlag != (int)enm_mlF.ERVAbove
                    && !gb_NoRc_Permit && g_IndrUnit[pi_idx].NetW_Index == 0 && g_IndrUnit[pi_idx].RCGr == 0)
                    {
                        gi_WrngErr = -611;
                    }
                }

                if (g_IndrUnit[pi_idx].RcType[1] != 0)
                {
                    hL_P = p_pen;

                    // gi_WrngErr is a shared field, so a -1495 or -1496 left by an earlier call
                    // also turns this slot red.
                    if (gi_WrngErr == -1495 || gi_WrngErr == -1496)
                    {
                        hL_P = Redepen[1];
                    }

                    // Slot 1 is placed past pi_exx, which already includes the 20 px offset, by
                    // the slot-1 width plus gi_xRCBtween.
                    pi_exx = pi_exx + g_RCUnit[1, pi_idx].Width + gi_xRCBtween;

                    if (g_RCUnit[1, pi_idx].LineNos > 0)
                    {
                        _g.DrawLine(hL_P, pi_bx, pi_by, pi_exx, pi_ey); /* 가로선 */

                        line_Param[1] = 0;
                        DXF_Wiring(pi_bx, pi_by, pi_exx, pi_ey, line_Param, "5");

                        int pi_ay = g_RCUnit[1, pi_idx].Top;
                        _g.DrawLine(p_pen, pi_exx, pi_ey, pi_exx, pi_ay);
                        line_Param[1] = 2;
                        DXF_Wiring(pi_exx, pi_ey, pi_exx, pi_ay, line_Param, "5");
                    }
                }
            }

            pi_bx = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth;
            pi_by = pi_ey;

            int apend_Option_Nos = g_OptionUnits[pi_idx].Count;

            bool isOnlyOneExist = false;
            int onlyOneCnt = 0;

            if (apend_Option_Nos > 0)
            {
                // i holds the starting count, so decrementing apend_Option_Nos does not shorten
                // the scan.
                for (int i = apend_Option_Nos, j = 0; j < i; j++)
                {
                    if (g_OptionUnits[pi_idx][j].LineNo == -1)
                    {
                        isOnlyOneExist = true;
                        apend_Option_Nos--;
                        onlyOneCnt++;
                    }
                }

                if (apend_Option_Nos > 0)
                {
                    pi_exx = g_OptionUnits[pi_idx][apend_Option_Nos - 1].Location.X + i_xBtween;
                    _g.DrawLine(p_pen, pi_bx, pi_by, pi_exx, pi_by); /* 가로선 */

                    line_Param[1] = 0;
                    DXF_Wiring(pi_bx, pi_by, pi_exx, pi_by, line_Param, "5");

                    for (int j = 0; j < apend_Option_Nos; j++)
                    {
                        if (g_OptionUnits[pi_idx][j].LineNo > 0)
                        {
                            // Every drop ends at the first option's Top, so all options on the row
                            // are drawn to one height.
                            int pi_ay = g_OptionUnits[pi_idx][0].Top;
                            int pi_cx = g_OptionUnits[pi_idx][j].Location.X + i_xBtween;
                            _g.DrawLine(p_pen, pi_cx, pi_by, pi_cx, pi_ay);
                            line_Param[1] = 2;
                            DXF_Wiring(pi_cx, pi_by, pi_cx, pi_ay, line_Param, "5");
                        }
                    }
                }

                if (isOnlyOneExist)
                {
                    Pen only_p = p_pen;

                    // Keeps red only when the caller passed Redepen[1] itself; any other pen
                    // becomes Graypen[1].
                    if (only_p != Redepen[1])
                    {
                        only_p = Graypen[1];
                    }

                    string s_DashColor = "8";

                    for (int i = onlyOneCnt; i > 0; i--)
                    {
                        pi_bx = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth;

                        // The first only-one line sits 5 px above the later ones. Here the offset
                        // comes from gi_LnBiasY instead of gi_RCBiasY.
                        if (i == onlyOneCnt)
                        {
                            pi_by = gi_BiasY + gi_PHeight * (pi_idx + 1) - gi_LnBiasY * 2 - 1;
                        }
                        else
                        {
                            pi_by = gi_BiasY + gi_PHeight * (pi_idx + 1) - gi_LnBiasY * 2 + 4;
                        }

                        pi_ex = g_OptionUnits[pi_idx][g_OptionUnits[pi_idx].Count - i].Location.X + i_xBtween;
                        _g.DrawLine(only_p, pi_bx, pi_by, pi_ex, pi_by); /* 가로선 */

                        line_Param[1] = 1;
                        DXF_DashColorLine(pi_bx, pi_by, pi_ex, pi_by, line_Param, s_DashColor);

                        // Each dashed drop ends at the first option's Bottom.
                        int pi_ay = g_OptionUnits[pi_idx][0].Bottom;
                        _g.DrawLine(only_p, pi_ex, pi_by, pi_ex, pi_ay);
                        line_Param[1] = 3;
                        DXF_DashColorLine(pi_ex, pi_by, pi_ex, pi_ay, line_Param, s_DashColor);
                    }
                }
            }
        }

        /// <summary>
        /// Paints three segments in Whitepen[2]: a horizontal at the RC row, a drop at pi_ex - 20
        /// with the slot-0 RC height, and a bottom run back to pi_ex. Its pi_ex subtracts
        /// gi_RCBiasX, unlike draw_eachRCWire.
        /// </summary>
        public void Erase_eachRCWire(int pi_idx)
        {
            Pen p_bgcl = Whitepen[2];
            int pi_bx = gi_BiasX + gi_BiasIndrX + g_IndrUnit[pi_idx].Width;
            int pi_ex = gi_BiasX + gi_Pwidth - gi_RCBiasX - g_RCUnit[0, pi_idx].Width;
            int pi_by = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY;
            int pi_ey = pi_by;

            _g.DrawLine(p_bgcl, pi_bx, pi_by, pi_ex, pi_ey);

            pi_bx = pi_ex - 20;
            pi_ey = pi_by + g_RCUnit[0, pi_idx].Height;
            _g.DrawLine(p_bgcl, pi_bx, pi_by, pi_bx, pi_ey);
            pi_by = pi_ey;
            _g.DrawLine(p_bgcl, pi_bx, pi_ey, pi_ex, pi_ey);
        }

        /// <summary>
        /// Returns the number of filled RC slots across every unit in group pi_RCGr. The out values
        /// tally master-table flags for those slots, and pi_diff switches on WiFi adapter counting.
        /// </summary>
        private int get_RCGrRCNos(int pi_RCGr, out int pi_WiredRCGrNos, out int pi_noGrRcNos, out int pi_onlyRcNos, out int pi_onlyWdRcNos, out int pi_only2RcNos, out int pi_only3RcNos, out int pi_WifiNos, int pi_diff, out int pi_DesignRC)
        {
            int ir = 0;
            pi_WiredRCGrNos = 0;
            pi_noGrRcNos = 0;
            pi_onlyRcNos = 0;
            pi_onlyWdRcNos = 0;
            pi_only2RcNos = 0;
            pi_only3RcNos = 0;
            pi_WifiNos = 0;
            pi_DesignRC = 0;

            // A group of 0 or below returns 0 with every out value at 0.
            if (pi_RCGr > 0)
            {
                // The loop bound is the dtViwIndoor count, and the same index is used into
                // g_IndrUnit.
                for (int i = 0; i < dtViwIndoor.Count; i++)
                {
                    if (g_IndrUnit[i].RCGr == pi_RCGr)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            if (g_IndrUnit[i].RcType[j] > 0)
                            {
                                ir = ir + 1;
                                // A type with no master row still counts in the return value but
                                // adds to no tally.
                                DataTable rcdt = STC_GLB.mgo_Dba.Get_M_RCType(g_IndrUnit[i].RcType[j]);
                                if (rcdt.Rows.Count > 0)
                                {
                                    int li_LineNos = STC_GLB.Cnvrt_int(0, rcdt.Rows[0]["LineNos"].ToString());
                                    if (li_LineNos > 0)
                                    {
                                        pi_WiredRCGrNos = pi_WiredRCGrNos + 1;
                                    }

                                    if (STC_GLB.Cnvrt_int(0, rcdt.Rows[0]["no_Group"].ToString()) == 1)
                                    {
                                        pi_noGrRcNos = pi_noGrRcNos + 1;
                                    }

                                    int li_OnlyOne = STC_GLB.Cnvrt_int(0, rcdt.Rows[0]["Only_One"].ToString());
                                    // Only_One 1 and 3 both count as only-one, and 3 is also
                                    // counted on its own. Example: types with flags 1, 3 and 2
                                    // give only 2, only3 1 and only2 1.
                                    if (li_OnlyOne == 1 || li_OnlyOne == 3)
                                    {
                                        pi_onlyRcNos = pi_onlyRcNos + 1;

                                        if (li_LineNos > 0)
                                        {
                                            pi_onlyWdRcNos = pi_onlyWdRcNos + 1;
                                        }

                                        if (li_OnlyOne == 3)
                                        {
                                            pi_only3RcNos = pi_only3RcNos + 1;
                                        }
                                    }
                                    else if (li_OnlyOne == 2)
                                    {
                                        pi_only2RcNos = pi_only2RcNos + 1;
                                    }

                                    // The last slot with DesignRC above 0 wins. Its RCName_F, or
                                    // RCName_G for the General brand, goes into the shared
                                    // gs_DsgnRCName.
                                    int li_DesignRC = STC_GLB.Cnvrt_int(0, rcdt.Rows[0]["DesignRC"].ToString());
                                    if (li_DesignRC > 0)
                                    {
                                        pi_DesignRC = li_DesignRC;
                                        gs_DsgnRCName = rcdt.Rows[0]["RCName_F"].ToString();

                                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_CompanyBrand.Gerneral)
                                        {
                                            gs_DsgnRCName = rcdt.Rows[0]["RCName_G"].ToString();
                                        }
                                    }
                                }
                            }
                        }

                        // WiFi adapters are summed per unit. gs_WifiADPName keeps the name from
                        // the last unit that had any.
                        if (pi_diff != 0)
                        {
                            int pi_onlyOne = 1;
                            int wifi_Optn = 0;

                            int wifiNos = CM.Get_Option_WiFiADP_Nos(STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index), pi_onlyOne, gdt_IndrOptn, out wifi_Optn);

                            if (wifiNos > 0)
                            {
                                pi_WifiNos = pi_WifiNos + wifiNos;
                                gs_WifiADPName = CM.Get_WiadapterName(gdt_IndrOptn, g_IndrUnit[i].INDR_Index, wifi_Optn);
                            }
                        }
                    }
                }
            }
            return ir;
        }

        /// <summary>
        /// Sums WiredOptionNos over the gdt_IndoorRcLine rows for one unit when pi_RCGr is 0, or
        /// for the whole group otherwise. It returns 0 if the table is null.
        /// </summary>
        private int get_WiredOptionGrRCNos(int pi_Idx, int pi_RCGr, out int pi_RCGr_LineNos)
        {
            int i_WiredOptionNos = 0;
            pi_RCGr_LineNos = 0;

            if (gdt_IndoorRcLine != null)
            {
                DataRow[] tmpRow;
                if (pi_RCGr == 0)
                {
                    tmpRow = gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", pi_Idx));
                }
                else
                {
                    tmpRow = gdt_IndoorRcLine.Select(string.Format("RCGrNo = {0}", pi_RCGr));
                }

                for (int i = 0; i < tmpRow.Length; i++)
                {
                    i_WiredOptionNos = i_WiredOptionNos + STC_GLB.Cnvrt_int(0, tmpRow[i]["WiredOptionNos"].ToString());

                    int li_GrLineNos = STC_GLB.Cnvrt_int(0, tmpRow[i]["RCGr_LineNos"].ToString());
                    // pi_RCGr_LineNos takes the last positive RCGr_LineNos among the rows and
                    // stays 0 if there is none.
                    if (li_GrLineNos > 0)
                    {
                        pi_RCGr_LineNos = li_GrLineNos;
                    }
                }
            }
            return i_WiredOptionNos;
        }

        /// <summary>
        /// The single-unit form of get_RCGrRCNos: it reads both RC slots of unit pi_Idx, with the
        /// same flag rules and the same gs_DsgnRCName update, but skips the no_Group and WiFi
        /// tallies.
        /// </summary>
        private int get_onlyRCGrRCNos(int pi_Idx, out int pi_WiredRCGrNos, out int pi_onlyRcNos, out int pi_onlyWdRcNos, out int pi_only2RcNos, out int pi_only3RcNos, out int pi_DesignRC)
        {
            int ir = 0;
            pi_WiredRCGrNos = 0;
            pi_onlyRcNos = 0;
            pi_onlyWdRcNos = 0;
            pi_only2RcNos = 0;
            pi_only3RcNos = 0;
            pi_DesignRC = 0;

            for (int i = 0; i < 2; i++)
            {
                if (g_IndrUnit[pi_Idx].RcType[i] > 0)
                {
                    ir = ir + 1;
                    DataTable rcdt = STC_GLB.mgo_Dba.Get_M_RCType(g_IndrUnit[pi_Idx].RcType[i]);
                    if (rcdt.Rows.Count > 0)
                    {
                        int li_LineNos = STC_GLB.Cnvrt_int(0, rcdt.Rows[0]["LineNos"].ToString());
                        if (li_LineNos > 0)
                        {
                            pi_WiredRCGrNos = pi_WiredRCGrNos + 1;
                        }

                        int li_OnlyOne = STC_GLB.Cnvrt_int(0, rcdt.Rows[0]["Only_One"].ToString());
                        if (li_OnlyOne == 1 || li_OnlyOne == 3)
                        {
                            pi_onlyRcNos = pi_onlyRcNos + 1;

                            if (li_LineNos > 0)
                            {
                                pi_onlyWdRcNos = pi_onlyWdRcNos + 1;
                            }

                            if (li_OnlyOne == 3)
                            {
                                pi_only3RcNos = pi_only3RcNos + 1;
                            }
                        }
                        else if (li_OnlyOne == 2)
                        {
                            pi_only2RcNos = pi_only2RcNos + 1;
                        }

                        int li_DesignRC = STC_GLB.Cnvrt_int(0, rcdt.Rows[0]["DesignRC"].ToString());
                        if (li_DesignRC > 0)
                        {
                            pi_DesignRC = li_DesignRC;
                            gs_DsgnRCName = rcdt.Rows[0]["RCName_F"].ToString();

                            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_CompanyBrand.Gerneral)
                            {
                                gs_DsgnRCName = rcdt.Rows[0]["RCName_G"].ToString();
                            }
                        }
                    }
                }
            }
            return ir;
        }

        /// <summary>
        /// Totals the Nos column of unit pi_Idx's option rows whose kind has Only_One exactly 1.
        /// Kinds of 0 or below, and kinds with no master row, are skipped.
        /// </summary>
        private int Get_Option_OnlyOne_Nos(int pi_Idx)
        {
            int ir = 0;

            if (gdt_IndrOptn != null)
            {
                DataRow[] tmpRow = gdt_IndrOptn.Select(string.Format("INDR_Index = {0}", pi_Idx));

                for (int i = 0; i < tmpRow.Length; i++)
                {
                    int li_OptnKind = STC_GLB.Cnvrt_int(0, tmpRow[i]["Optn_Kind"].ToString());
                    if (li_OptnKind > 0)
                    {
                        DataTable opdt = STC_GLB.mgo_Dba.Get_M_OptionKind(li_OptnKind.ToString());

                        if (opdt.Rows.Count > 0)
                        {
                            int li_OnlyOne = STC_GLB.Cnvrt_int(0, opdt.Rows[0]["Only_One"].ToString());
                            if (li_OnlyOne == 1)
                            {
                                ir = ir + STC_GLB.Cnvrt_int(0, tmpRow[i]["Nos"].ToString());
                            }
                        }
                    }
                }
            }
            return ir;
        }

        /// <summary>
        /// Checks only the first unit in the group, in dtViwIndoor order, through
        /// Is_RCGr_MultipleKind_Dttbl. An empty group or a group of 0 or below returns false with
        /// pi_RC_LineNos 0.
        /// </summary>
        private bool Is_RCGr_MultipleKind(int pi_RCGr, out int pi_RC_LineNos)
        {
            pi_RC_LineNos = 0;
            bool ir = false;

            if (pi_RCGr > 0)
            {
                for (int i = 0; i < dtViwIndoor.Count; i++)
                {
                    if (g_IndrUnit[i].RCGr == pi_RCGr)
                    {
                        ir = Is_RCGr_MultipleKind_Dttbl(i, out pi_RC_LineNos);
                        break;
                    }
                }
            }
            return ir;
        }

        /// <summary>
        /// True as soon as any unit in the group has a press sensor kit. False for a group of 0 or
        /// below.
        /// </summary>
        private bool IsExist_PressSensorKit_SameGr(int pi_RCGr)
        {
            bool ir = false;

            if (pi_RCGr > 0)
            {
                for (int i = 0; i < dtViwIndoor.Count; i++)
                {
                    if (g_IndrUnit[i].RCGr == pi_RCGr)
                    {
                        if (DA.IsThere_PressSensorKit(g_IndrUnit[i].INDR_Index))
                        {
                            ir = true;
                            break;
                        }
                    }
                }
            }
            return ir;
        }

        /// <summary>
        /// Reads the first gdt_IndoorRcLine row whose CnectOrder is pi_Idx + 1 (1-based), returns
        /// its RCGr_LineNos, and reports true when that value is negative.
        /// </summary>
        private bool Is_RCGr_MultipleKind_Dttbl(int pi_Idx, out int pi_RC_LineNos)
        {
            pi_RC_LineNos = 0;
            bool ir = false;

            DataRow[] rows = gdt_IndoorRcLine.Select(string.Format("CnectOrder = {0}", pi_Idx + 1));
            if (rows.Length != 0)
            {
                pi_RC_LineNos = STC_GLB.Cnvrt_int(0, rows[0]["RCGr_LineNos"].ToString());

                if (STC_GLB.Cnvrt_int(0, rows[0]["RCGr_LineNos"].ToString()) < 0)
                {
                    ir = true;
                }
            }
            return ir;
        }

        /// <summary>
        /// Collects the group's RBMultiInfo values, adding one whenever it differs from the last
        /// value added, then returns true if any unit outside the group shares one of them.
        /// </summary>
        private bool Is_RCGr_Connect_DifferentMultipleRb(int pi_RCGr)
        {
            bool ir = false;
            int rbmI = 0;
            List<int> miAt = new List<int>();
            bool diffR = false;

            if (pi_RCGr > 0)
            {
                for (int i = 0; i < dtViwIndoor.Count; i++)
                {
                    if (g_IndrUnit[i].RCGr == pi_RCGr)
                    {
                        // ir only marks that the first member has been seen. The result is diffR.
                        if (!ir)
                        {
                            rbmI = g_RbUnit[i].RBMultiInfo;
                            miAt.Add(rbmI);
                            ir = true;
                        }
                        else
                        {
                            if (rbmI != g_RbUnit[i].RBMultiInfo)
                            {
                                rbmI = g_RbUnit[i].RBMultiInfo;
                                miAt.Add(rbmI);
                            }
                        }
                    }
                }

                // Stops at the first match. Example: if group 2 holds values 3 and 4 and a unit in
                // group 5 has 4, the result is true.
                for (int i = 0; i < miAt.Count; i++)
                {
                    for (int j = 0; j < dtViwIndoor.Count; j++)
                    {
                        if (g_RbUnit[j].RBMultiInfo == miAt[i] && g_IndrUnit[j].RCGr != pi_RCGr)
                        {
                            diffR = true;
                            break;
                        }
                    }
                    if (diffR)
                    {
                        break;
                    }
                }
            }
            return diffR;
        }

        /// <summary>
        /// Folds every INDR_Type below ERV to 0, then returns true only when the group has members
        /// and all of them fold to the same value. An empty group, or a difference anywhere,
        /// returns false.
        /// </summary>
        private bool Is_Mixed_OAU(int pi_RCGr)
        {
            bool ir = false;
            int oldValue = -1;

            if (pi_RCGr > 0)
            {
                for (int i = 0; i < dtViwIndoor.Count; i++)
                {
                    if (g_IndrUnit[i].RCGr == pi_RCGr)
                    {
                        if (!ir)
                        {
                            oldValue = STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString());
                            // Example: types 1 and 2 (both below ERV) both become 0 and count as
                            // equal, while an ERV unit beside them makes the result false.
                            if (oldValue < (int)enm_indrtype.ERV)
                            {
                                oldValue = 0;
                            }
                            ir = true;
                        }
                        else
                        {
                            int currValue = STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString());
                            if (currValue < (int)enm_indrtype.ERV)
                            {
                                currValue = 0;
                            }
                            if (oldValue != currValue)
                            {
                                ir = false;
                                break;
                            }
                        }
                    }
                }
            }
            return ir;
        }

        /// <summary>
        /// Walks the group's units in order and counts distinct RB runs in pi_RbNos. It returns
        /// true with pi_Err -1 when a change of RBMultiInfo involves -1, or -2 when it involves 0.
        /// A later error overwrites an earlier one, and pi_FstIdx stays -99 if the group is empty.
        /// </summary>
        private bool Is_SeveralRbMixtured(int pi_RCGr, out int pi_Err, out int pi_RbNos, out int pi_FstIdx)
        {
            pi_FstIdx = -99;
            pi_Err = 0;
            bool ir = false;
            int rbCnt = 0;
            int multiInfo = -1;

            if (pi_RCGr > 0)
            {
                for (int i = 0; i < dtViwIndoor.Count; i++)
                {
                    if (g_IndrUnit[i].RCGr == pi_RCGr)
                    {
                        // The first member fixes pi_FstIdx and the reference value and starts the
                        // count at 1.
                        if (rbCnt == 0)
                        {
                            pi_FstIdx = i;
                            multiInfo = g_RbUnit[i].RBMultiInfo;
                            rbCnt++;
                        }
                        else
                        {
                            // Equal values add to the count only when they are 0 or below, so
                            // units sharing one positive index count once. Example: 3, 3, 5 gives
                            // a count of 2 and no error, while -1, -1 gives 2.
                            if (multiInfo == g_RbUnit[i].RBMultiInfo)
                                /* 첫 실내기와 현재 실내기의 MultiInfo가 같으면 */
                            {
                                if (multiInfo <= 0)
                                {
                                    rbCnt++;
                                }
                            }
                            else
                            {
                                // After an error the reference value is left as it was, so the
                                // next unit is still compared with it.
                                if (multiInfo == -1) /* 첫 실내기의 MultiInfo가 -1 이면 */
                                {
                                    pi_Err = -1;
                                    ir = true;
                                    continue;
                                }

                                if (g_RbUnit[i].RBMultiInfo == -1) /* 현재 실내기의 MultiInfo가 -1 이면 */
                                {
                                    pi_Err = -1;
                                    ir = true;
                                    continue;
                                }
                                if (multiInfo == 0 || g_RbUnit[i].RBMultiInfo == 0)
                                {
                                    pi_Err = -2;
                                    ir = true;
                                    continue;
                                }

                                // A valid change between two positive indexes moves the reference
                                // to the new value and counts one more run.
                                multiInfo = g_RbUnit[i].RBMultiInfo;
                                rbCnt++;
                            }
                        }
                    }
                }
            }
            pi_RbNos = rbCnt;
            return ir;
        }

        /// <summary>
        /// The first pass sets -1 for RBinfo 1 and numbers runs from each head with RBinfo 0 or 2
        /// to 4. The second pass, which needs every number from the first, resets any positive
        /// number used by only one unit to 0.
        /// </summary>
        private void Set_RbMultInfo()
        {
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].RBinfo == 1)
                {
                    g_RbUnit[i].RBMultiInfo = -1;
                }
                else if (g_RbUnit[i].RBinfo == 0 || (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4)) /* 혼합 연결된 구간 분할 */
                {
                    // Passes the unit's own index field, not the loop position.
                    Set_Rb4MultiIndex(g_RbUnit[i].index);  /* 혼합 연결 되었다면 배관 분리 인덱스 다시 계산 */
                }
            }

            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                // Example: if only unit 4 holds value 5, calc_SameRBMultiInfo returns 1 and the
                // value becomes 0.
                if (g_RbUnit[i].RBMultiInfo > 0 && calc_SameRBMultiInfo(g_RbUnit[i].RBMultiInfo) == 1) /* 혼합 연결된 구간 분할 단독이면 0 처리 */
                {
                    g_RbUnit[i].RBMultiInfo = 0;
                }
            }
        }

        /// <summary>
        /// Counts the units holding this RBMultiInfo. For a value of 0 or below it returns 0
        /// without scanning.
        /// </summary>
        private int calc_SameRBMultiInfo(int pi_RBMultiInfo)
        {
            int ir = 0;

            if (pi_RBMultiInfo > 0)
            {
                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    if (g_RbUnit[i].RBMultiInfo == pi_RBMultiInfo)
                    {
                        ir++;
                    }
                }
            }

            return ir;
        }

        /// <summary>
        /// Gives the head at pi_index the number pi_index + 1, then extends it over the following
        /// SameSmall units and stops at the first unit that is not SameSmall.
        /// </summary>
        private void Set_Rb4MultiIndex(int pi_index)
        {
            if (g_RbUnit[pi_index].RBinfo == 0 || (g_RbUnit[pi_index].RBinfo >= 2 && g_RbUnit[pi_index].RBinfo <= 4))
            {
                int plusNo = pi_index + 1;
                int tNzNo = 0;

                for (int i = pi_index; i < g_RbUnit.Length; i++)
                {
                    if (i == pi_index)
                    {
                        g_RbUnit[i].RBMultiInfo = plusNo;
                        tNzNo = g_RbUnit[i].NozzleNo;
                    }
                    else
                    {
                        // The run ends at the first unit that is not SameSmall, even if SameSmall
                        // units follow later.
                        if (g_RbUnit[i].RBinfo != (int)enm_chkedRb.SameSmall)
                        {
                            break;
                        }

                        if (g_RbUnit[pi_index].RBinfo == 0)
                        {
                            g_RbUnit[i].RBMultiInfo = plusNo;
                        }
                        else if (g_RbUnit[pi_index].RBinfo >= 2 && g_RbUnit[pi_index].RBinfo <= 4)
                        {
                            // For heads with RBinfo 2 to 4, a change of NozzleNo starts a new
                            // number i + 1. Example: a head at 2 with nozzle 1 gets 3, a SameSmall
                            // at 3 with nozzle 1 gets 3, and one at 4 with nozzle 2 gets 5.
                            if (tNzNo != g_RbUnit[i].NozzleNo)
                            {
                                plusNo = i + 1;
                                tNzNo = g_RbUnit[i].NozzleNo;
                            }
                            g_RbUnit[i].RBMultiInfo = plusNo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans the units of group pi_RcGr up to and including pi_idx and returns the last answer
        /// found, or -1 if none applies. If pi_idx is not in the group, the whole list is scanned.
        /// </summary>
        private int serch_Avl_justRb(int pi_idx, int pi_RcGr)
        {
            int ir = -1;
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                if (g_IndrUnit[i].RCGr == pi_RcGr)
                {
                    // A head RB (RBinfo 0 or 2 to 4) answers with its own index. For RBinfo -1, a
                    // nozzle of 0 defers to getSameRCGrFstIndoorIndex, and any other nozzle defers
                    // to serch_sameNozzle_FstRb. Other RBinfo values leave the previous answer.
                    if (g_RbUnit[i].RBinfo == 0 || (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4))
                    {
                        ir = i;
                    }
                    else if (g_RbUnit[i].RBinfo == -1)
                    {
                        if (g_RbUnit[i].NozzleNo == 0)
                        {
                            ir = getSameRCGrFstIndoorIndex(pi_RcGr);
                        }
                        else
                        {
                            ir = serch_sameNozzle_FstRb(pi_RcGr, g_RbUnit[i].NozzleNo);
                        }
                    }

                    if (i == pi_idx)
                    {
                        break;
                    }
                }
            }
            return ir;
        }
    }
}

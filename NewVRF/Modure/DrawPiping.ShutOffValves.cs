/*
 * Draws shut-off valve symbols, their leader lines and pipe-length labels onto the piping diagram,
 * along with red reducer-size marks. Every shape is drawn on the GDI+ surface _g and repeated in
 * the DXF output through the DXF_* helpers. Valve positions are offsets from gi_BiasX/gi_BiasY:
 * pi_dan counts gi_Pwidth steps across and pi_gyo counts gi_PHeight steps down, and enm_SODStyle
 * chooses the horizontal, rotated or upright variant. Length labels go through a leader method
 * that builds a box no wider than gi_SLn, passes it to upShutLR with the caller's id, and then
 * clears it and writes the text. Reducer marks come from key rows (Make_rmHraderKey,
 * set_Header_Keys) that Disp_Header_Reducer matches against reducer tables by pipe kind and
 * diameter; the _PipeDia helpers pick, copy or swap three-entry diameter sets. Unit and separator
 * handling follow the Piping and Length columns of Utils._dtPrefernce.
 */
using ClsSTC_GLB;
using NewVRF.CustomTool;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
        /// <summary>
        /// Writes a red reducer mark beside the units of each header group listed in pdt_HderKeys,
        /// whose rows are shaped by Make_rmHraderKey. For each key row it resolves the header row
        /// from HdrInfo and the model-code sum. Then, for each unit from the key's index through
        /// the group's last unit, it looks up reducer rows matching the gas, liquid and discharge
        /// diameters and draws the combined mark. pi_HrFlag 1 allows g_RbUnit diameters to be used
        /// instead.
        /// </summary>
        private void Disp_Header_Reducer(int pi_HrFlag, DataTable pdt_HderKeys)
        {
            DataAccessIF_Class dac = new DataAccessIF_Class();
            // Horizontal offset of the mark from the unit's header position. The text starts 100
            // units to the right and is pulled left as more units in the group are marked.
            int HDR_Space = 100;
            // Filter template for DataTable.Select: {0} is the pipe kind (k + 1 below: 1 gas, 2
            // liquid, 3 discharge) and {1} the diameter text. Piping preference 1 switches the
            // comparison to the PipeDia_ft column.
            string whereFnc = "Pipe_Kind = {0} And PipeDia = {1}";
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
            {
                whereFnc = "Pipe_Kind = {0} And PipeDia_ft = {1}";
            }
            for (int i = 0; i < pdt_HderKeys.Rows.Count; i++)
            {
                // Each column is read through its string form and converted with the STC_GLB
                // helpers, matching the columns filled by set_Header_Keys; INDR_ModelCD is turned
                // back into a double here.
                int indrIndex = STC_GLB.Cnvrt_int(0, pdt_HderKeys.Rows[i]["index"].ToString());
                double sumModelCD = STC_GLB.Cnvrt_Double(pdt_HderKeys.Rows[i]["INDR_ModelCD"].ToString());
                int hdrInfo = STC_GLB.Cnvrt_int(0, pdt_HderKeys.Rows[i]["HdrInfo"].ToString());
                int dan = STC_GLB.Cnvrt_int(0, pdt_HderKeys.Rows[i]["Dan"].ToString());
                int dan_Gr = STC_GLB.Cnvrt_int(0, pdt_HderKeys.Rows[i]["Dan_Gr"].ToString());
                // Index of the last unit with the same Dan and Dan_Gr; every unit from indrIndex
                // through this index is a candidate for a mark.
                int lastIndrIndex = Get_GrLastIndoor(dan, dan_Gr, g_IndrUnit[indrIndex]).index;
                // Declared per key row, so the leftward shifts below never spill into the next key
                // row.
                int markX = (int)g_IndrUnit[indrIndex].HeaderPosInfo.X + HDR_Space;
                int useRbDia = 0;
                // 현재 사용량보다 상위 단에 설치되는 경우는 배관을 조정한다.
                if (pi_HrFlag == 1)
                {
                    // useRbDia = 1 makes every unit j in the group use g_RbUnit[j].PipeDiameter
                    // instead of its own diameters. The condition itself is tested only on the key
                    // unit at indrIndex.
                    if (g_IndrUnit[indrIndex].HeaderDan < g_RbUnit[indrIndex].CurrentDan)
                        useRbDia = 1;
                }
                // A null result means no header entry exists for this HdrInfo and model-code pair,
                // and the whole key row draws nothing.
                DataRow drHdr = CM.Get_HeaderTable_KeyIndrModeCD(hdrInfo, sumModelCD);
                if (drHdr != null)
                {
                    int hdrCnt = 0;
                    // markX and hdrCnt carry over from one unit to the next, so the offsets below
                    // add up across the group.
                    for (int j = indrIndex; j <= lastIndrIndex; j++)
                    {
                        // Looked up with the header row's INDR_ModelCD. When it returns no rows,
                        // this unit gets no mark and hdrCnt does not advance.
                        DataTable dt = dac.Get_Header_Reducer(Utils._Series, drHdr["INDR_ModelCD"].ToString(), hdrInfo);
                        if (dt.Rows.Count > 0)
                        {
                            // Slots are filled by kind as liquid, discharge, gas (indices 0, 1,
                            // 2), the order make_Reducer_Mark joins them in. A kind with no
                            // matching reducer row leaves its slot empty.
                            string[] pipeInfo = new string[3] { "", "", "" };
                            // By default the diameters come from entry 0 of the unit's diameter
                            // set for the key's Dan.
                            _PipeDia pipDia = g_IndrUnit[j].PipeDiameter[dan][0];
                            if (useRbDia == 1)
                            {
                                pipDia = g_RbUnit[j].PipeDiameter;
                            }
                            for (int k = 0; k < 3; k++)
                            {
                                int type = k + 1;
                                string pipDia_ = "";
                                string filterExp = "";
                                int pipeIndex = 0;
                                switch (k)
                                {
                                    case 0:
                                        pipDia_ = pipDia.Dia_Gas;
                                        // With Piping 0 the diameter text first goes through
                                        // ConvertDecimalSeparator_PPDia; Utils.StringAdd then
                                        // formats the value that is placed into the filter.
                                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                                            pipDia_ = uc.ConvertDecimalSeparator_PPDia(pipDia.Dia_Gas);
                                        filterExp = string.Format(whereFnc, type, Utils.StringAdd(pipDia_));
                                        pipeIndex = 2;
                                        break;
                                    case 1:
                                        pipDia_ = pipDia.Dia_Liquid;
                                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                                            pipDia_ = uc.ConvertDecimalSeparator_PPDia(pipDia.Dia_Liquid);
                                        filterExp = string.Format(whereFnc, type, Utils.StringAdd(pipDia_));
                                        pipeIndex = 0;
                                        break;
                                    case 2:
                                        pipDia_ = pipDia.Dia_Discharge;
                                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                                            pipDia_ = uc.ConvertDecimalSeparator_PPDia(pipDia.Dia_Discharge);
                                        filterExp = string.Format(whereFnc, type, Utils.StringAdd(pipDia_));
                                        pipeIndex = 1;
                                        break;
                                }
                                // Only the first matching row's xIndex is used; Set_ReducerData
                                // turns it into the slot text.
                                DataRow[] orifices = dt.Select(filterExp);
                                if (orifices.Length > 0)
                                    pipeInfo[pipeIndex] = Set_ReducerData(orifices[0]["xIndex"].ToString());
                            }
                            // Each unit j sits gi_PHeight lower than the previous one, and the
                            // text is dropped 5 units below that row line.
                            int position_y = gi_BiasY + gi_PHeight * j + 5;
                            // The shift is cumulative. With markX starting at X + 100, the units
                            // with hdrCnt 0 and 1 both stay at X + 100, the third moves to X + 90,
                            // the fourth to X + 75 and the fifth to X + 55.
                            if (hdrCnt > 1)
                                markX -= hdrCnt * 5;
                            string orifice = make_Reducer_Mark(pipeInfo);
                            // The mark is empty when all three slots are empty; nothing is drawn,
                            // but hdrCnt still advances below.
                            if (orifice != "")
                            {
                                _g.DrawString(orifice, g_fntPP, g_RedBrush, markX, position_y);
                                // Repeats the screen text in the DXF output at the same
                                // coordinates.
                                DXF_MLTEXT(orifice, g_fntPP, g_RedBrush, markX, position_y, 1);
                            }

                            hdrCnt++;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Joins the non-empty entries of ps_RdMark in array order inside parentheses, using the
        /// comma returned by Utils.ConvertLocalGroupSeparator. Returns string.Empty when the array
        /// is empty or every entry is empty.
        /// </summary>
        private string make_Reducer_Mark(string[] ps_RdMark)
        {
            string Orfice = string.Empty;
            bool ExistValue = false;
            // This first pass only checks whether any entry is non-empty, so an all-empty array
            // yields string.Empty rather than "()".
            for (int i = 0; i < ps_RdMark.Length; i++)
            {
                if (ps_RdMark[i] != "")
                {
                    ExistValue = true;
                    break;
                }
            }
            if (ExistValue)
            {
                string mark = "(";
                for (int i = 0; i < ps_RdMark.Length; i++)
                {
                    if (ps_RdMark[i] != "")
                    {
                        // A separator goes in only once a value has been added, which is detected
                        // by mark still being just "(". For example, {"A", "", "B"} gives "(A",
                        // then the separator, then "B)".
                        if (mark != "(")
                            mark += Utils.ConvertLocalGroupSeparator(",");
                        mark += ps_RdMark[i];
                    }
                }
                Orfice = mark + ")";
            }
            return Orfice;
        }

        /// <summary>
        /// Creates the empty key table that set_Header_Keys fills and Disp_Header_Reducer reads.
        /// Columns are accessed by name, so these names must match the strings used in both
        /// methods.
        /// </summary>
        private DataTable Make_rmHraderKey()
        {
            return new DataTable("")
            {
                Columns = {
                    new DataColumn("index", typeof(int)),
                    new DataColumn("INDR_ModelCD", typeof(string)),
                    new DataColumn("HdrInfo", typeof(int)),
                    new DataColumn("Dan", typeof(int)),
                    new DataColumn("Dan_Gr", typeof(int))
                }
            };
        }

        /// <summary>
        /// Appends one key row for unit pi_idx holding sumModelCD, the unit's HdrInfo, its
        /// HeaderDan as Dan, and the DanGrNo entry at that dan as Dan_Gr. DanGrNo must have an
        /// entry at HeaderDan.
        /// </summary>
        private void set_Header_Keys(int pi_idx, double sumModelCD, DataTable pdt_HderKeys)
        {
            int hdrInfo = g_IndrUnit[pi_idx].HdrInfo;
            DataRow dr = pdt_HderKeys.NewRow();
            dr["index"] = pi_idx;
            dr["INDR_ModelCD"] = sumModelCD;
            dr["HdrInfo"] = hdrInfo;
            int dan = g_IndrUnit[pi_idx].HeaderDan;
            dr["Dan"] = dan;
            dr["Dan_Gr"] = g_IndrUnit[pi_idx].DanGrNo[dan];
            pdt_HderKeys.Rows.Add(dr);
        }

        /// <summary>
        /// Looks past pi_Idx for a later unit in group pi_DanGrNo at pi_Dan and returns the
        /// diameters to use. Gas and liquid stay empty when no unit qualifies, and
        /// set_PipeDiasTotalPP treats that as no value.
        /// </summary>
        private _PipeDia get_Next_ReducerPipe(int pi_Idx, int pi_Dan, int pi_DanGrNo)
        {
            _PipeDia pipeDia = new _PipeDia();
            pipeDia.Dia_Gas = "";
            pipeDia.Dia_Liquid = "";
            for (int i = pi_Idx + 1; i < g_IndrUnit.Length; i++)
            {
                // First pass: a later unit whose DanGrNo and SPInfo both reach pi_Dan, whose group
                // there equals pi_DanGrNo and whose SPInfo there is non-zero. Its entry 2
                // diameters at pi_Dan are taken. The Count checks keep the indexers in range.
                if (g_IndrUnit[i].DanGrNo.Count > pi_Dan &&
                    g_IndrUnit[i].SPInfo.Count > pi_Dan &&
                    g_IndrUnit[i].DanGrNo[pi_Dan] == pi_DanGrNo && 
                    g_IndrUnit[i].SPInfo[pi_Dan] != 0)
                {
                    pipeDia.Dia_Gas = g_IndrUnit[i].PipeDiameter[pi_Dan][2].Dia_Gas;
                    pipeDia.Dia_Liquid = g_IndrUnit[i].PipeDiameter[pi_Dan][2].Dia_Liquid;
                    pipeDia.Dia_Discharge = g_IndrUnit[i].PipeDiameter[pi_Dan][2].Dia_Discharge;
                    break;
                }
            }
            // The second pass runs only when the first found nothing, which is detected by gas and
            // liquid both still being empty.
            if (pipeDia.Dia_Gas == "" && pipeDia.Dia_Liquid == "")
            {
                for (int i = pi_Idx + 1; i < g_IndrUnit.Length; i++)
                {
                    if (g_IndrUnit[i].DanGrNo.Count > pi_Dan &&
                        g_IndrUnit[i].SPInfo.Count > pi_Dan &&
                        g_IndrUnit[i].DanGrNo[pi_Dan] == pi_DanGrNo)
                    {
                        // Falls back to pi_Dan itself when the unit has no group entry for the
                        // next dan.
                        int next_Dan = pi_Dan;
                        if (g_IndrUnit[i].DanGrNo.Count > pi_Dan + 1)
                            next_Dan = pi_Dan + 1;
                        // Units whose header sits at next_Dan are skipped. SPInfo 100 at next_Dan
                        // selects entry 2 and SPInfo 0 selects entry 0; any other value keeps the
                        // search going.
                        if (g_IndrUnit[i].HeaderDan != next_Dan)
                        {
                            if (g_IndrUnit[i].SPInfo[next_Dan] == 100)
                            {
                                pipeDia.Dia_Gas = g_IndrUnit[i].PipeDiameter[next_Dan][2].Dia_Gas;
                                pipeDia.Dia_Liquid = g_IndrUnit[i].PipeDiameter[next_Dan][2].Dia_Liquid;
                                pipeDia.Dia_Discharge = g_IndrUnit[i].PipeDiameter[next_Dan][2].Dia_Discharge;
                                break;
                            }
                            else if (g_IndrUnit[i].SPInfo[next_Dan] == 0)
                            {
                                pipeDia.Dia_Gas = g_IndrUnit[i].PipeDiameter[next_Dan][0].Dia_Gas;
                                pipeDia.Dia_Liquid = g_IndrUnit[i].PipeDiameter[next_Dan][0].Dia_Liquid;
                                pipeDia.Dia_Discharge = g_IndrUnit[i].PipeDiameter[next_Dan][0].Dia_Discharge;
                                break;
                            }
                        }
                    }
                }
            }
            return pipeDia;
        }

        /// <summary>
        /// Returns a _PipeDia carrying the three diameter fields of p_PipeDias[pi_i]. The
        /// empty-string assignments are overwritten at once, so pi_i must be a valid index.
        /// </summary>
        private _PipeDia get_ReducerPipe(int pi_i, _PipeDia[] p_PipeDias)
        {
            _PipeDia pipeDia = new _PipeDia();
            pipeDia.Dia_Gas = "";
            pipeDia.Dia_Liquid = "";
            pipeDia.Dia_Gas = p_PipeDias[pi_i].Dia_Gas;
            pipeDia.Dia_Liquid = p_PipeDias[pi_i].Dia_Liquid;
            pipeDia.Dia_Discharge = p_PipeDias[pi_i].Dia_Discharge;
            return pipeDia;
        }

        /// <summary>
        /// Builds a new three-entry array and fills it field by field from entries 0 to 2 of
        /// p_PipeDias. The input therefore needs at least three entries, and any entries after the
        /// third are ignored.
        /// </summary>
        private _PipeDia[] set_PipeDias(_PipeDia[] p_PipeDias)
        {
            _PipeDia[] _pipeDias = new _PipeDia[3];
            for (int i = 0; i < _pipeDias.Length; i++)
            {
                _pipeDias[i].Dia_Gas = p_PipeDias[i].Dia_Gas;
                _pipeDias[i].Dia_Liquid = p_PipeDias[i].Dia_Liquid;
                _pipeDias[i].Dia_Discharge = p_PipeDias[i].Dia_Discharge;
            }
            return _pipeDias;
        }

        /// <summary>
        /// Uses the unit's diameter set at pi_Dan, but switches to the set at pi_Dan + 1 when
        /// SPInfo has an entry there equal to 100. For example, SPInfo {0, 100} with pi_Dan 0
        /// returns the dan 1 set, while SPInfo {0, 50} or a one-entry SPInfo returns the dan 0 set.
        /// </summary>
        private _PipeDia[] set_PipeDias_DXKit(int pi_idx, int pi_Dan)
        {
            _PipeDia[] _pipeDias = set_PipeDias(g_IndrUnit[pi_idx].PipeDiameter[pi_Dan]);
            if (g_IndrUnit[pi_idx].SPInfo.Count > pi_Dan + 1)
            {
                if (g_IndrUnit[pi_idx].SPInfo[pi_Dan + 1] == 100)
                {
                    _pipeDias = set_PipeDias(g_IndrUnit[pi_idx].PipeDiameter[pi_Dan + 1]);
                }
            }
            return _pipeDias;
        }

        /// <summary>
        /// Returns a new array with entries pi_frm and pi_To exchanged, reading p_PipeDias without
        /// writing to it. For example, pi_frm 0 and pi_To 2 over {A, B, C} give {C, B, A}; equal
        /// indices give back the input's values.
        /// </summary>
        private _PipeDia[] change_PipeDias(int pi_frm, int pi_To, _PipeDia[] p_PipeDias)
        {
            // Entry pi_To is saved first so it can still be written into slot pi_frm after slot
            // pi_To has been overwritten.
            _PipeDia plPipeDia = new _PipeDia();
            plPipeDia.Dia_Gas = p_PipeDias[pi_To].Dia_Gas;
            plPipeDia.Dia_Liquid = p_PipeDias[pi_To].Dia_Liquid;
            plPipeDia.Dia_Discharge = p_PipeDias[pi_To].Dia_Discharge;
            _PipeDia[] _pipeDias = set_PipeDias(p_PipeDias);

            // The loop only acts on slot pi_To, and the break ends it right after that write.
            for (int i = 0; i < _pipeDias.Length; i++)
            {
                if (i == pi_To)
                {
                    _pipeDias[i].Dia_Gas = p_PipeDias[pi_frm].Dia_Gas;
                    _pipeDias[i].Dia_Liquid = p_PipeDias[pi_frm].Dia_Liquid;
                    _pipeDias[i].Dia_Discharge = p_PipeDias[pi_frm].Dia_Discharge;
                    break;
                }
            }

            _pipeDias[pi_frm].Dia_Gas = plPipeDia.Dia_Gas;
            _pipeDias[pi_frm].Dia_Liquid = plPipeDia.Dia_Liquid;
            _pipeDias[pi_frm].Dia_Discharge = plPipeDia.Dia_Discharge;
            return _pipeDias;
        }

        /// <summary>
        /// Writes p_PPDia into entry 1 of the caller's array in place, but only when both its gas
        /// and liquid diameters are non-empty. An empty result from get_Next_ReducerPipe leaves the
        /// array unchanged.
        /// </summary>
        private void set_PipeDiasTotalPP(_PipeDia p_PPDia, _PipeDia[] p_PipeDias)
        {
            if (p_PPDia.Dia_Gas != "" && p_PPDia.Dia_Liquid != "")
            {
                p_PipeDias[1].Dia_Gas = p_PPDia.Dia_Gas;
                p_PipeDias[1].Dia_Liquid = p_PPDia.Dia_Liquid;
                p_PipeDias[1].Dia_Discharge = p_PPDia.Dia_Discharge;
            }
        }

        /// <summary>
        /// 실외기의 Header관 접속점이 실외기의 main pipe Size보다 작은 경우 Pipe Size를 별도로 표기한다.
        /// Pipe size/Liquid Pipe size(4ways Reducer size/3ways Reducer Size)
        /// </summary>
        public void Draw_PipeDiaDiff_Outdoor()
        {
            // Fetched before the series check; more than one row for the outdoor model ends the
            // method without drawing.
            DataTable dt = STC_GLB.mgo_Dba.Get_OutdoorCombineName(Utils._dtRowOutdoor["Outdr_Model"].ToString());
            // V2 - 단배관만 처리한다.
            if (gs_Series != enm_Series.V2.ToString())
                return;
            if (1 < dt.Rows.Count)
                return;
            string[] OutPP = STC_GLB.mgo_Dba.OutdrPPDia(Utils._dtRowOutdoor["Outdr_Model"].ToString());
            string[] IndrPP = null;
            // Indoor reference sizes, ordered liquid then gas. Piping 0 uses the plain fields and
            // 1 the _ft fields; any other value leaves IndrPP null, so the method returns.
            switch (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()))
            {
                case 0:
                    IndrPP = new string[] { Utils.ps_PipeBLiquid, Utils.ps_PipeBGas };
                    break;
                case 1:
                    IndrPP = new string[] { Utils.ps_PipeBLiquid_ft, Utils.ps_PipeBGas_ft };
                    break;
            }
            // OutPP is compared position by position with IndrPP, so both arrays must have the
            // same length.
            if (OutPP == null || IndrPP == null || OutPP.Length != IndrPP.Length)
                return;

            // OutDoor Pipe Size vs Down-Pipe
            string PP = string.Empty;
            for (int i = 0; i < OutPP.Length; i++)
            {
                string rdcrChar = string.Empty;
                // A position gets reducer text only when the outdoor size is non-empty and differs
                // from the indoor size. Set_ReducerData receives the indoor size first and the
                // outdoor size second.
                if (OutPP[i] != string.Empty && OutPP[i] != IndrPP[i])
                    rdcrChar = Set_ReducerData(IndrPP[i], OutPP[i]);

                if (rdcrChar != string.Empty)
                    PP += (PP == string.Empty ? string.Empty : ",") + rdcrChar;
            }
            // Nothing is drawn when no size differs or when g_DrawMode is not 0.
            if (PP == string.Empty || g_DrawMode != 0)
                return;

            PP = string.Format("({0})", PP);
            SizeF PPSize = _g.MeasureString(PP, g_fntPP);
            // The text starts 5 units right of the outdoor box and 2 units below its vertical
            // middle.
            int posX = gi_OutDrBiasX + gi_OutdrWidth + 5;
            int posY = gi_OutDrBiasY + gi_Outdrheight / 2 + 2;
            _g.DrawString(PP, g_fntPP, g_RedBrush, posX, posY);
            DXF_MLTEXT(PP, g_fntPP, g_RedBrush, posX, posY, 1);
        }

        #region "[ draw ShutOff][Outdoor]"
        /// <summary>
        /// Draws the outdoor valve half a gi_Pwidth past gi_OutdrWidth on row gi_BiasY, then its
        /// model label and, when ps_len is non-empty, its length label with id 0. pi_pos 0 moves
        /// the symbol up by gi_PosBias and 2 moves it down; other values leave it in place. The
        /// labels are placed from the unshifted centre _p.
        /// </summary>
        public void draw_ShutOffO(int pi_pos, string ps_model, string ps_len, bool pb_err = false)
        {
            Point _p = new Point(gi_OutdrWidth + gi_Pwidth / 2, gi_BiasY);
            int _x = _p.X - gi_SOw / 2;
            int _y = _p.Y - gi_SOh / 2;
            switch (pi_pos)
            {
                case 0: _y -= gi_PosBias; break;
                case 2: _y += gi_PosBias; break;
            }
            // The points run top-left, bottom-left, top-right, bottom-right, so as a polygon the
            // two diagonals cross. The outline becomes a bow-tie of two triangles pointing at each
            // other from left and right.
            Point p1 = new Point(_x, _y);
            Point p2 = new Point(_x, _y + gi_SOh);
            Point p3 = new Point(_x + gi_SOw, _y);
            Point p4 = new Point(_x + gi_SOw, _y + gi_SOh);

            System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
            Point[] poList = new Point[] { p1, p2, p3, p4 };
            p.AddPolygon(poList);
            // drawPath paints the shape on screen with pb_err passed through; the path is disposed
            // before the same four points go to DXF_SO.
            drawPath(p, pb_err);
            p.Dispose();
            DXF_SO(poList);

            disp_ModelShutOffH(_p, ps_model, pb_err);
            if (ps_len != string.Empty)
                disp_LenShutOffH(0, _p, ps_len, pb_err);
        }

        /// <summary>
        /// Variant without labels that takes the vertical offset from gi_Position and applies it to
        /// the centre itself. The returned point therefore matches where the symbol was drawn.
        /// </summary>
        public Point draw_ShutOffO(bool pb_err = false)
        {
            int biasY = 0;
            switch (gi_Position)
            {
                case 0: biasY -= gi_PosBias; break;
                case 2: biasY += gi_PosBias; break;
            }
            Point _p = new Point(gi_OutdrWidth + gi_Pwidth / 2, gi_BiasY + biasY);
            int _x = _p.X - gi_SOw / 2;
            int _y = _p.Y - gi_SOh / 2;
            Point p1 = new Point(_x, _y);
            Point p2 = new Point(_x, _y + gi_SOh);
            Point p3 = new Point(_x + gi_SOw, _y);
            Point p4 = new Point(_x + gi_SOw, _y + gi_SOh);
            System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
            Point[] poList = new Point[] { p1, p2, p3, p4 };
            p.AddPolygon(poList);
            drawPath(p, pb_err);
            p.Dispose();
            DXF_SO(poList);
            return _p;
        }
        #endregion

        #region "[ draw ShutOff][Indoor]"
        /// <summary>
        /// Draws the horizontal bow-tie half a step left of the pi_dan boundary, on the pi_gyo row
        /// line, and returns its centre. For example, gi_BiasX 50, gi_Pwidth 80 and pi_dan 2 give x
        /// = 50 + 160 - 40 = 170; gi_BiasY 30, gi_PHeight 60 and pi_gyo 1 give y = 30.
        /// </summary>
        public Point draw_ShutOffH(int pi_dan, int pi_gyo, bool pb_err = false)
        {
            Point _p = new Point(gi_BiasX + (gi_Pwidth * pi_dan) - gi_Pwidth / 2, gi_BiasY + gi_PHeight * (pi_gyo - 1));
            int _x = _p.X - gi_SOw / 2;
            int _y = _p.Y - gi_SOh / 2;

            Point p1 = new Point(_x, _y);
            Point p2 = new Point(_x, _y + gi_SOh);
            Point p3 = new Point(_x + gi_SOw, _y);
            Point p4 = new Point(_x + gi_SOw, _y + gi_SOh);
            System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
            Point[] poList = new Point[] { p1, p2, p3, p4 };
            p.AddPolygon(poList);
            drawPath(p, pb_err);
            p.Dispose();
            DXF_SO(poList);
            return _p;
        }

        /// <summary>
        /// Same symbol and placement as the overload above, followed by the model label and, when
        /// ps_len is non-empty, the length label passed along with pi_id.
        /// </summary>
        public void draw_ShutOffH(int pi_id, int pi_dan, int pi_gyo, string ps_model, string ps_len, bool pb_err = false)
        {
            Point _p = new Point(gi_BiasX + (gi_Pwidth * pi_dan) - gi_Pwidth / 2, gi_BiasY + gi_PHeight * (pi_gyo - 1));
            int _x = _p.X - gi_SOw / 2;
            int _y = _p.Y - gi_SOh / 2;

            Point p1 = new Point(_x, _y);
            Point p2 = new Point(_x, _y + gi_SOh);
            Point p3 = new Point(_x + gi_SOw, _y);
            Point p4 = new Point(_x + gi_SOw, _y + gi_SOh);
            System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
            Point[] poList = new Point[] { p1, p2, p3, p4 };
            p.AddPolygon(poList);
            drawPath(p, pb_err);
            p.Dispose();
            DXF_SO(poList);

            disp_ModelShutOffH(_p, ps_model, pb_err);
            if (ps_len != string.Empty)
                disp_LenShutOffH(pi_id, _p, ps_len, pb_err);
        }
        #endregion

        #region "[ draw ShutOff][Indoor][Data Table]"
        /// <summary>
        /// Centres the symbol on the pi_dan boundary with no half-step shift, halfway between row
        /// lines pi_gyo - 1 and pi_gyo, and returns that centre. The box is gi_SOh wide and gi_SOw
        /// tall, swapping the horizontal dimensions.
        /// </summary>
        public Point draw_ShutOffV(int pi_dan, int pi_gyo, bool pb_err = false)
        {
            Point _p = new Point(gi_BiasX + (gi_Pwidth * pi_dan), gi_BiasY + gi_PHeight * (pi_gyo - 1) - gi_PHeight / 2);
            int _x = _p.X - gi_SOh / 2;
            int _y = _p.Y - gi_SOw / 2;

            Point p1 = new Point(_x, _y);
            Point p3 = new Point(_x + gi_SOh, _y + gi_SOw);
            Point p2 = new Point(_x, _y + gi_SOw);
            Point p4 = new Point(_x + gi_SOh, _y);

            System.Drawing.Drawing2D.GraphicsPath _pn = new System.Drawing.Drawing2D.GraphicsPath();
            // The order top-left, bottom-right, bottom-left, top-right crosses the diagonals so
            // that the bow-tie's triangles point up and down.
            Point[] poList = new Point[] { p1, p3, p2, p4 };
            _pn.AddPolygon(poList);
            drawPath(_pn, pb_err);
            _pn.Dispose();
            DXF_SO(poList);
            return _p;
        }

        /// <summary>
        /// Uses the same centre as draw_ShutOffV, but with the unrotated gi_SOw by gi_SOh box and
        /// the left-right bow-tie point order.
        /// </summary>
        public Point draw_ShutOffVS(int pi_dan, int pi_gyo, bool pb_err = false)
        {
            Point _p = new Point(gi_BiasX + (gi_Pwidth * pi_dan), gi_BiasY + gi_PHeight * (pi_gyo - 1) - gi_PHeight / 2);
            int _x = _p.X - gi_SOw / 2;
            int _y = _p.Y - gi_SOh / 2;

            Point p1 = new Point(_x, _y);
            Point p2 = new Point(_x, _y + gi_SOh);
            Point p3 = new Point(_x + gi_SOw, _y);
            Point p4 = new Point(_x + gi_SOw, _y + gi_SOh);

            System.Drawing.Drawing2D.GraphicsPath _pn = new System.Drawing.Drawing2D.GraphicsPath();
            Point[] poList = new Point[] { p1, p2, p3, p4 };
            _pn.AddPolygon(poList);
            drawPath(_pn, pb_err);
            _pn.Dispose();
            DXF_SO(poList);
            return _p;
        }
        #endregion

        #region "[ draw ShutOff][Indoor][Data Grid View]"
        /// <summary>
        /// hor and head draw the horizontal symbol, ver the rotated one, and s_ver the unrotated
        /// one at the vertical position; any other value falls back to horizontal.
        /// </summary>
        public Point draw_ShutOff(int pi_dan, int pi_gyo, bool pb_err = false, enm_SODStyle pe_dStyle = enm_SODStyle.hor)
        {
            Point _p;
            switch (pe_dStyle)
            {
                case enm_SODStyle.hor:
                case enm_SODStyle.head:
                    _p = draw_ShutOffH(pi_dan, pi_gyo, pb_err);
                    break;
                case enm_SODStyle.ver:
                    _p = draw_ShutOffV(pi_dan, pi_gyo, pb_err);
                    break;
                case enm_SODStyle.s_ver:
                    _p = draw_ShutOffVS(pi_dan, pi_gyo, pb_err);
                    break;
                default:
                    _p = draw_ShutOffH(pi_dan, pi_gyo, pb_err);
                    break;
            }
            return _p;
        }

        /// <summary>
        /// Labeled rotated valve: the same geometry as the unlabeled draw_ShutOffV, then the model
        /// text through disp_ModelShutOffV and, when ps_len is non-empty, the length through
        /// disp_LenShutOffV.
        /// </summary>
        public void draw_ShutOffV(int pi_id, int pi_dan, int pi_gyo, string ps_model, string ps_len, bool pb_err = false)
        {
            Point _p = new Point(gi_BiasX + (gi_Pwidth * pi_dan), gi_BiasY + gi_PHeight * (pi_gyo - 1) - gi_PHeight / 2);
            int _x = _p.X - gi_SOh / 2;
            int _y = _p.Y - gi_SOw / 2;

            Point p1 = new Point(_x, _y);
            Point p3 = new Point(_x + gi_SOh, _y + gi_SOw);
            Point p2 = new Point(_x, _y + gi_SOw);
            Point p4 = new Point(_x + gi_SOh, _y);

            System.Drawing.Drawing2D.GraphicsPath _pn = new System.Drawing.Drawing2D.GraphicsPath();
            Point[] poList = new Point[] { p1, p3, p2, p4 };
            _pn.AddPolygon(poList);
            drawPath(_pn, pb_err);
            _pn.Dispose();
            DXF_SO(poList);

            disp_ModelShutOffV(_p, ps_model, pb_err);
            if (ps_len != string.Empty)
                disp_LenShutOffV(pi_id, _p, ps_len, pb_err);
        }

        /// <summary>
        /// ver and s_ver both draw the rotated labeled valve; head and every other value draw the
        /// horizontal labeled one.
        /// </summary>
        public void draw_ShutOff(int pi_id, int pi_dan, int pi_gyo, string ps_model, string ps_len, bool pb_err = false, enm_SODStyle pe_dStyle = enm_SODStyle.hor)
        {
            switch (pe_dStyle)
            {
                case enm_SODStyle.ver:
                case enm_SODStyle.s_ver:
                    draw_ShutOffV(pi_id, pi_dan, pi_gyo, ps_model, ps_len, pb_err);
                    break;
                default:
                    draw_ShutOffH(pi_id, pi_dan, pi_gyo, ps_model, ps_len, pb_err);
                    break;
            }
        }
        #endregion

        #region "[ draw indicator line][Indoor]"
        /// <summary>
        /// Draws a short gray leader straight down, a quarter gi_Pwidth right of the valve centre,
        /// and returns the label box below its end without writing text. The box size comes from
        /// measuring Utils._ppLngth in g_fntX with the width capped at gi_SLn, and the box is
        /// centred on the leader end plus 4.
        /// </summary>
        public RectangleF draw_LeadShutOffH(Point _p)
        {
            Point p1 = new Point(_p.X + gi_Pwidth / 4 - 4, _p.Y + 4);
            Point p2 = new Point(_p.X + gi_Pwidth / 4 - 4, _p.Y + gi_PHeight / 4 + 2);
            _g.DrawLine(GrayPen, p1, p2);
            DXF_Line(p1.X, p1.Y, p2.X, p2.Y);

            SizeF SLize = _g.MeasureString(Utils._ppLngth, g_fntX);
            SLize.Width = gi_SLn < SLize.Width ? gi_SLn : SLize.Width;
            return new RectangleF(new PointF(p2.X - (int)(SLize.Width / 2) + 4, p2.Y + 1), SLize);
        }

        /// <summary>
        /// Same leader, but the returned box sits 8 units further left than in draw_LeadShutOffH,
        /// because its centre offset is -4 instead of +4.
        /// </summary>
        public RectangleF draw_LeadShutOffHH(Point _p)
        {
            Point p1 = new Point(_p.X + gi_Pwidth / 4 - 4, _p.Y + 4);
            Point p2 = new Point(_p.X + gi_Pwidth / 4 - 4, _p.Y + gi_PHeight / 4 + 2);
            _g.DrawLine(GrayPen, p1, p2);
            DXF_Line(p1.X, p1.Y, p2.X, p2.Y);

            SizeF SLize = _g.MeasureString(Utils._ppLngth, g_fntX);
            SLize.Width = gi_SLn < SLize.Width ? gi_SLn : SLize.Width;
            return new RectangleF(new PointF(p2.X - (int)(SLize.Width / 2) - 4, p2.Y + 1), SLize);
        }
        #endregion

        #region "[ draw indicator line][Indoor][Data Table]"
        /// <summary>
        /// Draws an L-shaped leader: right from the centre, a quarter gi_PHeight below it, then up
        /// by an eighth of gi_PHeight plus 4. Returns a box centred on the top end with its bottom
        /// edge one unit below that end, so the label sits above the bend.
        /// </summary>
        public RectangleF draw_LeadShutOffV(Point _p)
        {
            Point p1 = new Point(_p.X + 4, _p.Y + gi_PHeight / 4);
            Point p2 = new Point(_p.X + gi_Pwidth / 4 + 4, _p.Y + gi_PHeight / 4);
            Point p3 = new Point(_p.X + gi_Pwidth / 4 + 4, _p.Y + gi_PHeight / 4 - gi_PHeight / 8 - 4);
            _g.DrawLine(GrayPen, p1, p2);
            _g.DrawLine(GrayPen, p2, p3);
            DXF_Line(p1.X, p1.Y, p2.X, p2.Y);
            DXF_Line(p2.X, p2.Y, p3.X, p3.Y);

            SizeF SLize = _g.MeasureString(Utils._ppLngth, g_fntX);
            SLize.Width = gi_SLn < SLize.Width ? gi_SLn : SLize.Width;
            return new RectangleF(new PointF(p3.X - (int)(SLize.Width / 2), p3.Y - (int)(SLize.Height) + 1), SLize);
        }
        #endregion

        #region "[ draw indicator line][Indoor][Data Grid View]"
        /// <summary>
        /// hor maps to the straight leader, head to the left-shifted one and ver to the L-shaped
        /// one; s_ver and any other value use the straight leader.
        /// </summary>
        public RectangleF draw_LeadShutOff(Point _p, enm_SODStyle pe_dStyle = enm_SODStyle.hor)
        {
            RectangleF _r;
            switch (pe_dStyle)
            {
                case enm_SODStyle.hor:
                    _r = draw_LeadShutOffH(_p);
                    break;
                case enm_SODStyle.head:
                    _r = draw_LeadShutOffHH(_p);
                    break;
                case enm_SODStyle.ver:
                    _r = draw_LeadShutOffV(_p);
                    break;
                default:
                    _r = draw_LeadShutOffH(_p);
                    break;
            }
            return _r;
        }
        #endregion

        #region "[ set shutOff Lenght ][Indoor]"
        /// <summary>
        /// Repeats draw_LeadShutOffH's leader and box, passes the box with pi_id to upShutLR, then
        /// writes the length into it, all in one call.
        /// </summary>
        public void disp_LenShutOffH(int pi_id, Point _p, string ps_ppLength, bool pb_err = false)
        {
            Point p1 = new Point(_p.X + gi_Pwidth / 4 - 4, _p.Y + 4);
            Point p2 = new Point(_p.X + gi_Pwidth / 4 - 4, _p.Y + gi_PHeight / 4 + 2);
            _g.DrawLine(GrayPen, p1, p2);
            DXF_Line(p1.X, p1.Y, p2.X, p2.Y);

            SizeF SLize = _g.MeasureString(Utils._ppLngth, g_fntX);
            SLize.Width = gi_SLn < SLize.Width ? gi_SLn : SLize.Width;
            RectangleF _r = new RectangleF(new PointF(p2.X - (int)(SLize.Width / 2) + 4, p2.Y + 1), SLize);
            upShutLR(pi_id, _r);
            disp_LenShutOff(_r, ps_ppLength, pb_err);
        }
        #endregion

        #region "[ set shutOff lenght ][Indoor][Data Table]"
        /// <summary>
        /// Counterpart of disp_LenShutOffH using draw_LeadShutOffV's L-shaped leader and above-bend
        /// box, followed by the same upShutLR and text steps.
        /// </summary>
        public void disp_LenShutOffV(int pi_id, Point _p, string ps_ppLength, bool pb_err = false)
        {
            Point p1 = new Point(_p.X + 4, _p.Y + gi_PHeight / 4);
            Point p2 = new Point(_p.X + gi_Pwidth / 4 + 4, _p.Y + gi_PHeight / 4);
            Point p3 = new Point(_p.X + gi_Pwidth / 4 + 4, _p.Y + gi_PHeight / 4 - gi_PHeight / 8 - 4);
            _g.DrawLine(GrayPen, p1, p2);
            _g.DrawLine(GrayPen, p2, p3);
            DXF_Line(p1.X, p1.Y, p2.X, p2.Y);
            DXF_Line(p2.X, p2.Y, p3.X, p3.Y);

            SizeF SLize = _g.MeasureString(Utils._ppLngth, g_fntX);
            SLize.Width = gi_SLn < SLize.Width ? gi_SLn : SLize.Width;
            RectangleF _r = new RectangleF(new PointF(p3.X - (int)(SLize.Width / 2), p3.Y - (int)(SLize.Height) + 1), SLize);
            upShutLR(pi_id, _r);
            disp_LenShutOff(_r, ps_ppLength, pb_err);
        }
        #endregion

        #region "[ set shutOff Lenght ][Indoor][Data Grid View]"
        /// <summary>
        /// Only ver selects the L-shaped layout; hor, head, s_ver and any other value use the
        /// straight-down layout.
        /// </summary>
        public void disp_LenShutOff(int pi_id, Point _p, string ps_ppLength, enm_SODStyle pe_dStyle = enm_SODStyle.hor, bool pb_err = false)
        {
            switch (pe_dStyle)
            {
                case enm_SODStyle.ver:
                    disp_LenShutOffV(pi_id, _p, ps_ppLength, pb_err);
                    break;
                default:
                    disp_LenShutOffH(pi_id, _p, ps_ppLength, pb_err);
                    break;
            }
        }
        #endregion

        #region "[ 추가함수 ]"

        /// <summary>
        /// Same steps and geometry as disp_LenShutOffH. A call with a bool as the fourth argument
        /// resolves to this overload rather than the style one.
        /// </summary>
        public void disp_LenShutOff(int pi_id, Point _p, string ps_ppLength, bool pb_err = false)
        {
            Point p1 = new Point(_p.X + gi_Pwidth / 4 - 4, _p.Y + 4);
            Point p2 = new Point(_p.X + gi_Pwidth / 4 - 4, _p.Y + gi_PHeight / 4 + 2);
            _g.DrawLine(GrayPen, p1, p2);
            DXF_Line(p1.X, p1.Y, p2.X, p2.Y);

            SizeF SLize = _g.MeasureString(Utils._ppLngth, g_fntX);
            SLize.Width = gi_SLn < SLize.Width ? gi_SLn : SLize.Width;
            RectangleF _r = new RectangleF(new PointF(p2.X - (int)(SLize.Width / 2) + 4, p2.Y + 1), SLize);
            upShutLR(pi_id, _r);
            disp_LenShutOff(_r, ps_ppLength, pb_err);
        }

        public void disp_LenShutOff(RectangleF _rct, string ps_ppLength, bool pb_err = false)
        {
            // Filling the box white first clears any earlier label, so a redrawn length does not
            // overlap old text on screen.
            _g.FillRectangle(g_WhiteBrush, _rct);

            // ps_ppLength is parsed as a double and formatted by uc.CnvertActLemgth. The Length
            // preference chooses the unit suffix, and int.Parse throws if that cell does not hold
            // an integer.
            string baseLen = uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(ps_ppLength));
            string baseLen1 = baseLen + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));
            // The suffix is kept only when the number plus suffix measures narrower than gi_SLn.
            // Otherwise only the number is written, so the text fits the capped box width.
            if (_g.MeasureString(baseLen1, g_fntX).Width < gi_SLn)
            {
                baseLen = baseLen1;
            }
            // pb_err draws the length in red; otherwise it is gray.
            Brush _b = pb_err ? g_RedBrush : g_GrayBrush;

            _g.DrawString(baseLen, g_fntX, _b, _rct, g_strF);
            // DXF text is centred by hand: a box at X 100, width 40, with text width 30 gives x =
            // 100 + (40 - 30) / 2 = 105, with the top at the box's Y.
            DXF_MLTEXT(baseLen, g_fntX, _b, (int)(_rct.X + (_rct.Width - _g.MeasureString(baseLen, g_fntX).Width) / 2d), (int)(_rct.Y), 7);

            if (g_pb != null)
            {
                // Invalidates g_pb when it is set, so the control repaints with the new label.
                g_pb.Invalidate();
            }
        }
        #endregion
    }
}

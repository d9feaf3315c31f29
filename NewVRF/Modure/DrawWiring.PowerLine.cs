/*
 * Draws the power-wiring diagram twice at once: each line or label goes to the screen through _g
 * and to DXF output through a paired DXF_DashLine or DXF_MLTEXT call with a parameter array that
 * tags it. draw_Wiring_PowerLine runs the whole sequence. It first walks the indoor rows, drawing
 * each unit's feed to the breaker column with its breaker/MCA and voltage/cable labels. When the
 * WiringPline setting is 0, the same walk also draws the grouped vertical bus with its totals,
 * using calc_IndoorMCA_Hr and the fields gi_rmFstidx, gi_rmLstidx and gi_rmLstItem, which carry
 * group state across rows. It then labels RBox units, closes any trailing group, draws Rb box
 * feeds from the breaker, cable and PS values that draw_Wiring_Rb stores on g_RbUnit, adds the
 * outdoor blocks and finishes with the explanation and header.
 */
using System;
using System.Data;
using System.Drawing;

namespace NewVRF.Modure
{
    public partial class DrawWiring
    {
        #region Paint
        /// <summary>
        /// Screen and DXF output stay in step because every DrawLine or DrawString here is followed
        /// by the DXF call with the same text and, mostly, the same coordinates. Display flags read
        /// from Utils._dtProject.Rows[0] (dsp_MCA, dsp_Breaker, dsp_Cable, dsp_Voltage) show their
        /// item when they convert to 0 and hide it otherwise. The WiringPline setting picks between
        /// two label layouts and turns the group bus drawing on when it is 0. g_IndrUnit, g_RbUnit
        /// and pdc_RbMCA are all indexed by the same row number i as dtViwIndoor.
        /// </summary>
        public void draw_Wiring_PowerLine()
        {
            // li_param tags text items for DXF_MLTEXT, and li_prama1 tags dashed lines for
            // DXF_DashLine. Index 2 of each is set to the current row before each call, so every
            // DXF entity carries its row.
            int[] li_param = new int[4];    // 0 : 작업구분, 1 : 그림Flag, 2 : 내부기Idx, 3 : 여분그림Flag
            int[] li_prama1 = new int[4];

            int li_PosX1 = 0;
            int li_PosX2 = 0;
            int li_PosY1 = 0;
            int li_PosY2 = 0;

            string[] ls_Model;

            // pdc_RbMCA holds one MCA value per row, indexed like dtViwIndoor. A value above 0
            // marks a row that has an Rb box feed, and the bus logic below keys on that.
            double[] pdc_RbMCA = get_RbMCAs(out ls_Model);

            Calc_DaishiWidth();

            // Each indoor feed line sits yy (20) units above the bottom of its row, at gi_BiasY +
            // gi_PHeight * (i + 1) - yy.
            int yy = 20;

            //-1 : 초기화, 0 : 정상, 1 : AH500under, 2 : AH500Over
            // ■ 반드시 다시 초기화시켜야 한다.
            gi_WrngErr = -1;

            // 기밸 그리기 ---------------------------------
            bool bl_Draw = true;
            int li_MCA_Hr_Idx = 0;
            string ls_MCA = "";
            int li_rmFlag = 0;    // Hrbuch 그림시 여러개를 한번에 그리기 위한 판단기준
            int li_rmItem = 0;
            int li_bfrFlg = 0;
            int li_posY = 0;
            SizeF lFloat = default(SizeF);
            // These two hold the start row and flag of the next group, as reported by
            // Search_StartAbrable_Indoor_RB. They are read at the end of each row to decide
            // whether the following row opens a new group.
            int li_NextStartIdx = 0;
            int li_NextFlag = 0;
            // The flag is cleared here and set only when a row has one of the two DX sub-unit
            // types, so after the loop it reports whether any row has such a type.
            gb_IncludeDXK = false;

            // First pass over the indoor rows. Each row draws its own feed and labels, then either
            // opens or extends a bus group. Inside the group logic the loop variable i can be
            // stepped back, so a row may be processed twice.
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                li_param[0] = 0;
                li_param[2] = i;

                li_prama1[2] = i;

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) == (int)IndoorType.DXSubUnit || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) == (int)IndoorType.DXSubUnit_M)
                {
                    gb_IncludeDXK = true;
                }

                // X1 is the right edge of the indoor unit drawing and X2 is the breaker column
                // plus 30. Example: with gi_BiasY 50, gi_PHeight 80 and i = 0, both Y values are
                // 50 + 80 - 20 = 110, so the line is horizontal.
                li_PosX1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[i].Width;    // 그림시작 X + 내부기 그림 폭
                li_PosX2 = gi_BiasX + gi_Daishi[0] + 30;
                li_PosY1 = gi_BiasY + gi_PHeight * (i + 1) - yy;   // 그림시작 Y + 내부기 뒤 + 내부기 앞        
                li_PosY2 = li_PosY1;

                // Only rows with FutureFlag 0 and a type code other than 30005 get a full labelled
                // feed here. RBox rows are also excluded, because the second loop draws them.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["FutureFlag"].ToString()) == 0 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) != 30005)
                {
                    // 실내기 -> 차단기
                    if (g_IndrUnit[i].IndrKind != (int)eum_IndoorKind.RBox_Unit)//Hr.RBox Index 제외
                    {
                        // A feed line from the unit to the breaker column, tagged Pwr_I2P in DXF.
                        _g.DrawLine(dashBluPen, li_PosX1, li_PosY1, li_PosX2, li_PosY2);
                        li_prama1[0] = eum_drwng.Pwr_I2P;
                        DXF_DashLine(li_PosX1, li_PosY1, li_PosX2, li_PosY2, li_prama1);
                        //======================================

                        ls_MCA = g_IndrUnit[i].MCA.ToString("0.00") + eum_Amp.A.ToString();

                        // The upper label is chosen from the flags. With WiringPline 0 it is only
                        // the MCA, or empty when dsp_MCA is nonzero. Otherwise it is breaker "/"
                        // MCA, breaker only, MCA only or empty. Example: Breaker 20, MCA 1.5, both
                        // flags 0, WiringPline 1 gives "20" + amp suffix + "/1.50" + amp suffix.
                        string ls_disp = "";
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                        {
                            ls_disp = "";
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                            {
                                ls_disp = ls_MCA;
                            }
                        }
                        else
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                {
                                    ls_disp = g_IndrUnit[i].Breaker + eum_Amp.A.ToString() + "/" + ls_MCA;
                                }
                                else
                                {
                                    ls_disp = g_IndrUnit[i].Breaker + eum_Amp.A.ToString();
                                }
                            }
                            else
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                {
                                    ls_disp = ls_MCA;
                                }
                                else ls_disp = "";
                            }
                        }

                        // 해당 차단기 표시
                        if (ls_disp == "")
                        {
                            // An empty label is replaced by a space so that MeasureString still
                            // returns one line of height, which keeps the text position above the
                            // feed line. An empty string would measure zero.
                            ls_disp = " ";
                        }
                        //==================================
                        lFloat = _g.MeasureString(ls_disp, g_fntX);
                        // The label is right-aligned to the breaker column and placed so that its
                        // bottom touches the feed line.
                        li_PosX1 = li_PosX2 - (int)lFloat.Width;
                        li_PosY1 = li_PosY2 - (int)lFloat.Height;

                        _g.DrawString(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY1);
                        li_param[0] = eum_drwng.Pwr_Txt;
                        li_param[1] = eum_drwng.Pwrtxt_Brkr;
                        DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY1, li_param);

                        // 배선가닥수 - 차단기 아래에 표시
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                        {
                            // The lower label, drawn under the line, follows the same scheme. It
                            // is the cable size alone in the WiringPline 0 layout, otherwise PS
                            // "/" cable, PS, cable or empty according to dsp_Voltage and
                            // dsp_Cable.
                            ls_disp = "";
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                            {
                                ls_disp = g_IndrUnit[i].CableSize;
                            }
                        }
                        else
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                {
                                    ls_disp = g_IndrUnit[i].PS + "/" + g_IndrUnit[i].CableSize;
                                }
                                else
                                {
                                    ls_disp = g_IndrUnit[i].PS;
                                }
                            }
                            else
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                {
                                    ls_disp = g_IndrUnit[i].CableSize;
                                }
                                else ls_disp = "";
                            }
                        }

                        // 배전전원 + 배선가닥수
                        li_PosY1 = li_PosY2 + 2;

                        // When the lower label is empty, lFloat keeps the upper label's size. The
                        // empty string is then drawn at an X offset taken from that earlier width,
                        // which places nothing visible.
                        if (ls_disp != "")
                        {
                            lFloat = _g.MeasureString(ls_disp, g_fntX);
                        }
                        li_PosX1 = li_PosX2 - (int)lFloat.Width;
                        _g.DrawString(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY1);
                        li_param[0] = eum_drwng.Pwr_Txt;
                        li_param[1] = eum_drwng.Pwrtxt_Cable;
                        DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY1, li_param);
                    }
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) == 30005 && g_IndrUnit[i].IndrKind != (int)eum_IndoorKind.RBox_Unit)//Hr.RBox Index 제외
                {
                    // Type 30005 rows that are not RBox units get only a shorter, unlabelled line
                    // that stops 50 units before the breaker column, tagged Pwr_WDK.
                    _g.DrawLine(dashBluPen, li_PosX1, li_PosY1, li_PosX2 - 50, li_PosY2);
                    li_prama1[0] = eum_drwng.Pwr_WDK;
                    DXF_DashLine(li_PosX1, li_PosY1, li_PosX2 - 50, li_PosY2, li_prama1);
                }

                #region HR그림
                // The bus grouping runs only in the WiringPline 0 layout. bl_Draw true means row i
                // opens a new group. False means row i continues the bus of the group already
                // opened.
                int li_GrpStart = 0;
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                {
                    if (bl_Draw)
                    {
                        li_GrpStart = i;
                        int li_HrFlg = 0;

                        // calc_IndoorMCA_Hr returns the last row index of the group starting at
                        // li_GrpStart. Through its out parameters it also gives the group's total
                        // MCA text, an item kind (li_rmItem) and a flag (li_HrFlg). li_rmFlag
                        // passes the previous group's item kind into that calculation.
                        li_MCA_Hr_Idx = calc_IndoorMCA_Hr(li_GrpStart, pdc_RbMCA, li_rmFlag, out ls_MCA, out li_rmItem, out li_HrFlg);
                        gi_rmFstidx = li_GrpStart;
                        gi_rmLstidx = li_MCA_Hr_Idx;

                        // A group whose last index lies before its start means row i belongs to no
                        // group. The continue skips all later steps for the row, so bl_Draw stays
                        // true and the next row tries to open a group again.
                        if (li_GrpStart > li_MCA_Hr_Idx)
                            continue;

                        gi_rmLstItem = li_rmItem;

                        int li_Hi = 0;
                        // The totals (breaker, MCA, voltage) for the group are drawn beside the
                        // bus at the top of row i. li_rmFlag, the previous group's item kind, can
                        // push them lower.
                        disp_total_value(i, li_PosX2, li_rmFlag, gs_Braker, ls_MCA, gs_Ps2, out li_Hi);

                        // The bus starts just below the totals. Its Y is the row top plus
                        // gi_RCBiasY plus the height of the most recently measured label, which
                        // may come from an earlier row when this row drew none.
                        li_PosY1 = gi_BiasY + gi_PHeight * i + gi_RCBiasY;
                        li_PosX1 = li_PosX2 - 10;
                        li_PosY1 += (int)lFloat.Height;
                        li_prama1[0] = 12;
                        // By default the bus ends at the row's own feed line, tagged 12. For a row
                        // past the first whose item kind is 0 and that has an Rb MCA, the bus
                        // instead runs down to gi_PHeight * (i + 1) - 3, which is the same Y as
                        // the Rb feed line drawn later for this row. That segment is tagged 11.
                        if (i != 0 && li_rmItem == 0 && pdc_RbMCA[i] > 0)
                        {
                            li_PosY2 = gi_BiasY + gi_PHeight * (i + 1) - 3;
                            li_prama1[0] = 11;
                        }

                        bool xbl_Draw = true;
                        // When the previous group's item kind was 1 and this row has an Rb MCA,
                        // the full bus is suppressed unless the row is a future unit or an RBox.
                        if (li_rmFlag == 1 && pdc_RbMCA[i] > 0)
                        {
                            xbl_Draw = false;
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["FutureFlag"].ToString()) == 1) xbl_Draw = true;
                            else if (g_IndrUnit[i].IndrKind == (int)eum_IndoorKind.RBox_Unit) xbl_Draw = true;
                        }

                        // DXF index 1 records whether the bus was shortened. When suppressed, only
                        // a 10-unit stub above li_PosY2 is drawn and flag 1 is set.
                        li_prama1[1] = 0;
                        if (xbl_Draw == false)
                        {
                            li_PosY1 = li_PosY2 - 10;
                            li_prama1[1] = 1;
                        }

                        // The vertical bus at the breaker column.
                        _g.DrawLine(dashBluPen, li_PosX2, li_PosY1, li_PosX2, li_PosY2);
                        DXF_DashLine(li_PosX2, li_PosY1, li_PosX2, li_PosY2, li_prama1);

                        li_posY = li_PosY2;
                        // A short horizontal tick at the top of the bus, from 5 left of the column
                        // to 10 right of it. The DXF call takes its own slightly different
                        // coordinates, so the two outputs are not identical here.
                        _g.DrawLine(dashBluPen, li_PosX1 + 5, li_PosY1, li_PosX1 + 20, li_PosY1);
                        li_prama1[0] = eum_drwng.Pwr_Sbus;
                        DXF_DashLine(li_PosX1, li_PosY1 + 5, li_PosX1 + 15, li_PosY1, li_prama1);

                        // The state is carried to later rows. This group's item kind becomes the
                        // input for the next calculation, and bl_Draw false makes following rows
                        // extend this bus.
                        li_rmFlag = li_rmItem;
                        li_bfrFlg = li_HrFlg;
                        bl_Draw = false;

                        // HrFlg 1 lets the next row open a group. For an item kind 1 row with an
                        // Rb MCA, a second group is computed at once from the same row, using the
                        // updated li_rmFlag.
                        if (li_HrFlg == 1)
                        {
                            bl_Draw = true;
                            if (li_rmItem == 1 && pdc_RbMCA[i] > 0)
                            {
                                // li_GrpStart was set to i above, so this block always runs when
                                // the enclosing conditions hold. It draws a 6-unit stub down to
                                // the Rb line, the RB totals and a lower tick for the second
                                // group.
                                if (li_GrpStart == i)
                                {
                                    li_MCA_Hr_Idx = calc_IndoorMCA_Hr(li_GrpStart, pdc_RbMCA, li_rmFlag, out ls_MCA, out li_rmItem, out li_HrFlg);
                                    gi_rmFstidx = li_GrpStart;
                                    gi_rmLstidx = li_MCA_Hr_Idx;
                                    gi_rmLstItem = li_rmItem;

                                    // Hr 1Dg Box Y 하향위치 +
                                    li_PosY2 = gi_BiasY + gi_PHeight * (i + 1) - 3;
                                    li_PosY1 = li_PosY2 - 6;
                                    _g.DrawLine(dashBluPen, li_PosX2, li_PosY1, li_PosX2, li_PosY2);
                                    li_prama1[0] = 11;
                                    li_prama1[1] = 1;
                                    DXF_DashLine(li_PosX2, li_PosY1, li_PosX2, li_PosY2, li_prama1);
                                    li_posY = li_PosY2;

                                    disp_total_value_RB(li_PosY1, li_PosX2, gs_Braker, ls_MCA, gs_Ps2, out li_Hi);

                                    // The tick for the second group sits at the row bottom minus
                                    // twice gi_RCBiasY, below the RB totals that
                                    // disp_total_value_RB placed around li_PosY1.
                                    li_PosY1 = gi_BiasY + gi_PHeight * (i + 1) - gi_RCBiasY * 2;
                                    li_PosY1 += (int)lFloat.Height;
                                    li_PosX1 = li_PosX2 - 10;
                                    _g.DrawLine(dashBluPen, li_PosX1 + 5, li_PosY1, li_PosX1 + 20, li_PosY1);
                                    li_prama1[0] = eum_drwng.Pwr_Sbus;
                                    DXF_DashLine(li_PosX1, li_PosY1 + 5, li_PosX1 + 15, li_PosY1, li_prama1);

                                    li_rmFlag = li_rmItem;
                                    li_bfrFlg = li_HrFlg;
                                }

                                // If the second calculation no longer reports flag 1, following
                                // rows continue this bus rather than opening a new group.
                                if (li_HrFlg != 1)
                                {
                                    bl_Draw = false;
                                }
                            }
                        }
                        else if (li_HrFlg == 2 && gi_rmFstidx == gi_rmLstidx)
                        {
                            bl_Draw = true;
                            if (li_rmItem == 0)
                            {
                                li_PosY1 = li_posY;
                                li_PosY2 = gi_BiasY + gi_PHeight * (i + 1) - 3;
                                _g.DrawLine(dashBluPen, li_PosX2, li_PosY1, li_PosX2, li_PosY2);
                                li_prama1[0] = 13;
                                DXF_DashLine(li_PosX2, li_PosY1, li_PosX2, li_PosY2, li_prama1);
                                li_posY = li_PosY2;
                            }
                        }

                        // The start row and flag of the next group are looked up from where the
                        // current group ends, then used at the bottom of this and later
                        // iterations.
                        li_NextStartIdx = Search_StartAbrable_Indoor_RB(gi_rmLstidx, gi_rmLstItem, pdc_RbMCA, out li_NextFlag);
                    }
                    else
                    {
                        // This branch runs for continuation rows that are still inside the current
                        // group. The bus is extended by one row pitch from its previous bottom,
                        // li_posY, and li_posY is then moved to the new bottom.
                        if (gi_rmLstidx >= i)
                        {
                            li_PosY1 = li_posY;
                            li_PosY2 = li_PosY1 + gi_PHeight;
                            li_prama1[0] = 14;
                            // On the group's last row, with item kind 0 and an Rb MCA, the
                            // extension stops at this row's Rb line instead, tagged 13 rather than
                            // 14.
                            if (li_MCA_Hr_Idx == i && li_rmItem == 0 && pdc_RbMCA[i] > 0)
                            {
                                li_PosY2 = gi_BiasY + gi_PHeight * (i + 1) - 3;
                                li_prama1[0] = 13;
                            }
                            _g.DrawLine(dashBluPen, li_PosX2, li_PosY1, li_PosX2, li_PosY2);
                            DXF_DashLine(li_PosX2, li_PosY1, li_PosX2, li_PosY2, li_prama1);
                            li_posY = li_PosY2;
                        }
                    }

                    // This step decides whether the next row opens a group. With item kind 0, that
                    // happens when the next group starts exactly at i + 1.
                    if (li_rmItem == 0)
                    {
                        if (li_NextStartIdx == i + 1)
                        {
                            li_rmFlag = li_NextFlag;
                            bl_Draw = true;
                        }
                    }
                    else
                    {
                        // With item kind 1, a zero Rb MCA on the group's last row behaves like
                        // item kind 0. Otherwise the next group can start on this same row, which
                        // is handled by stepping i back.
                        if (pdc_RbMCA[li_MCA_Hr_Idx] == 0)
                        {
                            if (li_NextStartIdx == i + 1)
                            {
                                li_rmFlag = li_NextFlag;
                                bl_Draw = true;
                            }
                        }
                        else
                        {
                            // When a branch box ends the group and the next group starts on this
                            // same row, i is stepped back so that this row is handled again as the
                            // head of the new group. If li_NextStartIdx never moves past i, the loop
                            // cannot finish.
                            if (li_NextStartIdx == i)
                            {
                                i--;
                                li_rmFlag = li_NextFlag;
                                bl_Draw = true;
                            }
                        }
                    }
                }
                #endregion
            }//for (int i=0
            // This is the last Y reached by the first pass. The closing segments below are drawn
            // only when this Y lies above the Rb line of the final group.
            int li_EndPosY = li_PosY2;

            // Second pass, for RBox rows only. Their feed ends at the breaker column itself,
            // without the +30 offset used for other rows, and their labels always use the
            // breaker/MCA layout regardless of WiringPline.
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                li_param[2] = i;
                li_PosX1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[i].Width;    // 그림시작 X + 내부기 그림 폭
                li_PosX2 = gi_BiasX + gi_Daishi[0];
                li_PosY1 = gi_BiasY + gi_PHeight * (i + 1) - yy;   // 그림시작 Y + 내부기 뒤 + 내부기 앞        
                li_PosY2 = li_PosY1;

                if (g_IndrUnit[i].IndrKind == (int)eum_IndoorKind.RBox_Unit)
                {
                    _g.DrawLine(dashBluPen, li_PosX1, li_PosY1, li_PosX2, li_PosY2);
                    li_prama1[0] = eum_drwng.Pwr_Rbox;
                    DXF_DashLine(li_PosX1, li_PosY1, li_PosX2, li_PosY2, li_prama1);

                    //======================================

                    ls_MCA = g_IndrUnit[i].MCA.ToString("0.00") + eum_Amp.A.ToString();
                    // The label is breaker "/" MCA, breaker, MCA or empty, according to
                    // dsp_Breaker and dsp_MCA.
                    string ls_disp = "";
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                        {
                            ls_disp = g_IndrUnit[i].Breaker + eum_Amp.A.ToString() + "/" + ls_MCA;
                        }
                        else
                        {
                            ls_disp = g_IndrUnit[i].Breaker + eum_Amp.A.ToString();
                        }
                    }
                    else
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                        {
                            ls_disp = ls_MCA;
                        }
                        else ls_disp = "";
                    }

                    // 해당 차단기 표시
                    if (ls_disp == "")
                    {
                        // As in the first pass, a space keeps the measured height at one line so
                        // the label stays above the feed line.
                        ls_disp = " ";
                    }
                    //==================================
                    lFloat = _g.MeasureString(ls_disp, g_fntX);

                    li_PosX1 = li_PosX2 - (int)lFloat.Width;
                    li_PosY1 = li_PosY2 - (int)lFloat.Height;

                    _g.DrawString(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY1);
                    li_param[0] = eum_drwng.Pwr_Txt;
                    li_param[1] = eum_drwng.Pwrtxt_Brkr;
                    DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY1, li_param);

                    // 배선가닥수 - 차단기 아래에 표시
                    ls_disp = "";
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                        {
                            ls_disp = g_IndrUnit[i].PS + "/" + g_IndrUnit[i].CableSize;
                        }
                        else
                        {
                            ls_disp = g_IndrUnit[i].PS;
                        }
                    }
                    else
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                        {
                            ls_disp = g_IndrUnit[i].CableSize;
                        }
                        else ls_disp = "";
                    }
                    // The PS/cable label goes 2 units below the line. When it is empty, lFloat
                    // keeps the breaker label's size.
                    li_PosY1 = li_PosY2 + 2;
                    if (ls_disp != "")
                    {
                        lFloat = _g.MeasureString(ls_disp, g_fntX);
                    }
                    li_PosX1 = li_PosX2 - (int)lFloat.Width;
                    _g.DrawString(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY1);
                    li_param[0] = eum_drwng.Pwr_Txt;
                    li_param[1] = eum_drwng.Pwrtxt_Cable;
                    DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY1, li_param);
                }
            }// for
            #region "차단기 마지막(hr) 배관물림개소있는 경우"
            // This closes the last group left open by the first pass, and runs only in the
            // WiringPline 0 layout.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
            {
                // For a single-row final group of item kind 0 that has an Rb MCA, and where the
                // last HrFlg was not 1, a vertical segment is drawn from the row's feed line down
                // to its Rb line. This happens only when the first pass ended above that line.
                if (gi_rmFstidx == gi_rmLstidx)
                {
                    if (gi_rmLstItem == 0)
                    {
                        if (pdc_RbMCA[gi_rmFstidx] > 0 && li_bfrFlg != 1)
                        {
                            li_PosX1 = gi_BiasX + gi_Daishi[0] + 30;
                            li_PosY1 = gi_BiasY + gi_PHeight * (gi_rmFstidx + 1) - yy;

                            li_PosY2 = gi_BiasY + gi_PHeight * (gi_rmFstidx + 1) - 3;

                            if (li_EndPosY < li_PosY2)
                            {
                                _g.DrawLine(dashBluPen, li_PosX1, li_PosY1, li_PosX1, li_PosY2);
                                li_prama1[0] = 13;
                                DXF_DashLine(li_PosX1, li_PosY1, li_PosX1, li_PosY2, li_prama1);
                            }
                        }
                    }
                }
                else
                {
                    // A multi-row group is closed here only when it reaches the last indoor row.
                    if (gi_rmLstidx == dtViwIndoor.Count - 1)
                    {
                        if (gi_rmLstItem == 0)
                        {
                            if (pdc_RbMCA[gi_rmLstidx] > 0)
                            {
                                li_PosX1 = gi_BiasX + gi_Daishi[0] + 30;
                                li_PosY1 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - yy;

                                li_PosY2 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - 3;

                                if (li_EndPosY < li_PosY2)
                                {
                                    _g.DrawLine(dashBluPen, li_PosX1, li_EndPosY, li_PosX1, li_PosY2);
                                    li_prama1[0] = 13;
                                    DXF_DashLine(li_PosX1, li_PosY1, li_PosX1, li_PosY2, li_prama1);
                                }
                            }
                        }
                        else if (gi_rmLstItem == 1)
                        {
                            // For item kind 1, the group is recomputed from its last row. A 6-unit
                            // stub, the totals and a tick are then drawn in the same way as the
                            // in-loop item kind 1 case.
                            if (pdc_RbMCA[gi_rmLstidx] > 0)
                            {
                                int xi_bfrFlg = 0;
                                li_MCA_Hr_Idx = calc_IndoorMCA_Hr(gi_rmLstidx, pdc_RbMCA, gi_rmLstItem, out ls_MCA, out li_rmItem, out xi_bfrFlg);

                                // Hr 1Dg Box Y 하향위치 +
                                li_PosY2 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - 3;
                                li_PosY1 = li_PosY2 - 6;
                                _g.DrawLine(dashBluPen, li_PosX2, li_PosY1, li_PosX2, li_PosY2);
                                li_prama1[0] = 11;
                                li_prama1[1] = 1;
                                DXF_DashLine(li_PosX2, li_PosY1, li_PosX2, li_PosY2, li_prama1);

                                int li_Hi = 0;
                                // The totals are placed using row index gi_rmLstidx + 1. Because
                                // the item kind passed is 1, disp_total_value also reads
                                // g_IndrUnit at that index.
                                disp_total_value(gi_rmLstidx + 1, li_PosX2, gi_rmLstItem, gs_Braker, ls_MCA, gs_Ps2, out li_Hi);

                                li_PosY1 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - gi_RCBiasY * 2;
                                li_PosY1 = li_PosY1 + 5;

                                li_PosX1 = li_PosX2 - 10;

                                _g.DrawLine(dashBluPen, li_PosX1 + 5, li_PosY1, li_PosX1 + 20, li_PosY1);
                                li_prama1[0] = eum_drwng.Pwr_Sbus;
                                DXF_DashLine(li_PosX1, li_PosY1 + 5, li_PosX1 + 15, li_PosY1, li_prama1);
                            }
                        }
                    }
                }
            }
            #endregion

            // Rb Box 전원+배선   
            string ls_Ps = "L.N";
            // The supply label is "L.N" unless the preference Destination converts to 2, in which
            // case it is "L1,L2".
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
            {
                ls_Ps = "L1,L2";
            }
            // Rb feeds run from 10 units left of the drawing origin to the breaker column plus 30.
            // Each feed sits at gi_PHeight * (i + 1) - 3, the same Y the group bus aims for.
            int li_PsPosX = gi_BiasX - 10;
            li_PosX2 = gi_BiasX + gi_Daishi[0] + 30;
            // The Rb loop indexes g_RbUnit, pdc_RbMCA and g_IndrUnit with the same i, so these
            // arrays must line up row for row.
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                li_param[0] = 0;
                li_param[1] = 0;
                li_param[2] = i;

                li_prama1[2] = i;
                li_PosX1 = li_PsPosX;
                li_PosY1 = gi_BiasY + gi_PHeight * (i + 1) - 3;   // 그림시작 Y + 내부기 뒤 + 내부기 앞        
                li_PosY2 = li_PosY1;

                // Indoor kind 0 : 실내기 , 1 : RBox, 2 : Hr, 3 : Rb-Mu, 4 : HiHr
                if (g_RbUnit[i].RBinfo == 0 || (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4))// Hr kind 제외
                {
                    // Units with RBinfo 1 are skipped by the condition above. A RbModel of -1,
                    // which draw_Wiring_Rb sets when no box kit is found, suppresses the feed and
                    // labels here.
                    if (g_RbUnit[i].RbModel != -1)
                    {
                        _g.DrawLine(dashBluPen, li_PosX1, li_PosY1, li_PosX2, li_PosY2);
                        li_prama1[0] = eum_drwng.Pwr_Rb;
                        DXF_DashLine(li_PosX1, li_PosY1, li_PosX2, li_PosY2, li_prama1);

                        // The Rb MCA is concatenated with its default string form, without the
                        // "0.00" format used for indoor units.
                        ls_MCA = pdc_RbMCA[i] + eum_Amp.A.ToString();

                        string ls_disp = ls_MCA;
                        // The label rules match the indoor feed: MCA only in the WiringPline 0
                        // layout, otherwise breaker/MCA combinations.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) != 0)
                            {
                                ls_disp = "";
                            }
                        }
                        else
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                {
                                    ls_disp = g_RbUnit[i].Breaker + eum_Amp.A.ToString() + "/" + ls_MCA;
                                }
                                else
                                {
                                    ls_disp = g_RbUnit[i].Breaker + eum_Amp.A.ToString();
                                }
                            }
                            else
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) != 0)
                                {
                                    ls_disp = "";
                                }
                            }
                        }

                        // 해당 차단기 표시
                        lFloat = _g.MeasureString(ls_disp, g_fntX);
                        // Rb labels are placed 5 units right of the indoor unit drawing of the
                        // same row, above and below the Rb feed line, rather than at the breaker
                        // column.
                        li_PosX1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[i].Width + 5;
                        li_PosY2 = li_PosY1 - (int)lFloat.Height;
                        _g.DrawString(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY2);
                        li_param[0] = 51;
                        li_param[1] = eum_drwng.Pwrtxt_Brkr;
                        DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY2, li_param);

                        // 배선가닥수
                        ls_disp = "";
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                        {
                            ls_disp = "";
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                            {
                                ls_disp = g_RbUnit[i].CableSize;
                            }
                        }
                        else
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                {
                                    ls_disp = g_RbUnit[i].PS + "/" + g_RbUnit[i].CableSize;
                                }
                                else
                                {
                                    ls_disp = g_RbUnit[i].PS;
                                }
                            }
                            else
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                {
                                    ls_disp = g_RbUnit[i].CableSize;
                                }
                                else ls_disp = "";
                            }
                        }

                        _g.DrawString(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY1 + 2);
                        li_param[0] = 51;
                        li_param[1] = eum_drwng.Pwrtxt_Cable;
                        DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY1 + 2, li_param);

                        // 배선전원
                        SizeF lFloat2 = _g.MeasureString(ls_Ps, g_fntX);
                        li_PosX1 = li_PsPosX - (int)lFloat2.Width - 2;
                        li_PosY2 = li_PosY1 - (int)lFloat2.Height;
                        _g.DrawString(ls_Ps, g_fntX, g_Brush, li_PosX1, li_PosY2); // 전원                
                        li_param[0] = 4;
                        li_param[1] = eum_drwng.Pwrtxt_Ps;
                        DXF_MLTEXT(ls_Ps, g_fntX, g_Brush, li_PosX1, li_PosY2, li_param);
                    }// if(g_RbUnit[i].RbModel != -1)
                }
            }// for

            #region 외기 배선표지
            // The outdoor block is drawn next. Its returned Y, just below the outdoor blocks,
            // becomes the start position for the explanation text.
            int iOutrstart = draw_Outdr_PowerLine_Hr();
            #endregion

            #region 배선종류, 전선굵기
            Power_Line_explanation(iOutrstart, true);
            #endregion

            #region 헤더
            li_PosX1 = gi_BiasX - 10;
            // The header is placed 50 units below the last indoor unit drawing. This needs at
            // least one indoor row, since Count - 1 is used as an index.
            li_PosY1 = g_IndrUnit[dtViwIndoor.Count - 1].Location.Y + g_IndrUnit[dtViwIndoor.Count - 1].Height + 50;
            PowerLine_Comments(li_PosX1, li_PosY1);
            #endregion
        }

        /// <summary>
        /// The text stack is centred on the bus X from the breaker text's width, then shifted 20
        /// right. The breaker total, the MCA with the amp suffix and the voltage are each drawn
        /// only when their flag is 0.
        /// </summary>
        private int disp_total_value(int pi_idx, int pi_posX2, int pi_prvItem, string ps_Braker, string ps_MCA, string ps_Ps2, out int pi_Hi)
        {
            int[] li_prama1 = new int[4];

            li_prama1[2] = pi_idx;
            //차단기 전체
            string ls_disp = ps_Braker;
            SizeF lFloat = _g.MeasureString(ls_disp, g_fntX);
            int li_PosX = pi_posX2 - (int)(lFloat.Width / 2.0);
            // The stack starts gi_RCBiasY below the top of row pi_idx. When the previous item kind
            // is 1 and the row is not an RBox, it starts at four times gi_RCBiasY, leaving room
            // for what the previous group drew there.
            int li_PosY = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY;
            if (pi_prvItem == 1 && g_IndrUnit[pi_idx].IndrKind != (int)eum_IndoorKind.RBox_Unit)
            {
                li_PosY = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY * 4;
            }
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                _g.DrawString(ls_disp, g_fntX, g_Brush, li_PosX + 20, li_PosY);
                li_prama1[0] = 60;
                li_prama1[1] = eum_drwng.Pwrtotl_Bkr;
                DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_PosX + 20, li_PosY, li_prama1);
            }
            // MCA 
            ls_disp = ps_MCA + eum_Amp.A.ToString();
            // Line spacing is the breaker text height minus 2 and applies even when the breaker
            // line is hidden. Example: height 12 gives spacing 10, so the lines sit at Y, Y + 10
            // and Y + 20.
            pi_Hi = (int)lFloat.Height;
            int li_hi = pi_Hi - 2;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                _g.DrawString(ls_disp, g_fntX, g_Brush, li_PosX + 20, li_PosY + li_hi);
                li_prama1[0] = 60;
                li_prama1[1] = eum_drwng.Pwrtotl_Mca;
                DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_PosX + 20, li_PosY + li_hi, li_prama1);
            }


            ls_disp = ps_Ps2;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
            {
                _g.DrawString(ls_disp, g_fntX, g_Brush, li_PosX + 20, li_PosY + li_hi * 2);
                li_prama1[0] = 60;
                li_prama1[1] = eum_drwng.Pwrtotl_Ps;
                DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_PosX + 20, li_PosY + li_hi * 2, li_prama1);
            }

            return li_PosY;
        }

        /// <summary>
        /// This variant of disp_total_value starts the stack 10 units above a given Y instead of
        /// deriving it from a row. It tags every DXF entity as Pwrtotl_RB.
        /// </summary>
        private int disp_total_value_RB(int pi_PosY1, int pi_posX2, string ps_Braker, string ps_MCA, string ps_Ps2, out int pi_Hi)
        {
            int[] li_prama1 = new int[4];

            //차단기 전체
            string ls_disp = ps_Braker;
            SizeF lFloat = _g.MeasureString(ls_disp, g_fntX);
            int li_PosX = pi_posX2 - (int)(lFloat.Width / 2.0);
            int li_PosY = pi_PosY1-10;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                _g.DrawString(ls_disp, g_fntX, g_Brush, li_PosX + 20, li_PosY);
                li_prama1[0] = eum_drwng.Pwrtotl_RB;
                li_prama1[1] = eum_drwng.Pwrtotl_Bkr;
                DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_PosX + 20, li_PosY, li_prama1);
            }
            // MCA 
            ls_disp = ps_MCA + eum_Amp.A.ToString();
            pi_Hi = (int)lFloat.Height;
            int li_hi = pi_Hi - 2;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                _g.DrawString(ls_disp, g_fntX, g_Brush, li_PosX + 20, li_PosY + li_hi);
                li_prama1[0] = eum_drwng.Pwrtotl_RB;
                li_prama1[1] = eum_drwng.Pwrtotl_Mca;
                DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_PosX + 20, li_PosY + li_hi, li_prama1);
            }

            ls_disp = ps_Ps2;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
            {
                _g.DrawString(ls_disp, g_fntX, g_Brush, li_PosX + 20, li_PosY + li_hi * 2);
                li_prama1[0] = eum_drwng.Pwrtotl_RB;
                li_prama1[1] = eum_drwng.Pwrtotl_Ps;
                DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_PosX + 20, li_PosY + li_hi * 2, li_prama1);
            }
            return li_PosY;
        }

        /// <summary>
        /// 배선도면 외기 그림
        /// </summary>
        /// <returns></returns>
        private int draw_Outdr_PowerLine_Hr()
        {
            // 0 : 작업구분, 1 : 그림Flag, 2 : 내부기Idx, 3 : 여분그림Flag
            int[] li_param = new int[4];
            // For each outdoor combination row, a fixed 60-unit block is drawn. It holds a
            // breaker/MCA label ending 5 units left of gi_OutDrBiasX, the cable size, a feed line,
            // an optional stop mark and the supply and PS texts. The method returns the Y just
            // below all blocks.
            int[] li_paramtx = new int[4];
            int li_PosY = 0;

            //------------------배선 표지도------------------
            int li_BlockH = 60;
            int li_PosX = gi_OutDrBiasX;    // 기밸아래

            int li_PosY1 = 0;
            // Rows come from the outdoor model's combination list. Breaker, cable and PS are read
            // from gLst_WrngOutrs[i], so that list must be in the same order as the view sorted by
            // Conpo_No.
            DataTable lDt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(gs_OutDR_Model);

            int li_OutdrRows = lDt.Rows.Count;
            // The outdoor wiring area starts 75 units below the stacked outdoor units. Example:
            // bias 100, spacing 40 and 2 rows give 100 + 80 + 75 = 255.
            li_PosY1 = gi_OutDrBiasY + gi_OutrBitwn * li_OutdrRows + 75;   // 외기부시작높이

            DataView xdtViw = new DataView(lDt);
            // Sorting the view by Conpo_No fixes the order in which MCA values are read for each
            // block.
            xdtViw.Sort = "Conpo_No";
            
            for (int i = 0; i < li_OutdrRows; i++)
            {
                li_paramtx[2] = i;
                li_param[2] = i;
                // Each block starts li_BlockH units below the previous one.
                int li_Py = li_PosY1 + (i * li_BlockH);
                string ls_MCA = xdtViw[i]["MCA"].ToString() + eum_Amp.A.ToString();
                SizeF lFloat = _g.MeasureString(ls_MCA, g_fntX);
                string ls_disp = "";
                // The label rules are the same as for indoor feeds. MFA from the wiring list is
                // used as the breaker value.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                    {
                        ls_disp = gLst_WrngOutrs[i]["MFA"].ToString() + eum_Amp.A.ToString() + "/" + ls_MCA;
                    }
                    else
                    {
                        ls_disp = gLst_WrngOutrs[i]["MFA"].ToString() + eum_Amp.A.ToString();
                    }
                }
                else
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                    {
                        ls_disp = ls_MCA;
                    }
                    else ls_disp = "";
                }

                SizeF lFloatX = _g.MeasureString(ls_disp, g_fntX);
                li_PosX = gi_OutDrBiasX - (int)(lFloatX.Width) - 5;// 기밸아래                
                li_PosY = li_Py + 8;
                _g.DrawString(ls_disp, g_fntX, g_Brush, li_PosX, li_PosY);
                li_paramtx[0] = 40;
                li_paramtx[1] = eum_drwng.Pwrtxt_Brkr;
                DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_PosX, li_PosY, li_paramtx);

                //배선가닥수
                if (ls_disp != "")
                {
                    // When the label is empty, lFloat keeps the MCA text size, so the vertical
                    // layout of the block stays the same.
                    lFloat = _g.MeasureString(ls_disp, g_fntX);
                }
                int li_TextH = (int)lFloat.Height;
                string ls_Cable = "";
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                {
                    ls_Cable = gLst_WrngOutrs[i]["Cable_Size"].ToString();
                }
                int li_CblY = li_PosY + li_TextH;

                //표시금지기능의 대한 조건
                int li_CblX = 20;
                // Cable text longer than 6 characters is split after the 7th character onto a
                // second line. Example: a 10-character string becomes 7 characters plus 3 on the
                // next line, with the second line tagged Pwrtxt_Cable2.
                if (ls_Cable.Length < 7)
                {
                    ls_disp = ls_Cable;
                    _g.DrawString(ls_disp, g_fntX, g_Brush, li_CblX, li_CblY);
                    li_paramtx[0] = 40;
                    li_paramtx[1] = eum_drwng.Pwrtxt_Cable1;
                    DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_CblX, li_CblY, li_paramtx);
                }
                else
                {
                    ls_disp = ls_Cable.Substring(0, 7);
                    _g.DrawString(ls_disp, g_fntX, g_Brush, li_CblX, li_CblY);
                    li_paramtx[0] = 40;
                    li_paramtx[1] = eum_drwng.Pwrtxt_Cable1;
                    DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_CblX, li_CblY, li_paramtx);

                    ls_disp = ls_Cable.Substring(7);
                    li_CblY = li_CblY + li_TextH;
                    _g.DrawString(ls_disp, g_fntX, g_Brush, li_CblX, li_CblY);
                    li_paramtx[0] = 40;
                    li_paramtx[1] = eum_drwng.Pwrtxt_Cable2;
                    DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_CblX, li_CblY, li_paramtx);
                }
                li_PosX = 5;
                li_PosY = li_PosY + (int)lFloat.Height - 1;

                // The feed line runs from X 5 to 5 units past gi_OutDrBiasX, just under the label.
                // When toStop_Outdoor reports true for this row, a mark is drawn 12 units below
                // the line.
                int li_TmpPosX = gi_OutDrBiasX + 5;
                _g.DrawLine(dashBluPen, li_PosX, li_PosY, li_TmpPosX, li_PosY);
                li_param[0] = eum_drwng.Pwr_1DBs;
                DXF_DashLine(li_PosX, li_PosY, li_TmpPosX, li_PosY, li_param);

                // 지정차단기배치                
                if (CM.toStop_Outdoor(Utils._dtRowOutdoor["Outdr_Model"].ToString(), Utils._dtRowOutdoor["stopNos"].ToString(), i)[0] == true)
                {
                    li_paramtx[0] = eum_drwng.Pwr_Txt;
                    li_paramtx[1] = eum_drwng.Pwrtxt_1Dbbx;
                    draw_XMark_OFF(li_PosX, li_PosY + 12, li_paramtx);
                }

                ls_disp = gs_L1L2L3N;
                // The phase text and the PS text are stacked below the line in the smaller g_fnt7
                // font, each one lFloat height lower than the last.
                li_Py = li_Py + System.Convert.ToInt32(lFloat.Height);
                _g.DrawString(ls_disp, g_fnt7, g_Brush, gi_OutDrBiasX + 18, li_Py + System.Convert.ToInt32(lFloat.Height) - 1);
                li_paramtx[0] = 3;
                li_paramtx[1] = eum_drwng.Pwrtxt_1DbPs;
                DXF_MLTEXT(ls_disp, g_fnt7, g_Brush, gi_OutDrBiasX + 18, li_Py + System.Convert.ToInt32(lFloat.Height) - 1, li_paramtx);

                li_Py = li_Py + System.Convert.ToInt32(lFloat.Height);
                ls_disp = gLst_WrngOutrs[i]["PS"].ToString();
                _g.DrawString(ls_disp, g_fnt7, g_Brush, gi_OutDrBiasX + 18, li_Py + System.Convert.ToInt32(lFloat.Height) - 1);

                DXF_MLTEXT(ls_disp, g_fnt7, g_Brush, gi_OutDrBiasX + 18, li_Py + System.Convert.ToInt32(lFloat.Height) - 1, li_paramtx);
            }// for


            // The returned Y repeats the start position, then adds one 60-unit block per
            // gi_OutdrNos plus 20. Example: 255 + 60 × 2 + 20 = 395.
            li_PosY1 = gi_OutDrBiasY + (gi_OutrBitwn * li_OutdrRows) + 75;
            li_PosY1 = li_PosY1 + (li_BlockH * (gi_OutdrNos)) + 20;
            return li_PosY1;
        }// method


        /// <summary>
        /// x그림
        /// </summary>
        /// <param name="pi_posX"></param>
        /// <param name="pi_posY"></param>
        private void draw_XMark_OFF(int pi_posX, int pi_posY, int[] pi_paramtx)
        {
            // The mark is a language-table text drawn in red 2 units right of the given point.
            string ls_disp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1548);
            SizeF lFloat = _g.MeasureString(ls_disp, g_fntX1);
            int li_PosX = pi_posX + 2;
            int li_PosY = pi_posY;
            _g.DrawString(ls_disp, g_fntX1, g_RedBrush, li_PosX, li_PosY);
            // The DXF copy uses g_fntX while the screen uses g_fntX1.
            DXF_MLTEXT(ls_disp, g_fntX, g_RedBrush, li_PosX, li_PosY, pi_paramtx);
        }

        #region "Rb,Hr배선도면"
        /// <summary>
        /// RBOX,Hr의 단자대 표시
        /// </summary>
        public void draw_Wiring_Rb()
        {
            // The loop runs to g_IndrUnit.Length but indexes g_RbUnit, so both arrays need at
            // least that many entries.
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                //Indoor kind 0 : 실내기 , 1 : RBox, 2 : Hr, 3 : Rb-Mu, 4 : HiHr
                if (g_RbUnit[i].RBinfo == 0 || (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4))// Hr kind 제외
                {
                    _PipeDia lPipeDia = new _PipeDia();
                    bool bl_rBkit = true;
                    // draw_RbUnit draws the box and returns its model name. A false kit result
                    // clears the name and sets RbModel to -1, which later makes
                    // draw_Wiring_PowerLine skip this unit's feed and labels.
                    lPipeDia.SP_Model = draw_RbUnit(g_RbUnit[i].RBinfo, i, out bl_rBkit);
                    if (bl_rBkit == false)
                    {
                        lPipeDia.SP_Model = "";
                        g_RbUnit[i].RbModel = -1;
                    }
                    g_RbUnit[i].PipeDiameter = lPipeDia;

                    // The port count is "1" for RBinfo 0 and comes from Get_RbMulti_PortNos for
                    // RBinfo 2 to 4.
                    string ls_NoPort = "1";

                    if (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4)
                    {                        
                        ls_NoPort = CM.Get_RbMulti_PortNos(g_RbUnit[i].RBinfo).ToString();
                    }

                    // The power row is looked up by kind, series, port count and model number.
                    // With RbModel -1 the lookup uses "-1".
                    DataRow dr = CFW.get_Wiring_Project_Power(eum_IndoorKind.RBox_Unit, Utils._Series, ls_NoPort, g_RbUnit[i].RbModel.ToString());

                    // When no row is found, the unit keeps whatever cable, breaker and PS values
                    // it already had.
                    if (dr != null)
                    {
                        g_RbUnit[i].CableSize = dr["Cable_Size"].ToString();
                        g_RbUnit[i].Breaker = dr["MFA"].ToString();

                        g_RbUnit[i].PS = dr["PS"].ToString();
                    }
                }
            }// for
        }// Method


        /// <summary>
        /// Rb Height
        /// </summary>
        /// <param name="pi_idx"></param>
        /// <param name="pi_Rbinfo"></param>
        /// <returns></returns>
        private int get_RbHeight(int pi_idx, int pi_Rbinfo)
        {
            // The height is one gi_Rbheight for most kinds. It is three stacked boxes for RBinfo
            // 2, and for RBinfo 3 or 4 it depends on the connected indoor count, with 5 units
            // between boxes.
            int li_posH = gi_Rbheight;
            if (pi_Rbinfo == 2)
            {
                li_posH = (gi_Rbheight + 5) * 3 - 5;
            }
            else if (pi_Rbinfo == 3 || pi_Rbinfo == 4)
            {
                // The box count is the connected count when below 4, 4 for counts from 4 to 8, and
                // 6 above 8. Example: 10 connected units with gi_Rbheight 20 give (20 + 5) × 6 - 5
                // = 145.
                int li_nos = Get_Rb_Cnct_IndrNos(pi_idx);

                int li_len = 4;
                if (li_nos < 4)
                {
                    li_len = li_nos;
                }
                else if (li_nos > 8)
                {
                    li_len = 6;
                }
                // Each box adds gi_Rbheight + 5, less one trailing gap. A count of 0 gives -5.
                li_posH = (gi_Rbheight + 5) * li_len - 5;
            }
            return li_posH;
        }// Method
        #endregion //"Rb,Hr배선도면"
        #endregion
    }// class
}// namepace

/*
 * Lays out and draws the remote-controller, option, branch-box, indoor and network unit blocks of
 * a wiring diagram. Each block is drawn twice: once on the GDI+ surface _g, and once as DXF
 * entities through DXF_Rectangle, DXF_Indoor and DXF_MLTEXT. Positions come from shared layout
 * fields such as biases, row pitch, widths and gaps, and the computed point is written into each
 * unit's Location. Later steps read those locations back: the FM and SN network layouts take their
 * anchor from indoor-unit and branch-box locations, so the indoor layout has to run before them.
 * Two small helpers bump a shared DXF sequence counter and clear the DXF parameter arrays.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public partial class DrawWiring
    {
        /// <summary>
        /// Lays out one row per indoor unit, gi_PHeight apart. Remote-controller slot 0 is
        /// right-aligned to the panel edge gi_BiasX + gi_Pwidth, and slot 1 starts gi_xRCBtween
        /// past that edge. The row's option units then follow in a line starting at the option
        /// column. Each drawn box gets its Location, a screen rectangle, a DXF rectangle and up to
        /// two labels.
        /// </summary>
        public void Draw_RemoconUnit_W(int pi_OptnposX0)
        {
            int li_TextOffsetY = 0;
            SizeF size;
            size = new SizeF();
            int li_x = 0;
            int li_pos_y = 0;
            // Both parameter arrays start with 2, and element [2] is overwritten with the row
            // index on each pass. int_param goes to every DXF text call and int_param_1 to every
            // DXF rectangle.
            int[] int_param = {2, 0, 0, 0};
            int[] int_param_1 = {2, 0, 0, 0};
            int li_OptionposX0 = pi_OptnposX0;

            // For the V2 series the argument is ignored and the option column begins one gap to
            // the right of the second RC slot. Example: gi_BiasX 20, gi_Pwidth 300, gi_xRCBtween
            // 10 and slot width 60 give 20+300+10+60+10 = 400.
            if (Utils._Series == enm_Series.V2.ToString())
            {
                li_OptionposX0 =
                 gi_BiasX + gi_Pwidth + gi_xRCBtween + g_RCUnit[0, 0].Width + gi_xRCBtween;
            }
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                int_param_1[2] = i;
                int_param[2] = i;
                // Row top. Example: gi_BiasY 50, gi_PHeight 80, gi_yRCBias 5 and row i = 2 give
                // 50+160+5 = 215. RCs and options in the row share this y.
                li_pos_y = gi_BiasY + gi_PHeight * i + gi_yRCBias;
                for (int j = 0; j < 2; j++)
                {
                    // RCType 0 marks an empty slot: nothing is drawn for it and its Location is
                    // left as it was.
                    if (g_RCUnit[j, i].RCType != 0)
                    {
                        if (j == 0)
                        {
                            // Right-aligns slot 0 to the panel edge. With the values above and
                            // width 60, x = 20+300-60 = 260, so its right edge sits at 320 and
                            // slot 1 starts at 330.
                            li_x = gi_BiasX + gi_Pwidth - g_RCUnit[0, i].Width;
                        }
                        else
                        {
                            li_x = gi_BiasX + gi_Pwidth + gi_xRCBtween;
                        }
                        g_RCUnit[j, i].Location = new Point(li_x, li_pos_y);

                        // The width is taken from slot 0 of the row for both slots, while the
                        // height comes from the slot being drawn, so both RC boxes in a row are as
                        // wide as slot 0.
                        _g.DrawRectangle(Bluepen[0], li_x, li_pos_y,
                          g_RCUnit[0, i].Width, g_RCUnit[j, i].Height);
                        DXF_Rectangle(li_x, li_pos_y, g_RCUnit[0, i].Width, g_RCUnit[j, i].Height, false, int_param_1);

                        if (g_RCUnit[j, i].Text.Length > 0)
                        {
                            size = _g.MeasureString(g_RCUnit[j, i].Text, g_fntX);
                            // Bottom-aligns the text inside the box. A 40-high box and a 13.6-high
                            // string give (int)26.4 = 26, plus 1 at the draw call.
                            li_TextOffsetY = (int)(g_RCUnit[j, i].Height - size.Height);
                            _g.DrawString(g_RCUnit[j, i].Text, g_fntX, g_Brush, li_x + 1, li_pos_y + li_TextOffsetY + 1);
                            // The DXF copy is shifted 5 right instead of 1; the y offset is the
                            // same as on screen.
                            DXF_MLTEXT(g_RCUnit[j, i].Text, g_fntX, g_Brush, li_x + 5, li_pos_y + li_TextOffsetY + 1, int_param);
                        }
                        if (g_RCUnit[j, i].RCTypeName.Length > 0)
                        {
                            size = _g.MeasureString(g_RCUnit[j, i].RCTypeName, g_fntX);
                            // The type name sits on the top edge of the box on screen, and 3 lower
                            // in the DXF copy.
                            _g.DrawString(g_RCUnit[j, i].RCTypeName, g_fntX, g_Brush, li_x + 1, li_pos_y);
                            DXF_MLTEXT(g_RCUnit[j, i].RCTypeName, g_fntX, g_Brush, li_x + 5, li_pos_y + 3, int_param);
                        }
                    }
                }
                // RC付属品の描画
                if (g_OptionUnits[i].Count > 0)
                {
                    for (int j = 0; j < g_OptionUnits[i].Count; j++)
                    {
                        // Options are spaced by row 0's slot-0 width plus the gap, whatever their
                        // own widths. Example: start 400, width 60, gap 10, third option (j = 2) →
                        // 400 + 70*2 = 540.
                        li_x = li_OptionposX0 + ((g_RCUnit[0, 0].Width + gi_xRCBtween) * j);
                        g_OptionUnits[i][j].Location = new Point(li_x, li_pos_y);

                        _g.DrawRectangle(Bluepen[0], li_x, li_pos_y,
                          g_OptionUnits[i][j].Width, g_OptionUnits[i][j].Height);
                        DXF_Rectangle(li_x, li_pos_y, g_OptionUnits[i][j].Width, g_OptionUnits[i][j].Height, false, int_param_1);

                        if (g_OptionUnits[i][j].Text.Length > 0)
                        {
                            size = _g.MeasureString(g_OptionUnits[i][j].Text, g_fntX);
                            li_TextOffsetY = (int)(g_OptionUnits[i][j].Height - size.Height);
                            _g.DrawString(g_OptionUnits[i][j].Text, g_fntX, g_Brush, li_x + 1, li_pos_y + li_TextOffsetY + 1);
                            DXF_MLTEXT(g_OptionUnits[i][j].Text, g_fntX, g_Brush, li_x + 5, li_pos_y + li_TextOffsetY + 1, int_param);
                        }
                        if (g_OptionUnits[i][j].OptnName.Length > 0)
                        {
                            size = _g.MeasureString(g_OptionUnits[i][j].OptnName, g_fntX);
                            _g.DrawString(g_OptionUnits[i][j].OptnName, g_fntX, g_Brush, li_x + 1, li_pos_y);
                            DXF_MLTEXT(g_OptionUnits[i][j].OptnName, g_fntX, g_Brush, li_x + 5, li_pos_y + 3, int_param);
                        }
                    }
                }

            }

        }
        /// <summary>
        /// Stacks branch boxes down from (BiasX + BiasIndrX, BiasY). For each box with a nonzero
        /// branch type, it draws the box image and labels, then the indoor units listed in
        /// pl_IndrInfo for that box with their RCs and options. li_index runs across all boxes, so
        /// g_IndrUnit, g_RCUnit and g_OptionUnits are consumed in box order, one entry per
        /// nonzero-index pl_IndrInfo item.
        /// </summary>
        public void Draw_IndoorUnitW_FM(int[] pi_BranchType, List<_IndrInfo[]> pl_IndrInfo, int pi_OptnposX0)
        {
            SizeF size;
            size = new SizeF();
            int[] int_param = new int[4];
            int[] int_param_1 = new int[4];
            int li_bias_x = BiasX;
            int li_bias_y = BiasY;
            // The vertical pitch between indoor units.
            int li_pheight = PHeight;
            int li_v_pwidth = Pwidth;
            int li_BiasIndrX = BiasIndrX;
            int li_RCBiasX = RCBiasX;
            int li_RCBiasY = RCBiasY;
            int li_RC_BiasY = RCBias_y;
            int li_RCBtween = RCBtween;
            int li_line = 2;
            // The first indoor unit beside a box starts 12 below the box top.
            int li_H = 18 - 6;
            int x = 0;
            int y = 0;
            int bx_x = 0;
            int bx_y = 0;
            int RC_x = 0;
            int Optn_x = 0;
            int li_x, li_y = 0;
            int li_move_x = 0;
            int li_move_y = 0;
            int li_text_y = 0;
            int li_com_H = 0;
            bx_x = li_bias_x + li_BiasIndrX;
            bx_y = li_bias_y;
            // The indoor column is 50 right of branch box 0's right edge.
            RC_x = bx_x + g_BranchBox[0].Width + 50;
            Optn_x = RC_x + g_IndrUnit[0].Width + 50;
            // The RC column is 50 right of indoor unit 0, pushed further by Calc_LowerRCLocation.
            Optn_x = Optn_x + Calc_LowerRCLocation();
            int li_index = 0;
            for (int i = 0; i < g_BranchBox.Length; i++)
            {
                // A null entry ends the loop, so no box after it is placed or drawn.
                if (g_BranchBox[i] == null)
                    break;
                g_BranchBox[i].Location = new Point(bx_x, bx_y);

                // One eighteenth of the box height, by integer division. The text blocks below
                // start at 4, 8, 12 and 16 of these units. Example: Height 360 → 20, so the blocks
                // start at 80, 160, 240 and 320.
                li_com_H = g_BranchBox[i].Height / 18;
                // A zero branch type draws nothing and uses no indoor units, but bx_y still
                // advances at the end of the pass, leaving an empty slot.
                if (pi_BranchType[i] != 0)
                {
                    // branch box
                    Image im = g_BranchBox[i].BranchBox_Image;
                    _g.DrawImage(im, bx_x, bx_y, g_BranchBox[i].Width, g_BranchBox[i].Height);

                    // Carries the box index i in element [2] for the DXF box entity.
                    int[] int_param_2 = new int[] { 2, 0, i, 0 };
                    DXF_Indoor(bx_x, bx_y, g_BranchBox[i].Width, g_BranchBox[i].Height, false, int_param_2);
                    // primary / secondary 
                    if (g_BranchBox[i].Primary_Secondary.Length > 0)
                    {
                        size = _g.MeasureString(g_BranchBox[i].Primary_Secondary, g_fntX);
                        // x is assigned only here and at the branch-number step. Every later label
                        // of this box, and of following boxes, uses whichever value was set last.
                        y = 4;
                        x = 10;
                        _g.DrawString(g_BranchBox[i].Primary_Secondary, g_fntX, g_Brush, bx_x + x, bx_y + y);
                        DXF_MLTEXT(g_BranchBox[i].Primary_Secondary, g_fntX, g_Brush, bx_x + x, bx_y + y, int_param);
                    }
                    if (g_BranchBox[i].ModelCD.Length > 0)
                    {
                        size = _g.MeasureString(g_BranchBox[i].Primary_Secondary, g_fntX);
                        // Places the model code one line below. Example: x = 10 and a measured
                        // Primary_Secondary height of 14 give y = 24.
                        y = x + (int)(size.Height);

                        _g.DrawString(g_BranchBox[i].ModelCD, g_fntX, g_Brush, bx_x + x, bx_y + y);
                        DXF_MLTEXT(g_BranchBox[i].ModelCD, g_fntX, g_Brush, bx_x + x, bx_y + y, int_param);
                    }
                    // OUTDOOR UNIT
                    string[] ls_OutdoorIn = g_BranchBox[i].OutdoorIn;
                    if (ls_OutdoorIn.Length > 0)
                    {
                        size = _g.MeasureString(ls_OutdoorIn[0], g_fntX);
                        for (int j = 0; j < ls_OutdoorIn.Length; j++)
                        {
                            // Stacks the lines one measured line height apart, starting at 4 *
                            // li_com_H. The height is measured from the first entry only.
                            y = (li_com_H) * 4 + (int)(size.Height) * (j);
                            _g.DrawString(ls_OutdoorIn[j], g_fntX, g_Brush, bx_x + x, bx_y + y);
                            DXF_MLTEXT(ls_OutdoorIn[j], g_fntX, g_Brush, bx_x + x, bx_y + y, int_param);
                        }
                    }
                    // BrnchBxOut1
                    string[] ls_BrnchBxOut1 = g_BranchBox[i].BrnchBxOut1;
                    if (ls_BrnchBxOut1.Length > 0)
                    {
                        size = _g.MeasureString(ls_BrnchBxOut1[0], g_fntX);
                        for (int j = 0; j < ls_BrnchBxOut1.Length; j++)
                        {
                            y = (li_com_H) * 8 + (int)(size.Height) * (j);
                            _g.DrawString(ls_BrnchBxOut1[j], g_fntX, g_Brush, bx_x + x, bx_y + y);
                            DXF_MLTEXT(ls_BrnchBxOut1[j], g_fntX, g_Brush, bx_x + x, bx_y + y, int_param);
                        }
                    }
                    //  BrnchBxOut2
                    string[] ls_BrnchBxOut2 = g_BranchBox[i].BrnchBxOut2;
                    if (ls_BrnchBxOut2.Length > 0)
                    {
                        size = _g.MeasureString(ls_BrnchBxOut2[0], g_fntX);
                        for (int j = 0; j < ls_BrnchBxOut2.Length; j++)
                        {
                            y = (li_com_H) * 12 + (int)(size.Height) * (j);
                            _g.DrawString(ls_BrnchBxOut2[j], g_fntX, g_Brush, bx_x + x, bx_y + y);
                            DXF_MLTEXT(ls_BrnchBxOut2[j], g_fntX, g_Brush, bx_x + x, bx_y + y, int_param);
                        }
                    }

                    // Sets the shared gs_LN field before it is drawn. It becomes "L1,L2" when the
                    // Destination value in the first preference row converts to 2.
                    gs_LN = "L.N";
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
                    {
                        gs_LN = "L1,L2";
                    }
                    if (gs_LN.Length > 0)
                    {
                        size = _g.MeasureString(gs_LN, g_fntX);
                        y = (li_com_H) * 16;
                        _g.DrawString(gs_LN, g_fntX, g_Brush, bx_x + x, bx_y + y);
                        DXF_MLTEXT(gs_LN, g_fntX, g_Brush, bx_x + x, bx_y + y, int_param);
                    }
                    string ls_power = g_BranchBox[i].PuwerSupply;
                    if (ls_power.Length > 0)
                    {
                        y = g_BranchBox[i].Height;
                        size = _g.MeasureString(ls_power, g_fntX);
                        // Bottom-aligns the power-supply label 5 above the box bottom. Example:
                        // Height 360 and text 14 → y = 341.
                        y = y - (int)(size.Height) - 5;
                        _g.DrawString(ls_power, g_fntX, g_Brush, bx_x + x, bx_y + y);
                        DXF_MLTEXT(ls_power, g_fntX, g_Brush, bx_x + x, bx_y + y, int_param);
                    }
                    string[] ls_branch_No = new string[] { "1.2.3", "1.2.3", "1.2.3" };
                    // Draws as many branch-number labels as the branch type, but only when the
                    // type is no more than the three prepared strings.
                    if (ls_branch_No.Length >= pi_BranchType[i])
                    {
                        x = g_BranchBox[i].Width;
                        size = _g.MeasureString(ls_branch_No[i], g_fntX);
                        // Right-aligns the labels 25 inside the box's right edge, using the width
                        // of the entry at the box index.
                        x = x - (int)(size.Width) - 25;
                        for (int j = 0; j < pi_BranchType[i]; j++)
                        {
                            // Labels are 55 apart from y = 45. A branch type of 3 gives 45, 100
                            // and 155.
                            y = 45 + 55 * j;
                            _g.DrawString(ls_branch_No[j], g_fntX, g_Brush, bx_x + x, bx_y + y);
                            DXF_MLTEXT(ls_branch_No[j], g_fntX, g_Brush, bx_x + x, bx_y + y, int_param);
                        }
                    }
                    // Counts only the units drawn beside this box, and sets their vertical pitch.
                    int li_kaisu = 0;
                    for (int j = 0; j < pl_IndrInfo[i].Length; j++)
                    {
                        // Entries with index 0 are skipped without consuming an indoor unit or
                        // advancing the row count.
                        if (pl_IndrInfo[i][j].index == 0)
                            continue;
                        // Example: box top 50, li_H 12 and pitch 80 put the second drawn unit
                        // (li_kaisu 1) at 50+12+80 = 142.
                        li_y = g_BranchBox[i].Location.Y + li_H + li_pheight * li_kaisu;
                        _g.DrawRectangle(Bluepen[0], RC_x, li_y, g_IndrUnit[li_index].Width, g_IndrUnit[li_index].Height);
                        // The DXF indoor entity gets 1, the converted INDR_Index and the box
                        // index.
                        int[] int_param_3 = new int[] { 1, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[li_index].INDR_Index), i, 0 };

                        DXF_Indoor(RC_x, li_y, g_IndrUnit[li_index].Width, g_IndrUnit[li_index].Height, false, int_param_3);
                        g_IndrUnit[li_index].Location = new Point(RC_x, li_y);

                        Size siz = g_IndrUnit[li_index].IndrImgSize;
                        // The unit picture comes from CM by model and is drawn at IndrImgSize,
                        // inset 1 right and 2 down.
                        Image im_indr = CM.get_IndoorPictureImage(g_IndrUnit[li_index].INDR_Model);
                        _g.DrawImage(im_indr, RC_x + 1, li_y + 2, siz.Width, siz.Height);

                        // Text
                        if (g_IndrUnit[li_index].Text.Length > 0)
                        {
                            size = _g.MeasureString(g_IndrUnit[li_index].Text, g_fntX);
                            // Centres the main text vertically, then lifts it 2. Height 60 and
                            // text 14 → 23 - 2 = 21. The screen text starts right of the picture,
                            // while the DXF text is fixed at RC_x + 5.
                            li_move_y = (int)((g_IndrUnit[li_index].Height - size.Height) / 2) - 2;
                            _g.DrawString(g_IndrUnit[li_index].Text, g_fntX, g_Brush, RC_x + siz.Width + 2, li_y + li_move_y);
                            DXF_MLTEXT(g_IndrUnit[li_index].Text, g_fntX, g_Brush, RC_x + 5, li_y + li_move_y, int_param);
                        }
                        // IndoorName
                        if (g_IndrUnit[li_index].IndoorName.Length > 0)
                        {
                            size = _g.MeasureString(g_IndrUnit[li_index].IndoorName, g_fntX);

                            // IndoorName goes one measured line above the main text, and Address
                            // one line below it. Both use li_move_y as last set, which comes from
                            // the main text of this unit when it has one.
                            li_text_y = (int)(li_move_y - size.Height);
                            _g.DrawString(g_IndrUnit[li_index].IndoorName, g_fntX, g_Brush, RC_x + siz.Width + 2, li_y + li_text_y + 1);
                            DXF_MLTEXT(g_IndrUnit[li_index].IndoorName, g_fntX, g_Brush, RC_x + 5, li_y + li_text_y + 1, int_param);
                        }
                        // Address
                        if (g_IndrUnit[li_index].Address.Length > 0)
                        {
                            size = _g.MeasureString(g_IndrUnit[li_index].Address, g_fntX);
                            li_text_y = (int)(li_move_y + size.Height);
                            _g.DrawString(g_IndrUnit[li_index].Address, g_fntX, g_Brush, RC_x + siz.Width + 2, li_y + li_text_y - 1);
                            DXF_MLTEXT(g_IndrUnit[li_index].Address, g_fntX, g_Brush, RC_x + 5, li_y + li_text_y - 1, int_param);
                        }
                        string ls_no = "1.2.3";
                        size = _g.MeasureString(ls_no, g_fntX);
                        li_text_y = 0;
                        // Right-aligns the first number label at the top edge of the unit box. The
                        // second goes to the bottom-left corner.
                        li_move_x = (int)(g_IndrUnit[li_index].Width - size.Width);
                        _g.DrawString(ls_no, g_fntX, g_Brush, RC_x + li_move_x, li_y + li_text_y);
                        DXF_MLTEXT(ls_no, g_fntX, g_Brush, RC_x + li_move_x, li_y + li_text_y + 3, int_param);
                        ls_no = "1.2.3";
                        size = _g.MeasureString(ls_no, g_fntX);
                        li_text_y = (int)(g_IndrUnit[li_index].Height - size.Height);
                        li_move_x = 0;
                        _g.DrawString(ls_no, g_fntX, g_Brush, RC_x + li_move_x, li_y + li_text_y);
                        DXF_MLTEXT(ls_no, g_fntX, g_Brush, RC_x + li_move_x, li_y + li_text_y, int_param);
                        // Units that can connect UART also get a "UART" label in the bottom-right
                        // corner.
                        if (g_IndrUnit[li_index].Can_Cnnect_UART == true)
                        {
                            ls_no = "UART";
                            size = _g.MeasureString(ls_no, g_fntX);
                            li_text_y = (int)(g_IndrUnit[li_index].Height - size.Height);
                            li_move_x = (int)(g_IndrUnit[li_index].Width - size.Width);
                            _g.DrawString(ls_no, g_fntX, g_Brush, RC_x + li_move_x, li_y + li_text_y);
                            DXF_MLTEXT(ls_no, g_fntX, g_Brush, RC_x + li_move_x, li_y + li_text_y, int_param);
                        }

                        // RCUnit
                        int li_RCX = 0;
                        int li_RCY = 0;
                        for (int k = 0; k < 2; k++)
                        {
                            // Recomputed for each slot as the unit's top plus RCBias_y minus 8.
                            // The option row below reuses this value.
                            li_RCY = g_IndrUnit[li_index].Location.Y + li_RC_BiasY - 8;

                            // A nonzero RCType gets a frame and a Location, but only a positive
                            // RCType gets labels, so a negative type shows an empty frame.
                            if (g_RCUnit[k, li_index].RCType != 0)
                            {
                                // Slot 0 sits at the RC column, and slot 1 sits slot 0's width
                                // plus RCBtween to its right.
                                if (k == 0)
                                    li_RCX = Optn_x;
                                else
                                    li_RCX = Optn_x + g_RCUnit[0, li_index].Width + li_RCBtween;

                                _g.DrawRectangle(Bluepen[0], li_RCX, li_RCY,
           g_RCUnit[0, li_index].Width, g_RCUnit[k, li_index].Height);
                                DXF_Rectangle(li_RCX, li_RCY, g_RCUnit[0, li_index].Width, g_RCUnit[k, li_index].Height, false, int_param_1);
                                g_RCUnit[k, li_index].Location = new Point(li_RCX, li_RCY);
                            }
                            if (g_RCUnit[k, li_index].RCType > 0)
                            {
                                if (g_RCUnit[k, li_index].Text.Length > 0)
                                {
                                    size = _g.MeasureString(g_RCUnit[k, li_index].Text, g_fntX);
                                    li_move_y = (int)(g_RCUnit[k, li_index].Height - size.Height);
                                    _g.DrawString(g_RCUnit[k, li_index].Text, g_fntX, g_Brush, li_RCX + 1, li_RCY + li_move_y + 1);

                                    DXF_MLTEXT(g_RCUnit[k, li_index].Text, g_fntX, g_Brush, li_RCX + 5, li_RCY + li_move_y + 1, int_param);
                                }



                                if (g_RCUnit[k, li_index].RCTypeName.Length > 0)
                                {
                                    size = _g.MeasureString(g_RCUnit[k, li_index].RCTypeName, g_fntX);
                                    _g.DrawString(g_RCUnit[k, li_index].RCTypeName, g_fntX, g_Brush, li_RCX + 1, li_RCY);
                                    DXF_MLTEXT(g_RCUnit[k, li_index].RCTypeName, g_fntX, g_Brush, li_RCX + 5, li_RCY + 3, int_param);
                                }
                            }
                        }
                        // RC付属品の描画
                        if (g_OptionUnits[li_index].Count > 0)
                        {
                            for (int k = 0; k < g_OptionUnits[li_index].Count; k++)
                            {
                                // Option boxes start at pi_OptnposX0 on the same row as the RCs,
                                // spaced by slot 0's width plus RCBtween.
                                li_x = pi_OptnposX0 + ((g_RCUnit[0, li_index].Width + li_RCBtween) * k);
                                g_OptionUnits[li_index][k].Location = new Point(li_x, li_RCY);

                                _g.DrawRectangle(Bluepen[0], li_x, li_RCY,
           g_OptionUnits[li_index][k].Width, g_OptionUnits[li_index][k].Height);
                                DXF_Rectangle(li_x, li_RCY, g_OptionUnits[li_index][k].Width, g_OptionUnits[li_index][k].Height, false, int_param_1);

                                if (g_OptionUnits[li_index][k].Text.Length > 0)
                                {
                                    size = _g.MeasureString(g_OptionUnits[li_index][k].Text, g_fntX);
                                    li_move_y = (int)(g_OptionUnits[li_index][k].Height - size.Height);
                                    _g.DrawString(g_OptionUnits[li_index][k].Text, g_fntX, g_Brush, li_x + 1, li_RCY + li_move_y + 1);

                                    DXF_MLTEXT(g_OptionUnits[li_index][k].Text, g_fntX, g_Brush, li_x + 5, li_RCY + li_move_y + 1, int_param);
                                }
                                if (g_OptionUnits[li_index][k].OptnName.Length > 0)
                                {
                                    size = _g.MeasureString(g_OptionUnits[li_index][k].OptnName, g_fntX);
                                    _g.DrawString(g_OptionUnits[li_index][k].OptnName, g_fntX, g_Brush, li_x + 1, li_RCY);
                                    DXF_MLTEXT(g_OptionUnits[li_index][k].OptnName, g_fntX, g_Brush, li_x + 5, li_RCY + 3, int_param);
                                }
                            }
                        }
                        // Moves to the next global unit and the next row beside this box.
                        li_index++;
                        li_kaisu++;
                    }
                }
                // Every box advances the stack by branch box 0's height plus li_line (2), not by
                // its own height.
                bx_y = bx_y + g_BranchBox[0].Height + li_line;
            }

        }
        /// <summary>
        /// Places the network units below the diagram, in the indoor unit 0 column, with their two
        /// RCs in a column to the right. The indoor and branch-box layouts must run first, because
        /// their Locations are read here.
        /// </summary>
        public void Draw_NetworkUnit_FM()
        {
            if (NetworkNos == 0)
                return;
            int li_jump = PHeight;
            int li_Bias_x = g_IndrUnit[0].Location.X;
            // Starting anchor just below the last indoor unit. The loop below replaces it with one
            // pitch plus 5 below the last non-null box among the first three, so g_BranchBox needs
            // at least three entries.
            int li_Bias_y = g_IndrUnit[g_IndrUnit.Length - 1].Location.Y + li_jump + 5;
            int li_Wired_x = li_Bias_x + g_NWUnit[0].Width + 50;
            li_Wired_x = li_Wired_x + Calc_LowerRCLocation();
            for (int i = 0; i < 3; i++)
            {
                if (g_BranchBox[i] != null)
                    li_Bias_y = g_BranchBox[i].Location.Y + g_BranchBox[i].Height + li_jump + 5;
            }
            for (int i = 0; i < g_NWUnit.Length; i++)
            {
                // Shifts the anchor back one pitch, so unit 0 ends up 5 below the box bottom.
                // Example: box bottom 400 and pitch 80 give an anchor of 485, then y = 405 for
                // unit 0 and 485 for unit 1.
                int li_y = li_Bias_y + li_jump * (i - 1);
                g_NWUnit[i].Location = new Point(li_Bias_x, li_y);
                g_NWUnit[i].index = i;
                Draw_NetworkUnit_Body(g_NWUnit[i]);
                int li_RC_y = li_y;

                // The two RCs are stacked at the wired column, the second 1 below the first's
                // bottom. Locations are set even for empty slots; Draw_NetworkRC_Body skips those.
                g_NWRCUnit[0, i].Location = new Point(li_Wired_x, li_RC_y);
                li_RC_y = li_y + g_NWRCUnit[0, i].Height + 1;
                g_NWRCUnit[1, i].Location = new Point(li_Wired_x, li_RC_y);
                for (int j = 0; j < 2; j++)
                {
                    Draw_NetworkRC_Body(g_NWRCUnit[j, i]);
                }
            }
        }

        /// <summary>
        /// Places network rows directly after the indoor rows, one pitch per indoor unit below
        /// BiasY. They are right-aligned so their right edge meets SmlBiasX + BiasX + Pwidth +
        /// IndoorBoxWidth.
        /// </summary>
        public void Draw_NetworkUnit_ML()
        {
            if (NetworkNos == 0)
                return;
            int li_bias_x = BiasX;
            int li_bias_y = BiasY;
            int li_box_width = IndoorBoxWidth;
            int li_P_Height = PHeight;
            int li_P_Width = Pwidth;
            int li_box_space = IndoorBoxSpace;
            int li_RC_x_btween = RCBiasX;
            int li_RC_y_bias = RCBiasY;
            int li_wire_bias_x = SmlBiasX;
            int li_Bias_x = li_wire_bias_x + li_bias_x + li_P_Width + li_box_width - g_NWUnit[0].Width;
            int li_Bias_y = li_bias_y + li_P_Height * g_IndrUnit.Length;
            int li_wired_x = li_Bias_x + g_NWUnit[0].Width + 50;

            li_wired_x = li_wired_x + Calc_LowerRCLocation();
            for (int i = 0; i < g_NWUnit.Length; i++)
            {
                int li_y = li_Bias_y + li_P_Height * i;
                g_NWUnit[i].Location = new Point(li_Bias_x, li_y);
                g_NWUnit[i].index = i;
                Draw_NetworkUnit_Body(g_NWUnit[i]);
                int li_RC_y = li_y;

                g_NWRCUnit[0, i].Location = new Point(li_wired_x, li_RC_y);
                li_RC_y = li_y + g_NWRCUnit[0, i].Height + 1;
                g_NWRCUnit[1, i].Location = new Point(li_wired_x, li_RC_y);
                for (int j = 0; j < 2; j++)
                {
                    Draw_NetworkRC_Body(g_NWRCUnit[j, i]);
                }
            }
        }
        /// <summary>
        /// Places network rows starting 120 below the last indoor unit's top, one pitch apart, in
        /// the column of indoor unit 0.
        /// </summary>
        public void Draw_NetworkUnit_SN()
        {
            if (NetworkNos == 0)
                return;
            int li_jump = PHeight;
            int li_Bias_x = g_IndrUnit[0].Location.X;
            int li_Bias_y = g_IndrUnit[g_IndrUnit.Length - 1].Location.Y + 120;
            int li_Wired_x = li_Bias_x + g_NWUnit[0].Width + 50;

            li_Wired_x = li_Wired_x + Calc_LowerRCLocation();
            for (int i = 0; i < g_NWUnit.Length; i++)
            {
                int li_y = li_Bias_y + li_jump * i;
                g_NWUnit[i].Location = new Point(li_Bias_x, li_y);
                g_NWUnit[i].index = i;
                Draw_NetworkUnit_Body(g_NWUnit[i]);
                int li_RC_y = li_y;

                g_NWRCUnit[0, i].Location = new Point(li_Wired_x, li_RC_y);
                li_RC_y = li_y + g_NWRCUnit[0, i].Height + 1;
                g_NWRCUnit[1, i].Location = new Point(li_Wired_x, li_RC_y);
                for (int j = 0; j < 2; j++)
                {
                    Draw_NetworkRC_Body(g_NWRCUnit[j, i]);
                }
            }
        }
        /// <summary>
        /// Draws one network unit at its current Location, so the caller has to set Location first.
        /// Element [2] of the DXF parameters carries the unit's index. It draws the main text, the
        /// name above it, and four corner labels.
        /// </summary>
        private void Draw_NetworkUnit_Body(CustomTool.IndoorWiredUnit p_NWUnit)
        {
            SizeF size;
            size = new SizeF();
            int li_x = p_NWUnit.Location.X;
            int li_y = p_NWUnit.Location.Y;
            int li_move_x = 0;
            int li_move_y = 0;
            int li_text_y = 0;
            int[] int_param = { 10, 0, 0, 0 };
            _g.DrawRectangle(Bluepen[0], li_x, li_y, p_NWUnit.Width, p_NWUnit.Height);
            int[] int_param1 = { 10, 0, 0, 0 };
            int_param1[2] = p_NWUnit.index;

            DXF_Indoor(li_x, li_y, p_NWUnit.Width, p_NWUnit.Height, false, int_param1);
            if (p_NWUnit.Text.Length > 0)
            {
                size = _g.MeasureString(p_NWUnit.Text, g_fntX);
                // Centres the main text, then lowers it 6. Height 60 and text 14 give 23 + 6 = 29.
                // The name is then placed one line above this, or at its own height above the top
                // when Text is empty.
                li_text_y = (int)((p_NWUnit.Height - size.Height) / 2) + 6;
                _g.DrawString(p_NWUnit.Text, g_fntX, g_Brush, li_x + 10, li_y + li_text_y);
                DXF_MLTEXT(p_NWUnit.Text, g_fntX, g_Brush, li_x + 10, li_y + li_text_y, int_param);
            }

            if (p_NWUnit.IndoorName.Length > 0)
            {
                size = _g.MeasureString(p_NWUnit.IndoorName, g_fntX);

                li_move_y = (int)(li_text_y - size.Height);
                _g.DrawString(p_NWUnit.IndoorName, g_fntX, g_Brush, li_x + 10, li_y + li_move_y + 1);
                DXF_MLTEXT(p_NWUnit.IndoorName, g_fntX, g_Brush, li_x + 10, li_y + li_move_y + 1, int_param);
            }

            string ls_wire = "";

            // The corner labels go top-left, bottom-left (x1x2), top-right (Y1Y2Y3) and
            // bottom-right (str_LN). Each is aligned by its measured size and skipped when empty.
            ls_wire = p_NWUnit.str_TopLeft;
            if (ls_wire.Length > 0)
            {
                size = _g.MeasureString(ls_wire, g_fntX);
                li_move_y = 0;
                li_move_x = 1;
                _g.DrawString(ls_wire, g_fntX, g_Brush, li_x + li_move_x, li_y + li_move_y);
                DXF_MLTEXT(ls_wire, g_fntX, g_Brush, li_x + li_move_x, li_y + li_move_y, int_param);
            }

            ls_wire = p_NWUnit.x1x2;
            if (ls_wire.Length > 0)
            {
                size = _g.MeasureString(ls_wire, g_fntX);
                li_move_y = (int)(p_NWUnit.Height - size.Height);
                li_move_x = 1;
                _g.DrawString(ls_wire, g_fntX, g_Brush, li_x + li_move_x, li_y + li_move_y);
                DXF_MLTEXT(ls_wire, g_fntX, g_Brush, li_x + li_move_x, li_y + li_move_y, int_param);
            }
            ls_wire = p_NWUnit.Y1Y2Y3;
            if (ls_wire.Length > 0)
            {
                size = _g.MeasureString(ls_wire, g_fntX);
                li_move_y = 0;
                li_move_x = (int)(p_NWUnit.Width - size.Width);
                _g.DrawString(ls_wire, g_fntX, g_Brush, li_x + li_move_x, li_y + li_move_y);
                DXF_MLTEXT(ls_wire, g_fntX, g_Brush, li_x + li_move_x, li_y + li_move_y, int_param);
            }
            ls_wire = p_NWUnit.str_LN;
            if (ls_wire.Length > 0)
            {
                size = _g.MeasureString(ls_wire, g_fntX);
                li_move_y = (int)(p_NWUnit.Height - size.Height);
                li_move_x = (int)(p_NWUnit.Width - size.Width);
                _g.DrawString(ls_wire, g_fntX, g_Brush, li_x + li_move_x, li_y + li_move_y);
                DXF_MLTEXT(ls_wire, g_fntX, g_Brush, li_x + li_move_x, li_y + li_move_y, int_param);
            }
        }
        /// <summary>
        /// Draws one network remote controller at its current Location, doing nothing for RCType 0.
        /// The text is bottom-aligned, and the type name sits on the top edge, 3 lower in DXF.
        /// </summary>
        private void Draw_NetworkRC_Body(CustomTool.RemoconUnit p_NWRCUnit)
        {
            if (p_NWRCUnit.RCType != 0)
            {
                int[] int_param1 = { 10, 0, 0, 0 };
                int[] int_param = { 10, 0, 0, 0 };
                SizeF size;
                size = new SizeF();
                int li_move_y = 0;
                int li_x = p_NWRCUnit.Location.X;
                int li_y = p_NWRCUnit.Location.Y;
                _g.DrawRectangle(Bluepen[0], li_x, li_y, p_NWRCUnit.Width, p_NWRCUnit.Height);
                DXF_Rectangle(li_x, li_y, p_NWRCUnit.Width, p_NWRCUnit.Height, false, int_param);
                if (p_NWRCUnit.Text.Length > 0)
                {
                    size = _g.MeasureString(p_NWRCUnit.Text, g_fntX);
                    li_move_y = (int)(p_NWRCUnit.Height - size.Height);
                    _g.DrawString(p_NWRCUnit.Text, g_fntX, g_Brush, li_x + 1, li_y + li_move_y + 1);
                    DXF_MLTEXT(p_NWRCUnit.Text, g_fntX, g_Brush, li_x + 5, li_y + li_move_y + 1, int_param1);
                }
                if (p_NWRCUnit.RCTypeName.Length > 0)
                {
                    size = _g.MeasureString(p_NWRCUnit.RCTypeName, g_fntX);
                    _g.DrawString(p_NWRCUnit.RCTypeName, g_fntX, g_Brush, li_x + 1, li_y);
                    DXF_MLTEXT(p_NWRCUnit.RCTypeName, g_fntX, g_Brush, li_x + 5, li_y + 3, int_param1);
                }
            }

        }

        /// <summary>
        /// Works in two passes. The first sets Location for both RC slots and every option in every
        /// row, including empty slots. The second draws from those Locations. Finally it draws the
        /// wiring with a 2-wide blue pen through draw_eachWiring_SmlML.
        /// </summary>
        public void Draw_RCUnitW_ML(int pi_OptnposX0)
        {
            int x = 0;
            int y = 0;
            int li_bias_x = gi_BiasX;
            int li_bias_y = gi_BiasY;
            int li_box_width = gi_IndrBoxWidth;
            int li_P_Height = gi_PHeight;
            int li_P_Width = gi_Pwidth;
            int li_box_space = gi_IndoorBoxSpace;
            int li_RC_x_bias = gi_RCBiasX;
            int li_TextOffsetY = gi_RCBiasX;
            int li_RC_x_btween = RCBtween;
            int li_wire_bias_x = gi_SmlBiasX;
            // Sums the layout offsets into the RC column x. Example: SmlBiasX 10, BiasX 20, Pwidth
            // 300, box width 100 and RC bias 30 give 460, before Calc_LowerRCLocation is added.
            x = li_wire_bias_x + li_bias_x + li_P_Width + li_box_width + li_RC_x_bias;
            x = x + Calc_LowerRCLocation();
            // y here is the vertical space left in a row after the box space. Example: pitch 80
            // and space 20 → 60.
            y = li_P_Height - li_box_space;
            int[] int_param = new int[4];
            int[] int_param1 = new int[4];
            int li_x;
            int li_y = 0;
            SizeF size;
            size = new SizeF();

            int li_optionX = pi_OptnposX0;

            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                // Centres the RC in that space. Example: BiasY 50, row 0, y 60 and height 30 give
                // 50 + 30 - 15 = 65.
                li_y = li_bias_y + li_P_Height * i + y / 2 - g_RCUnit[0, i].Height / 2;
                g_RCUnit[0, i].Location = new Point(x, li_y);
                li_x = x + g_RCUnit[0, i].Width + li_RC_x_btween;

                g_RCUnit[1, i].Location = new Point(li_x, li_y);

                if (g_OptionUnits[i].Count > 0)
                {
                    for (int j = 0; j < g_OptionUnits[i].Count; j++)
                    {
                        // Options are spaced by the width of the row's first option plus the RC
                        // gap.
                        li_x = li_optionX + ((g_OptionUnits[i][0].Width + li_RC_x_btween) * j);
                        g_OptionUnits[i][j].Location = new Point(li_x, li_y);

                    }
                }
            }
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {

                for (int j = 0; j < 2; j++)
                {
                    if (g_RCUnit[j, i].RCType != 0)
                    {
                        // x and y are reused here for each drawn box. The column base from the
                        // first pass is no longer needed at this point.
                        x = g_RCUnit[j, i].Location.X;
                        y = g_RCUnit[j, i].Location.Y;
                        _g.DrawRectangle(Bluepen[0], x, y,
                          g_RCUnit[0, i].Width, g_RCUnit[j, i].Height);

                        DXF_Rectangle(x, y, g_RCUnit[0, i].Width, g_RCUnit[j, i].Height, false, int_param);
                        if (g_RCUnit[j, i].Text.Length > 0)
                        {
                            size = _g.MeasureString(g_RCUnit[j, i].Text, g_fntX);
                            li_TextOffsetY = (int)(g_RCUnit[j, i].Height - size.Height);
                            _g.DrawString(g_RCUnit[j, i].Text, g_fntX, g_Brush, x + 1, y + li_TextOffsetY + 1);
                            DXF_MLTEXT(g_RCUnit[j, i].Text, g_fntX, g_Brush, x + 5, y + li_TextOffsetY + 1, int_param1);
                        }
                        if (g_RCUnit[j, i].RCTypeName.Length > 0)
                        {
                            size = _g.MeasureString(g_RCUnit[j, i].RCTypeName, g_fntX);
                            _g.DrawString(g_RCUnit[j, i].RCTypeName, g_fntX, g_Brush, x + 1, y);
                            DXF_MLTEXT(g_RCUnit[j, i].RCTypeName, g_fntX, g_Brush, x + 5, y + 3, int_param1);
                        }
                    }
                }
                if (g_OptionUnits[i].Count > 0)
                {
                    for (int j = 0; j < g_OptionUnits[i].Count; j++)
                    {
                        x = g_OptionUnits[i][j].Location.X;
                        y = g_OptionUnits[i][j].Location.Y;

                        _g.DrawRectangle(Bluepen[0], x, y,
                           g_OptionUnits[i][j].Width, g_OptionUnits[i][j].Height);

                        DXF_Rectangle(x, y, g_OptionUnits[i][j].Width, g_OptionUnits[i][j].Height, false, int_param);

                        if (g_OptionUnits[i][j].Text.Length > 0)
                        {
                            size = _g.MeasureString(g_OptionUnits[i][j].Text, g_fntX);
                            li_TextOffsetY = (int)(g_OptionUnits[i][j].Height - size.Height);
                            _g.DrawString(g_OptionUnits[i][j].Text, g_fntX, g_Brush, x + 1, y + li_TextOffsetY + 1);

                            DXF_MLTEXT(g_OptionUnits[i][j].Text, g_fntX, g_Brush, x + 5, y + li_TextOffsetY + 1, int_param1);
                        }
                        if (g_OptionUnits[i][j].OptnName.Length > 0)
                        {
                            size = _g.MeasureString(g_OptionUnits[i][j].OptnName, g_fntX);
                            _g.DrawString(g_OptionUnits[i][j].OptnName, g_fntX, g_Brush, x + 1, y);
                            DXF_MLTEXT(g_OptionUnits[i][j].OptnName, g_fntX, g_Brush, x + 5, y + 3, int_param1);
                        }
                    }
                }

            }
            // The pen is disposed when the wiring pass returns.
            using (Pen lo_Pen = new Pen(Color.Blue, 2))
            {
                draw_eachWiring_SmlML(lo_Pen, true);
            }

        }
        /// <summary>
        /// Increments the shared counter before returning it, so each call yields the next number:
        /// from 0, the first call returns 1.
        /// </summary>
        private long get_DXFSeqNo()
        {
            gl_DXFSeqNo = gl_DXFSeqNo + 1;
            return gl_DXFSeqNo;
        }
        /// <summary>
        /// Clears the first four entries of the four DXF parameter arrays, so each array must hold
        /// at least four elements.
        /// </summary>
        private void init_DXFPara()
        {
            for (int i = 0; i < 4; i++)
            {
                gd_PosX[i] = 0;
                gd_PosY[i] = 0;
                gs_Data[i] = "";
                gi_Param[i] = 0;
            }
        }

    }
}

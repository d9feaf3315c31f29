/*
 * Draws the outdoor-unit side of a piping diagram. DrawOuterPipe_Vert is called once for each
 * outdoor unit index from 0 to 3. Each time, it draws that unit's pipe runs, branch images and
 * size labels on the shared Graphics _g, and repeats every item through the DXF_ helpers so the
 * screen picture and the DXF output match. Unit 1 rises to the row above through a branch image,
 * and so does unit 2 when there are at most three units; with four units, unit 3 climbs to the
 * point gi_SndSpPt that unit 0 records, so unit 0 must be drawn first. In draw mode 0, label
 * anchors are stored in g_OutrPPos, and mark points with position codes go to
 * Draw_Outdoor_Reducer, which reads reducer rows for the model and writes size notes or '#' marks;
 * draw_XMark and Draw_Rise_Mark add red stop and rising-pipe marks.
 */
using System;
using System.Drawing;
using System.Data;
using System.Resources;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
        /// <summary>
        /// Draws the pipe runs, branch images and labels for the outdoor unit at pi_Outeridx; an
        /// index outside 0 to 3 draws nothing in the switch but still reaches the reducer and
        /// length calls after it. The row y for unit n is pi_odrLn1Y + gi_OutrBitwn * n, so with
        /// pi_odrLn1Y = 100 and gi_OutrBitwn = 60, unit 2 runs along y = 220. pdtTbl is only passed
        /// on to get_OutdrPipeDia, and for unit 0 its row count decides whether a size label is
        /// drawn.
        /// </summary>
        private void DrawOuterPipe_Vert(int pi_Outeridx, Pen p_pen, int pi_odrLn1Y, int pi_Position, DataTable pdtTbl)
        {
            DataAccessIF_Class mgo_Dba_If = new DataAccessIF_Class();
            Point pt_Mark = new Point();
            Point pt_Mark2 = new Point();
            Point pt_Mark3 = new Point();
            // Width of the sample text "(A,B) " in g_fntX. Unit 3 shifts its second and third
            // reducer marks left by this width, so a note of about that size, drawn from its left
            // edge, ends near the riser at gi_SndSpPt.X.
            SizeF lo_RdcrSize = _g.MeasureString("(A,B) ", g_fntX);
            // Position codes for the mark points pt_Mark, pt_Mark2 and pt_Mark3, in that order. A
            // code left at -1 is passed on unchanged when a case sets no code for that point.
            int[] li_MarkPos = { -1, -1, -1 };

            // Every magnification slot goes back to 1.0 at the start of each call. After this
            // call, only the slots written for this unit (1 for unit 0, 2 for unit 1, 3 and 4 for
            // unit 2) can hold a value other than 1.0.
            for (int i = 0; i < gd_Outr_Th_Magnification.Length; i++)
            {
                gd_Outr_Th_Magnification[i] = 1.0F;
            }

            // Scale applied to gi_OutDrBiasX2 to place the junction column left of gi_BiasX. With
            // gi_BiasX = 500 and gi_OutDrBiasX2 = 100, the column is at x = (int)(500 - 1.2 * 100)
            // = 380.
            double ld_Times = 1.2;

            // The default is language text 138 with the "img_position_same" image. pi_Position 0
            // selects text 137 with "img_position_high", 2 selects text 139 with
            // "img_position_low", and any other value keeps the default.
            Image img_Position = (Image)_rm.GetObject("img_position_same");
            string ls_TxPosition = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(138);
            if (pi_Position == 0)
            {
                ls_TxPosition = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(137);
                img_Position = (Image)_rm.GetObject("img_position_high");
            }
            else if (pi_Position == 2)
            {
                ls_TxPosition = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(139);
                img_Position = (Image)_rm.GetObject("img_position_low");
            }

            // Outdoor The state of the nozzle and display area check
            bool[] bo_DisLiqGasPP = CM.toStop_Outdoor(Utils._dtRowOutdoor["Outdr_Model"].ToString(), Utils._dtRowOutdoor["stopNos"].ToString(), pi_Outeridx);
            // li_Xstr and li_Ystr are reused in every case as the anchor for the next line end or
            // label. Labels are right-aligned by subtracting the measured text width from an x
            // anchor.
            int li_Xstr = 0, li_Ystr = 0;
            string ls_BigPP = "";

            // The pen is set to a solid line before any pipe is drawn, whatever dash style the
            // caller left on it.
            p_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            switch (pi_Outeridx)
            {
                // Unit 0 runs right from the unit's edge to x = gi_BiasX - gi_OutDrBiasX2 +
                // gi_UpDnBiasX, drops to gi_BiasY if its row is elsewhere, then continues along
                // gi_BiasY to gi_BiasX.
                case 0: //--------------------------------------------------

                    _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, pi_odrLn1Y);
                    DXF_Pipe(gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, pi_odrLn1Y, false, "5");

                    // With more than three units, unit 0 records the branch point that unit 3
                    // later rises to. The point lies on unit 0's row at the junction column
                    // shifted by gi_UpDnBiasX, and unit 3 only reads it, so unit 0 has to be drawn
                    // first.
                    if (gi_OutdrNos > 3)
                    {
                        gi_SndSpPt.X
                    = (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2 + gi_UpDnBiasX);
                        gi_SndSpPt.Y
                            = pi_odrLn1Y;
                    }

                    // The vertical segment is skipped when unit 0's row already lies on gi_BiasY,
                    // so no zero-length pipe reaches the screen or the DXF.
                    if (pi_odrLn1Y != gi_BiasY)
                    {
                        _g.DrawLine(p_pen, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, pi_odrLn1Y, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, gi_BiasY);
                        DXF_Pipe(gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, pi_odrLn1Y, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, gi_BiasY, false, "5");
                    }

                    _g.DrawLine(p_pen, gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, gi_BiasY, gi_BiasX, gi_BiasY);
                    DXF_Pipe(gi_BiasX - gi_OutDrBiasX2 + gi_UpDnBiasX, gi_BiasY, gi_BiasX, gi_BiasY, false, "5");

                    SizeF szf = _g.MeasureString(ls_TxPosition, g_fntX);

                    if (g_DrawMode == 0)
                    {
                        // A size label is drawn only when pdtTbl has more than one row. Otherwise
                        // g_OutrPPos[0] is still set, using the size of "#" and a column 0.1 *
                        // gi_OutDrBiasX2 further left (x = 370 in the example above), so the '#'
                        // mark in Draw_Outdoor_Reducer still has a y anchor.
                        if (pdtTbl.Rows.Count > 1)
                        {
                            // gd_Th_Magnification is reset to 1 before get_OutdrPipeDia, so the
                            // value copied into a slot afterwards stays 1 unless that call changes
                            // it. The same reset, call and copy order repeats for every size label
                            // whose magnification is kept.
                            gd_Th_Magnification = 1;
                            ls_BigPP = get_OutdrPipeDia(0, pi_Outeridx, pdtTbl, "");

                            gd_Outr_Th_Magnification[1] = gd_Th_Magnification;
                            li_Xstr = (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2);
                            li_Ystr = pi_odrLn1Y;
                            szf = _g.MeasureString(ls_BigPP, g_fntX);

                            // The label's right edge is placed on the junction column and its
                            // bottom on the pipe row. For example, a 40 by 12 text at column 380
                            // on row 100 gives li_Xstr = 340 and li_Ystr = 88, and it is drawn
                            // from (338, 88) after the 2-pixel gap.
                            li_Xstr -= (int)szf.Width;
                            li_Ystr -= (int)szf.Height;

                            _g.DrawString(ls_BigPP, g_fntPP, g_Brush, li_Xstr - 2, li_Ystr);
                            DXF_MLTEXT(ls_BigPP, g_fntX, g_Brush, li_Xstr - 2, li_Ystr, 7);

                            // The note for reducer code 1 starts 20 pixels right of and 20 pixels
                            // above the label's top-left corner.
                            pt_Mark.X = li_Xstr + 20;
                            pt_Mark.Y = li_Ystr - 20;
                            li_MarkPos[0] = 1;


                            // g_OutrPPos keeps the label's right end (back at the column) and its
                            // top y. Draw_Outdoor_Reducer draws this unit's '#' mark 2 pixels
                            // above that y.
                            g_OutrPPos[pi_Outeridx] = new Point(li_Xstr + (int)szf.Width, li_Ystr);
                        }
                        else
                        {
                            szf = _g.MeasureString("#", g_fntX);

                            li_Xstr = (int)(gi_BiasX - (ld_Times + 0.1) * gi_OutDrBiasX2);
                            li_Ystr = pi_odrLn1Y - System.Convert.ToInt32(szf.Height);

                            g_OutrPPos[pi_Outeridx] = new Point(li_Xstr + (int)szf.Width, li_Ystr);
                        }


                    }
                    break;
                // Unit 1 runs from the unit's edge to the junction column on row 1, then rises at
                // that column to row 0, where a branch image marks the joint.
                case 1: //-------------------------------------------------- 
                    _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx);
                    DXF_Pipe(gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, false, "5");

                    // The flags come from CM.toStop_Outdoor for this model, its stop numbers and
                    // this index. Element 0 asks for a red X at the start of this unit's pipe, and
                    // element 1 is passed to draw_XMark to decide whether a note goes beside the
                    // X.
                    if (bo_DisLiqGasPP[0])
                    {
                        draw_XMark(bo_DisLiqGasPP[1], gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx); // X-Mark
                    }

                    // SPANS 0,1,2 
                    li_Xstr = (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2);
                    li_Ystr = pi_odrLn1Y + gi_OutrBitwn * (pi_Outeridx - 1);

                    // gi_FstSpPt records the row-0 joint at the top of unit 1's riser.
                    gi_FstSpPt.X = li_Xstr;
                    gi_FstSpPt.Y = li_Ystr;

                    _g.DrawLine(p_pen, (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, li_Xstr, li_Ystr);
                    DXF_Pipe((int)(gi_BiasX - ld_Times * gi_OutDrBiasX2), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, li_Xstr, li_Ystr, false, "5");

                    // On screen the image is centred on the joint and lifted 2 more pixels, while
                    // DXF_SP gets the centred position without that lift.
                    _g.DrawImage(g_SPImage, li_Xstr - (g_SPImage.Width / 2), li_Ystr - (g_SPImage.Height / 2) - 2, gi_SPwidth, gi_SPwidth);
                    DXF_SP(li_Xstr - (g_SPImage.Width / 2), li_Ystr - (g_SPImage.Height / 2), gi_SPwidth, gi_SPwidth);

                    if (g_DrawMode == 0)
                    {
                        // The type-2 size is written just below the joint (row 0 plus 5) and
                        // right-aligned to the column. The DXF copy is placed 2 pixels right of
                        // and 8 pixels below the screen text.
                        ls_BigPP = get_OutdrPipeDia(2, pi_Outeridx, pdtTbl, "");

                        li_Xstr = (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2);
                        szf = _g.MeasureString(ls_BigPP, g_fntX);
                        li_Xstr -= (int)szf.Width;

                        li_Ystr = pi_odrLn1Y + gi_OutrBitwn * (pi_Outeridx - 1) + 5;
                        _g.DrawString(ls_BigPP, g_fntX, g_Brush, li_Xstr, li_Ystr);
                        DXF_MLTEXT(ls_BigPP, g_fntX, g_Brush, li_Xstr + 2, li_Ystr + 8, 7);


                        // Unit 1's type-0 size goes above its own row at the column, as unit 0's
                        // does. Its magnification goes to slot 2, and its reducer mark uses code
                        // 2.
                        gd_Th_Magnification = 1;
                        ls_BigPP = get_OutdrPipeDia(0, pi_Outeridx, pdtTbl, "");
                        // Magnification 
                        gd_Outr_Th_Magnification[2] = gd_Th_Magnification;

                        li_Xstr = (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2);
                        li_Ystr = pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx;
                        szf = _g.MeasureString(ls_BigPP, g_fntX);

                        li_Xstr -= (int)szf.Width;
                        li_Ystr -= (int)szf.Height;

                        _g.DrawString(ls_BigPP, g_fntPP, g_Brush, li_Xstr - 2, li_Ystr);
                        DXF_MLTEXT(ls_BigPP, g_fntPP, g_Brush, li_Xstr - 2, li_Ystr, 7);

                        pt_Mark.X = li_Xstr + 20;
                        pt_Mark.Y = li_Ystr - 20;
                        li_MarkPos[0] = 2;


                        g_OutrPPos[pi_Outeridx] = new Point(li_Xstr + (int)szf.Width, li_Ystr);
                    }
                    break;
                // Unit 2's row runs to the column shifted by gi_UpDnBiasX. With at most three
                // units, it also rises to row 1 at the unshifted column and gets its own branch
                // image; with four units the riser comes from unit 3.
                case 2: //-------------------------------------------------- 
                    _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2 + gi_UpDnBiasX), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx);
                    DXF_Pipe(gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2 + gi_UpDnBiasX), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, false, "5");

                    if (bo_DisLiqGasPP[0])
                    {
                        draw_XMark(bo_DisLiqGasPP[1], gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx); // X-Mark
                    }

                    // With exactly four units, the second mark sits 50 pixels left of the run's
                    // end and 20 above row 2, with code 7. With three units, code 7 is set later
                    // from the size label instead. With any other count, pt_Mark2 stays at (0,0)
                    // and is never passed on.
                    if (gi_OutdrNos == 4)
                    {
                        pt_Mark2.X = (int)((gi_BiasX - ld_Times * gi_OutDrBiasX2 + gi_UpDnBiasX) - 50);
                        pt_Mark2.Y = (pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx) - 20;
                        li_MarkPos[1] = 7;
                    }

                    if (gi_OutdrNos <= 3)
                    {
                        // SPANS 1,2
                        li_Xstr = (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2);
                        li_Ystr = pi_odrLn1Y + gi_OutrBitwn * (pi_Outeridx - 1);

                        _g.DrawLine(p_pen, (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, li_Xstr, li_Ystr);
                        DXF_Pipe((int)(gi_BiasX - ld_Times * gi_OutDrBiasX2), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, li_Xstr, li_Ystr, false, "5");

                        _g.DrawImage(g_SPImage, li_Xstr - (g_SPImage.Width / 2), li_Ystr - (g_SPImage.Height / 2) - 2, gi_SPwidth, gi_SPwidth);
                        DXF_SP(li_Xstr - (g_SPImage.Width / 2), li_Ystr - (g_SPImage.Height / 2), gi_SPwidth, gi_SPwidth);
                    }

                    if (g_DrawMode == 0)
                    {
                        // The type-2 size at the row-1 joint is written only when the riser above
                        // was drawn, that is, with at most three units.
                        if (gi_OutdrNos <= 3)
                        {
                            ls_BigPP = get_OutdrPipeDia(2, pi_Outeridx, pdtTbl, "");

                            li_Xstr = (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2);
                            szf = _g.MeasureString(ls_BigPP, g_fntX);
                            li_Xstr -= (int)szf.Width;

                            li_Ystr = pi_odrLn1Y + gi_OutrBitwn * (pi_Outeridx - 1) + 5;
                            _g.DrawString(ls_BigPP, g_fntX, g_Brush, li_Xstr, li_Ystr);
                            DXF_MLTEXT(ls_BigPP, g_fntX, g_Brush, li_Xstr + 2, li_Ystr + 8, 7);
                        }

                        // Unit 2's type-0 size goes above row 2 at the column, and its
                        // magnification goes to slot 3.
                        gd_Th_Magnification = 1;
                        ls_BigPP = get_OutdrPipeDia(0, pi_Outeridx, pdtTbl, "");
                        // Magnification 
                        gd_Outr_Th_Magnification[3] = gd_Th_Magnification;

                        li_Xstr = (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2);
                        li_Ystr = pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx;
                        szf = _g.MeasureString(ls_BigPP, g_fntX);

                        li_Xstr -= (int)szf.Width;
                        li_Ystr -= (int)szf.Height;

                        _g.DrawString(ls_BigPP, g_fntPP, g_Brush, li_Xstr - 2, li_Ystr);
                        DXF_MLTEXT(ls_BigPP, g_fntPP, g_Brush, li_Xstr - 2, li_Ystr, 7);

                        if (gi_OutdrNos == 3)
                        {
                            pt_Mark2.X = li_Xstr + 20;
                            pt_Mark2.Y = li_Ystr - 20;
                            li_MarkPos[1] = 7;
                        }

                        // This anchor at index 2 is what Draw_Outdoor_Reducer uses for unit 2's
                        // '#' mark.
                        g_OutrPPos[pi_Outeridx] = new Point(li_Xstr + (int)szf.Width, li_Ystr);


                        //Liquid/Gas PP Puipe
                        if (gi_OutdrNos <= 3)
                        {
                            gd_Th_Magnification = 1;
                            ls_BigPP = get_OutdrPipeDia(1, pi_Outeridx, pdtTbl, "");
                            // Magnification 
                            gd_Outr_Th_Magnification[4] = gd_Th_Magnification;
                            szf = _g.MeasureString(ls_BigPP, g_fntX);

                            li_Xstr = (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2);
                            pt_Mark.X = li_Xstr + 5;
                            li_Xstr -= (int)szf.Width;
                            li_Ystr = pi_odrLn1Y + gi_OutrBitwn / 2 - 10;
                            _g.DrawString(ls_BigPP, g_fntPP, g_Brush, li_Xstr - 2, li_Ystr);
                            DXF_MLTEXT(ls_BigPP, g_fntPP, g_Brush, li_Xstr - 2, li_Ystr, 7);

                            pt_Mark.Y = li_Ystr - 10;
                            li_MarkPos[0] = 0;

                            // Index 3 of g_OutrPPos holds this label's anchor here; with four
                            // units, unit 3 fills the same index with its own type-0 label
                            // instead.
                            g_OutrPPos[3] = new Point(li_Xstr + (int)szf.Width, li_Ystr);

                            if (g_DrawMode == 0)
                            {
                                disp_OudrPPLength(3);
                            }
                        }
                    }
                    break;
                // Unit 3's row runs to the shifted column. A riser at gi_SndSpPt.X then climbs to
                // unit 0's row, with branch images where it meets row 0 and row 2. The first mark
                // (50 pixels left of the riser, 20 above row 3, code 8) is set outside the
                // draw-mode check, but Draw_Outdoor_Reducer only uses it in mode 0.
                case 3: //-------------------------------------------------- 

                    //Horizontal straigt 
                    _g.DrawLine(p_pen, gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2 + gi_UpDnBiasX), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx);
                    DXF_Pipe(gi_OutDrBiasX + gi_OutdrWidth, pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2 + gi_UpDnBiasX), pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx, false, "5");

                    // SPANS 1,2,3
                    li_Ystr = pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx;
                    _g.DrawLine(p_pen, gi_SndSpPt.X, li_Ystr, gi_SndSpPt.X, gi_SndSpPt.Y);
                    DXF_Pipe(gi_SndSpPt.X, li_Ystr, gi_SndSpPt.X, gi_SndSpPt.Y, false, "5");

                    pt_Mark.X = gi_SndSpPt.X - 50;
                    pt_Mark.Y = li_Ystr - 20;
                    li_MarkPos[0] = 8;

                    _g.DrawImage(g_SPImage, gi_SndSpPt.X - (g_SPImage.Width / 2), gi_SndSpPt.Y - (g_SPImage.Height / 2) - 2, gi_SPwidth, gi_SPwidth);
                    DXF_SP(gi_SndSpPt.X - (g_SPImage.Width / 2), gi_SndSpPt.Y - (g_SPImage.Height / 2), gi_SPwidth, gi_SPwidth);

                    if (g_DrawMode == 0)
                    {
                        // The type-2 size goes just below the row-0 joint, right-aligned to the
                        // riser.
                        ls_BigPP = get_OutdrPipeDia(2, pi_Outeridx, pdtTbl, "");

                        li_Xstr = gi_SndSpPt.X;
                        li_Ystr = gi_SndSpPt.Y + 5;
                        szf = _g.MeasureString(ls_BigPP, g_fntX);
                        li_Xstr -= (int)szf.Width;
                        _g.DrawString(ls_BigPP, g_fntX, g_Brush, li_Xstr, li_Ystr);
                        DXF_MLTEXT(ls_BigPP, g_fntX, g_Brush, li_Xstr, li_Ystr + 3, 7);
                    }

                    // The second branch image sits on row 2 (index minus 1) at the riser. li_Ystr
                    // then serves as the anchor for the label 5 pixels below it.
                    li_Ystr = pi_odrLn1Y + gi_OutrBitwn * (pi_Outeridx - 1);

                    _g.DrawImage(g_SPImage, gi_SndSpPt.X - (g_SPImage.Width / 2), li_Ystr - (g_SPImage.Height / 2) - 2, gi_SPwidth, gi_SPwidth);
                    DXF_SP(gi_SndSpPt.X - (g_SPImage.Width / 2), li_Ystr - (g_SPImage.Height / 2), gi_SPwidth, gi_SPwidth);

                    if (g_DrawMode == 0)
                    {
                        // The type-2 size for the row-2 joint is requested with option "C".
                        ls_BigPP = get_OutdrPipeDia(2, pi_Outeridx, pdtTbl, "C");

                        li_Xstr = gi_SndSpPt.X;
                        li_Ystr += 5;
                        szf = _g.MeasureString(ls_BigPP, g_fntX);
                        li_Xstr -= (int)szf.Width;
                        _g.DrawString(ls_BigPP, g_fntX, g_Brush, li_Xstr, li_Ystr);
                        DXF_MLTEXT(ls_BigPP, g_fntX, g_Brush, li_Xstr, li_Ystr + 3, 7);

                        // Unit 3's type-0 size goes above row 3 and fills g_OutrPPos[3]. No
                        // magnification slot is written for unit 3.
                        gd_Th_Magnification = 1;
                        ls_BigPP = get_OutdrPipeDia(0, pi_Outeridx, pdtTbl, "");


                        li_Xstr = (int)(gi_BiasX - ld_Times * gi_OutDrBiasX2);
                        li_Ystr = pi_odrLn1Y + gi_OutrBitwn * pi_Outeridx;
                        szf = _g.MeasureString(ls_BigPP, g_fntX);

                        li_Xstr -= (int)szf.Width;
                        li_Ystr -= (int)szf.Height;

                        _g.DrawString(ls_BigPP, g_fntPP, g_Brush, li_Xstr - 2, li_Ystr);
                        DXF_MLTEXT(ls_BigPP, g_fntPP, g_Brush, li_Xstr - 2, li_Ystr, 7);

                        g_OutrPPos[pi_Outeridx] = new Point(li_Xstr + (int)szf.Width, li_Ystr);

                        // The type-1 size with option "2" is drawn 20 pixels below row 1, ending
                        // at the riser. Its reducer mark sits the sample width left of the riser
                        // and 25 above the label, with code 10. Its anchor and length text use
                        // index 5.
                        ls_BigPP = get_OutdrPipeDia(1, pi_Outeridx, pdtTbl, "2");
                        li_Xstr = gi_SndSpPt.X;
                        li_Ystr = (pi_odrLn1Y + gi_OutrBitwn) + 20;
                        szf = _g.MeasureString(ls_BigPP, g_fntX);
                        li_Xstr -= (int)szf.Width;
                        _g.DrawString(ls_BigPP, g_fntPP, g_Brush, li_Xstr - 2, li_Ystr);
                        DXF_MLTEXT(ls_BigPP, g_fntPP, g_Brush, li_Xstr - 2, li_Ystr, 7);

                        pt_Mark3.X = gi_SndSpPt.X - (int)lo_RdcrSize.Width;
                        pt_Mark3.Y = li_Ystr - 25;
                        li_MarkPos[2] = 10;

                        g_OutrPPos[5] = new Point(li_Xstr + (int)szf.Width, li_Ystr);
                        disp_OudrPPLength(5);


                        // The type-1 size with option "1" ends at the riser just above row 0. Its
                        // reducer mark, with code 9, is placed the same way, and its anchor and
                        // length text use index 4.
                        ls_BigPP = get_OutdrPipeDia(1, pi_Outeridx, pdtTbl, "1");
                        li_Xstr = gi_SndSpPt.X;
                        li_Ystr = pi_odrLn1Y;
                        szf = _g.MeasureString(ls_BigPP, g_fntX);
                        li_Xstr -= (int)szf.Width;
                        li_Ystr -= (int)szf.Height;
                        _g.DrawString(ls_BigPP, g_fntPP, g_Brush, li_Xstr - 2, li_Ystr);
                        DXF_MLTEXT(ls_BigPP, g_fntX, g_Brush, li_Xstr - 2, li_Ystr, 7);

                        pt_Mark2.X = gi_SndSpPt.X - (int)lo_RdcrSize.Width;
                        pt_Mark2.Y = li_Ystr - 25;
                        li_MarkPos[1] = 9;

                        g_OutrPPos[4] = new Point(li_Xstr + (int)szf.Width, li_Ystr);
                        disp_OudrPPLength(4);
                    }
                    break;
            }

            string ls_ODU = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            // Draw Reducer mark !!
            Draw_Outdoor_Reducer(pi_Outeridx, Utils._dtRowOutdoor, pt_Mark, li_MarkPos[0]);
            if (pt_Mark2.X > 0 && pt_Mark2.Y > 0)
            {
                Draw_Outdoor_Reducer(pi_Outeridx, Utils._dtRowOutdoor, pt_Mark2, li_MarkPos[1]);
            }
            if (pt_Mark3.X > 0 && pt_Mark3.Y > 0)
            {
                Draw_Outdoor_Reducer(pi_Outeridx, Utils._dtRowOutdoor, pt_Mark3, li_MarkPos[2]);
            }

            // Only unit 1 gets the rising-pipe mark, so the "@" lands beside its riser between
            // rows 0 and 1.
            if (pi_Outeridx == 1)
            {
                Draw_Rise_Mark(ls_ODU, pi_Outeridx, ld_Times, pi_odrLn1Y);
            }

            // Length text for this unit's own index. Indices 3, 4 and 5 were already handled
            // inside cases 2 and 3.
            if (g_DrawMode == 0)
            {
                disp_OudrPPLength(pi_Outeridx);
            }
        }


        /// <summary>
        /// Draws a red X from two diagonals reaching step pixels each way from the point (a 10 by
        /// 10 cross at the pipe start) and sends the same mark to DXF_XMARK. When pb_xCmmnt is
        /// true, it adds language text 1547 in red, starting 2 pixels left of and 12 below the
        /// point; the DXF text is moved 4 pixels right of the screen text.
        /// </summary>
        private void draw_XMark(bool pb_xCmmnt, int pi_posX, int pi_posY)
        {
            int step = 5;
            int x1 = pi_posX - step;
            int y1 = pi_posY - step;
            int x2 = pi_posX + step;
            int y2 = pi_posY + step;

            _g.DrawLine(Redepen[2], x1, y1, x2, y2);

            x1 = pi_posX - step;
            y1 = pi_posY + step;
            x2 = pi_posX + step;
            y2 = pi_posY - step;

            _g.DrawLine(Redepen[2], x1, y1, x2, y2);


            DXF_XMARK(pi_posX, pi_posY, step);

            if (pb_xCmmnt == true)
            {
                string txtX = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1547);
                SizeF txtSZ = _g.MeasureString(txtX, g_fntX1);

                x1 = pi_posX - 2;
                y1 = pi_posY + 12;

                _g.DrawString(txtX, g_fntX1, g_RedBrush, x1, y1);
                DXF_MLTEXT(txtX, g_fntX1, g_RedBrush, x1 + 4, y1, 1);
            }
        }

        /// <summary>
        /// Writes language text 1548 in red, starting 2 pixels right of the point, at the same
        /// position on screen and in the DXF, and draws no cross.
        /// </summary>
        private void draw_XMark_OFF(int pi_posX, int pi_posY)
        {
            string txtX = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1548);
            SizeF txtSZ = _g.MeasureString(txtX, g_fntX1);

            int x1 = pi_posX + 2;
            int y1 = pi_posY;

            _g.DrawString(txtX, g_fntX1, g_RedBrush, x1, y1);
            DXF_MLTEXT(txtX, g_fntX1, g_RedBrush, x1, y1, 1);
        }


        /// <summary>
        /// Asks DA.NumberOfRisingPipe about the model and draws nothing for a count of zero or
        /// less. Otherwise it writes "@" in red 15 pixels left of the junction column, midway
        /// between rows pi_Outeridx - 1 and pi_Outeridx. With pi_odrLn1Y = 100, gi_OutrBitwn = 60,
        /// index 1 and a column at 380, the mark lands at (365, 130).
        /// </summary>
        private void Draw_Rise_Mark(string ps_Outdr_Model, int pi_Outeridx, double pd_Times, int pi_odrLn1Y)
        {
            int li_RisingNos = DA.NumberOfRisingPipe(ps_Outdr_Model);
            if (li_RisingNos > 0)
            {
                string ls_BigPP = "@";

                int li_Xstr = (int)(gi_BiasX - pd_Times * gi_OutDrBiasX2) - 15;
                int li_Ystr = pi_odrLn1Y + gi_OutrBitwn * (pi_Outeridx - 1) + gi_OutrBitwn / 2;

                _g.DrawString(ls_BigPP, g_fntX1, g_RedBrush, li_Xstr, li_Ystr);
                DXF_MLTEXT(ls_BigPP, g_fntX1, g_RedBrush, li_Xstr, li_Ystr, 1);
            }
        }


        /// <summary>
        /// Draws reducer notes for one unit position, only in draw mode 0. Rows at positions 0 to 2
        /// and 7 to 10 produce a size text at p_OutrRedPos, but only when the row position equals
        /// pi_argPos and belongs to this unit. Rows at positions 3 to 6 produce a '#' mark at the
        /// unit's pipe start, with the unit's first mark only (not with codes 7, 9 and 10).
        /// </summary>
        private void Draw_Outdoor_Reducer(int pi_Outeridx, DataRow pdtRowOutdoor, Point p_OutrRedPos, int pi_argPos)
        {
            // Outside draw mode 0 the method returns before any reducer data is read.
            if (g_DrawMode != 0)
            {
                return;
            }

            DataAccessIF_Class mgo_Dba_If = new DataAccessIF_Class();

            string ls_out_model = pdtRowOutdoor["Outdr_Model"].ToString();

            // The condition comes from the outdoor row and gd_First_Lngth. A negative value is
            // clamped to 0, so only condition 0 and positive conditions reach the branches below.
            int whatOutdoorSPCondition = CM.What_OutdoorSP_Condition(pdtRowOutdoor, gd_First_Lngth);
            if (whatOutdoorSPCondition < 0)
            {
                whatOutdoorSPCondition = 0;
            }

            if (whatOutdoorSPCondition == 0)
            {
                // With condition 0, a single table supplies both the size-note rows and the '#'
                // mark rows.
                DataTable ldt_Reducer = mgo_Dba_If.get_M_Outdr_ReducerData(ls_out_model, 0);
                for (int i = 0; i < ldt_Reducer.Rows.Count; i++)
                {
                    int li_pos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_Reducer.Rows[i]["position"].ToString());
                    // Positions 0 to 2 and 7 to 10 are size-note rows, and 3 to 6 are mark rows;
                    // rows with any other position are ignored.
                    if (li_pos >= 0 && li_pos <= 2 ||
                        li_pos >= 7 && li_pos <= 10)
                    {
                        if (li_pos == pi_argPos)
                        {
                            string liq_size = Set_ReducerData(ldt_Reducer.Rows[i]["xIndex_Liq"].ToString());
                            string gas_size = Set_ReducerData(ldt_Reducer.Rows[i]["xIndex_Gas"].ToString());

                            bool bl_passed = false;

                            // A size note also has to belong to this unit: unit 0 takes code 1,
                            // unit 1 code 2, unit 2 codes 0 and 7, and unit 3 codes 8 to 10. A row
                            // whose code equals pi_argPos but belongs to another unit draws
                            // nothing.
                            switch (pi_Outeridx)
                            {
                                case 0:
                                    if (li_pos == 1)
                                    {
                                        if (li_pos == pi_argPos)
                                        {
                                            bl_passed = true;
                                        }
                                    }
                                    break;
                                case 1:
                                    if (li_pos == 2)
                                    {
                                        if (li_pos == pi_argPos)
                                        {
                                            bl_passed = true;
                                        }
                                    }
                                    break;
                                case 2:
                                    if (li_pos == 0 || li_pos == 7)
                                    {
                                        if (li_pos == pi_argPos)
                                        {
                                            bl_passed = true;

                                        }
                                    }
                                    break;
                                case 3:
                                    if (li_pos >= 8 && li_pos <= 10)
                                    {
                                        if (li_pos == pi_argPos)
                                        {
                                            bl_passed = true;
                                        }
                                    }
                                    break;
                            }

                            if (bl_passed == true)
                            {
                                // Builds the note from the liquid size, then the gas size, joined
                                // by the local form of ",". For example, liquid "A" and gas "B"
                                // give "(A,B)" with a comma separator, only gas "B" gives "(B)",
                                // and two empty sizes still give "()".
                                string ls_RdcrText = "(";
                                if (liq_size != "")
                                {
                                    ls_RdcrText = ls_RdcrText + liq_size;
                                }
                                if (gas_size != "")
                                {
                                    if (ls_RdcrText == "(")
                                    {
                                        ls_RdcrText = ls_RdcrText + gas_size;
                                    }
                                    else
                                    {
                                        ls_RdcrText = ls_RdcrText + Utils.ConvertLocalGroupSeparator(",") + gas_size;
                                    }
                                }
                                ls_RdcrText = ls_RdcrText + ")";

                                // Change_Reducer_Brush picks the brush from the finished text. The
                                // note is drawn at the mark point in g_fntPP, on screen and in the
                                // DXF alike.
                                Brush lo_Brush = Change_Reducer_Brush(ls_RdcrText);
                                _g.DrawString(ls_RdcrText, g_fntPP, lo_Brush, p_OutrRedPos.X, p_OutrRedPos.Y);
                                DXF_MLTEXT(ls_RdcrText, g_fntPP, lo_Brush, p_OutrRedPos.X, p_OutrRedPos.Y, 1);

                            }
                        }
                    }
                    else if (li_pos >= 3 && li_pos <= 6)
                    {
                        bool bl_passed = false;
                        // Gas PP mark
                        switch (pi_Outeridx)
                        {
                            case 0:
                                if (li_pos == 3)
                                {
                                    bl_passed = true;
                                }
                                break;
                            case 1:
                                if (li_pos == 4)
                                {
                                    bl_passed = true;
                                }
                                break;
                            case 2:
                                if (li_pos == 5 && pi_argPos != 7)
                                {
                                    bl_passed = true;
                                }
                                break;
                            case 3:
                                if (li_pos == 6 && pi_argPos == 8)
                                {
                                    bl_passed = true;
                                }
                                break;
                        }

                        if (bl_passed == true)
                        {
                            string str = Set_ReducerData("-1");
                            string ls_RdcrText = "#";
                            // The mark sits at the start of the unit's pipe, 2 pixels above
                            // g_OutrPPos[pi_Outeridx].Y. DrawOuterPipe_Vert stores that anchor for
                            // every unit in draw mode 0 before it calls this method.
                            int li_MarkX = (gi_OutDrBiasX + gi_OutdrWidth);
                            int li_MarkY = g_OutrPPos[pi_Outeridx].Y - 2;

                            Brush lo_Brush = Change_Reducer_Brush(ls_RdcrText);
                            _g.DrawString(ls_RdcrText, g_fntX1, lo_Brush, li_MarkX, li_MarkY);
                            DXF_MLTEXT(ls_RdcrText, g_fntX1, lo_Brush, li_MarkX + 3, li_MarkY, 1);
                        }
                    }
                }
            }
            else if (whatOutdoorSPCondition > 0)
            {
                // For a positive condition, size notes come from that condition's table and use
                // the same unit and code pairing as condition 0.
                DataTable ldt_Reducer = mgo_Dba_If.get_M_Outdr_ReducerData(ls_out_model, whatOutdoorSPCondition);
                for (int i = 0; i < ldt_Reducer.Rows.Count; i++)
                {
                    int li_pos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_Reducer.Rows[i]["position"].ToString());
                    if (li_pos >= 0 && li_pos <= 2 ||
                        li_pos >= 7 && li_pos <= 10)
                    {
                        if (li_pos == pi_argPos)
                        {
                            string liq_size = Set_ReducerData(ldt_Reducer.Rows[i]["xIndex_Liq"].ToString());
                            string gas_size = Set_ReducerData(ldt_Reducer.Rows[i]["xIndex_Gas"].ToString());

                            bool bl_passed = false;

                            switch (pi_Outeridx)
                            {
                                case 0:
                                    if (li_pos == 1)
                                    {
                                        if (li_pos == pi_argPos)
                                        {
                                            bl_passed = true;
                                        }
                                    }
                                    break;
                                case 1:
                                    if (li_pos == 2)
                                    {
                                        if (li_pos == pi_argPos)
                                        {
                                            bl_passed = true;
                                        }
                                    }
                                    break;
                                case 2:
                                    if (li_pos == 0 || li_pos == 7)
                                    {
                                        if (li_pos == pi_argPos)
                                        {
                                            bl_passed = true;

                                        }
                                    }
                                    break;
                                case 3:
                                    if (li_pos >= 8 && li_pos <= 10)
                                    {
                                        if (li_pos == pi_argPos)
                                        {
                                            bl_passed = true;
                                        }
                                    }
                                    break;
                            }

                            if (bl_passed == true)
                            {
                                string ls_RdcrText = "(";
                                if (liq_size != "")
                                {
                                    ls_RdcrText = ls_RdcrText + liq_size;
                                }
                                if (gas_size != "")
                                {
                                    if (ls_RdcrText == "(")
                                    {
                                        ls_RdcrText = ls_RdcrText + gas_size;
                                    }
                                    else
                                    {
                                        ls_RdcrText = ls_RdcrText + Utils.ConvertLocalGroupSeparator(",") + gas_size;
                                    }
                                }
                                ls_RdcrText = ls_RdcrText + ")";

                                Brush lo_Brush = Change_Reducer_Brush(ls_RdcrText);
                                _g.DrawString(ls_RdcrText, g_fntPP, lo_Brush, p_OutrRedPos.X, p_OutrRedPos.Y);
                                DXF_MLTEXT(ls_RdcrText, g_fntPP, lo_Brush, p_OutrRedPos.X, p_OutrRedPos.Y, 1);

                            }
                        }
                    }
                }

                // Mark rows are always read from the condition-0 table in a second pass, so '#'
                // marks do not depend on the condition.
                ldt_Reducer = mgo_Dba_If.get_M_Outdr_ReducerData(ls_out_model, 0);
                for (int i = 0; i < ldt_Reducer.Rows.Count; i++)
                {
                    int li_pos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_Reducer.Rows[i]["position"].ToString());
                    if (li_pos >= 3 && li_pos <= 6)
                    {
                        bool bl_passed = false;
                        // Gas PP mark
                        switch (pi_Outeridx)
                        {
                            case 0:
                                if (li_pos == 3)
                                {
                                    bl_passed = true;
                                }
                                break;
                            case 1:
                                if (li_pos == 4)
                                {
                                    bl_passed = true;
                                }
                                break;
                            case 2:
                                if (li_pos == 5 && pi_argPos != 7)
                                {
                                    bl_passed = true;
                                }
                                break;
                            case 3:
                                if (li_pos == 6 && pi_argPos == 8)
                                {
                                    bl_passed = true;
                                }
                                break;
                        }

                        if (bl_passed == true)
                        {
                            string str = Set_ReducerData("-1");
                            string ls_RdcrText = "#";
                            int li_MarkX = (gi_OutDrBiasX + gi_OutdrWidth);
                            int li_MarkY = g_OutrPPos[pi_Outeridx].Y - 2;

                            Brush lo_Brush = Change_Reducer_Brush(ls_RdcrText);
                            _g.DrawString(ls_RdcrText, g_fntX1, lo_Brush, li_MarkX, li_MarkY);
                            DXF_MLTEXT(ls_RdcrText, g_fntX1, lo_Brush, li_MarkX + 3, li_MarkY, 1);
                        }
                    }
                }
            }
        }

    }
}

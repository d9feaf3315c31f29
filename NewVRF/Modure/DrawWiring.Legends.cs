/*
 * Draws the legend and note blocks of the wiring diagram. Every line and text is drawn twice at
 * the same coordinates: once on the GDI+ surface _g and once through the DXF_ helpers.
 * Power_Line_explanation picks the layout by series. V2 uses the total layout or
 * Power_nonTotalLine_explanationV2, depending on the project field WiringPline. SN always uses the
 * total layout with the summary turned off, and any other series uses
 * Power_nonTotalLine_explanation. Which labels appear is driven by dsp_ columns in the first row
 * of Utils._dtProject, where a value converting to 0 means the label is shown; positions are
 * stacked from measured text heights relative to gi_OutDrBiasX/Y.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    /// <summary>
    /// 配管図描画クラス
    /// </summary>

    public partial class DrawWiring
    {
        /// <summary>
        /// Acts only when the series is SN and the unit's INDR_Type is AH. It draws a dashed leader
        /// from the unit's bottom edge, one third of the width in from the right side: 15 px down,
        /// then right to 15 px past the right edge. Text 2432 is then placed under that leader.
        /// Example: Location (100,50), Width 90, Height 40 gives posX 160, posY 90, posY2 105,
        /// posX2 205, and the text at (160,109).
        /// </summary>
        private void DrawLine_AHUnit(IndoorWiredUnit p_g_IndrUnit)
        {
            if (Utils._Series == enm_Series.SN.ToString())
            {
                int[] intRectangle = new int[4];
                if (p_g_IndrUnit.INDR_Type == (int)enm_IndType.AH)
                {
                    int[] intrectBlk = new int[4];
                    int posX = p_g_IndrUnit.Location.X + p_g_IndrUnit.Width - (p_g_IndrUnit.Width / 3);
                    int posY = p_g_IndrUnit.Location.Y + p_g_IndrUnit.Height;
                    int posY2 = posY + 15;

                    _g.DrawLine(dashBluPen, posX, posY, posX, posY2);      //垂直破線
                    DXF_DashLine(posX, posY, posX, posY2, intRectangle);   //垂直破線
                    // The horizontal leg spans the remaining third of the width plus 15 px, so it
                    // always ends beyond the unit outline.
                    int posX2 = posX + (p_g_IndrUnit.Width) / 3 + 15;
                    _g.DrawLine(dashBluPen, posX, posY2, posX2, posY2);    //水平破線
                    DXF_DashLine(posX, posY2, posX2, posY2, intRectangle); //水平破線
                    // Moves the label 4 px below the horizontal dashed leg so the text does not
                    // touch the line.
                    posY2 = posY2 + 4;
                    string buf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2432);
                    _g.DrawString(buf, g_fntX, g_Brush, new Point(posX, posY2));
                    DXF_MLTEXT(buf, g_fntX, g_Brush, posX, posY2, intrectBlk);
                }
            }
        }

        /// <summary>
        /// Stacks up to three labels (texts 649, 238 and 651) at pi_baseY, pi_baseY + h and
        /// pi_baseY + 2h. Here h is the g_fntX height of text 649. Each row keeps its fixed slot
        /// even when its dsp_ flag hides the label, so the remaining labels do not move up.
        /// </summary>
        private void draw_explanation(int pi_posX, int pi_baseY)
        {
            int[] intRectangle = new int[4] { 31, 0, 0, 0 };
            string buff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);
            SizeF sizeF = _g.MeasureString(buff, g_fntX);
            // One row height is used for all three rows; a translation of a different height would
            // still land on the same slots.
            int offsetY = (int)sizeF.Height;

            // Each flag is read from Rows[0] of the project table, so that table must hold at
            // least one row before any legend is drawn.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                _g.DrawString(buff, g_fntX, g_Brush, new Point(pi_posX, pi_baseY));
                DXF_MLTEXT(buff, g_fntX, g_Brush, pi_posX, pi_baseY, intRectangle);
            }
            buff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                _g.DrawString(buff, g_fntX, g_Brush, pi_posX, pi_baseY + offsetY);
                DXF_MLTEXT(buff, g_fntX, g_Brush, pi_posX, pi_baseY + offsetY, intRectangle);
            }
            buff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
            {
                _g.DrawString(buff, g_fntX, g_Brush, new Point(pi_posX, pi_baseY + offsetY * 2));
                DXF_MLTEXT(buff, g_fntX, g_Brush, pi_posX, pi_baseY + offsetY * 2, intRectangle);
            }
        }

        /// <summary>
        /// Both the V2 and SN branches add 10 px to the bias before delegating, while the fallback
        /// passes pi_BiasY unchanged. pb_Indr_exp is forwarded only on the SN branch. On the V2
        /// branch the total layout gets its default of true.
        /// </summary>
        private void Power_Line_explanation(int pi_BiasY, bool pb_Indr_exp = true)
        {
            if (Utils._Series == enm_Series.V2.ToString())
            {
                // The text value of WiringPline is compared with "0" exactly. Only that value
                // selects the total layout with pb_sumFlg true, which also draws the summary block
                // through draw_explanation.
                if (Utils._dtProject.Rows[0]["WiringPline"].ToString() == "0")
                {
                    Power_TotalLine_explanation(pi_BiasY + 10, true);
                }
                else
                {
                    Power_nonTotalLine_explanationV2(pi_BiasY + 10);
                }
            }
            else if (Utils._Series == enm_Series.SN.ToString())
            {
                Power_TotalLine_explanation(pi_BiasY + 10, false, pb_Indr_exp);
            }
            else
            {
                Power_nonTotalLine_explanation(pi_BiasY);
            }
        }

        /// <summary>
        /// Draws two stacked legend blocks. The upper block is headed by text 28. The lower block
        /// starts four text heights further down and is headed by text 215, with optional extra
        /// parts. Each block has a long dashed line at its base, a heading two rows above it, a
        /// breaker/MCA row just above it and a row just below it. Only the upper block also draws a
        /// short dashed sample line with the split legend text.
        /// </summary>
        private void Power_nonTotalLine_explanationV2(int pi_BiasY)
        {
            int[] intRectangle = new int[4] { 31, 0, 0, 0 };
            int[] intrectBlk = new int[4] { 31, 0, 0, 0 };

            //--------------------------------------
            // Bliack wiring
            //--------------------------------------
            string buff = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);

            // Draw 1st broken line
            int posY = gi_OutDrBiasY + pi_BiasY + 30;
            // The left margin is 5 px, and the long line runs from there to 40 px past
            // gi_OutDrBiasX.
            int posX1 = 5;
            int posX2 = gi_OutDrBiasX + 40;
            _g.DrawLine(dashBluPen, posX1, posY, posX2, posY);
            DXF_DashLine(posX1, posY, posX2, posY, intrectBlk);

            SizeF sizeF = _g.MeasureString(buff, g_fntX);
            int baseY0 = posY;
            // offsetY is half a g_fntX text height, used later to centre the legend text on its
            // sample line.
            int offsetY = (int)sizeF.Height / 2;
            int posX = posX1;
            posY -= offsetY;
            posX = posX2 + 2;
            string buffEx = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(28);
            sizeF = _g.MeasureString(buffEx, g_fntX1);
            // The heading sits two g_fntX1 heights above the base, minus 1 px. Example: baseY0 200
            // and height 12 give y 175.
            posY = baseY0 - (int)sizeF.Height * 2 - 1;
            _g.DrawString(buffEx, g_fntX1, g_Brush, new Point(posX1 + 2, posY));
            DXF_MLTEXT(buffEx, g_fntX1, g_Brush, posX1 + 2, posY, intRectangle);

            // Draw 2nd broken line
            posY = baseY0 - (int)sizeF.Height * 3 - 5;
            posX2 = posX1 + 10;
            _g.DrawLine(dashBluPen, posX1, posY, posX2, posY);
            DXF_DashLine(posX1, posY, posX2, posY, intrectBlk);

            // Draw Legend
            sizeF = _g.MeasureString(buff, g_fntX);
            posY = posY - offsetY;
            posX = posX2 + 2;
            string buffs = buff;
            string buffn = "";
            int bSize = 20;
            // Legend text longer than 20 characters is split. The first 20 characters go beside
            // the sample line and the rest goes one row lower, indented 15 px. Example: 27
            // characters become 20 + 7. Text that fits leaves buffn empty, and the second draw
            // then outputs an empty string.
            if (buff.Length > bSize)
            {
                buffs = buff.Substring(0, bSize);
                buffn = buff.Substring(bSize);
            }
            _g.DrawString(buffs, g_fntX, g_Brush, new Point(posX, posY));
            DXF_MLTEXT(buffs, g_fntX, g_Brush, posX, posY, intRectangle);
            posY = posY + (int)sizeF.Height;
            posX = posX + 15;
            _g.DrawString(buffn, g_fntX, g_Brush, new Point(posX, posY));
            DXF_MLTEXT(buffn, g_fntX, g_Brush, posX, posY, intRectangle);
            string buffW = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);    // Breaker
            string buffW2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);   // MCA
            // Label selection: both flags 0 gives "Breaker/MCA"; only dsp_MCA 0 gives MCA; only
            // dsp_Breaker 0 gives Breaker; neither gives an empty label.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    buff = buffW + "/" + buffW2;
                }
                else
                {
                    buff = buffW2;
                }
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                buff = buffW;
            }
            else
            {
                buff = "";
            }
            // When the label is empty, sizeF keeps the legend measurement, so the row position
            // below is still computed from a real text height.
            if (buff != "")
            {
                sizeF = _g.MeasureString(buff, g_fntX);
            }
            // The breaker/MCA row sits one text height above the base line, minus 1 px.
            posY = baseY0 - (int)sizeF.Height - 1;

            _g.DrawString(buff, g_fntX, g_Brush, new Point(posX1 + 2, posY));
            DXF_MLTEXT(buff, g_fntX, g_Brush, posX1 + 2, posY, intRectangle);
            buff = "";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                buff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);
            }
            // The cable row starts 2 px below the base line, so the line separates it from the
            // rows above.
            posY = baseY0 + 2;
            _g.DrawString(buff, g_fntX, g_Brush, new Point(posX1 + 2, posY));
            DXF_MLTEXT(buff, g_fntX, g_Brush, posX1 + 2, posY, intRectangle);

            //--------------------------------------
            // Black wiring ここから下
            //--------------------------------------
            buff = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);

            // Draw 1st broken line
            posY = baseY0 + (int)sizeF.Height * 4 + 2;
            posX1 = posX1;  // left Pos
            posX2 = gi_OutDrBiasX + 40;
            _g.DrawLine(dashBluPen, posX1, posY, posX2, posY);
            DXF_DashLine(posX1, posY, posX2, posY, intrectBlk);

            sizeF = _g.MeasureString(buff, g_fntX);
            int baseY = posY;
            posX = posX1;
            offsetY = (int)sizeF.Height / 2;
            posY -= offsetY;
            posX = posX2 + 2;
            buffEx = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(215);  // Outdoor
            // A gi_HrFlag of 1 adds text 602 to the heading, and gb_IncludeDXK adds text 948; each
            // addition is joined with ", ".
            if (gi_HrFlag == 1)     // 熱回収
            {
                buffEx = buffEx + ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(602);
            }
            if (gb_IncludeDXK)
            {
                buffEx = buffEx + ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(948);
            }
            sizeF = _g.MeasureString(buffEx, g_fntX1);
            posY = baseY - (int)sizeF.Height * 2 - 1;
            _g.DrawString(buffEx, g_fntX1, g_Brush, new Point(posX1 + 2, posY));
            DXF_MLTEXT(buffEx, g_fntX1, g_Brush, posX1 + 2, posY, intRectangle);
            buff = "";
            buffW = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);    // Breaker
            buffW2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);   // MCA
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    buff = buffW + "/" + buffW2;
                }
                else
                {
                    buff = buffW2;
                }
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                buff = buffW;
            }
            else
            {
                buff = "";
            }
            if (buff != "")
            {
                sizeF = _g.MeasureString(buff, g_fntX);
            }
            // The breaker/MCA row of the lower block uses the same rule as the upper block.
            posY = baseY - (int)sizeF.Height - 1;
            _g.DrawString(buff, g_fntX, g_Brush, new Point(posX1 + 2, posY));
            DXF_MLTEXT(buff, g_fntX, g_Brush, posX1 + 2, posY, intRectangle);
            buff = "";
            buffW = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);    // Voltage
            buffW2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);   // Cable
            // Voltage and cable follow the same four-way rule as breaker and MCA: both shown gives
            // "Voltage/Cable", otherwise only the shown one or an empty string.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                {
                    buff = buffW + "/" + buffW2;
                }
                else
                {
                    buff = buffW2;
                }
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
            {
                buff = buffW;
            }
            else
            {
                buff = "";
            }
            // The voltage/cable row goes 2 px below the lower base line, mirroring the cable row
            // of the upper block.
            posY = baseY + 2;
            _g.DrawString(buff, g_fntX, g_Brush, new Point(posX1 + 2, posY));
            DXF_MLTEXT(buff, g_fntX, g_Brush, posX1 + 2, posY, intRectangle);
        }

        /// <summary>
        /// Draws the upper block with heading text 28. For SN or ML it then draws a column of
        /// sample lines, each labelled. For any other series it draws the split dashed legend.
        /// After that come the breaker/MCA row and the cable row around baseY0. The lower block,
        /// with the outdoor heading and the optional summary, is drawn only when the series is not
        /// SN and pb_Indr_exp is true.
        /// </summary>
        private void Power_TotalLine_explanation(int pi_BiasY, bool pb_sumFlg, bool pb_Indr_exp = true)
        {
            int[] intRectangle = new int[4] { 31, 0, 0, 0 };
            int[] intrectBlue = new int[4] { 31, 0, 0, 0 };
            int[] intrectBlk = new int[4] { 31, 0, 0, 0 };

            string buff = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
            int baseY0;
            int baseY, posY, posX1, posX, posX2;
            SizeF sizeF;
            //--------------------------------------
            // Bliack wiring
            //--------------------------------------
            // Draw 1st broken line
            posY = gi_OutDrBiasY + pi_BiasY + 30;
            posX1 = 5;
            posX2 = gi_OutDrBiasX + 40;
            _g.DrawLine(dashBluPen, posX1, posY, posX2, posY);
            DXF_DashLine(posX1, posY, posX2, posY, intrectBlk);

            sizeF = _g.MeasureString(buff, g_fntX);
            baseY0 = posY;
            posX = posX1;
            int offsetY = (int)sizeF.Height / 2;
            posY -= offsetY;
            posX = posX2 + 2;
            string buffEx = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(28);
            // Because && short-circuits, g_IndrUnit[0] is read only on SN. On SN the list must
            // then hold at least one unit.
            if (Utils._Series == enm_Series.SN.ToString() && g_IndrUnit[0].MCA > 0)
            {
                buffEx = buffEx + " / " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(215);
            }
            sizeF = _g.MeasureString(buffEx, g_fntX1);
            posY = baseY0 - (int)sizeF.Height * 2 - 1;
            _g.DrawString(buffEx, g_fntX1, g_Brush, new Point(posX1 + 2, posY));
            DXF_MLTEXT(buffEx, g_fntX1, g_Brush, posX1 + 2, posY, intRectangle);

            if (Utils._Series == enm_Series.SN.ToString() ||
                Utils._Series == enm_Series.ML.ToString())
            {
                // The signal-line sample and its text 1585 are added only when gLst_Network has
                // entries. Without it, the 3-wire sample takes the starting position.
                if (gLst_Network != null && gLst_Network.Count > 0)
                {
                    // Samples are stacked upward in half-height steps: one step to centre the
                    // label on its line and one to reach the next line. Example: baseY0 200 and
                    // height 12 place the signal line at 166 with its label at 160. The 3-wire
                    // line then goes at 154, the cyan line at 142 and the dashed line at 130.
                    posY = baseY0 - (int)sizeF.Height * 2 - 10;
                    posX = posX1 + 30;
                    _g.DrawLine(Greenpen[1], posX1, posY, posX, posY); // signal line
                    DXF_SignalLine(posX1, posY, posX, posY, intrectBlue);

                    // 2wire cable
                    buff = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1585);
                    posY = posY - (int)sizeF.Height / 2;
                    posX2 = posX + 2;
                    _g.DrawString(buff, g_fntX, g_Brush, posX2, posY);
                    DXF_MLTEXT(buff, g_fntX, g_Brush, posX2, posY, intRectangle);
                    posY = posY - (int)sizeF.Height / 2;
                    posX = posX1 + 30;
                }
                else
                {
                    posY = baseY0 - (int)sizeF.Height * 2 - 10;
                    posX = posX1 + 30;
                }

                // The 3-wire sample uses Bluepen[1] on screen, and its label is text 1584.
                _g.DrawLine(Bluepen[1], posX1, posY, posX, posY); // 3wire line
                DXF_DashColorLine(posX1, posY, posX, posY, intrectBlue, "5");

                // 3wire cable
                buff = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1584);
                posY = posY - (int)sizeF.Height / 2;
                posX2 = posX + 2;
                _g.DrawString(buff, g_fntX, g_Brush, posX2, posY);
                DXF_MLTEXT(buff, g_fntX, g_Brush, posX2, posY, intRectangle);
                posY = posY - (int)sizeF.Height / 2;
                posX = posX1 + 30;

                // The cyan sample is labelled with text 1583 and sits half a height below... above
                // the 3-wire label, continuing the upward stack.
                _g.DrawLine(CyanPen, posX1, posY, posX, posY);
                DXF_DashColorLine(posX1, posY, posX, posY, intrectBlue, "4");

                buff = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1583);
                posY = posY - (int)sizeF.Height / 2;
                posX2 = posX + 2;
                _g.DrawString(buff, g_fntX, g_Brush, posX2, posY);
                DXF_MLTEXT(buff, g_fntX, g_Brush, posX2, posY, intRectangle);

                buff = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
                posY = posY - (int)sizeF.Height / 2;
                posX = posX1 + 30;
                _g.DrawLine(dashBluPen, posX1, posY, posX, posY);
                DXF_DashLine(posX1, posY, posX, posY, intrectBlk);
                // sizeF is remeasured here in g_fntX. The last label step, and every row position
                // after this branch, therefore use the g_fntX height instead of the g_fntX1
                // heading height.
                sizeF = _g.MeasureString(buff, g_fntX);
                posY = posY - (int)sizeF.Height / 2;
                posX2 = posX + 2;
                _g.DrawString(buff, g_fntX, g_Brush, posX2, posY);
                DXF_MLTEXT(buff, g_fntX, g_Brush, posX2, posY, intRectangle);
            }
            else
            {
                // Draw 2nd broken line
                posY = baseY0 - (int)sizeF.Height * 3 - 5;
                posX2 = posX1 + 10;
                _g.DrawLine(dashBluPen, posX1, posY, posX2, posY);
                DXF_DashLine(posX1, posY, posX2, posY, intrectBlk);

                // Draw Legend
                sizeF = _g.MeasureString(buff, g_fntX);
                posY = posY - offsetY;
                posX = posX2 + 2;
                string buffs = buff;
                string buffn = "";
                int bSize = 20;
                if (buff.Length > bSize)
                {
                    buffs = buff.Substring(0, bSize);
                    buffn = buff.Substring(bSize);
                }
                _g.DrawString(buffs, g_fntX, g_Brush, new Point(posX, posY));
                DXF_MLTEXT(buffs, g_fntX, g_Brush, posX, posY, intRectangle);
                posY = posY + (int)sizeF.Height;
                posX = posX + 15;
                _g.DrawString(buffn, g_fntX, g_Brush, new Point(posX, posY));
                DXF_MLTEXT(buffn, g_fntX, g_Brush, posX, posY, intRectangle);
            }

            // iIndType stays 0 when dtViwIndoor has no rows, so the AH special case below cannot
            // match on an empty view.
            int iIndType = 0;
            if (dtViwIndoor.Count > 0)
            {
                iIndType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[0]["INDR_Type"].ToString());
            }

            string buffW = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);    // Breaker
            string buffW2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);   // MCA
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                // On SN with an AH first indoor row, only the Breaker text is shown once dsp_MCA
                // is 0, whatever dsp_Breaker holds.
                if ((Utils._Series == enm_Series.SN.ToString() && iIndType == (int)enm_IndType.AH))
                {
                    buff = buffW;
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    buff = buffW + "/" + buffW2;
                }
                else
                {
                    buff = buffW2;
                }
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                buff = buffW;
            }
            else
            {
                buff = "";
            }
            if (buff != "")
            {
                sizeF = _g.MeasureString(buff, g_fntX);
            }
            // If no breaker/MCA label was chosen, the row position still uses the last g_fntX
            // measurement taken above.
            posY = baseY0 - (int)sizeF.Height - 1;

            _g.DrawString(buff, g_fntX, g_Brush, new Point(posX1 + 2, posY));
            DXF_MLTEXT(buff, g_fntX, g_Brush, posX1 + 2, posY, intRectangle);
            buff = "";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                buff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);
            }
            posY = baseY0 + 2;
            _g.DrawString(buff, g_fntX, g_Brush, new Point(posX1 + 2, posY));
            DXF_MLTEXT(buff, g_fntX, g_Brush, posX1 + 2, posY, intRectangle);

            //--------------------------------------
            // Black wiring ここから下
            //--------------------------------------
            //室内外を配線対象としない場合、室内外とブレーカーの項目を無しにする
            if (Utils._Series != enm_Series.SN.ToString())
            {
                if (pb_Indr_exp)
                {
                    buff = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
                    // Draw 1st broken line
                    posY = baseY0 + (int)sizeF.Height * 4 + 2;
                    posX1 = posX1;  // left Pos
                    posX2 = gi_OutDrBiasX + 40;
                    _g.DrawLine(dashBluPen, posX1, posY, posX2, posY);
                    DXF_DashLine(posX1, posY, posX2, posY, intrectBlk);

                    sizeF = _g.MeasureString(buff, g_fntX);
                    baseY = posY;
                    posX = posX1;
                    offsetY = (int)sizeF.Height / 2;
                    posY -= offsetY;
                    posX = posX2 + 2;
                    buffEx = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(215);  // Outdoor
                    // The heading is built the same way as in the V2 layout: text 215, plus 602
                    // when gi_HrFlag is 1 and 948 when gb_IncludeDXK is set.
                    if (gi_HrFlag == 1)     // Hear Recovery
                    {
                        buffEx = buffEx + ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(602);
                    }
                    if (gb_IncludeDXK)
                    {
                        buffEx = buffEx + ", " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(948);
                    }
                    sizeF = _g.MeasureString(buffEx, g_fntX1);
                    posY = baseY - (int)sizeF.Height * 2 - 1;
                    _g.DrawString(buffEx, g_fntX1, g_Brush, new Point(posX1 + 2, posY));
                    DXF_MLTEXT(buffEx, g_fntX1, g_Brush, posX1 + 2, posY, intRectangle);
                    buff = "";

                    // In this block the breaker/MCA row shows only the MCA text 238, and only when
                    // dsp_MCA is 0.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                    {
                        buff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);
                        if (Utils._Series == enm_Series.SN.ToString() && g_IndrUnit[0].MCA > 0)
                        {
                            buff = buffW + "/" + buffW2;
                        }
                    }
                    if (buff != "")
                    {
                        sizeF = _g.MeasureString(buff, g_fntX);
                    }
                    posY = baseY - (int)sizeF.Height - 1;
                    _g.DrawString(buff, g_fntX, g_Brush, new Point(posX1 + 2, posY));
                    DXF_MLTEXT(buff, g_fntX, g_Brush, posX1 + 2, posY, intRectangle);
                    buff = "";
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                    {
                        buff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);
                    }
                    posY = baseY + 2;
                    _g.DrawString(buff, g_fntX, g_Brush, new Point(posX1 + 2, posY));
                    DXF_MLTEXT(buff, g_fntX, g_Brush, posX1 + 2, posY, intRectangle);
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                    {
                        if (Utils._Series == enm_Series.SN.ToString() && g_IndrUnit[0].MCA > 0)
                        {
                            buff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);
                            posY = baseY + (int)sizeF.Height;
                            _g.DrawString(buff, g_fntX, g_Brush, new Point(posX1 + 2, posY + 2));
                            DXF_MLTEXT(buff, g_fntX, g_Brush, posX1 + 2, posY + 2, intRectangle);
                        }
                    }
                    // With the summary on, heading 647 goes 1.5 g_fntX1 heights below the base
                    // line. Example: baseY 250 and height 12 give y 268. draw_explanation then
                    // starts one further height down, at 280.
                    if (pb_sumFlg)
                    {
                        buff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(647);
                        sizeF = _g.MeasureString(buff, g_fntX1);
                        posY = baseY + (int)(sizeF.Height * 1.5);
                        _g.DrawString(buff, g_fntX1, g_Brush, new Point(posX1 + 2, posY));
                        DXF_MLTEXT(buff, g_fntX1, g_Brush, posX1 + 2, posY, intRectangle);
                        draw_explanation(posX1 + 2, posY + (int)(sizeF.Height));
                    }
                }
            }
        }

        /// <summary>
        /// Writes the red note text. On screen the whole note is one multi-line string drawn at
        /// once. For DXF each part is written separately, and the y position is advanced by hand to
        /// match the screen layout. The optional parts are the asterisk note 2931 when gi_SmlMLFlag
        /// is 6 and the R32 note 3099.
        /// </summary>
        private void PowerLine_Comments(int pi_posX, int pi_posY)
        {
            int[] intRectangle = new int[4] { 70, 0, 0, 0 };

            string buff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1581);
            buff = buff + Environment.NewLine + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1582);
            if (gi_SmlMLFlag == 6)
            {
                buff = buff + Environment.NewLine;
                buff = buff + Environment.NewLine + "*" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2931);
            }

            // The R32 note needs the V2 series, a SystemRef of "R32" for the outdoor index in
            // gs_OutdrIdx converted to int, and HasR32OptionP returning true. Thanks to &&, the
            // later calls run only when the earlier tests pass.
            bool bIsR32 = Utils._Series == enm_Series.V2.ToString() && CM.SystemRef(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutdrIdx)) == "R32" && HasR32OptionP();
            string detailR32 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3099);
            if (bIsR32)
            {
                buff = buff + Environment.NewLine;
                buff = buff + Environment.NewLine + detailR32;
            }

            // DrawString receives the full joined text, but buff is then reset to text 1581, so
            // the DXF calls write one part at a time.
            _g.DrawString(buff, g_fntX, g_RedBrush, new Point(pi_posX, pi_posY));
            buff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1581);
            DXF_MLTEXT(buff, g_fntX, g_RedBrush, pi_posX, pi_posY, intRectangle);
            // The DXF step is the height of text 1581 alone, so the DXF layout assumes each part
            // takes that many pixels.
            SizeF sizeF = _g.MeasureString(buff, g_fntX);
            pi_posY = pi_posY + (int)sizeF.Height;

            buff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1582);
            DXF_MLTEXT(buff, g_fntX, g_RedBrush, pi_posX, pi_posY, intRectangle);
            if (gi_SmlMLFlag == 6)
            {
                // Two heights move past the 1582 row and the blank line that the screen string
                // adds before the asterisk note. This puts the note 3 heights below the start,
                // matching its fourth line on screen.
                pi_posY = pi_posY + (int)sizeF.Height * 2;

                buff = "*" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2931);
                DXF_MLTEXT(buff, g_fntX, g_RedBrush, pi_posX, pi_posY, intRectangle);
            }
            if (bIsR32)
            {
                // The same two-height jump skips the blank line before the R32 note, counted from
                // the last DXF row written.
                pi_posY = pi_posY + (int)sizeF.Height * 2;

                buff = detailR32;
                DXF_MLTEXT(buff, g_fntX, g_RedBrush, pi_posX, pi_posY, intRectangle);
            }
        }

        //--------------------
        // 非Total配管描画

        private void Power_nonTotalLine_explanation(int pi_BiasY)
        {
            // Draws a single legend block: a long dashed line at baseY0, a short sample line with
            // split legend text above it, the breaker/MCA row just above the base and the cable
            // row just below it. Unlike the V2 form, it has no heading row, and its DXF arrays are
            // all zero.
            int[] intRectangle = new int[4];
            int[] intrectBlk = new int[4];

            string buff = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(596);
            // Draw 1st broken line
            int posY = gi_OutDrBiasY + pi_BiasY + 30;
            int posX1 = 5;
            int posX2 = gi_OutDrBiasX + 40;
            _g.DrawLine(dashBluPen, posX1, posY, posX2, posY);
            DXF_DashLine(posX1, posY, posX2, posY, intrectBlk);

            SizeF sizeF = _g.MeasureString(buff, g_fntX);
            int baseY0 = posY;
            int posX = posX1;
            posX = posX2 + 2;

            // Draw 2nd broken line
            posY = baseY0 - (int)sizeF.Height * 2 - 5;
            posX2 = posX1 + 10;
            _g.DrawLine(dashBluPen, posX1, posY, posX2, posY);
            DXF_DashLine(posX1, posY, posX2, posY, intrectBlk);

            // Draw Legend
            sizeF = _g.MeasureString(buff, g_fntX);
            posY = posY - (int)sizeF.Height / 2;
            posX = posX2 + 2;
            string buffs = buff;
            string buffn = "";
            int bSize = 20;
            // The same 20-character split applies: the remainder goes one row lower and 15 px
            // further right.
            if (buff.Length > bSize)
            {
                buffs = buff.Substring(0, bSize);
                buffn = buff.Substring(bSize);
            }
            _g.DrawString(buffs, g_fntX, g_Brush, new Point(posX, posY));
            DXF_MLTEXT(buffs, g_fntX, g_Brush, posX, posY, intRectangle);
            posY = posY + (int)sizeF.Height;
            posX = posX + 15;
            _g.DrawString(buffn, g_fntX, g_Brush, new Point(posX, posY));
            DXF_MLTEXT(buffn, g_fntX, g_Brush, posX, posY, intRectangle);
            string buffW = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(649);    // Breaker
            string buffW2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(238);   // MCA
            buff = "";
            // The breaker/MCA label uses the same four-way rule as the other layouts, measured
            // again only when it is not empty.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    buff = buffW + "/" + buffW2;
                }
                else
                {
                    buff = buffW2;
                }
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                buff = buffW;
            }
            else
            {
                buff = "";
            }
            if (buff != "")
            {
                sizeF = _g.MeasureString(buff, g_fntX);
            }
            posY = baseY0 - (int)sizeF.Height - 1;
            _g.DrawString(buff, g_fntX, g_Brush, new Point(posX1 + 2, posY));
            DXF_MLTEXT(buff, g_fntX, g_Brush, posX1 + 2, posY, intRectangle);
            buff = "";
            // The Voltage text is fetched, but only the Cable text can appear in this row, and
            // only when dsp_Cable is 0.
            buffW = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(651);    // Voltage
            buffW2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(650);   // Cable
            buff = "";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                buff = buffW2;
            }
            posY = baseY0 + 2;
            _g.DrawString(buff, g_fntX, g_Brush, new Point(posX1 + 2, posY));
            DXF_MLTEXT(buff, g_fntX, g_Brush, posX1 + 2, posY, intRectangle);
        }

        /// <summary>
        /// First rebuilds the wiring table through Make_WiringRcInfo_Datatable and sets gi_WrngErr
        /// to -1. It then visits phases 0 to 2 in order and draws each phase whose branch type is
        /// not Non with draw_eachIndoorWire_FM. The HM value returned for one phase is passed into
        /// the next, so skipped phases leave it unchanged. pi_BranchType and pl_IndrInfo need at
        /// least three entries.
        /// </summary>
        public void draw_Wiring_FM(int[] pi_BranchType
                                 , List<_IndrInfo[]> pl_IndrInfo
                                 , System.Drawing.Size p_BrnchSize
                                 , int pi_OptnposX0)
        {
            Make_WiringRcInfo_Datatable();
            gi_WrngErr = -1;
            int HM = 0;
            for (int phase = 0; phase < 3; phase++)
            {
                if (pi_BranchType[phase] != (int)enm_IndrWrng.Non)
                {
                    HM = draw_eachIndoorWire_FM(phase, HM, pl_IndrInfo[phase], p_BrnchSize, Bluepen[1]
                        , pi_BranchType[phase], pi_OptnposX0);
                }
            }
        }
    }
}

/*
 * Records each shape of the wiring diagram as a DXF row, and answers index-based queries over the
 * indoor and Rb unit arrays. Each DXF_ method first calls init_DXFPara and then fills the shared
 * buffers gd_PosX, gd_PosY, gs_Data and gi_Param. It passes them to Ins_T_DXF with a number from
 * get_DXFSeqNo and a DXFKind. Because all methods write the same buffer fields, one record must be
 * sent before the next call starts filling them. Draw_PressSensorKit shows how the helpers are
 * used: each GDI+ call on _g is followed by the matching DXF_ call at the same coordinates. The
 * remaining methods scan g_IndrUnit and g_RbUnit by the same index as the dtViwIndoor rows, or
 * build the tables used to number the remote-controller group lines.
 */
using NewVRF.CustomTool;
using NewVRF.Modure;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace NewVRF.Modure
{
    public partial class DrawWiring
    {
        /// <summary>
        /// Stores the outdoor box as four corners in the order top-left, top-right, bottom-right,
        /// bottom-left in screen terms. For example, (10,20) with width 100 and height 50 gives
        /// (10,20), (110,20), (110,70), (10,70), and the Y values are saved as -20, -20, -70, -70.
        /// gs_Data and gi_Param are sent exactly as init_DXFPara left them.
        /// </summary>
        private void DXF_Outdoor(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height)
        {
            if (gb_DXFMode)
            {
                // This runs before any buffer slot is written, as in every record method here, so
                // the values set below are the ones that get stored.
                init_DXFPara();

                gd_PosX[0] = pi_PosX;
                gd_PosY[0] = pi_PosY;

                gd_PosX[1] = gd_PosX[0] + pi_Width;
                gd_PosY[1] = gd_PosY[0];

                gd_PosX[2] = gd_PosX[1];
                gd_PosY[2] = gd_PosY[1] + pi_Height;

                gd_PosX[3] = gd_PosX[0];
                gd_PosY[3] = gd_PosY[2];

                // The Y values are negated only after all corners are computed, because corners 1
                // to 3 are derived from corner 0's Y before it is negated. Negating earlier would
                // make the height grow in the opposite direction. The flip turns the downward GDI+
                // Y axis into an upward one.
                for (int i = 0; i < 4; i++)
                    gd_PosY[i] = -gd_PosY[i];

                // The outdoor index, series and wiring kind act as the keys of the row; the
                // sequence number and DXFKind follow, then the four buffers.
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind,
                    get_DXFSeqNo(), (int)DXFKind.Outdoor,
                    gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }

        /// <summary>
        /// Stores a two-point wire as DXFKind.Line, with only slots 0 and 1 of the position buffers
        /// holding points. The colour goes in gs_Data[3] and defaults to "5". pi_param needs at
        /// least four elements or the copy loop below throws IndexOutOfRangeException.
        /// </summary>
        private void DXF_Wiring(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2, int[] pi_param, string ps_Color = "5")
        {
            if (gb_DXFMode)
            {
                init_DXFPara();

                gd_PosX[0] = pi_PosX1;
                gd_PosY[0] = pi_PosY1;

                gd_PosX[1] = pi_PosX2;
                gd_PosY[1] = pi_PosY2;
                for (int i = 0; i < 2; i++)
                    gd_PosY[i] = -gd_PosY[i];

                for (int i = 0; i < 4; i++)
                    gi_Param[i] = pi_param[i];

                // The colour is written after init_DXFPara, so the reset cannot overwrite it.
                gs_Data[3] = ps_Color;

                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind,
                    get_DXFSeqNo(), (int)DXFKind.Line,
                    gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }

        /// <summary>
        /// Works like DXF_Wiring, but stores DXFKind.SignalWire and takes no colour, so gs_Data
        /// goes out as init_DXFPara left it.
        /// </summary>
        private void DXF_SignalLine(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2, int[] pi_param)
        {
            if (gb_DXFMode)
            {
                init_DXFPara();

                gd_PosX[0] = pi_PosX1;
                gd_PosY[0] = pi_PosY1;

                gd_PosX[1] = pi_PosX2;
                gd_PosY[1] = pi_PosY2;
                for (int i = 0; i < 2; i++)
                    gd_PosY[i] = -gd_PosY[i];

                for (int i = 0; i < 4; i++)
                    gi_Param[i] = pi_param[i];

                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind,
                    get_DXFSeqNo(), (int)DXFKind.SignalWire,
                    gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }

        /// <summary>
        /// Works like DXF_SignalLine, but stores DXFKind.DashWire.
        /// </summary>
        private void DXF_DashLine(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2, int[] pi_param)
        {
            if (gb_DXFMode)
            {
                init_DXFPara();

                gd_PosX[0] = pi_PosX1;
                gd_PosY[0] = pi_PosY1;

                gd_PosX[1] = pi_PosX2;
                gd_PosY[1] = pi_PosY2;
                for (int i = 0; i < 2; i++)
                    gd_PosY[i] = -gd_PosY[i];

                for (int i = 0; i < 4; i++)
                    gi_Param[i] = pi_param[i];

                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind,
                    get_DXFSeqNo(), (int)DXFKind.DashWire,
                    gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }

        /// <summary>
        /// Works like DXF_Wiring, but stores DXFKind.DashColorWire, with the colour in gs_Data[3]
        /// and a default of "5".
        /// </summary>
        private void DXF_DashColorLine(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2, int[] pi_param, string ps_Color = "5")
        {
            if (gb_DXFMode)
            {
                init_DXFPara();

                gd_PosX[0] = pi_PosX1;
                gd_PosY[0] = pi_PosY1;

                gd_PosX[1] = pi_PosX2;
                gd_PosY[1] = pi_PosY2;
                for (int i = 0; i < 2; i++)
                    gd_PosY[i] = -gd_PosY[i];

                for (int i = 0; i < 4; i++)
                    gi_Param[i] = pi_param[i];

                gs_Data[3] = ps_Color;

                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind,
                    get_DXFSeqNo(), (int)DXFKind.DashColorWire,
                    gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }

        /// <summary>
        /// Builds the corners the same way DXF_Outdoor does, and also copies four parameters.
        /// pb_Dash selects DXFKind.Dash_Rectangle when true and DXFKind.Rectangle when false.
        /// </summary>
        private void DXF_Rectangle(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height, bool pb_Dash, int[] pi_param)
        {
            if (gb_DXFMode)
            {
                init_DXFPara();

                gd_PosX[0] = pi_PosX;
                gd_PosY[0] = pi_PosY;

                gd_PosX[1] = gd_PosX[0] + pi_Width;
                gd_PosY[1] = gd_PosY[0];

                gd_PosX[2] = gd_PosX[1];
                gd_PosY[2] = gd_PosY[1] + pi_Height;

                gd_PosX[3] = gd_PosX[0];
                gd_PosY[3] = gd_PosY[2];

                for (int i = 0; i < 4; i++)
                    gd_PosY[i] = -gd_PosY[i];

                for (int i = 0; i < 4; i++)
                    gi_Param[i] = pi_param[i];

                if (pb_Dash)
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind,
                        get_DXFSeqNo(), (int)DXFKind.Dash_Rectangle,
                        gd_PosX, gd_PosY, gs_Data, gi_Param);
                else
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind,
                        get_DXFSeqNo(), (int)DXFKind.Rectangle,
                        gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }

        /// <summary>
        /// Builds the same corners as DXF_Rectangle. A dashed indoor is stored as
        /// DXFKind.Dash_Rectangle, and only a solid one gets DXFKind.Indoor.
        /// </summary>
        private void DXF_Indoor(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height, bool pb_Dash, int[] pi_param)
        {
            if (gb_DXFMode)
            {
                init_DXFPara();

                gd_PosX[0] = pi_PosX;
                gd_PosY[0] = pi_PosY;

                gd_PosX[1] = gd_PosX[0] + pi_Width;
                gd_PosY[1] = gd_PosY[0];

                gd_PosX[2] = gd_PosX[1];
                gd_PosY[2] = gd_PosY[1] + pi_Height;

                gd_PosX[3] = gd_PosX[0];
                gd_PosY[3] = gd_PosY[2];

                for (int i = 0; i < 4; i++)
                    gd_PosY[i] = -gd_PosY[i];

                for (int i = 0; i < 4; i++)
                    gi_Param[i] = pi_param[i];

                if (pb_Dash)
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind,
                        get_DXFSeqNo(), (int)DXFKind.Dash_Rectangle,
                        gd_PosX, gd_PosY, gs_Data, gi_Param);
                else
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind,
                        get_DXFSeqNo(), (int)DXFKind.Indoor,
                        gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }

        /// <summary>
        /// The blank-text check runs even when DXF mode is off, and a null ps_Text throws. The text
        /// goes in gs_Data[0] and its height in gs_Data[1]. That height is half the height GDI+
        /// measures, rounded to two places, so a measured 13.5 is stored as "6.75".
        /// </summary>
        private void DXF_MLTEXT(string ps_Text, Font p_font, Brush p_brush, int pi_PosX, float pf_PosY, int[] pi_param)
        {
            if (ps_Text.Trim() == "") return;
            if (gb_DXFMode)
            {
                init_DXFPara();

                gs_Data[0] = ps_Text;

                SizeF sizeF = _g.MeasureString(ps_Text, p_font);
                gs_Data[1] = Utils.RoundNumber(sizeF.Height / 2, 2).ToString();

                gd_PosX[0] = pi_PosX;
                // Only slot 0 holds the anchor point. Y is rounded to two places before it is
                // negated, so 41.237 is stored as -41.24.
                gd_PosY[0] = -Utils.RoundNumber(pf_PosY, 2);

                for (int i = 0; i < 4; i++)
                    gi_Param[i] = pi_param[i];

                // A first parameter from 50 to 69 inclusive, or exactly 70, sets gs_Data[3] to
                // "1". Any other value, including the all-zero arrays from Draw_PressSensorKit,
                // leaves slot 3 as it was after the reset.
                if (pi_param[0] >= 50 && pi_param[0] <= 69)
                    gs_Data[3] = "1";
                if (pi_param[0] == 70)
                    gs_Data[3] = "1";

                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind,
                    get_DXFSeqNo(), (int)DXFKind.String,
                    gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }

        /// <summary>
        /// Stores the canvas size in slot 0 as the bitmap width and height. Unlike the shapes, the
        /// height is kept positive here.
        /// </summary>
        private void DXF_Size()
        {
            if (gb_DXFMode)
            {
                init_DXFPara();

                gd_PosX[0] = g_Bitmap.Width;
                gd_PosY[0] = g_Bitmap.Height;

                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind,
                    get_DXFSeqNo(), (int)DXFKind.Size,
                    gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }

        /// <summary>
        /// Stores the layout measurements in one row, with no DXF shape involved. It uses wiring
        /// kind -2, sequence -1L and entity kind -1 in place of gi_WrngKind, get_DXFSeqNo() and a
        /// DXFKind. As a result, get_DXFSeqNo is not called for this row.
        /// </summary>
        public void Set_DXF_Param()
        {
            if (gb_DXFMode)
            {
                init_DXFPara();

                // The slots hold these pairs: 0 is outdoor width and height, 1 is BiasX and BiasY,
                // 2 is Pwidth and PHeight, and 3 is OutDrBiasX and OutrBitwn. None of them are
                // negated.
                gd_PosX[0] = gi_OutdrWidth;
                gd_PosY[0] = gi_Outdrheight;

                gd_PosX[1] = gi_BiasX;
                gd_PosY[1] = gi_BiasY;

                gd_PosX[2] = gi_Pwidth;
                gd_PosY[2] = gi_PHeight;

                gd_PosX[3] = gi_OutDrBiasX;
                gd_PosY[3] = gi_OutrBitwn;

                // Four more bias values travel as strings in gs_Data slots 0 to 3.
                gs_Data[0] = gi_BiasIndrX.ToString();
                gs_Data[1] = gi_OutDrBiasY.ToString();
                gs_Data[2] = gi_LnBiasX.ToString();
                gs_Data[3] = gi_LnBiasY.ToString();

                for (int i = 0; i < 4; i++)
                    gi_Param[i] = 0;

                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, -2,
                    -1L, -1, gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }

        /// <summary>
        /// Replays the shape rows stored for a unit, moving each one by pi_BiasX and pi_BiasY. The
        /// "Devision" column chooses a line, rectangle or circle, and rows whose number matches
        /// none of the three are skipped. The three DXF_Unit_ methods do not check gb_DXFMode
        /// themselves and depend on the check made here.
        /// </summary>
        private void DXF_InOutRdUnit(DataTable pdt_DXFIndr, int pi_BiasX, int pi_BiasY)
        {
            if (gb_DXFMode)
            {
                for (int i = 0; i < pdt_DXFIndr.Rows.Count; i++)
                {
                    int fi_Kind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_DXFIndr.Rows[i]["Devision"].ToString());
                    switch (fi_Kind)
                    {
                        case (int)rbUnitKind.Line:
                            DXF_Unit_Line(pdt_DXFIndr.Rows[i], pi_BiasX, pi_BiasY);
                            break;
                        case (int)rbUnitKind.Rectangle:
                            DXF_Unit_Rectangle(pdt_DXFIndr.Rows[i], pi_BiasX, pi_BiasY);
                            break;
                        case (int)rbUnitKind.Circle:
                            DXF_Unit_Circle(pdt_DXFIndr.Rows[i], pi_BiasX, pi_BiasY);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the bias to both endpoints, but unlike the DXF_ shapes above it does not negate Y.
        /// The colour code goes in gs_Data[0], not gs_Data[3].
        /// </summary>
        private void DXF_Unit_Line(DataRow pdtRow, int pi_BiasX, int pi_BiasY)
        {
            init_DXFPara();

            gd_PosX[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_1"].ToString()) + pi_BiasX;
            gd_PosY[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_1"].ToString()) + pi_BiasY;

            gd_PosX[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_2"].ToString()) + pi_BiasX;
            gd_PosY[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_2"].ToString()) + pi_BiasY;

            gs_Data[0] = pdtRow["ColourCD"].ToString();

            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind,
                get_DXFSeqNo(), (int)DXFKind.RBLine,
                gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        /// <summary>
        /// Takes all four corners from the row as they are stored, and only adds the bias to each
        /// one. The order is not rebuilt from a width and height.
        /// </summary>
        private void DXF_Unit_Rectangle(DataRow pdtRow, int pi_BiasX, int pi_BiasY)
        {
            init_DXFPara();

            gd_PosX[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_1"].ToString()) + pi_BiasX;
            gd_PosY[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_1"].ToString()) + pi_BiasY;

            gd_PosX[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_2"].ToString()) + pi_BiasX;
            gd_PosY[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_2"].ToString()) + pi_BiasY;

            gd_PosX[2] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_3"].ToString()) + pi_BiasX;
            gd_PosY[2] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_3"].ToString()) + pi_BiasY;

            gd_PosX[3] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_4"].ToString()) + pi_BiasX;
            gd_PosY[3] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_4"].ToString()) + pi_BiasY;

            gs_Data[0] = pdtRow["ColourCD"].ToString();

            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind,
                get_DXFSeqNo(), (int)DXFKind.RBRectangle,
                gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        /// <summary>
        /// Only the centre in slot 0 is moved by the bias. PosX_2 goes into gd_PosX[1] without a
        /// bias, so the unit's offset never changes that value.
        /// </summary>
        private void DXF_Unit_Circle(DataRow pdtRow, int pi_BiasX, int pi_BiasY)
        {
            init_DXFPara();

            gd_PosX[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_1"].ToString()) + pi_BiasX;
            gd_PosY[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_1"].ToString()) + pi_BiasY;

            gd_PosX[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_2"].ToString());

            gs_Data[0] = pdtRow["ColourCD"].ToString();

            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind,
                get_DXFSeqNo(), (int)DXFKind.RBCircle,
                gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        /// <summary>
        /// Returns true only for a group of one indoor, where FstIdx equals LstIdx, whose type is
        /// DXSubUnit or DXSubUnit_M. Any group of two or more returns false.
        /// </summary>
        private bool Is_RCGrDXKOne(WireGroup p_RG)
        {
            bool bl_Rc = false;

            if (p_RG.FstIdx == p_RG.LstIdx)
                if (g_IndrUnit[p_RG.FstIdx].INDR_Type == (int)IndoorType.DXSubUnit
                    || g_IndrUnit[p_RG.FstIdx].INDR_Type == (int)IndoorType.DXSubUnit_M)
                    bl_Rc = true;

            return bl_Rc;
        }

        /// <summary>
        /// Scans from pi_idx itself, inclusive, to the end of the view and stops at the first unit
        /// flagged Existed. A start index at or past the count returns false.
        /// </summary>
        private bool HasRealIndoor_AfterMe(int pi_idx)
        {
            bool f_RtnVal = false;
            for (int i = pi_idx; i < dtViwIndoor.Count; i++)
            {
                if (g_IndrUnit[i].FutureFlag == (int)FutureFlags.Existed)
                {
                    f_RtnVal = true;
                    break;
                }
            }
            return f_RtnVal;
        }

        /// <summary>
        /// Starts one past pi_idx. For example, pi_idx 2 with five rows checks indexes 3 and 4.
        /// Only indexes whose RBinfo is 0 or more are passed to HasRealIndoor_SameRb. The first one
        /// that reports an existing indoor ends the search with true.
        /// </summary>
        private bool HasRealIndoorRb_AfterMe(int pi_idx)
        {
            bool bl_HasRlIndr = false;
            int i = pi_idx + 1;

            if (dtViwIndoor.Count > i)
            {
                for (int k = i; k < dtViwIndoor.Count; k++)
                {
                    if (g_RbUnit[k].RBinfo >= 0)
                        if (HasRealIndoor_SameRb(k))
                        {
                            bl_HasRlIndr = true;
                            break;
                        }
                }
            }

            return bl_HasRlIndr;
        }

        /// <summary>
        /// Returns the RBinfo of the first Existed unit after pi_idx, or -1 when there is none. The
        /// found unit's RBinfo is returned as it is.
        /// </summary>
        private int What_RealUnit_NextRb(int pi_idx)
        {
            int i_RBinfo = -1;
            int i = pi_idx + 1;

            if (dtViwIndoor.Count > i)
            {
                for (int k = i; k < dtViwIndoor.Count; k++)
                {
                    if (g_IndrUnit[k].FutureFlag == (int)FutureFlags.Existed)
                    {
                        i_RBinfo = g_RbUnit[k].RBinfo;
                        break;
                    }
                }
            }

            return i_RBinfo;
        }

        /// <summary>
        /// The scan runs from pi_idx to the end without stopping at a mismatch. Any later unit with
        /// the same CurrentDan and RbDanInfo counts, even after other units in between.
        /// </summary>
        private bool HasRealIndoor_SameRb(int pi_idx)
        {
            bool bl_HasRlIndr = false;
            int i_CurrentDan = g_RbUnit[pi_idx].CurrentDan;

            for (int k = pi_idx; k < dtViwIndoor.Count; k++)
            {
                if (g_RbUnit[k].CurrentDan == i_CurrentDan)
                    if (g_RbUnit[k].RbDanInfo == g_RbUnit[pi_idx].RbDanInfo)
                        if (g_IndrUnit[k].FutureFlag == (int)FutureFlags.Existed)
                        {
                            bl_HasRlIndr = true;
                            break;
                        }
            }
            return bl_HasRlIndr;
        }

        /// <summary>
        /// Unlike HasRealIndoor_SameRb, this stops at the first change of NozzleNo. Only the
        /// unbroken run that starts at pi_idx is checked. For example, nozzles 1,1,2,1 from pi_idx
        /// never reach the last unit.
        /// </summary>
        private bool HasRealIndoor_SameRb4Nozzle(int pi_idx)
        {
            bool bl_HasRlIndr = false;
            int i_NozzleNo = g_RbUnit[pi_idx].NozzleNo;

            for (int k = pi_idx; k < dtViwIndoor.Count; k++)
            {
                if (g_RbUnit[k].NozzleNo != i_NozzleNo)
                    break;

                if (g_IndrUnit[k].FutureFlag == (int)FutureFlags.Existed)
                {
                    bl_HasRlIndr = true;
                    break;
                }
            }
            return bl_HasRlIndr;
        }

        /// <summary>
        /// Make_IndoorGrLineInfo's result becomes gdt_IndoorRcLine and is then passed to
        /// Make_IndoorGrpLineInfo, so the two calls must stay in this order. Row i's Indoor_LineNos
        /// is copied into g_IndrUnit[i]. This assumes the table rows follow the same order as the
        /// unit array.
        /// </summary>
        public void Make_WiringRcInfo_Datatable()
        {
            if (g_dtViwIndr == null) return;

            DataTable fdt_WiringGrInfo = Make_WiringGrInfo();
            DataTable fdt_IndoorRCInfo = Make_IndoorRCInfo();

            this.gdt_IndoorRcLine = this.DA.Make_IndoorGrLineInfo(fdt_IndoorRCInfo, gdt_IndrOptn);
            this.DA.Make_IndoorGrpLineInfo(fdt_WiringGrInfo, this.gdt_IndoorRcLine);

            for (int i = 0; i < this.gdt_IndoorRcLine.Rows.Count; i++)
                g_IndrUnit[i].LineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.gdt_IndoorRcLine.Rows[i]["Indoor_LineNos"].ToString());
        }

        private DataTable Make_WiringGrInfo()
        {
            // Clone copies only the schema of the IndoorGr table, so the method starts from an
            // empty table with the right columns.
            DataTable fdt_RcInfo = Utils._dstOutdoor.Tables[(int)enm_OutdrDS.IndoorGr].Clone();
            fdt_RcInfo.Clear();

            String fstr_Idx = Utils._dtRowOutdoor["Outdr_Index"].ToString();

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                DataRow fdr_row = fdt_RcInfo.NewRow();
                fdr_row["Outdr_Index"] = fstr_Idx;
                fdr_row["Series"] = Utils._Series;
                // CnectOrder is numbered from 1, so the unit at index 0 gets 1.
                fdr_row["CnectOrder"] = i + 1;
                fdr_row["RCGrNo"] = Whatch_ZeroGrNo(i, g_IndrUnit[i].RCGr);
                fdt_RcInfo.Rows.Add(fdr_row);
            }
            return fdt_RcInfo;
        }

        /// <summary>
        /// Replaces the group number with 0 when it equals the unit's own 1-based position and
        /// getSameRcGrNos reports at most one unit in it. For example, index 3 with group 4 and a
        /// count of 1 gives 0. Group 2 at index 3 stays 2.
        /// </summary>
        private int Whatch_ZeroGrNo(int pi_idx, int pi_Gr)
        {
            int i_RtnVal = pi_Gr;

            if (pi_Gr == pi_idx + 1)
                if (this.getSameRcGrNos(pi_Gr) <= 1)
                    i_RtnVal = 0;

            return i_RtnVal;
        }

        private DataTable Make_IndoorRCInfo()
        {
            // Works on a copy of the view's rows, so the RC type columns written below do not
            // reach g_dtViwIndr. The view must have RC1_Type and RC2_Type columns.
            DataTable fdt_RcInfo = this.g_dtViwIndr.ToTable().Copy();
            for (int i = 0; i < fdt_RcInfo.Rows.Count; i++)
            {
                fdt_RcInfo.Rows[i]["RC1_Type"] = this.g_IndrUnit[i].RcType[0];
                fdt_RcInfo.Rows[i]["RC2_Type"] = this.g_IndrUnit[i].RcType[1];
            }
            return fdt_RcInfo;
        }

        private int Check_RcOption_Nos()
        {
            return 0;
        }

        /// <summary>
        /// Returns at once unless gb_PSSneed is set. Each segment is drawn with GDI+ and then
        /// stored with the same coordinates. All three parameter arrays stay all zero, so
        /// DXF_MLTEXT leaves the colour slot as it was after the reset.
        /// </summary>
        private void Draw_PressSensorKit(int pi_OutdrNos)
        {
            if (this.gb_PSSneed == false) return;

            int[] fi_ParamX = new int[4];
            int[] fi_ParamY = new int[4];
            int[] fi_Param = new int[4];

            Pen fp_OutDrLnPen = this.Greenpen[(int)PenIndex.bild_Green1];
            // The wire count is 4 for one outdoor unit, 6 for two and 9 for three. Any other count
            // falls back to 4.
            int fi_WireCnt = 4;
            if (pi_OutdrNos == 2)
                fi_WireCnt = 6;
            else if (pi_OutdrNos == 3)
                fi_WireCnt = 9;

            int fi_OutSttX = 20;
            int fi_SttX = gi_OutDrBiasX;
            // The horizontal feed starts at the outdoor box's left bias, halfway down its height,
            // and runs to x = 20.
            int fi_SttY = gi_OutDrBiasY + gi_Outdrheight / 2;
            int fi_EdpX = fi_OutSttX;

            _g.DrawLine(fp_OutDrLnPen, fi_SttX, fi_SttY, fi_EdpX, fi_SttY);
            DXF_SignalLine(fi_SttX, fi_SttY, fi_EdpX, fi_SttY, fi_ParamY);

            fi_SttX = fi_EdpX;
            // The vertical run goes below all the wire rows. For example, BiasY 100, PHeight 20
            // and two outdoors give 100 + 20*6 = 220.
            int fi_EdpY = BiasY + PHeight * fi_WireCnt;

            _g.DrawLine(fp_OutDrLnPen, fi_SttX, fi_SttY, fi_SttX, fi_EdpY);
            DXF_SignalLine(fi_SttX, fi_SttY, fi_SttX, fi_EdpY, fi_ParamY);

            int fi_KitSize = 24;
            // Centres the 24-wide kit square on the vertical line, so at x = 20 it spans 8 to 32.
            int fi_KitPosX = fi_SttX - fi_KitSize / 2;
            int fi_KitPosY = fi_EdpY;

            _g.FillRectangle(Brushes.Green, fi_KitPosX, fi_KitPosY, fi_KitSize, fi_KitSize);
            DXF_Rectangle(fi_KitPosX, fi_KitPosY, fi_KitSize, fi_KitSize, true, fi_ParamX);

            string fs_KitName = "";
            // The out parameter supplies the first label, the kit name. The returned string
            // becomes the second label.
            string fs_DrawStr = DIF.Get_PressSensorKit_Name(out fs_KitName);
            fi_KitPosX = fi_KitPosX + fi_KitSize + 2;
            fi_KitPosY = fi_KitPosY + 2;
            string fs_Text = fs_KitName;

            _g.DrawString(fs_Text, g_fntX, g_RedBrush, fi_KitPosX, fi_KitPosY);
            DXF_MLTEXT(fs_Text, g_fntX, g_RedBrush, fi_KitPosX, fi_KitPosY, fi_Param);

            SizeF fSizeF = _g.MeasureString(fs_Text, g_fntX);
            // The second label starts below the first by the measured height, cut to an int, so
            // 14.8 moves it 14 down.
            fi_KitPosY = fi_KitPosY + (int)fSizeF.Height;
            fs_Text = fs_DrawStr;

            _g.DrawString(fs_Text, g_fntX, g_RedBrush, fi_KitPosX, fi_KitPosY);
            DXF_MLTEXT(fs_Text, g_fntX, g_RedBrush, fi_KitPosX, fi_KitPosY, fi_Param);

            // The blue segment starts at the kit square's bottom edge and runs 30 down.
            fi_SttY = fi_EdpY + fi_KitSize;
            fi_EdpY = fi_SttY + 30;

            _g.DrawLine(this.Bluepen[(int)PenIndex.bild_Blue1], fi_SttX, fi_SttY, fi_SttX, fi_EdpY);
            DXF_SignalLine(fi_SttX, fi_SttY, fi_SttX, fi_EdpY, fi_ParamY);

            fi_SttY = fi_EdpY;
            // fi_EdpX still holds the x = 20 set at the start, so the stub runs from x 20 to 30.
            fi_SttX = fi_EdpX;
            fi_EdpX = fi_SttX + 10;

            _g.DrawLine(this.Bluepen[(int)PenIndex.bild_Blue1], fi_SttX, fi_SttY, fi_EdpX, fi_SttY);
            DXF_SignalLine(fi_SttX, fi_SttY, fi_EdpX, fi_SttY, fi_ParamY);

            fi_KitPosX = fi_EdpX + 2;
            fs_Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1892) + " " + Get_PressSenorKit_IndoorName();
            fSizeF = _g.MeasureString(fs_Text, g_fntX);

            // The cast happens before the division, so a height of 15.6 becomes 15 and then 7.
            // This places the label roughly centred on the stub.
            fi_KitPosY = fi_SttY - (int)fSizeF.Height / 2;

            _g.DrawString(fs_Text, g_fntX, g_Brush, fi_KitPosX, fi_KitPosY);
            DXF_MLTEXT(fs_Text, g_fntX, g_Brush, fi_KitPosX, fi_KitPosY, fi_ParamY);
        }

        private string Get_PressSenorKit_IndoorName()
        {
            string f_IndrName = "";

            // The loop never breaks, so when several indoors have a press sensor kit the last one
            // wins. It returns an empty string when none has one.
            for (int i = 0; i < this.dtViwIndoor.Count; i++)
            {
                if (this.DA.IsThere_PressSensorKit(this.dtViwIndoor[i]["INDR_Index"].ToString()))
                {
                    f_IndrName = this.dtViwIndoor[i]["INDR_UName"].ToString();
                }
            }
            return f_IndrName;
        }

        public int Calc_LowerRCLocation()
        {
            int fi_RtnVal = 0;
            // Gives 8 per network beyond the second. For example, 5 networks give 24, and a null
            // list or two or fewer give 0.
            if (this.gLst_Network != null && this.gLst_Network.Count > 2)
                fi_RtnVal = 8 * (this.gLst_Network.Count - 2);
            return fi_RtnVal;
        }

        /// <summary>
        /// 최댓값을 반환 
        /// </summary>
        public int Calc_OptionUnits_MaxNos(List<List<RcOptionUnit>> p_OptionUnits)
        {
            // An empty outer list returns 0.
            int i_RtnVal = 0;
            foreach (List<RcOptionUnit> p_UnitList in p_OptionUnits)
            {
                if (p_UnitList.Count > i_RtnVal)
                    i_RtnVal = p_UnitList.Count;
            }
            return i_RtnVal;
        }

        private int Get_Rb_Cnct_IndrNos(int pi_idx)
        {
            int fi_IndrNos = 0;
            int fi_DanInfo = g_RbUnit[pi_idx].RbDanInfo;
            // Counting starts at index RbDanInfo - 1 and stops at the first unit whose RbDanInfo
            // differs. For example, RbDanInfo 3 starts at index 2 and counts the run of units
            // sharing 3.
            for (int i = (fi_DanInfo - 1); i < this.g_dtViwIndr.Count; i++)
            {
                if (g_RbUnit[i].RbDanInfo != fi_DanInfo) break;
                fi_IndrNos++;
            }
            return fi_IndrNos;
        }

        private int get_WhatNumbers_RB8Line(_StEdIndx[] p_NzlIndr)
        {
            int fi_RtnVal = 0;
            for (int i = 0; i < p_NzlIndr.Length; i++)
            {
                // Entries with a negative strtIdx are not counted.
                if (p_NzlIndr[i].strtIdx >= 0)
                    fi_RtnVal++;
            }
            return fi_RtnVal;
        }

        /// <summary>
        /// Returns true only when the group's units sit in at least two different floor-and-room
        /// keys and at least one of them has a LeakSensor option. Group 0, or an empty room table,
        /// returns false at once.
        /// </summary>
        private bool Is_Across_Rooms(int pi_RCGr)
        {
            bool bl_RtnVal = false;
            if (pi_RCGr == 0)
                return bl_RtnVal;

            DataTable dt_RoomIndr = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_RoomIndoor(0, 0, enm_Series.V2.ToString(), 0);
            if (dt_RoomIndr.Rows.Count == 0) return bl_RtnVal;

            bool bl_1stRoom = false;
            bool bl_IsR32SafeP = false;

            string fs_Room = string.Empty;
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                if (g_IndrUnit[i].RCGr == pi_RCGr)
                {
                    string fs_IndrIndx = g_IndrUnit[i].INDR_Index;
                    foreach (DataRow fdr_Room in dt_RoomIndr.Rows)
                    {
                        if (fs_IndrIndx == fdr_Room["INDR_Index"].ToString())
                        {
                            if (bl_1stRoom == false)
                            {
                                // The room key is the FloorIndex text followed by the RoomIndex
                                // text. The first matched unit sets the key and every later match
                                // is compared with it.
                                fs_Room = fdr_Room["FloorIndex"].ToString() + fdr_Room["RoomIndex"].ToString();
                                bl_1stRoom = true;
                            }
                            else
                            {
                                if (fs_Room != (fdr_Room["FloorIndex"].ToString() + fdr_Room["RoomIndex"].ToString()))
                                    bl_RtnVal = true;
                            }
                        }
                        // The option scan sits inside the room-row loop, so it runs once for every
                        // room row, not only for rows that match. It can only ever set the flag to
                        // true.
                        foreach (List<RcOptionUnit> p_OptionUnits in g_OptionUnits)
                        {
                            foreach (RcOptionUnit fru_Unit in p_OptionUnits)
                            {
                                if (fru_Unit.INDR_Index != fs_IndrIndx)
                                    continue;

                                enm_R32Safe fii_OptionCode = DA.get_R32OptionKind(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, fru_Unit.Optn_Kind.ToString()));
                                if (fii_OptionCode == enm_R32Safe.LeakSensor)
                                    bl_IsR32SafeP = true;
                            }
                        }
                    }
                }
            }

            // Both flags are already computed at this point, so using & rather than && changes
            // nothing here.
            return bl_RtnVal & bl_IsR32SafeP;
        }

        private bool HasR32OptionP()
        {
            try
            {
                // Returns true as soon as one option row for the outdoor parses to ExpKit or
                // ShutValve. Any exception along the way, such as Enum.Parse on a name that is not
                // a member, is written to the console and the method returns false.
                DataTable dt_Options = DA.MakeDT_R32Option(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutdrIdx));
                foreach (DataRow row in dt_Options.Rows)
                {
                    enm_R32Safe kind = (enm_R32Safe)Enum.Parse(typeof(enm_R32Safe), row["R32Safe"].ToString());
                    if (kind == enm_R32Safe.ExpKit || kind == enm_R32Safe.ShutValve)
                        return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("HasR32OptionP: {0}", e);
            }

            return false;
        }

        private bool Is_AllIndoor_AHU()
        {
            // Starts as true and turns false at the first indoor whose type is not AHU_C. An empty
            // view therefore returns true.
            bool bl_RtnVal = true;

            for (int i = 0; i < dtViwIndoor.Count; i++)
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) != (int)IndoorType.AHU_C)
                {
                    bl_RtnVal = false;
                    break;
                }

            return bl_RtnVal;
        }
    }
}

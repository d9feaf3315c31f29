using System.Drawing;

namespace NewVRF.Modure
{
    /// <summary>Group wiring of the ML layout and the indoor wiring of the FM layout.</summary>
    public partial class DrawWiring
    {
        #region ML
        /// <summary>
        /// Remote-controller groups of the ML layout (after Draw_RCUnitW_ML placed the
        /// controllers): the members of a group of two or more are joined by a vertical line
        /// between the indoor boxes and the controller column, at the group's level.
        /// pb_Check applies the group's controller limit: a group with more controllers and
        /// wired options than its line kind takes is drawn red and gives its number as the error.
        /// </summary>
        private void draw_eachWiring_SmlML(Pen p_pen, bool pb_Check)
        {
            int[] li_Param = { 2, 0, 0, 0 };
            int li_BoxX = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth;
            // The checks read the line table of the controllers as they are now.
            if (pb_Check) Make_WiringRcInfo_Datatable();
            foreach (WireGroup ld_Wire in g_WiredGroup)
            {
                if (ld_Wire.WireDan <= 0) continue;
                int li_Nos = getSameRcGrNos(ld_Wire.RCGr);
                Pen ld_Pen = p_pen;
                if (pb_Check)
                {
                    int li_Wired, li_NoGr, li_Only, li_OnlyWd, li_Only2, li_Only3, li_Wifi, li_Design, li_LineKind;
                    int li_RCNos = get_RCGrRCNos(ld_Wire.RCGr, out li_Wired, out li_NoGr, out li_Only, out li_OnlyWd, out li_Only2, out li_Only3,
                                                 out li_Wifi, ld_Wire.LstIdx - ld_Wire.FstIdx, out li_Design);
                    int li_Optn = get_WiredOptionGrRCNos(0, ld_Wire.RCGr, out li_LineKind);
                    if (Is_RCGr_MultipleKind(ld_Wire.RCGr, out li_LineKind))
                    {
                        ld_Pen = Redepen[1];
                        gi_WrngErr = -610;
                    }
                    else
                    {
                        gi_RCMaxNos = (li_LineKind == 2) ? 4 : 2;
                        if (li_RCNos + li_Optn > gi_RCMaxNos)
                        {
                            ld_Pen = Redepen[1];
                            gi_WrngErr = ld_Wire.RCGr;
                            gi_errRCMaxNos[0] = gi_RCMaxNos;
                            gi_errRCMaxNos[1] = li_LineKind;
                        }
                    }
                }
                if (li_Nos < 2) continue;

                int li_BusX = li_BoxX + 4 * ld_Wire.WireDan;
                int li_FstY = 0, li_LstY = 0;
                for (int i = ld_Wire.FstIdx; i <= ld_Wire.LstIdx; i++)
                {
                    if (g_IndrUnit[i].RCGr != ld_Wire.RCGr) continue;
                    int li_Y = gi_BiasY + gi_PHeight * i + g_RCUnit[0, i].Height / 2 - 2;
                    if (i == ld_Wire.FstIdx) li_FstY = li_Y;
                    li_LstY = li_Y;
                    li_Param[2] = i;
                    li_Param[1] = 0;
                    _g.DrawLine(ld_Pen, li_BoxX, li_Y, li_BusX, li_Y);
                    DXF_Wiring(li_BoxX, li_Y, li_BusX, li_Y, li_Param, "5");
                }
                li_Param[1] = 2;
                _g.DrawLine(ld_Pen, li_BusX, li_FstY, li_BusX, li_LstY);
                DXF_Wiring(li_BusX, li_FstY, li_BusX, li_LstY, li_Param, "5");
            }
        }
        #endregion

        #region FM
        /// <summary>
        /// Wiring of one branch box of the FM layout (placed by Draw_IndoorUnitW_FM): the
        /// transmission line from the box to each of its indoor units (the slots of pl_IndrInfo
        /// with an index; pi_BranchType outputs at most) and each unit's line to its
        /// controllers, red for a unit that breaks a controller rule. pi_HM is the number of
        /// units of the boxes before; returns it with this box's units added.
        /// </summary>
        private int draw_eachIndoorWire_FM(int pi_Phase, int pi_HM, _IndrInfo[] pl_IndrInfo, Size p_BrnchSize, Pen p_pen, int pi_BranchType, int pi_OptnposX0)
        {
            int[] li_Param = { 3, 0, 0, 0 };
            int li_BoxX = gi_BiasX + gi_BiasIndrX + p_BrnchSize.Width;
            int li_BoxY = gi_BiasY + (p_BrnchSize.Height + 2) * pi_Phase;
            int li_Index = pi_HM;
            int li_Drawn = 0;
            for (int j = 0; j < pl_IndrInfo.Length && li_Drawn < pi_BranchType; j++)
            {
                if (pl_IndrInfo[j].index == 0) continue;
                if (li_Index >= g_IndrUnit.Length) break;
                CustomTool.IndoorWiredUnit lo_Unit = g_IndrUnit[li_Index];
                li_Param[2] = li_Index;

                // Box output to the unit.
                int li_OutY = li_BoxY + 45 + 55 * li_Drawn;
                int li_UnitY = lo_Unit.Location.Y + lo_Unit.Height / 2;
                int li_MidX = li_BoxX + 25;
                _g.DrawLine(Greenpen[1], li_BoxX, li_OutY, li_MidX, li_OutY);
                _g.DrawLine(Greenpen[1], li_MidX, li_OutY, li_MidX, li_UnitY);
                _g.DrawLine(Greenpen[1], li_MidX, li_UnitY, lo_Unit.Location.X, li_UnitY);
                li_Param[1] = 500 + li_Index;
                DXF_SignalLine(li_BoxX, li_OutY, li_MidX, li_OutY, li_Param);
                DXF_SignalLine(li_MidX, li_OutY, li_MidX, li_UnitY, li_Param);
                DXF_SignalLine(li_MidX, li_UnitY, lo_Unit.Location.X, li_UnitY, li_Param);

                // The unit's controllers.
                Pen ld_Pen = p_pen;
                int li_Wired, li_Only, li_OnlyWd, li_Only2, li_Only3, li_Design;
                get_onlyRCGrRCNos(li_Index, out li_Wired, out li_Only, out li_OnlyWd, out li_Only2, out li_Only3, out li_Design);
                // Two single-use controllers on one unit are one too many.
                if (li_Only > 1)
                {
                    ld_Pen = Redepen[1];
                    gi_WrngErr = -1495;
                }
                if (lo_Unit.RcType[0] == 0 && lo_Unit.RcType[1] == 0 && lo_Unit.FutureFlag == (int)FutureFlags.Existed
                    && !gb_NoRc_Permit && lo_Unit.NetW_Index == 0)
                {
                    ld_Pen = Redepen[1];
                    gi_WrngErr = -611;
                }
                int li_UnitRight = lo_Unit.Location.X + lo_Unit.Width;
                for (int k = 0; k < 2; k++)
                {
                    if (g_RCUnit[k, li_Index].RCType == 0 || g_RCUnit[k, li_Index].LineNos <= 0) continue;
                    Point lp_RC = g_RCUnit[0, li_Index].Location;
                    int li_RCX = lp_RC.X + ((k == 0) ? 0 : g_RCUnit[0, li_Index].Width + gi_xRCBtween) + 20;
                    int li_RCY = lp_RC.Y;
                    int li_LineY = lo_Unit.Location.Y + gi_RCBiasY;
                    _g.DrawLine(ld_Pen, li_UnitRight, li_LineY, li_RCX, li_LineY);
                    _g.DrawLine(ld_Pen, li_RCX, li_LineY, li_RCX, li_RCY);
                    li_Param[1] = 0;
                    DXF_Wiring(li_UnitRight, li_LineY, li_RCX, li_LineY, li_Param, "5");
                    li_Param[1] = 2;
                    DXF_Wiring(li_RCX, li_LineY, li_RCX, li_RCY, li_Param, "5");
                }
                li_Index++;
                li_Drawn++;
            }
            return li_Index;
        }

        /// <summary>
        /// Remote-controller check of the FM layout: a unit installed now without a controller,
        /// not on a network and not allowed to go without one, gets error -611 and a red frame.
        /// </summary>
        private void Check_Has_Remocon_FM()
        {
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                CustomTool.IndoorWiredUnit lo_Unit = g_IndrUnit[i];
                if (lo_Unit.RcType[0] != 0 || lo_Unit.RcType[1] != 0) continue;
                if (lo_Unit.FutureFlag != (int)FutureFlags.Existed || gb_NoRc_Permit || lo_Unit.NetW_Index != 0) continue;
                gi_WrngErr = -611;
                _g.DrawRectangle(Redepen[1], lo_Unit.Location.X - 2, lo_Unit.Location.Y - 2, lo_Unit.Width + 3, lo_Unit.Height + 3);
            }
        }
        #endregion
    }
}

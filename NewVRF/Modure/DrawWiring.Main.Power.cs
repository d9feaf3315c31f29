using System.Data;
using System.Drawing;

namespace NewVRF.Modure
{
    /// <summary>Power-wiring diagram of a system without heat recovery, and the runs and boxes of the heat-recovery one.</summary>
    public partial class DrawWiring
    {
        #region Paint
        /// <summary>
        /// Power-wiring diagram without heat recovery: each indoor unit's feed with its breaker /
        /// MCA and voltage / cable labels (the dsp_* settings of the project, 0 shows); with
        /// WiringPline 0 the units share runs, each as long as its MCA stays within the series'
        /// MaxMCA and its units within the leakage breaker's number, labelled with the run's
        /// breaker, total MCA and voltage. Then the outdoor modules' feeds, the legend and the
        /// notes. Every line and label goes to the DXF record as well.
        /// </summary>
        public void draw_Wiring_PowerLine_ExcptHR()
        {
            int[] li_param = new int[4];
            int[] li_prama1 = new int[4];
            int li_PosX1, li_PosX2, li_PosY1, li_PosY2;
            int yy = 20;
            SizeF lFloat = _g.MeasureString(" ", g_fntX);

            if (Utils._Series != enm_Series.ML.ToString())
                Calc_DaishiWidth();

            gi_WrngErr = -1;
            gb_IncludeDXK = false;
            bool lb_Total = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0;

            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                li_param[0] = 0;
                li_param[2] = i;
                li_prama1[2] = i;
                int li_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString());
                if (li_Type == (int)IndoorType.DXSubUnit || li_Type == (int)IndoorType.DXSubUnit_M)
                {
                    gb_IncludeDXK = true;
                }

                li_PosX1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[i].Width;
                li_PosX2 = gi_BiasX + gi_Daishi[0] + 30;
                li_PosY1 = gi_BiasY + gi_PHeight * (i + 1) - yy;
                li_PosY2 = li_PosY1;

                if (g_IndrUnit[i].FutureFlag == (int)FutureFlags.Existed && li_Type != 30005)
                {
                    _g.DrawLine(dashBluPen, li_PosX1, li_PosY1, li_PosX2, li_PosY2);
                    li_prama1[0] = eum_drwng.Pwr_I2P;
                    DXF_DashLine(li_PosX1, li_PosY1, li_PosX2, li_PosY2, li_prama1);

                    string ls_disp = Power_BreakerLabel(g_IndrUnit[i].Breaker, g_IndrUnit[i].MCA.ToString("0.00") + eum_Amp.A.ToString(), lb_Total);
                    if (ls_disp == "") ls_disp = " ";
                    lFloat = _g.MeasureString(ls_disp, g_fntX);
                    li_PosX1 = li_PosX2 - (int)lFloat.Width;
                    li_PosY1 = li_PosY2 - (int)lFloat.Height;
                    _g.DrawString(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY1);
                    li_param[0] = eum_drwng.Pwr_Txt;
                    li_param[1] = eum_drwng.Pwrtxt_Brkr;
                    DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY1, li_param);

                    ls_disp = Power_CableLabel(g_IndrUnit[i].PS, g_IndrUnit[i].CableSize, lb_Total);
                    li_PosY1 = li_PosY2 + 2;
                    if (ls_disp != "") lFloat = _g.MeasureString(ls_disp, g_fntX);
                    li_PosX1 = li_PosX2 - (int)lFloat.Width;
                    _g.DrawString(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY1);
                    li_param[0] = eum_drwng.Pwr_Txt;
                    li_param[1] = eum_drwng.Pwrtxt_Cable;
                    DXF_MLTEXT(ls_disp, g_fntX, g_Brush, li_PosX1, li_PosY1, li_param);
                }
                else if (li_Type == 30005)
                {
                    _g.DrawLine(dashBluPen, li_PosX1, li_PosY1, li_PosX2 - 50, li_PosY2);
                    li_prama1[0] = eum_drwng.Pwr_WDK;
                    DXF_DashLine(li_PosX1, li_PosY1, li_PosX2 - 50, li_PosY2, li_prama1);
                }
            }

            // Shared runs: each starts at its first unit's band, a tick marks where it is fed,
            // and its totals stand right of it.
            if (lb_Total)
            {
                li_PosX2 = gi_BiasX + gi_Daishi[0] + 30;
                int li_Start = 0;
                while (li_Start < dtViwIndoor.Count)
                {
                    string ls_MCA;
                    int li_Last = Calc_PowerRun(li_Start, out ls_MCA);
                    if (li_Last < li_Start) break;
                    gi_rmFstidx = li_Start;
                    gi_rmLstidx = li_Last;
                    int li_Hi = 0;
                    disp_total_value(li_Start, li_PosX2, 0, gs_Braker, ls_MCA, gs_Ps2, out li_Hi);

                    li_PosY1 = gi_BiasY + gi_PHeight * li_Start + gi_RCBiasY + li_Hi;
                    li_PosY2 = gi_BiasY + gi_PHeight * (li_Last + 1) - yy;
                    li_prama1[0] = 12;
                    li_prama1[1] = 0;
                    li_prama1[2] = li_Start;
                    _g.DrawLine(dashBluPen, li_PosX2, li_PosY1, li_PosX2, li_PosY2);
                    DXF_DashLine(li_PosX2, li_PosY1, li_PosX2, li_PosY2, li_prama1);

                    li_PosX1 = li_PosX2 - 10;
                    _g.DrawLine(dashBluPen, li_PosX1 + 5, li_PosY1, li_PosX1 + 20, li_PosY1);
                    li_prama1[0] = eum_drwng.Pwr_Sbus;
                    DXF_DashLine(li_PosX1 + 5, li_PosY1, li_PosX1 + 20, li_PosY1, li_prama1);
                    li_Start = li_Last + 1;
                }
            }

            int iOutrstart = draw_Outdr_PowerLine_Hr();
            Power_Line_explanation(iOutrstart, true);

            // The notes go under the last indoor row, in the indoor column.
            li_PosX1 = gi_BiasX + gi_BiasIndrX;
            li_PosY1 = gi_BiasY + gi_PHeight * dtViwIndoor.Count + 20;
            PowerLine_Comments(li_PosX1, li_PosY1);
        }

        /// <summary>
        /// Breaker / MCA label of a feed: with shared runs (pb_Total) the MCA only; otherwise
        /// breaker and MCA as the dsp_* settings show them (0: shown).
        /// </summary>
        private string Power_BreakerLabel(string ps_Breaker, string ps_MCA, bool pb_Total)
        {
            bool lb_Brkr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0;
            bool lb_MCA = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0;
            if (pb_Total) return lb_MCA ? ps_MCA : "";
            if (lb_Brkr && lb_MCA) return ps_Breaker + eum_Amp.A.ToString() + "/" + ps_MCA;
            if (lb_Brkr) return ps_Breaker + eum_Amp.A.ToString();
            return lb_MCA ? ps_MCA : "";
        }

        /// <summary>
        /// Voltage / cable label of a feed: with shared runs (pb_Total) the cable only; otherwise
        /// voltage and cable as the dsp_* settings show them (0: shown).
        /// </summary>
        private string Power_CableLabel(string ps_PS, string ps_Cable, bool pb_Total)
        {
            bool lb_Volt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0;
            bool lb_Cable = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0;
            if (pb_Total) return lb_Cable ? ps_Cable : "";
            if (lb_Volt && lb_Cable) return ps_PS + "/" + ps_Cable;
            if (lb_Volt) return ps_PS;
            return lb_Cable ? ps_Cable : "";
        }

        /// <summary>
        /// Last row of the shared run that starts at pi_Start: the run takes the following units
        /// while its MCA stays within gd_MaxMCA and its units within gi_LeakPWNos (units planned
        /// for later add nothing); its first unit is always on it. ps_MCA gets the run's MCA.
        /// </summary>
        private int Calc_PowerRun(int pi_Start, out string ps_MCA)
        {
            double ld_Sum = 0;
            int li_Nos = 0;
            int li_Last = pi_Start - 1;
            for (int i = pi_Start; i < dtViwIndoor.Count; i++)
            {
                double ld_MCA = (g_IndrUnit[i].FutureFlag == (int)FutureFlags.Existed) ? g_IndrUnit[i].MCA : 0;
                int li_Add = (g_IndrUnit[i].FutureFlag == (int)FutureFlags.Existed) ? 1 : 0;
                if (i > pi_Start && ((gd_MaxMCA > 0 && ld_Sum + ld_MCA > gd_MaxMCA) || li_Nos + li_Add > gi_LeakPWNos)) break;
                ld_Sum += ld_MCA;
                li_Nos += li_Add;
                li_Last = i;
            }
            ps_MCA = Utils.RoundNumber(ld_Sum, 2).ToString("0.00");
            return li_Last;
        }
        #endregion

        #region Heat recovery runs
        /// <summary>
        /// MCA (A) of the R-box on each indoor row (0 where the row has none, or its box has no
        /// kit); ps_Model gets the boxes' models by row.
        /// </summary>
        private double[] get_RbMCAs(out string[] ps_Model)
        {
            double[] ld_MCA = new double[dtViwIndoor.Count];
            ps_Model = new string[dtViwIndoor.Count];
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                ps_Model[i] = "";
                if (g_RbUnit == null || i >= g_RbUnit.Length) continue;
                int li_Info = g_RbUnit[i].RBinfo;
                if (!(li_Info == 0 || (li_Info >= 2 && li_Info <= 4)) || g_RbUnit[i].RbModel == -1) continue;
                string ls_Ports = (li_Info >= 2) ? CM.Get_RbMulti_PortNos(li_Info).ToString() : "1";
                DataRow ldr = CFW.get_Wiring_Project_Power(eum_IndoorKind.RBox_Unit, Utils._Series, ls_Ports, g_RbUnit[i].RbModel.ToString());
                ps_Model[i] = g_RbUnit[i].RbModel.ToString();
                if (ldr != null) ld_MCA[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr["MCA"].ToString());
            }
            return ld_MCA;
        }

        /// <summary>
        /// Shared run of the heat-recovery power diagram from pi_StartIdx. The run adds each row's
        /// indoor MCA (not for R-box rows and units planned for later) and R-box MCA
        /// (pd_RbMCA) while the total stays within gd_MaxMCA and the units within gi_LeakPWNos.
        /// pi_PrvItem 1: the start row's indoor unit is on the run before, only its box starts
        /// this one. Returns the run's last row; ps_MCA its MCA; pi_RmItem 1 when the last row's
        /// box is left for the next run; pi_HrFlg 1 when that happens on the start row alone,
        /// 2 when the run is the start row's box alone.
        /// </summary>
        private int calc_IndoorMCA_Hr(int pi_StartIdx, double[] pd_RbMCA, int pi_PrvItem, out string ps_MCA, out int pi_RmItem, out int pi_HrFlg)
        {
            double ld_Sum = 0;
            int li_Nos = 0;
            int li_Last = pi_StartIdx;
            pi_RmItem = 0;
            pi_HrFlg = 0;
            for (int i = pi_StartIdx; i < dtViwIndoor.Count; i++)
            {
                bool lb_Indr = !(i == pi_StartIdx && pi_PrvItem == 1)
                               && g_IndrUnit[i].FutureFlag == (int)FutureFlags.Existed && g_IndrUnit[i].IndrKind != (int)eum_IndoorKind.RBox_Unit;
                double ld_Indr = lb_Indr ? g_IndrUnit[i].MCA : 0;
                bool lb_First = (i == pi_StartIdx);
                if (!lb_First && ((gd_MaxMCA > 0 && ld_Sum + ld_Indr > gd_MaxMCA) || li_Nos + (lb_Indr ? 1 : 0) > gi_LeakPWNos)) break;
                ld_Sum += ld_Indr;
                if (lb_Indr) li_Nos++;
                li_Last = i;
                if (pd_RbMCA[i] > 0)
                {
                    // The box goes on this run unless it would overflow it; the first item of a
                    // run is always taken, so every run moves on.
                    bool lb_BoxFirst = lb_First && !lb_Indr;
                    if (!lb_BoxFirst && gd_MaxMCA > 0 && ld_Sum + pd_RbMCA[i] > gd_MaxMCA)
                    {
                        pi_RmItem = 1;
                        break;
                    }
                    ld_Sum += pd_RbMCA[i];
                }
            }
            if (pi_RmItem == 1 && li_Last == pi_StartIdx) pi_HrFlg = 1;
            else if (pi_PrvItem == 1 && li_Last == pi_StartIdx) pi_HrFlg = 2;
            ps_MCA = Utils.RoundNumber(ld_Sum, 2).ToString("0.00");
            return li_Last;
        }

        /// <summary>
        /// Row where the run after the one ending at pi_LstIdx starts: the same row when its box
        /// was left over (pi_LstItem 1, pi_NextFlag 1), else the next row (pi_NextFlag 0).
        /// </summary>
        private int Search_StartAbrable_Indoor_RB(int pi_LstIdx, int pi_LstItem, double[] pd_RbMCA, out int pi_NextFlag)
        {
            if (pi_LstItem == 1 && pd_RbMCA[pi_LstIdx] > 0)
            {
                pi_NextFlag = 1;
                return pi_LstIdx;
            }
            pi_NextFlag = 0;
            return pi_LstIdx + 1;
        }

        /// <summary>
        /// Draws the R-box of the row pi_Idx left of the indoor column (its height by kind) with
        /// its kit model; returns the kit's SP model, pb_Kit false when the box has no kit.
        /// </summary>
        private string draw_RbUnit(int pi_RBinfo, int pi_Idx, out bool pb_Kit)
        {
            string ls_Ports = (pi_RBinfo >= 2 && pi_RBinfo <= 4) ? CM.Get_RbMulti_PortNos(pi_RBinfo).ToString() : "1";
            DataRow ldr = CFW.get_Wiring_Project_Power(eum_IndoorKind.RBox_Unit, Utils._Series, ls_Ports, g_RbUnit[pi_Idx].RbModel.ToString());
            pb_Kit = (ldr != null && ldr["SP_Model"].ToString() != "");
            string ls_Model = pb_Kit ? ldr["SP_Model"].ToString() : "";

            int li_X = gi_BiasX - gi_Rbwidth - 10;
            int li_Y = gi_BiasY + gi_PHeight * pi_Idx + 5;
            int li_H = get_RbHeight(pi_Idx, pi_RBinfo);
            int[] li_Param = { 4, 0, pi_Idx, 0 };
            _g.DrawRectangle(Bluepen[0], li_X, li_Y, gi_Rbwidth, li_H);
            DXF_Rectangle(li_X, li_Y, gi_Rbwidth, li_H, false, li_Param);
            if (ls_Model != "")
            {
                _g.DrawString(ls_Model, g_fntX, g_Brush, li_X + 2, li_Y + 2);
                DXF_MLTEXT(ls_Model, g_fntX, g_Brush, li_X + 2, li_Y + 2, li_Param);
            }
            return ls_Model;
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>
    /// Views of one outdoor system's rows in the project's data sets, and the helpers of the
    /// piping diagram.
    /// </summary>
    public partial class CommonModule
    {
        #region *** Views of a system ***
        /// <summary>The outdoor row of the system (D_Outdoor).</summary>
        public DataView MakeDtView_Outdoor(string ps_Outdr_Index)
        {
            return new DataView(Utils._dstOutdoor.Tables[0], "Outdr_Index = " + STC_GLB.Cnvrt_int(0, ps_Outdr_Index), "", DataViewRowState.CurrentRows);
        }

        /// <summary>The indoor units of the system in connection order (D_Indoor).</summary>
        public DataView MakeDtView_Indoor(string ps_Outdr_Index)
        {
            return new DataView(Utils._dstIndoor.Tables[0], "Outdr_Index = " + STC_GLB.Cnvrt_int(0, ps_Outdr_Index), "CnectOrder", DataViewRowState.CurrentRows);
        }

        /// <summary>The stored layout of the system, by connection order and dan (D_ConnectInfo).</summary>
        public DataView MakeDtView_Connect(string ps_Outdr_Index)
        {
            return new DataView(Utils._dstOutdoor.Tables[(int)enm_OutdrDS.Connect], "Outdr_Index = " + STC_GLB.Cnvrt_int(0, ps_Outdr_Index), "CnectOrder, Dan", DataViewRowState.CurrentRows);
        }

        /// <summary>The outdoor pipe lengths of the system (D_OutdoorPipe).</summary>
        public DataView MakeDtView_PPLengthOntr(string ps_Outdr_Index)
        {
            return new DataView(Utils._dstOutdoor.Tables[(int)enm_OutdrDS.OutdoorPipe], "Outdr_Index = " + STC_GLB.Cnvrt_int(0, ps_Outdr_Index), "PipeNo", DataViewRowState.CurrentRows);
        }

        /// <summary>The indoor pipe lengths of the system (D_IndoorPipe).</summary>
        public DataView MakeDtView_PPLengthInner(string ps_Outdr_Index)
        {
            return new DataView(Utils._dstOutdoor.Tables[(int)enm_OutdrDS.IndoorPipe], "Outdr_Index = " + STC_GLB.Cnvrt_int(0, ps_Outdr_Index), "CnectOrder, SubNo", DataViewRowState.CurrentRows);
        }
        #endregion

        #region *** Layout ***
        /// <summary>
        /// Branch groups (DanInfo) of the unit at connection order pi_CnectOrder, dan by dan, from
        /// the stored layout; a unit without rows hangs on the first branch line ({1}). The kind,
        /// required capacity, indoor type and flag are taken by the heat-recovery layouts.
        /// </summary>
        public List<int> getDanInfo(string ps_Outdr_Index, int pi_CnectOrder, DataView pdv_Connect, int pi_Kind, string ps_RerTC, string ps_IndrType, string ps_Flag)
        {
            List<int> lst = new List<int>();
            if (pdv_Connect != null)
            {
                foreach (DataRowView ldr in pdv_Connect)
                {
                    if (STC_GLB.Cnvrt_int(0, ldr["CnectOrder"].ToString()) != pi_CnectOrder) continue;
                    lst.Add(STC_GLB.Cnvrt_int(1, ldr["DanInfo"].ToString()));
                }
            }
            if (lst.Count == 0) lst.Add(1);
            return lst;
        }

        /// <summary>Header kind of the unit at connection order pi_CnectOrder (0: none).</summary>
        public int getHeaderInfo(int pi_CnectOrder, DataView pdv_Connect)
        {
            int li_Hdr = 0;
            if (pdv_Connect == null) return 0;
            foreach (DataRowView ldr in pdv_Connect)
            {
                if (STC_GLB.Cnvrt_int(0, ldr["CnectOrder"].ToString()) != pi_CnectOrder) continue;
                li_Hdr = Math.Max(li_Hdr, STC_GLB.Cnvrt_int(0, ldr["HdrInfo"].ToString()));
            }
            return li_Hdr;
        }

        /// <summary>Screen position {left, top} of the form's work area, where its tool windows open.</summary>
        public int[] getDisplayLeftTop(Form po_Form)
        {
            Point lo_Pt = po_Form.PointToScreen(new Point(0, 0));
            return new int[] { lo_Pt.X, lo_Pt.Y };
        }

        /// <summary>Main pipe (pipe B) of the outdoor model into Utils.ps_PipeB* (pi_Kind 0: as the model states it).</summary>
        public void get_PipeDiaOfPipeB(string ps_Series, string ps_OutdrModel, int pi_Kind)
        {
            Utils.ps_PipeBLiquid = "";
            Utils.ps_PipeBGas = "";
            Utils.ps_PipeBLiquid_ft = "";
            Utils.ps_PipeBGas_ft = "";
            DataTable ldt = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, ps_OutdrModel));
            if (ldt.Rows.Count == 0 || !ldt.Columns.Contains("PipeB_Gas")) return;
            Utils.ps_PipeBLiquid = ldt.Rows[0]["PipeB_Liquid"].ToString();
            Utils.ps_PipeBGas = ldt.Rows[0]["PipeB_Gas"].ToString();
            Utils.ps_PipeBLiquid_ft = ldt.Rows[0]["PipeB_Liquid_ft"].ToString();
            Utils.ps_PipeBGas_ft = ldt.Rows[0]["PipeB_Gas_ft"].ToString();
        }

        /// <summary>Header model of the kind for the summed model codes ("@@@": none fits).</summary>
        public string get_HeaderModel(int pi_HdrInfo, double pd_ModelCD)
        {
            DataRow ldr = Get_HeaderTable_KeyIndrModeCD(pi_HdrInfo, pd_ModelCD);
            return (ldr == null) ? "@@@" : ldr["Header_Model"].ToString();
        }

        /// <summary>Header row (M_Header) of the kind that takes the summed model codes (null: none).</summary>
        public DataRow Get_HeaderTable_KeyIndrModeCD(int pi_HdrInfo, double pd_ModelCD)
        {
            DataTable ldt = STC_GLB.mgo_Dba.get_M_Header(Utils._Series, pi_HdrInfo, pd_ModelCD);
            return (ldt.Rows.Count == 0) ? null : ldt.Rows[0];
        }

        /// <summary>Refrigerant of the system ("" when it has none).</summary>
        public string SystemRef(int pi_Outdr_Index)
        {
            DataRow ldr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pi_Outdr_Index, Utils._Series });
            return (ldr == null) ? "" : ldr["Refrigerant"].ToString();
        }

        /// <summary>Times ps_Find stands in ps_Text, plus one (the lines of a text split by it).</summary>
        public int Count_String(string ps_Text, string ps_Find)
        {
            if (string.IsNullOrEmpty(ps_Text)) return 0;
            if (string.IsNullOrEmpty(ps_Find)) return 1;
            return ps_Text.Split(new string[] { ps_Find }, StringSplitOptions.None).Length;
        }

        /// <summary>
        /// The note on too few indoor units: the least number of the outdoor model (M_Outdoor.Min_IndoorNos)
        /// against the installed units ("" when enough).
        /// </summary>
        public string get_MinNosComment(DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Model"].ToString()));
            if (ldt.Rows.Count == 0 || !ldt.Columns.Contains("Min_IndoorNos")) return "";
            int li_Min = STC_GLB.Cnvrt_int(0, ldt.Rows[0]["Min_IndoorNos"].ToString());
            double ld_Capa;
            if (li_Min <= 0 || Real_IndoorUnit(pdt_Indoor, out ld_Capa) >= li_Min) return "";
            return string.Format(STC_GLB.mgo_Dba.Get_Language(1530), li_Min);
        }

        /// <summary>
        /// Closed ports of combined outdoor unit pi_Idx from the system's stop list ("1,3": units 1
        /// and 3 stopped): [0] the port is closed, [1] its note is shown.
        /// </summary>
        public bool[] toStop_Outdoor(string ps_OutdrModel, string ps_StopNos, int pi_Idx)
        {
            bool[] lb = new bool[] { false, false };
            foreach (string ls in (ps_StopNos ?? "").Split(','))
            {
                if (STC_GLB.Cnvrt_int(-1, ls.Trim()) == pi_Idx + 1)
                {
                    lb[0] = true;
                    lb[1] = true;
                }
            }
            return lb;
        }

        /// <summary>
        /// Reducer condition of the joints of the outdoor unit's pipes (M_OutdrReducer.Cond): 1 when
        /// the first pipe (pd_FirstLength, m) reaches the length from which the outdoor type's
        /// joints take the other reducers (M_OutdrType.SP_Length, 0: one condition), else 0.
        /// </summary>
        public int What_OutdoorSP_Condition(DataRow pdr_Outdoor, double pd_FirstLength)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT SP_Length FROM M_OutdrType WHERE Series = @p0 AND Outdr_Type = @p1",
                                                   Utils._Series, STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString()));
            double ld_Length = (ldt.Rows.Count == 0) ? 0 : STC_GLB.Cnvrt_Double(ldt.Rows[0][0].ToString());
            return (ld_Length > 0 && pd_FirstLength >= ld_Length) ? 1 : 0;
        }
        #endregion

        #region *** Future units ***
        /// <summary>True when future units are drawn (preference "Future"; drawn when it is not set).</summary>
        public bool Preference_Future(bool pb_Report)
        {
            DataTable ldt = Utils._dtPrefernce;
            if (ldt == null || ldt.Rows.Count == 0 || !ldt.Columns.Contains("Future")) return true;
            return STC_GLB.Cnvrt_int(1, ldt.Rows[0]["Future"].ToString()) == 1;
        }

        /// <summary>True when one of the indoor rows is a future unit.</summary>
        public bool IsInclude_FutureUnit(DataView pdv_Indoor)
        {
            foreach (DataRowView ldr in pdv_Indoor)
            {
                if (STC_GLB.Cnvrt_int(0, ldr["FutureFlag"].ToString()) != 0) return true;
            }
            return false;
        }
        #endregion

        #region *** Branch boxes ***
        /// <summary>Ports of a branch box kind (RB_PIPE_INFO): 1 single, 4, 8 or 12.</summary>
        public int Get_RbMulti_PortNos(int pi_RBinfo)
        {
            switch (pi_RBinfo)
            {
                case (int)RB_PIPE_INFO.D_2: return 4;
                case (int)RB_PIPE_INFO.D_3: return 8;
                case (int)RB_PIPE_INFO.D_4: return 12;
                default: return 1;
            }
        }

        /// <summary>
        /// Ports an indoor model takes on a box of pi_Ports ports: four above the box's 4-port code
        /// (M_RbLimit.P4_Capa), two above its 2-port code (P2_Capa), else one (0: no such band).
        /// </summary>
        public int Get_Occupacy_Port(int pi_Ports, double pd_ModelCD, string ps_OutdrType)
        {
            if (pi_Ports < 2) return 1;
            double[] ld_Limit = new DataAccess_Class().Get_RBMulti_Limit(Utils._Series, ps_OutdrType, pi_Ports);
            int li_Nos = 1;
            if (ld_Limit[3] > 0 && pd_ModelCD > ld_Limit[3]) li_Nos = 4;
            else if (ld_Limit[2] > 0 && pd_ModelCD > ld_Limit[2]) li_Nos = 2;
            return Math.Min(li_Nos, pi_Ports);
        }

        /// <summary>First and last port (from 0) an indoor model takes when it is put on port pi_NozzleIdx.</summary>
        public int[] Get_Occupacy_Ports(int pi_Ports, int pi_NozzleIdx, double pd_ModelCD, string ps_OutdrType)
        {
            int li_Nos = Get_Occupacy_Port(pi_Ports, pd_ModelCD, ps_OutdrType);
            return new int[] { pi_NozzleIdx, Math.Min(pi_Ports - 1, pi_NozzleIdx + li_Nos - 1) };
        }

        /// <summary>
        /// True when the model codes can be spread over the four ports of a multi-port box: the
        /// largest first on the port with the least, each port up to the port limit and the most
        /// units on a port of the series and outdoor type (M_RbLimit).
        /// </summary>
        public bool Can_Allocate_Indoors2MultiRb(string ps_Series, string ps_OutdrType, List<double> pl_ModelCD, DataTable pdt_Indoor)
        {
            return Allocate_Ports(ps_Series, ps_OutdrType, 4, pl_ModelCD, null);
        }

        /// <summary>
        /// As Can_Allocate_Indoors2MultiRb for installed and future units: the installed units on
        /// pi_Ports of the four ports, the future units on the ports left (all four when none is left).
        /// </summary>
        public bool Can_Allocate_FutureUnit2MultiRb(string ps_Series, string ps_OutdrType, DataTable pdt_Real, DataTable pdt_Future, int pi_Ports)
        {
            List<double> lst_Real = new List<double>();
            List<double> lst_Future = new List<double>();
            foreach (DataRow ldr in pdt_Real.Rows) lst_Real.Add(STC_GLB.Cnvrt_Double(ldr["INDR_ModelCD"].ToString()));
            foreach (DataRow ldr in pdt_Future.Rows) lst_Future.Add(STC_GLB.Cnvrt_Double(ldr["INDR_ModelCD"].ToString()));
            int li_Real = Math.Max(1, Math.Min(4, pi_Ports));
            double[] ld_Used = new double[4];
            int[] li_Nos = new int[4];
            if (!Allocate_Ports(ps_Series, ps_OutdrType, li_Real, lst_Real, new double[][] { ld_Used }, li_Nos)) return false;
            if (li_Real < 4)
            {
                // The future units take the ports the installed ones left.
                double[] ld_Rest = new double[4 - li_Real];
                int[] li_Rest = new int[4 - li_Real];
                return Allocate_Ports(ps_Series, ps_OutdrType, 4 - li_Real, lst_Future, new double[][] { ld_Rest }, li_Rest);
            }
            return Allocate_Ports(ps_Series, ps_OutdrType, 4, lst_Future, new double[][] { ld_Used }, li_Nos);
        }

        /// <summary>
        /// Spreads the model codes over pi_Ports ports of a 4-port box (the largest first, on the
        /// port with the least); pd_Used / pi_Nos carry the ports' codes and units in and out.
        /// </summary>
        private bool Allocate_Ports(string ps_Series, string ps_OutdrType, int pi_Ports, List<double> pl_ModelCD, double[][] pd_Used, int[] pi_Nos = null)
        {
            double[] ld_Max = STC_GLB.mgo_Dba.get_RbMaxCapa(ps_Series, ps_OutdrType, 4);
            double ld_Port = (ld_Max.Length > 1 && ld_Max[1] > 0) ? ld_Max[1] : double.MaxValue;
            int li_MaxNos = STC_GLB.mgo_Dba.get_RbMaxIndoor(ps_Series, ps_OutdrType, 4);
            if (li_MaxNos <= 0) li_MaxNos = int.MaxValue;
            double[] ld_Used = (pd_Used == null) ? new double[pi_Ports] : pd_Used[0];
            int[] li_Nos = pi_Nos ?? new int[ld_Used.Length];
            List<double> lst = new List<double>(pl_ModelCD);
            lst.Sort();
            lst.Reverse();
            foreach (double ld_CD in lst)
            {
                int li_Best = -1;
                for (int i = 0; i < pi_Ports && i < ld_Used.Length; i++)
                {
                    if (li_Nos[i] >= li_MaxNos || ld_Used[i] + ld_CD > ld_Port) continue;
                    if (li_Best < 0 || ld_Used[i] < ld_Used[li_Best]) li_Best = i;
                }
                if (li_Best < 0) return false;
                ld_Used[li_Best] += ld_CD;
                li_Nos[li_Best]++;
            }
            return true;
        }
        #endregion
    }
}

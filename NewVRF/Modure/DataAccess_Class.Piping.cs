using System.Data;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>
    /// Look-ups of the piping diagram's notes and branch boxes: reducers, the indoor options,
    /// rising pipes, DX and EV kits, the multi-port box limits.
    /// </summary>
    public partial class DataAccess_Class
    {
        /// <summary>Reducers of the series (xIndex, Kind, Disp_Char, Dia_PP, Dia_Unit and inches) with a count Nos of 0.</summary>
        public DataTable Make_ReducerDataTable()
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT * FROM M_Reducer WHERE Series = @p0 ORDER BY xIndex", Utils._Series);
            DataColumn lc_Nos = new DataColumn("Nos", typeof(int));
            lc_Nos.DefaultValue = 0;
            ldt.Columns.Add(lc_Nos);
            return ldt;
        }

        /// <summary>
        /// Limits of a multi-port branch box (summed model codes): {whole box, one tree, lower and
        /// upper code of a 2-port unit (upper of a 4-port), one port}.
        /// </summary>
        public double[] Get_RBMulti_Limit(string ps_Series, string ps_OutdrType, int pi_Ports)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT Ttl_Capa, Tree_Capa, P2_Capa, P4_Capa, Nzl_Capa FROM M_RbLimit WHERE Series = @p0 AND Outdr_Type = @p1 AND Ports = @p2",
                                                   ps_Series, STC_GLB.Cnvrt_int(0, ps_OutdrType), pi_Ports);
            double[] ld = new double[5];
            if (ldt.Rows.Count == 0) return ld;
            for (int i = 0; i < ld.Length; i++) ld[i] = STC_GLB.Cnvrt_Double(ldt.Rows[0][i].ToString());
            return ld;
        }

        /// <summary>Model of the branch box of pi_Ports ports (1: single) of the outdoor type (0: none) and its name.</summary>
        public int Get_RbModel(string ps_Series, string ps_OutdrType, int pi_Ports, out string ps_Name)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT RbModel, RbName FROM M_RbLimit WHERE Series = @p0 AND Outdr_Type = @p1 AND Ports = @p2",
                                                   ps_Series, STC_GLB.Cnvrt_int(0, ps_OutdrType), pi_Ports);
            ps_Name = "";
            if (ldt.Rows.Count == 0) return 0;
            ps_Name = ldt.Rows[0]["RbName"].ToString();
            return STC_GLB.Cnvrt_int(0, ldt.Rows[0]["RbModel"].ToString());
        }

        /// <summary>Most vacant ports of the multi-port boxes of a system of the outdoor type.</summary>
        public int get_Rb_VcntPort_Nos_MaxLimit(string ps_OutdrType)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT MAX(VcntPort) FROM M_RbLimit WHERE Series = @p0 AND Outdr_Type = @p1", Utils._Series, STC_GLB.Cnvrt_int(0, ps_OutdrType));
            return (ldt.Rows.Count == 0) ? 0 : STC_GLB.Cnvrt_int(0, ldt.Rows[0][0].ToString());
        }

        /// <summary>SP model of a multi-port box of pi_Ports ports for a unit that takes pi_Occupy (2 or 4) ports.</summary>
        public string Get_RbMulti_OccPort_SPModel(string ps_Series, string ps_OutdrType, int pi_Ports, int pi_Occupy)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT SP_Model2, SP_Model4 FROM M_RbLimit WHERE Series = @p0 AND Outdr_Type = @p1 AND Ports = @p2",
                                                   ps_Series, STC_GLB.Cnvrt_int(0, ps_OutdrType), pi_Ports);
            if (ldt.Rows.Count == 0) return "";
            return ldt.Rows[0][(pi_Occupy == 4) ? "SP_Model4" : "SP_Model2"].ToString();
        }

        /// <summary>DX kit kind of an indoor model (DXKIT_KIND).</summary>
        public int Get_DXKitKind(string ps_IndrModel)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT DXKitKind FROM M_Indoor WHERE INDR_Model = @p0", STC_GLB.Cnvrt_int(0, ps_IndrModel));
            return (ldt.Rows.Count == 0) ? 0 : STC_GLB.Cnvrt_int(0, ldt.Rows[0][0].ToString());
        }

        /// <summary>True when an EV kit can be put on the indoor model.</summary>
        public bool Is_Connect_EVKit(string ps_IndrModel)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT EVKit FROM M_Indoor WHERE INDR_Model = @p0", STC_GLB.Cnvrt_int(0, ps_IndrModel));
            return ldt.Rows.Count > 0 && STC_GLB.Cnvrt_int(0, ldt.Rows[0][0].ToString()) == 1;
        }

        /// <summary>Rising pipes of the outdoor model.</summary>
        public int NumberOfRisingPipe(string ps_OutdrModel)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT RisingPipe FROM M_Outdoor WHERE Outdr_Model = @p0", STC_GLB.Cnvrt_int(0, ps_OutdrModel));
            return (ldt.Rows.Count == 0) ? 0 : STC_GLB.Cnvrt_int(0, ldt.Rows[0][0].ToString());
        }

        /// <summary>Table of indoor options: INDR_Index, Optn_Kind, Nos.</summary>
        public DataTable Make_IndoorOptionTable()
        {
            DataTable ldt = new DataTable("IndoorOption");
            ldt.Columns.Add("INDR_Index", typeof(int));
            ldt.Columns.Add("Optn_Kind", typeof(int));
            ldt.Columns.Add("Nos", typeof(int));
            return ldt;
        }

        /// <summary>Adds the stored options (D_IndoorOption) of the indoor units of pdt_Indoor to pdt_Option.</summary>
        public void Make_IndoorOptions(DataTable pdt_Indoor, DataTable pdt_Option)
        {
            foreach (DataRow ldr in pdt_Indoor.Rows)
            {
                DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT Optn_Kind, Nos FROM D_IndoorOption WHERE Series = @p0 AND INDR_Index = @p1",
                                                       Utils._Series, STC_GLB.Cnvrt_int(0, ldr["INDR_Index"].ToString()));
                foreach (DataRow ldr_Opt in ldt.Rows)
                {
                    pdt_Option.Rows.Add(STC_GLB.Cnvrt_int(0, ldr["INDR_Index"].ToString()), STC_GLB.Cnvrt_int(0, ldr_Opt["Optn_Kind"].ToString()),
                                        STC_GLB.Cnvrt_int(0, ldr_Opt["Nos"].ToString()));
                }
            }
        }

        /// <summary>R32 safety kind of an indoor option kind.</summary>
        public enm_R32Safe get_R32OptionKind(int pi_OptnKind)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT R32Safe FROM M_IndoorOptionKind WHERE Optn_Kind = @p0", pi_OptnKind);
            return (ldt.Rows.Count == 0) ? enm_R32Safe.None : (enm_R32Safe)STC_GLB.Cnvrt_int(0, ldt.Rows[0][0].ToString());
        }

        /// <summary>Reducer kit option that replaces the reducers of the text (0: none); ps_Condition its condition.</summary>
        public int Convert_ReducerKit(string ps_Reducers, out string ps_Condition)
        {
            ps_Condition = "";
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT Optn_ID, Condition FROM M_ReducerKit WHERE Reducer_Text = @p0", ps_Reducers);
            if (ldt.Rows.Count == 0) return 0;
            ps_Condition = ldt.Rows[0]["Condition"].ToString();
            return STC_GLB.Cnvrt_int(0, ldt.Rows[0]["Optn_ID"].ToString());
        }

        /// <summary>The main pipe of the system's outdoor model (its pipe B) in p_PipeDia.</summary>
        public void Change_SimulOutrPP_Info(DataRow pdr_Outdoor, ref _PipeDia p_PipeDia)
        {
            new CommonModule().get_PipeDiaOfPipeB(Utils._Series, pdr_Outdoor["Outdr_Model"].ToString(), 0);
            p_PipeDia.Dia_Liquid = Utils.ps_PipeBLiquid;
            p_PipeDia.Dia_Gas = Utils.ps_PipeBGas;
        }
    }
}

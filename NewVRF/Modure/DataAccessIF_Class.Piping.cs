using System.Data;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>Reducer masters of the piping diagram.</summary>
    public partial class DataAccessIF_Class
    {
        /// <summary>Reducer kit options (Optn_ID, Reducer_A, Reducer_B, OPnName_F, OPnName_G) with a count Nos of 0.</summary>
        public DataTable Make_ReducerKitData()
        {
            return STC_GLB.mgo_Dba.Select("SELECT Optn_ID, Reducer_A, Reducer_B, OPnName_F, OPnName_G, 0 AS Nos FROM M_ReducerKit ORDER BY Optn_ID");
        }

        /// <summary>Reducer behind a branch joint (SP model) for pi_Nos units of summed model codes pd_ModelCD.</summary>
        public DataTable get_SP_Reducer(string ps_OutdrType, string ps_SPModel, string ps_RerTC, int pi_Nos, double pd_ModelCD)
        {
            return STC_GLB.mgo_Dba.Select("SELECT Reducer_ID FROM M_SPReducer WHERE Outdr_Type = @p0 AND SP_Model = @p1 AND Nos = @p2 AND CD_From <= @p3 AND CD_To >= @p3",
                                          STC_GLB.Cnvrt_int(0, ps_OutdrType), ps_SPModel, pi_Nos, pd_ModelCD);
        }

        /// <summary>Reducer of a branch joint between a standard and a changed diameter (pi_Kind 0 gas, 1 liquid, 2 discharge).</summary>
        public DataTable get_SP_Reducer2(int pi_Kind, string ps_SPModel, string ps_StdDia, string ps_ChgDia)
        {
            return STC_GLB.mgo_Dba.Select("SELECT Reducer_ID FROM M_SPReducer2 WHERE Pipe_Kind = @p0 AND SP_Model = @p1 AND Std_Dia = @p2 AND Chg_Dia = @p3",
                                          pi_Kind, ps_SPModel, ps_StdDia, ps_ChgDia);
        }

        /// <summary>Reducers of a multi-port branch box model (Pipe_Kind, PipeDia, PipeDia_ft, xIndex).</summary>
        public DataTable Get_RbUnit_Reducer(string ps_Series, string ps_OutdrType, int pi_Ports, int pi_RbModel)
        {
            return STC_GLB.mgo_Dba.Select("SELECT Pipe_Kind, PipeDia, PipeDia_ft, xIndex FROM M_RbReducer WHERE Series = @p0 AND Outdr_Type = @p1 AND Ports = @p2 AND RbModel = @p3",
                                          ps_Series, STC_GLB.Cnvrt_int(0, ps_OutdrType), pi_Ports, pi_RbModel);
        }

        /// <summary>Reducers of a header (kind, header size by model code): Pipe_Kind, PipeDia, PipeDia_ft, xIndex.</summary>
        public DataTable Get_Header_Reducer(string ps_Series, string ps_ModelCD, int pi_HdrInfo)
        {
            return STC_GLB.mgo_Dba.Select("SELECT Pipe_Kind, PipeDia, PipeDia_ft, xIndex FROM M_HeaderReducer WHERE Series = @p0 AND INDR_ModelCD = @p1 AND HdrInfo = @p2",
                                          ps_Series, STC_GLB.Cnvrt_Double(ps_ModelCD), pi_HdrInfo);
        }

        /// <summary>Reducers at an outdoor model's pipes (position, xIndex_Liq, xIndex_Gas) of a condition (0: base).</summary>
        public DataTable get_M_Outdr_ReducerData(string ps_OutdrModel, int pi_Condition)
        {
            return STC_GLB.mgo_Dba.Select("SELECT position, xIndex_Liq, xIndex_Gas FROM M_OutdrReducer WHERE Outdr_Model = @p0 AND Cond = @p1",
                                          STC_GLB.Cnvrt_int(0, ps_OutdrModel), pi_Condition);
        }
    }
}

using System.Data;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    public partial class CommonModule
    {
        /// <summary>
        /// Number of installed (not future) indoor units of the table; pd_Capa is their capacity
        /// by model code (model code / 10, kW).
        /// </summary>
        public int Real_IndoorUnit(DataTable pdt_Indoor, out double pd_Capa)
        {
            int li_Nos = 0;
            pd_Capa = 0.0;
            foreach (DataRow ldr in pdt_Indoor.Rows)
            {
                if (STC_GLB.Cnvrt_int(0, ldr["FutureFlag"].ToString()) != 0) continue;
                li_Nos++;
                pd_Capa += STC_GLB.mgo_Dba.Get_IndoorModelCD(ldr["INDR_Model"].ToString()) / 10.0;
            }
            return li_Nos;
        }

        /// <summary>The outdoor type that replaces the type (0 when none).</summary>
        public int get_Alt_OutDR_Type_M_OutdrType(string ps_OutdrType)
        {
            DataTable ldt = STC_GLB.mgo_Dba.get_M_OutdrType(ps_OutdrType);
            if (ldt.Rows.Count == 0) return 0;
            return STC_GLB.Cnvrt_int(0, ldt.Rows[0]["Alt_OutDR_Type"].ToString());
        }

        /// <summary>-1 when the outdoor model is no longer sold, else 0.</summary>
        public int Is_M_OutdoorModel_Sales_discon(string ps_OutdrModel)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, ps_OutdrModel));
            if (ldt.Rows.Count > 0 && STC_GLB.Cnvrt_int(0, ldt.Rows[0]["Sales_End"].ToString()) == 1) return -1;
            return 0;
        }
    }
}

using System.Data;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    public partial class DataAccess_Class
    {
        /// <summary>
        /// Number of connected indoor units of the first indoor type that exceeds the most the
        /// outdoor type takes (M_IndoorLimitNos), with that type in ps_Indr_Type; 0 when every
        /// type is within its limit.
        /// </summary>
        public int Check_Indoor_LimitNos(string ps_Series, DataRow pdr_Outdoor, DataTable pdt_Indoor, out string ps_Indr_Type)
        {
            ps_Indr_Type = "";
            DataTable ldt_Lmt = STC_GLB.mgo_Dba.Select("SELECT INDR_Type, MaxNos FROM M_IndoorLimitNos WHERE Series = @p0 AND Outdr_Type = @p1 ORDER BY INDR_Type",
                                                       ps_Series, STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString()));
            foreach (DataRow ldr_Lmt in ldt_Lmt.Rows)
            {
                int li_Type = STC_GLB.Cnvrt_int(0, ldr_Lmt["INDR_Type"].ToString());
                int li_Nos = 0;
                foreach (DataRow ldr in pdt_Indoor.Rows)
                {
                    if (STC_GLB.Cnvrt_int(0, ldr["INDR_Type"].ToString()) == li_Type) li_Nos++;
                }
                if (li_Nos > STC_GLB.Cnvrt_int(0, ldr_Lmt["MaxNos"].ToString()))
                {
                    ps_Indr_Type = li_Type.ToString();
                    return li_Nos;
                }
            }
            return 0;
        }
    }
}

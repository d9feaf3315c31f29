using System.Data;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>
    /// Calculations of the capacity simulation.
    /// </summary>
    public class SimpleSetting_Class
    {
        /// <summary>
        /// Total indoor capacity of a row of the ML capacity table (kind 0: TC_Capa_R1..,
        /// 1: HC_Capa_R1..) over the first pi_MaxIndoor slots; -1 when the table has no row.
        /// </summary>
        public double Calc_Total_IndoorCapa_ML(int pi_Kind, DataTable pdt_Capa, int pi_MaxIndoor)
        {
            if (pdt_Capa == null || pdt_Capa.Rows.Count == 0) return -1;
            string ls_Item = (pi_Kind == 0) ? "TC_Capa_R" : "HC_Capa_R";
            double ld_Total = 0;
            for (int i = 1; i <= pi_MaxIndoor; i++)
            {
                ld_Total += STC_GLB.Cnvrt_Double(pdt_Capa.Rows[0][ls_Item + i].ToString());
            }
            return ld_Total;
        }
    }
}

using System.Data;

namespace ClsSTC_GLB
{
    /// <summary>
    /// Masters of the outdoor system's capacity calculation (Outdoor_Capa_Class).
    /// </summary>
    public partial class Dba_Class
    {
        /// <summary>Standard units of the stored values (one row, columns named like the preferences).</summary>
        public DataTable Get_Default_Preference()
        {
            return Select("SELECT * FROM M_DefaultPreference");
        }

        /// <summary>Row of the outdoor type of the series (connection range, limits, alternative type).</summary>
        public DataTable Get_Default_Outdoor_Type(string ps_Series, int pi_OutdrType)
        {
            return Select("SELECT * FROM M_OutdrType WHERE Series = @p0 AND Outdr_Type = @p1", ps_Series, pi_OutdrType);
        }

        /// <summary>Row of the outdoor type of the project's series.</summary>
        public DataTable get_M_OutdrType(string ps_OutdrType)
        {
            return Get_Default_Outdoor_Type(NewVRF.Utils._Series, STC_GLB.Cnvrt_int(0, ps_OutdrType));
        }

        /// <summary>Outdoor models of the type, smallest cooling capacity first.</summary>
        public DataTable Get_OutdoorModelList(int pi_OutdrType)
        {
            return Select("SELECT * FROM M_Outdoor WHERE Outdr_Type = @p0 ORDER BY C_Capa, Outdr_Model", pi_OutdrType);
        }

        /// <summary>Modules of the outdoor model in order (C_Capa, H_Capa each).</summary>
        public DataTable Get_OutdoorCombSpec(string ps_OutdrModel)
        {
            return Select("SELECT * FROM M_OutdoorComb WHERE Outdr_Model = @p0 ORDER BY ModuleNo", STC_GLB.Cnvrt_int(0, ps_OutdrModel));
        }

        /// <summary>
        /// Most connection ratio (%) for indoor units of the restriction code among units of the
        /// mixed code; 9000 (no limit) when not tabled. pd_nDatVal is the number of tabled rows.
        /// </summary>
        public double get_M_ConnectRestrictPct(string ps_Series, int pi_OutdrType, int pi_CnectRestrct, int pi_MixedRestrict, out double pd_nDatVal)
        {
            DataTable ldt = get_M_ConnectRestrict(ps_Series, pi_OutdrType, pi_CnectRestrct, pi_MixedRestrict);
            pd_nDatVal = ldt.Rows.Count;
            if (ldt.Rows.Count == 0) return 9000.0;
            return STC_GLB.Cnvrt_Double(ldt.Rows[0]["Connect"].ToString());
        }

        /// <summary>Limits (Connect, Outdr_TmpHiLmt_C, RoomTempWBTLmt_C, RoomTempDBTLmt_H, MixedLimit) of a restriction code with a mixed code.</summary>
        public DataTable get_M_ConnectRestrict(string ps_Series, int pi_OutdrType, int pi_CnectRestrct, int pi_MixedRestrict)
        {
            return Select("SELECT * FROM M_ConnectRestrict WHERE Series = @p0 AND Outdr_Type = @p1 AND Cnect_Restrct = @p2 AND Mixed_Restrict = @p3",
                          ps_Series, pi_OutdrType, pi_CnectRestrct, pi_MixedRestrict);
        }

        /// <summary>Rows of the forbidden set of the three indoor models in this order (none: allowed).</summary>
        public DataTable get_M_ConnectinNG_FM(string ps_Series, int[] pi_Models)
        {
            return Select("SELECT * FROM M_ConnectNG_FM WHERE Series = @p0 AND INDR_Model1 = @p1 AND INDR_Model2 = @p2 AND INDR_Model3 = @p3",
                          ps_Series, pi_Models[0], pi_Models[1], pi_Models[2]);
        }

        /// <summary>
        /// Capacity coefficient of the outdoor type (ps_CH "C" or "H") at the outdoor temperature,
        /// linear between the tabled outdoor temperatures, on the rows of the tabled indoor
        /// temperature nearest pd_TempIn; -1 when pd_TempOut is outside the table.
        /// </summary>
        public double Get_CapaTempCoeff(string ps_Series, int pi_OutdrType, string ps_CH, double pd_TempOut, double pd_TempIn)
        {
            DataTable ldt = Select("SELECT Temp_Out, Coeff FROM M_CapaTempCoeff WHERE Series = @p0 AND Outdr_Type = @p1 AND CH = @p2 AND Temp_In = " +
                                   "(SELECT Temp_In FROM M_CapaTempCoeff WHERE Series = @p0 AND Outdr_Type = @p1 AND CH = @p2 ORDER BY ABS(Temp_In - @p3) LIMIT 1) " +
                                   "ORDER BY Temp_Out", ps_Series, pi_OutdrType, ps_CH, pd_TempIn);
            double ld_T0 = 0.0, ld_C0 = 0.0;
            for (int i = 0; i < ldt.Rows.Count; i++)
            {
                double ld_T = STC_GLB.Cnvrt_Double(ldt.Rows[i]["Temp_Out"].ToString());
                double ld_C = STC_GLB.Cnvrt_Double(ldt.Rows[i]["Coeff"].ToString());
                if (pd_TempOut <= ld_T)
                {
                    if (pd_TempOut == ld_T) return ld_C;
                    if (i == 0) return -1.0;
                    return ld_C0 + (ld_C - ld_C0) * (pd_TempOut - ld_T0) / (ld_T - ld_T0);
                }
                ld_T0 = ld_T;
                ld_C0 = ld_C;
            }
            return -1.0;
        }
    }
}

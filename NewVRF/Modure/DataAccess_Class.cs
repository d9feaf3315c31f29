using System;
using System.Collections.Generic;
using System.Data;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>
    /// Look-ups on the masters that combine them with the project's data.
    /// </summary>
    public partial class DataAccess_Class
    {
        /// <summary>Most indoor units that one ML outdoor unit takes (slots of the combination tables).</summary>
        public const int ci_MxIndooNos = 8;

        /// <summary>Kind flag of the outdoor type (2, 3: all indoor units run; 4: fixed; 6: partial).</summary>
        public int get_HrFlag_M_OutdrType(string ps_OutdrType)
        {
            return Get_OutdrTypeFlag(ps_OutdrType, "HrFlag");
        }

        /// <summary>10 when the outdoor type combines its indoor units by port.</summary>
        public int Get_V3TypeFlag(string ps_OutdrType)
        {
            return Get_OutdrTypeFlag(ps_OutdrType, "V3Flag");
        }

        /// <summary>Cooling/heating kind of the outdoor type (enm_OutdrType_CHFlag).</summary>
        public int Get_OutdoorType_CHFlag(string ps_OutdrType)
        {
            return Get_OutdrTypeFlag(ps_OutdrType, "CHFlag");
        }

        private int Get_OutdrTypeFlag(string ps_OutdrType, string ps_Column)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT " + ps_Column + " FROM M_OutdrType WHERE Series = @p0 AND Outdr_Type = @p1", Utils._Series, ps_OutdrType);
            if (ldt.Rows.Count == 0) return 0;
            return STC_GLB.Cnvrt_int(0, ldt.Rows[0][0].ToString());
        }

        /// <summary>Indoor units connected to the outdoor system, in connection order.</summary>
        public DataTable Get_Connected_IndoorUnit(int pi_Kind, string ps_Outdr_Index)
        {
            DataView ldv = new DataView(Utils._dstIndoor.Tables[0], "Outdr_Index = " + STC_GLB.Cnvrt_int(0, ps_Outdr_Index), "CnectOrder", DataViewRowState.CurrentRows);
            return ldv.ToTable();
        }

        /// <summary>
        /// Rated cooling and heating capacity of the outdoor unit with its connected indoor units
        /// (outdoor 35 / indoor 27 and outdoor 7 / indoor 20); "" where the combination is not tabled.
        /// pb_Display gives the capacities in the display unit.
        /// </summary>
        public string[] Get_Outroor_Rated_Capa_ML(bool pb_Display, DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            string[] ls_Capa = new string[] { "", "" };
            List<decimal> lst = new List<decimal>();
            foreach (DataRow ldr in pdt_Indoor.Rows)
            {
                lst.Add((decimal)STC_GLB.mgo_Dba.Get_IndoorModelCD(ldr["INDR_Model"].ToString()));
            }
            lst.Sort();
            decimal[] ld_Indoor = new decimal[ci_MxIndooNos];
            for (int i = 0; i < lst.Count && i < ld_Indoor.Length; i++) ld_Indoor[i] = lst[i];

            string ls_Model = pdr_Outdoor["Outdr_Model"].ToString();
            int li_CombiNo = STC_GLB.mgo_Dba.get_ML_CombinationNo(ls_Model, ld_Indoor);
            if (li_CombiNo <= 0) return ls_Capa;
            double[] ld_Capa = new double[] { STC_GLB.mgo_Dba.get_Outdoor_TCHCCapa_ML(0, 0, ls_Model, li_CombiNo, 35, 27),
                                              STC_GLB.mgo_Dba.get_Outdoor_TCHCCapa_ML(0, 1, ls_Model, li_CombiNo, 7, 20) };
            UnitConversion lo_uc = new UnitConversion();
            for (int i = 0; i < 2; i++)
            {
                if (ld_Capa[i] < 0) continue;
                ls_Capa[i] = pb_Display ? lo_uc.CnvertActCapacity(ld_Capa[i]) : ld_Capa[i].ToString();
            }
            return ls_Capa;
        }

        /// <summary>Capacity pattern of the outdoor model (kind 0 cooling, 1 heating) for the number of running indoor units.</summary>
        public int Get_PatternNo_ML(int pi_Kind, string ps_OutdrModel, DataTable pdt_Indoor)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT Pattern_No FROM M_ML_Pattern WHERE Outdr_Model = @p0 AND Kind = @p1 AND Indoor_Nos = @p2",
                                                   ps_OutdrModel, pi_Kind, pdt_Indoor.Rows.Count);
            if (ldt.Rows.Count == 0) return 0;
            return STC_GLB.Cnvrt_int(0, ldt.Rows[0][0].ToString());
        }

        /// <summary>Cooling and heating coefficient of an indoor model on an outdoor unit with pi_ConnNos ports; 1 when not tabled.</summary>
        public double[] Get_THCoeff_MLPz(string ps_Series, string ps_IndrModel, int pi_ConnNos, int pi_KindCapa)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT Coeff_C, Coeff_H FROM M_ML_THCoeff WHERE Series = @p0 AND INDR_Model = @p1 AND Connect_Nos = @p2 AND Kind_Capa = @p3",
                                                   ps_Series, ps_IndrModel, pi_ConnNos, pi_KindCapa);
            if (ldt.Rows.Count == 0) return new double[] { 1.0, 1.0 };
            return new double[] { STC_GLB.Cnvrt_Double(ldt.Rows[0]["Coeff_C"].ToString()), STC_GLB.Cnvrt_Double(ldt.Rows[0]["Coeff_H"].ToString()) };
        }
    }
}

using System;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>Kinds of unit in the preferences.</summary>
    public enum enm_Preference
    {
        enm_Language,
        enm_Capacity,
        enm_Temperature,
        enm_Length,
        enm_Weight
    }

    /// <summary>
    /// Conversion between the standard (SI) units and the units chosen in the preferences
    /// (0: SI, 1: imperial), and their display formats.
    /// </summary>
    public partial class UnitConversion
    {
        private const double cd_ft2_m2 = 10.7639104;   // ft2 per m2
        private const double cd_lbs_kg = 2.20462262;   // lbs per kg
        private const double cd_ft_m = 3.2808399;      // ft per m
        private const double cd_Btuh_kW = 3412.14;     // Btu/h per kW
        private const double cd_CFM_m3min = 35.3146667; // CFM per m3/min

        /// <summary>Unit system (0: SI, 1: imperial) of a preference column.</summary>
        private int Pref(string ps_Column)
        {
            return STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][ps_Column].ToString());
        }

        /// <summary>Capacity (kW) in the preference's unit.</summary>
        public string CnvertActCapacity(double pd_kW)
        {
            if (Pref("Capacity") == (int)enm_PrefUnit.Imperial) return (pd_kW * cd_Btuh_kW).ToString("#,##0");
            return pd_kW.ToString("0.0");
        }

        public string dspUnitCapa
        {
            get { return Utils.getUnitDescription((int)UnitSelect.Capacity, Pref("Capacity")); }
        }

        /// <summary>Air flow (m3/min) in the preference's unit.</summary>
        public string CnvertActFlow(double pd_m3min)
        {
            if (Pref("AirFlow") == (int)enm_PrefUnit.Imperial) return (pd_m3min * cd_CFM_m3min).ToString("0");
            return pd_m3min.ToString("0.0");
        }

        public string dspUnitFlow
        {
            get { return (Pref("AirFlow") == (int)enm_PrefUnit.Imperial) ? "CFM" : "m³/min"; }
        }

        /// <summary>Length (m) in the preference's unit.</summary>
        public string CnvertActLemgth(double pd_m)
        {
            if (Pref("Length") == (int)enm_PrefUnit.Imperial) return (pd_m * cd_ft_m).ToString(formatDegit(enm_Preference.enm_Length, 1));
            return pd_m.ToString(formatDegit(enm_Preference.enm_Length, 0));
        }

        /// <summary>A stored length rounded to the step that is kept (0.1 m).</summary>
        public double round_Baselength(double pd_m)
        {
            return Math.Round(pd_m, 1, MidpointRounding.AwayFromZero);
        }

        /// <summary>An entered length (preference's unit) in m.</summary>
        public double CnvertStdLemgth(string ps_Length)
        {
            if (Pref("Length") == (int)enm_PrefUnit.Imperial) return ft2m(ps_Length);
            return STC_GLB.Cnvrt_Double(ps_Length);
        }

        /// <summary>An entered temperature (preference's unit) in °C.</summary>
        public double CnvertStdTemperature(string ps_Temp)
        {
            double ld_Temp = STC_GLB.Cnvrt_Double(ps_Temp);
            if (Pref("Temperature") == (int)enm_PrefUnit.Imperial) return Math.Round((ld_Temp - 32.0) * 5.0 / 9.0, 1);
            return ld_Temp;
        }

        public double m2ft(double pd_m)
        {
            return Math.Round(pd_m * cd_ft_m, 1);
        }

        /// <summary>Feet, written as a number or as feet and inches (12'6"), in m.</summary>
        public double ft2m(string ps_ft)
        {
            string[] ls_Parts = ps_ft.Replace("\"", "").Split('\'');
            double ld_ft = STC_GLB.Cnvrt_Double(ls_Parts[0]);
            if (ls_Parts.Length > 1) ld_ft += STC_GLB.Cnvrt_Double(ls_Parts[1]) / 12.0;
            return ld_ft / cd_ft_m;
        }

        /// <summary>A temperature in °C in the unit the project stores (°C).</summary>
        public double CnvertTempDegC2Std(double pd_DegC)
        {
            return pd_DegC;
        }

        /// <summary>Temperature (°C) in the preference's unit.</summary>
        public string CnvertActTemperature(double pd_DegC)
        {
            if (Pref("Temperature") == (int)enm_PrefUnit.Imperial) return (pd_DegC * 9.0 / 5.0 + 32.0).ToString("0");
            return pd_DegC.ToString("0.0");
        }

        /// <summary>Display format of a kind of unit in the unit system pi_Unit.</summary>
        public string formatDegit(enm_Preference pe_Kind, int pi_Unit)
        {
            switch (pe_Kind)
            {
                case enm_Preference.enm_Length:
                    return (pi_Unit == (int)enm_PrefUnit.Imperial) ? "0" : "0.0";
                case enm_Preference.enm_Weight:
                    return "0.0";
                default:
                    return "0.0";
            }
        }

        public double m2toft2(double pd_m2)
        {
            return pd_m2 * cd_ft2_m2;
        }

        public double ft2tom2(double pd_ft2)
        {
            return pd_ft2 / cd_ft2_m2;
        }

        public double kg2lbsDec(double pd_kg)
        {
            return pd_kg * cd_lbs_kg;
        }

        public double lbs2kgDec(double pd_lbs)
        {
            return pd_lbs / cd_lbs_kg;
        }
    }
}

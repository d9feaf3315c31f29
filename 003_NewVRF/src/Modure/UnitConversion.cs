using System;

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
    public class UnitConversion
    {
        private const double cd_ft2_m2 = 10.7639104;   // ft2 per m2
        private const double cd_lbs_kg = 2.20462262;   // lbs per kg

        /// <summary>Display format of a kind of unit in the unit system pi_Unit.</summary>
        public string formatDegit(enm_Preference pe_Kind, int pi_Unit)
        {
            switch (pe_Kind)
            {
                case enm_Preference.enm_Length:
                    return (pi_Unit == 1) ? "0" : "0.0";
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

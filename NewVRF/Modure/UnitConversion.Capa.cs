using System;

namespace NewVRF.Modure
{
    public partial class UnitConversion
    {
        /// <summary>
        /// Wet-bulb temperature (°C) of a dry-bulb temperature at the default humidity of the
        /// rating conditions: "C" indoor cooling (27 °C DB / 19 °C WB), "H" outdoor heating
        /// (7 °C DB / 6 °C WB).
        /// </summary>
        public string getDafaultDBT2WBT(string ps_Kind, double pd_DBT)
        {
            double ld_Diff = (ps_Kind == "C") ? 8.0 : 1.0;
            return Math.Round(pd_DBT - ld_Diff, 1, MidpointRounding.AwayFromZero).ToString();
        }
    }
}

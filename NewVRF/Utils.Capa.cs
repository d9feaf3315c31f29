using System;
using System.Data;
using ClsSTC_GLB;

namespace NewVRF
{
    public static partial class Utils
    {
        /// <summary>Names of the preference columns, in the order of the preferences file (5: Length).</summary>
        public static string[] _strPref = { "Language", "Brand", "Destination", "Mode", "Capacity", "Length",
                                            "Temperature", "Piping", "OutdoorName", "AirFlow", "Weight" };

        /// <summary>Language id of the last failed check, negative for the capacity checks (0 when none).</summary>
        public static int _errorIndex = 0;

        private static DataTable g_dtStdUnit = null;

        /// <summary>
        /// Standard units of the stored values by preference name (0: SI, 1: imperial); read from
        /// the database at the first use.
        /// </summary>
        public static DataTable _dtStdUnit
        {
            get
            {
                if (g_dtStdUnit == null)
                {
                    g_dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
                }
                return g_dtStdUnit;
            }
            set { g_dtStdUnit = value; }
        }

        /// <summary>The value rounded to pi_Digits decimals, halves away from zero.</summary>
        public static double RoundNumber(double pd_Value, int pi_Digits)
        {
            return Math.Round(pd_Value, pi_Digits, MidpointRounding.AwayFromZero);
        }
    }
}

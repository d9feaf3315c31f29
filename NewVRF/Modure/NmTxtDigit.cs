using NewVRF;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>
    /// Input format of a numeric box: length, decimals and limits for a kind of unit in the unit
    /// system of the preferences.
    /// </summary>
    public class NmTxtDigit
    {
        public int MaxLength;
        public int decimalDigit;
        public decimal maxVal;
        public decimal minVal;

        public NmTxtDigit(int pi_MaxLength, int pi_DecimalDigit)
        {
            MaxLength = pi_MaxLength;
            decimalDigit = pi_DecimalDigit;
        }

        /// <summary>
        /// Sets the format for a kind of unit. pi_Kind 0: the plain value (temperature, pipe
        /// length); 1 to 3: the height difference with the outdoor unit above, level with or below
        /// the indoor units. pi_BoxNo: the number of the box on the form.
        /// </summary>
        public void Do_DigitFormat(enm_Preference pe_Kind, int pi_Kind, int pi_BoxNo)
        {
            string ls_Pref = (pe_Kind == enm_Preference.enm_Temperature) ? "Temperature" : "Length";
            bool lb_Imperial = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][ls_Pref].ToString()) == 1;
            decimal[] ld_Limit;
            if (pe_Kind == enm_Preference.enm_Temperature)
            {
                ld_Limit = new decimal[] { -25m, 52m };
            }
            else if (pi_Kind == 2)
            {
                ld_Limit = new decimal[] { 0m, 0m };
            }
            else if (pi_Kind == 1 || pi_Kind == 3)
            {
                ld_Limit = new decimal[] { 0m, (pi_Kind == 1) ? 50m : 40m };
            }
            else
            {
                ld_Limit = new decimal[] { 0m, 150m };
            }
            decimalDigit = 1;
            if (lb_Imperial)
            {
                // °F or ft, whole numbers
                decimalDigit = 0;
                for (int i = 0; i < 2; i++)
                {
                    ld_Limit[i] = (pe_Kind == enm_Preference.enm_Temperature) ? ld_Limit[i] * 9m / 5m + 32m : decimal.Round(ld_Limit[i] * 3.281m);
                }
            }
            minVal = ld_Limit[0];
            maxVal = ld_Limit[1];
            MaxLength = 6;
        }
    }
}

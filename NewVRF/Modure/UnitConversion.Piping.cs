using System;
using System.Globalization;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    public partial class UnitConversion
    {
        /// <summary>Weight (kg) in the preference's unit.</summary>
        public string CnvertActWeight(double pd_kg)
        {
            if (Pref("Weight") == (int)enm_PrefUnit.Imperial) return (pd_kg * cd_lbs_kg).ToString(formatDegit(enm_Preference.enm_Weight, 1));
            return pd_kg.ToString(formatDegit(enm_Preference.enm_Weight, 0));
        }

        /// <summary>Decimals shown of a kind of value in the standard unit.</summary>
        private int StdDigits(enm_Preference pe_Kind)
        {
            string ls_Fmt = formatDegit(pe_Kind, 0);
            int li_Dot = ls_Fmt.IndexOf('.');
            return (li_Dot < 0) ? 0 : ls_Fmt.Length - li_Dot - 1;
        }

        /// <summary>A standard value rounded to the decimals shown (halves away from zero).</summary>
        public double formatstdDegitDouble(enm_Preference pe_Kind, double pd_Value)
        {
            return Math.Round(pd_Value, StdDigits(pe_Kind), MidpointRounding.AwayFromZero);
        }

        /// <summary>A standard value cut down to the decimals shown (50.04 gives 50.0).</summary>
        public double formatStdDegitRoundDown(enm_Preference pe_Kind, double pd_Value)
        {
            double ld_Pow = Math.Pow(10, StdDigits(pe_Kind));
            return Math.Floor(Math.Round(pd_Value * ld_Pow, 6)) / ld_Pow;
        }

        /// <summary>A standard value raised to the decimals shown (49.96 gives 50.0).</summary>
        public double formatStdDegitRoundUp(enm_Preference pe_Kind, double pd_Value)
        {
            double ld_Pow = Math.Pow(10, StdDigits(pe_Kind));
            return Math.Ceiling(Math.Round(pd_Value * ld_Pow, 6)) / ld_Pow;
        }

        /// <summary>
        /// An entered pipe length as the diagram keeps it: a number of 0 or more in the preference's
        /// unit (m with the decimals shown; ft also as feet and inches, 12'6"), trimmed. False when
        /// the text is no length.
        /// </summary>
        public bool Check_PipeLength(string ps_Length, out string ps_Text)
        {
            ps_Text = (ps_Length ?? "").Trim();
            double ld_Value;
            bool lb_Number = double.TryParse(ps_Text, NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out ld_Value);
            if (Pref("Length") == (int)enm_PrefUnit.Imperial)
            {
                return lb_Number || System.Text.RegularExpressions.Regex.IsMatch(ps_Text, "^\\d+\\s*'\\s*(\\d+([.,]\\d+)?\\s*\"?)?$");
            }
            if (!lb_Number) return false;
            ps_Text = formatstdDegitDouble(enm_Preference.enm_Length, ld_Value).ToString(formatDegit(enm_Preference.enm_Length, 0));
            return true;
        }

        /// <summary>A pipe diameter text in the local decimal separator as the masters hold it (".").</summary>
        public string ConvertDecimalSeparator_PPDia(string ps_Dia)
        {
            if (ps_Dia == null) return "";
            return ps_Dia.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
        }

        /// <summary>A pipe diameter text of the masters (".") in the local decimal separator.</summary>
        public string ConvertLocalDecimalSeparator_PPDia(string ps_Dia)
        {
            if (ps_Dia == null) return "";
            return ps_Dia.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }
    }
}

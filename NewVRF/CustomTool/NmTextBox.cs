using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// Numeric input box. When the text was changed by the user it is checked (kind, limits),
    /// the result is left in Utils._errorMessage ("" when fine), a good value is formatted,
    /// isModified is set and AfterInput raised.
    /// </summary>
    public class NmTextBox : TextBox
    {
        /// <summary>What the box accepts.</summary>
        public enum InputCheckedKind
        {
            Integer,
            Decimal,
            ftfraction
        }

        /// <summary>When the text is checked.</summary>
        public enum InputCheckedTiming
        {
            Validating,
            TextChanged
        }

        /// <summary>Feet with optional inches and fraction of an inch, e.g. 12'6" or 12' 6 1/2".</summary>
        private static readonly Regex g_FtInch = new Regex("^(?<ft>\\d+)\\s*'\\s*(?:(?<in>\\d+(?:\\.\\d+)?)?\\s*(?:(?<num>\\d+)\\s*/\\s*(?<den>\\d+))?\\s*(?:\"|'')?)?$");

        private InputCheckedKind g_CheckedKind = InputCheckedKind.Integer;
        private InputCheckedTiming g_CheckedTiming = InputCheckedTiming.Validating;
        private int gi_DecimalPlace = 0;
        private decimal gd_MaxValue = 0;
        private decimal gd_MinValue = 0;
        private bool gb_UsedLimit = false;
        private bool gb_AllowMinus = false;
        private decimal gd_CurrencyValue = 0;
        private bool gb_isModified = false;
        /// <summary>Text at the last check, or as last set in code; a check runs only when it differs.</summary>
        private string gs_CheckedText = "";
        /// <summary>True while the text is set in code.</summary>
        private bool gb_SetByCode = false;
        private ErrorProvider g_ErrorProvider = null;

        /// <summary>Raised after the user's input was checked.</summary>
        public event EventHandler AfterInput;

        public InputCheckedKind CheckedKind
        {
            get { return this.g_CheckedKind; }
            set { this.g_CheckedKind = value; }
        }

        public InputCheckedTiming CheckedTiming
        {
            get { return this.g_CheckedTiming; }
            set { this.g_CheckedTiming = value; }
        }

        /// <summary>Decimals of a Decimal value (the text is formatted with them).</summary>
        public int DecimalPlace
        {
            get { return this.gi_DecimalPlace; }
            set { this.gi_DecimalPlace = value; }
        }

        public decimal MaxValue
        {
            get { return this.gd_MaxValue; }
            set { this.gd_MaxValue = value; }
        }

        public decimal MinValue
        {
            get { return this.gd_MinValue; }
            set { this.gd_MinValue = value; }
        }

        /// <summary>True: values outside MinValue..MaxValue are errors.</summary>
        public bool UsedLimit
        {
            get { return this.gb_UsedLimit; }
            set { this.gb_UsedLimit = value; }
        }

        /// <summary>True: negative values are accepted.</summary>
        public bool AllowMinus
        {
            get { return this.gb_AllowMinus; }
            set { this.gb_AllowMinus = value; }
        }

        /// <summary>Value of the last input that passed the check (feet for ftfraction).</summary>
        public decimal CurrencyValue
        {
            get { return this.gd_CurrencyValue; }
            set { this.gd_CurrencyValue = value; }
        }

        /// <summary>Set by each check; callers may set or clear it.</summary>
        public bool isModified
        {
            get { return this.gb_isModified; }
            set { this.gb_isModified = value; }
        }

        /// <summary>Shows the message next to the box; an empty text clears it.</summary>
        public string set_errorProvider
        {
            set
            {
                if (this.g_ErrorProvider == null)
                {
                    if (string.IsNullOrEmpty(value)) return;
                    this.g_ErrorProvider = new ErrorProvider();
                }
                this.g_ErrorProvider.SetError(this, value ?? "");
            }
        }

        /// <summary>Text set in code is taken as checked: it raises no AfterInput.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                this.gb_SetByCode = true;
                base.Text = value;
                this.gb_SetByCode = false;
                this.gs_CheckedText = base.Text;
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (this.g_CheckedTiming == InputCheckedTiming.Validating) this.Check_Input(true);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // While typing the text is checked but not reformatted.
            if (this.g_CheckedTiming == InputCheckedTiming.TextChanged && !this.gb_SetByCode) this.Check_Input(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.g_ErrorProvider != null)
            {
                this.g_ErrorProvider.Dispose();
                this.g_ErrorProvider = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Checks a changed text: Utils._errorMessage gets the error ("" when fine), a good value
        /// is formatted when pb_Format (ftfraction keeps the text as typed), then isModified is
        /// set and AfterInput raised.
        /// </summary>
        private void Check_Input(bool pb_Format)
        {
            string ls_Text = base.Text;
            if (ls_Text == this.gs_CheckedText) return;
            this.gs_CheckedText = ls_Text;
            decimal ld_Value;
            string ls_Error = this.Check_Value(ls_Text.Trim(), out ld_Value);
            Utils._errorMessage = ls_Error;
            this.set_errorProvider = ls_Error;
            if (ls_Error == "")
            {
                this.gd_CurrencyValue = ld_Value;
                if (pb_Format && this.g_CheckedKind != InputCheckedKind.ftfraction)
                {
                    this.Text = this.FormatValue(ld_Value);
                }
            }
            this.gb_isModified = true;
            if (this.AfterInput != null) this.AfterInput(this, EventArgs.Empty);
        }

        /// <summary>Error message for the text ("" when fine); pd_Value gets its value.</summary>
        private string Check_Value(string ps_Text, out decimal pd_Value)
        {
            pd_Value = 0;
            if (this.g_CheckedKind == InputCheckedKind.ftfraction)
            {
                if (!ParseFeet(ps_Text, out pd_Value)) return "Enter a length in feet, e.g. 12'6\" or 12.5.";
            }
            else
            {
                if (!decimal.TryParse(ps_Text, NumberStyles.Number, CultureInfo.CurrentCulture, out pd_Value)) return "Enter a number.";
                if (this.g_CheckedKind == InputCheckedKind.Integer)
                {
                    if (pd_Value != decimal.Truncate(pd_Value)) return "Enter a whole number.";
                }
                else
                {
                    pd_Value = Math.Round(pd_Value, Math.Max(this.gi_DecimalPlace, 0), MidpointRounding.AwayFromZero);
                }
            }
            // A lower limit below 0 also lets a minus through.
            bool lb_Minus = this.gb_AllowMinus || (this.gb_UsedLimit && this.gd_MinValue < 0);
            if (pd_Value < 0 && !lb_Minus) return "Enter a value of 0 or more.";
            if (this.gb_UsedLimit && (pd_Value < this.gd_MinValue || pd_Value > this.gd_MaxValue))
            {
                return string.Format("Enter a value from {0} to {1}.", this.FormatValue(this.gd_MinValue), this.FormatValue(this.gd_MaxValue));
            }
            return "";
        }

        /// <summary>The value with DecimalPlace decimals (none for Integer).</summary>
        private string FormatValue(decimal pd_Value)
        {
            int li_Places = (this.g_CheckedKind == InputCheckedKind.Integer) ? 0 : Math.Max(this.gi_DecimalPlace, 0);
            return pd_Value.ToString("F" + li_Places, CultureInfo.CurrentCulture);
        }

        /// <summary>Feet from 12'6", 12' 6 1/2", 12' or a plain number of feet (12.5).</summary>
        private static bool ParseFeet(string ps_Text, out decimal pd_Feet)
        {
            pd_Feet = 0;
            bool lb_Minus = ps_Text.StartsWith("-", StringComparison.Ordinal);
            string ls_Text = lb_Minus ? ps_Text.Substring(1).Trim() : ps_Text;
            Match lo_Match = g_FtInch.Match(ls_Text);
            if (lo_Match.Success)
            {
                decimal ld_Inch = 0;
                if (lo_Match.Groups["in"].Success) ld_Inch = decimal.Parse(lo_Match.Groups["in"].Value, CultureInfo.InvariantCulture);
                if (lo_Match.Groups["num"].Success)
                {
                    decimal ld_Den = decimal.Parse(lo_Match.Groups["den"].Value, CultureInfo.InvariantCulture);
                    if (ld_Den == 0) return false;
                    ld_Inch += decimal.Parse(lo_Match.Groups["num"].Value, CultureInfo.InvariantCulture) / ld_Den;
                }
                if (ld_Inch >= 12) return false;
                pd_Feet = decimal.Parse(lo_Match.Groups["ft"].Value, CultureInfo.InvariantCulture) + ld_Inch / 12;
            }
            else if (!decimal.TryParse(ls_Text, NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out pd_Feet))
            {
                return false;
            }
            if (lb_Minus) pd_Feet = -pd_Feet;
            return true;
        }
    }
}

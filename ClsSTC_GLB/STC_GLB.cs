using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ClsSTC_GLB
{
    /// <summary>
    /// Globals shared by every part: the database-access object and the conversions and
    /// status-strip helpers that the screens call.
    /// </summary>
    public static class STC_GLB
    {
        public static Dba_Class mgo_Dba = new Dba_Class();

        #region *** Conversion ***
        /// <summary>Text to int; pi_Default when the text is no number.</summary>
        public static int Cnvrt_int(int pi_Default, string ps_Value)
        {
            double ld_Value;
            if (double.TryParse(ps_Value, NumberStyles.Any, CultureInfo.CurrentCulture, out ld_Value))
            {
                return (int)ld_Value;
            }
            return pi_Default;
        }

        /// <summary>Text to double; 0 when the text is no number.</summary>
        public static double Cnvrt_Double(string ps_Value)
        {
            double ld_Value;
            double.TryParse(ps_Value, NumberStyles.Any, CultureInfo.CurrentCulture, out ld_Value);
            return ld_Value;
        }

        /// <summary>Text to decimal; 0 when the text is no number.</summary>
        public static decimal Cnvrt_Decimal(string ps_Value)
        {
            decimal ld_Value;
            decimal.TryParse(ps_Value, NumberStyles.Any, CultureInfo.CurrentCulture, out ld_Value);
            return ld_Value;
        }

        /// <summary>True when the text is a number.</summary>
        public static bool Isnumeric(string ps_Value)
        {
            double ld_Value;
            return double.TryParse(ps_Value, NumberStyles.Any, CultureInfo.CurrentCulture, out ld_Value);
        }
        #endregion

        #region *** Status Strip ***
        public static void initStsStrp(StatusStrip po_Strip)
        {
            setStsStrp(po_Strip, "", SystemColors.Control, SystemColors.ControlText);
        }

        public static void StsStrp_OK(StatusStrip po_Strip, string ps_Message)
        {
            setStsStrp(po_Strip, ps_Message, SystemColors.Control, Color.Blue);
        }

        public static void StsStrp_NG(StatusStrip po_Strip, string ps_Message)
        {
            setStsStrp(po_Strip, ps_Message, Color.Red, Color.White);
        }

        private static void setStsStrp(StatusStrip po_Strip, string ps_Message, Color po_Back, Color po_Fore)
        {
            po_Strip.BackColor = po_Back;
            if (po_Strip.Items.Count == 0)
            {
                po_Strip.Items.Add(new ToolStripStatusLabel());
            }
            po_Strip.Items[0].ForeColor = po_Fore;
            po_Strip.Items[0].Text = ps_Message;
        }
        #endregion
    }
}

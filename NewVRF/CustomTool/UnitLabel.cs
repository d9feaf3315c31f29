using System.Data;
using System.Windows.Forms;
using ClsSTC_GLB;
using NewVRF.Modure;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// Label showing the unit that the preferences choose for a kind of value (°C/°F, m/ft,
    /// kW/Btu/h, kg/lbs).
    /// </summary>
    public class UnitLabel : Label
    {
        private enm_Preference g_Preference = enm_Preference.enm_Language;
        private int gi_messageSubIndex = 0;

        /// <summary>Kind of value whose unit is shown; enm_Language shows no unit.</summary>
        public enm_Preference Preference
        {
            get { return this.g_Preference; }
            set { this.g_Preference = value; }
        }

        /// <summary>Kept for the callers that set it (0 on the outdoor dialog).</summary>
        public int messageSubIndex
        {
            get { return this.gi_messageSubIndex; }
            set { this.gi_messageSubIndex = value; }
        }

        /// <summary>
        /// Any value shows the unit of Preference from the preferences; enm_Language keeps the
        /// text.
        /// </summary>
        public int reflesh
        {
            set
            {
                int li_Code;
                string ls_Column;
                switch (this.g_Preference)
                {
                    case enm_Preference.enm_Temperature:
                        li_Code = (int)UnitSelect.Temperature;
                        ls_Column = "Temperature";
                        break;
                    case enm_Preference.enm_Length:
                        li_Code = (int)UnitSelect.Length;
                        ls_Column = "Length";
                        break;
                    case enm_Preference.enm_Capacity:
                        li_Code = (int)UnitSelect.Capacity;
                        ls_Column = "Capacity";
                        break;
                    case enm_Preference.enm_Weight:
                        li_Code = (int)UnitSelect.Weight;
                        ls_Column = "Weight";
                        break;
                    default:
                        return;
                }
                this.Text = Utils.getUnitDescription(li_Code, PreferenceUnit(ls_Column));
            }
        }

        /// <summary>Unit system of the preference column (0: SI, 1: imperial); 0 when not loaded.</summary>
        private static int PreferenceUnit(string ps_Column)
        {
            DataTable ldt = Utils._dtPrefernce;
            if (ldt == null || ldt.Rows.Count == 0 || !ldt.Columns.Contains(ps_Column)) return 0;
            return STC_GLB.Cnvrt_int(0, ldt.Rows[0][ps_Column].ToString());
        }
    }
}

using System.Globalization;
using System.Windows.Forms;
using ClsSTC_GLB;

namespace NewVRF
{
    public static partial class Utils
    {
        /// <summary>Length unit (0: m, 1: ft) the screens hold their entered pipe lengths in until they are stored.</summary>
        public static int _LngthUnitChange = 0;

        /// <summary>Most vacant ports of the multi-port branch boxes of a system (set by the piping checks).</summary>
        public static int _RbvcntPortLimit = 0;

        /// <summary>Widest pipe-length text of the diagram (sizes the length labels).</summary>
        public static string _ppLngth = "999.9m";

        /// <summary>Main pipe (pipe B) of the outdoor system drawn, in mm and in inches (CommonModule.get_PipeDiaOfPipeB).</summary>
        public static string ps_PipeBLiquid = "";
        public static string ps_PipeBGas = "";
        public static string ps_PipeBLiquid_ft = "";
        public static string ps_PipeBGas_ft = "";

        /// <summary>Asks the message of the type with Yes and No.</summary>
        public static DialogResult ShowYesDialog(MessageType pe_Type)
        {
            return MessageBox.Show(STC_GLB.mgo_Dba.Get_Language((int)pe_Type), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>A list separator (",") of a text in the local list separator.</summary>
        public static string ConvertLocalGroupSeparator(string ps_Value)
        {
            return ps_Value.Replace(",", CultureInfo.CurrentCulture.TextInfo.ListSeparator);
        }
    }
}

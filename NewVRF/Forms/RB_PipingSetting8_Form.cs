using ClsSTC_GLB;
using NewVRF.CustomTool;

namespace NewVRF.Forms
{
    /// <summary>
    /// Port assignment of an n-port branch box (8 or 12 ports): as the 4-port dialog; a large
    /// indoor unit takes two or four ports of its own, from the port chosen on.
    /// </summary>
    public class RB_PipingSetting8_Form : RB_PipingSetting_Form
    {
        public RB_PipingSetting8_Form(int pi_Mode, int pi_Ports, RBPipeUnit po_Target, int pi_Nos) : base(pi_Mode, pi_Ports, po_Target, pi_Nos)
        {
            this.Name = "RB_PipingSetting8_Form";
        }

        /// <summary>The note on units that take several ports, when one of the box's units does.</summary>
        protected override string Port_Note()
        {
            for (int k = 0; k < gi_Nos && IndoorUnits != null && g_Target.index + k < IndoorUnits.Length; k++)
            {
                if (Occupied_Ports(g_Target.index + k) > 1)
                {
                    return STC_GLB.mgo_Dba.Get_Language(2482) + "\n" + STC_GLB.mgo_Dba.Get_Language(2483);
                }
            }
            return "";
        }
    }
}

using NewVRF.CustomTool;

namespace NewVRF.Forms
{
    /// <summary>Port assignment of an n-port branch box (8 or 12 ports); as the 4-port dialog.</summary>
    public class RB_PipingSetting8_Form : RB_PipingSetting_Form
    {
        public RB_PipingSetting8_Form(int pi_Mode, int pi_Ports, RBPipeUnit po_Target, int pi_Nos) : base(pi_Mode, pi_Ports, po_Target, pi_Nos)
        {
        }
    }
}

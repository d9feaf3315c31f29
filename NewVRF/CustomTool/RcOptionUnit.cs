using System.Windows.Forms;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// Option wired to an indoor unit's remote-controller line (adapter, sensor, kit). The wiring
    /// drawing lays it out and paints it as a box with its name and model.
    /// </summary>
    public class RcOptionUnit : Control
    {
        private int gi_LineNo = 0;
        private int gi_Optn_Kind = 0;
        private string gs_OptnName = "";
        private string gs_INDR_Index = "";

        public RcOptionUnit()
        {
            this.Size = new System.Drawing.Size(96, 26);
        }

        /// <summary>Line of the option on the controller bus; -1 for a single-use option.</summary>
        public int LineNo
        {
            get { return this.gi_LineNo; }
            set { this.gi_LineNo = value; }
        }

        /// <summary>Option kind (M_IndoorOptionKind).</summary>
        public int Optn_Kind
        {
            get { return this.gi_Optn_Kind; }
            set { this.gi_Optn_Kind = value; }
        }

        public string OptnName
        {
            get { return this.gs_OptnName; }
            set { this.gs_OptnName = value ?? ""; }
        }

        /// <summary>Indoor unit the option belongs to.</summary>
        public string INDR_Index
        {
            get { return this.gs_INDR_Index; }
            set { this.gs_INDR_Index = value ?? ""; }
        }
    }
}

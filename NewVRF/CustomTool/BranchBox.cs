using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// Branch box of the FM layout: its picture and the texts the drawing puts in it (primary or
    /// secondary, model, outdoor input, the two branch outputs and the power supply).
    /// </summary>
    public class BranchBox : Control
    {
        private Image g_Image = null;
        private string gs_Primary_Secondary = "";
        private string gs_ModelCD = "";
        private string[] gs_OutdoorIn = new string[0];
        private string[] gs_BrnchBxOut1 = new string[0];
        private string[] gs_BrnchBxOut2 = new string[0];
        private string gs_PuwerSupply = "";

        public BranchBox()
        {
            this.Size = new Size(110, 180);
        }

        /// <summary>Picture of the box (no art ships: a blank picture of the box size).</summary>
        public Image BranchBox_Image
        {
            get
            {
                if (this.g_Image == null) this.g_Image = new Bitmap(this.Width, this.Height);
                return this.g_Image;
            }
            set { this.g_Image = value; }
        }

        public string Primary_Secondary
        {
            get { return this.gs_Primary_Secondary; }
            set { this.gs_Primary_Secondary = value ?? ""; }
        }

        public string ModelCD
        {
            get { return this.gs_ModelCD; }
            set { this.gs_ModelCD = value ?? ""; }
        }

        /// <summary>Texts of the outdoor-unit input terminals.</summary>
        public string[] OutdoorIn
        {
            get { return this.gs_OutdoorIn; }
            set { this.gs_OutdoorIn = value ?? new string[0]; }
        }

        /// <summary>Texts of the first branch output.</summary>
        public string[] BrnchBxOut1
        {
            get { return this.gs_BrnchBxOut1; }
            set { this.gs_BrnchBxOut1 = value ?? new string[0]; }
        }

        /// <summary>Texts of the second branch output.</summary>
        public string[] BrnchBxOut2
        {
            get { return this.gs_BrnchBxOut2; }
            set { this.gs_BrnchBxOut2 = value ?? new string[0]; }
        }

        /// <summary>Power supply of the box.</summary>
        public string PuwerSupply
        {
            get { return this.gs_PuwerSupply; }
            set { this.gs_PuwerSupply = value ?? ""; }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.CustomTool;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// Port assignment of a 4-port branch box: the port each indoor unit of the box takes. Mode 1
    /// assigns the units just grouped, mode 0 edits a box. OK writes the ports to the boxes.
    /// </summary>
    public class RB_PipingSetting_Form : Form
    {
        protected int gi_Mode;
        protected int gi_Ports;
        protected RBPipeUnit g_Target;
        protected int gi_Nos;
        protected List<NumericUpDown> g_Port = new List<NumericUpDown>();

        public RB_PipingSetting_Form(int pi_Mode, RBPipeUnit po_Target, int pi_Nos) : this(pi_Mode, 4, po_Target, pi_Nos)
        {
        }

        protected RB_PipingSetting_Form(int pi_Mode, int pi_Ports, RBPipeUnit po_Target, int pi_Nos)
        {
            gi_Mode = pi_Mode;
            gi_Ports = Math.Max(1, pi_Ports);
            g_Target = po_Target;
            gi_Nos = pi_Nos;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Branch box ports";
        }

        /// <summary>The indoor units of the system (position i: box i).</summary>
        public IndoorPipeUnit[] IndoorUnits { get; set; }
        /// <summary>The branch boxes of the system.</summary>
        public RBPipeUnit[] RbUnits { get; set; }
        /// <summary>Vacant ports of the system's multi-port boxes.</summary>
        public int VcntPort { get; set; }
        /// <summary>Vacant ports {of this box, of the system}.</summary>
        public int[] VctPorts { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            int li_Fst = (g_Target == null) ? 0 : g_Target.index;
            int y = 10;
            for (int i = li_Fst; i < li_Fst + gi_Nos && IndoorUnits != null && i < IndoorUnits.Length; i++)
            {
                Label lo_Name = new Label();
                lo_Name.Text = IndoorUnits[i].IndoorName;
                lo_Name.Location = new Point(10, y + 3);
                lo_Name.Size = new Size(150, 20);
                NumericUpDown lo_Port = new NumericUpDown();
                lo_Port.Minimum = 1;
                lo_Port.Maximum = gi_Ports;
                lo_Port.Location = new Point(170, y);
                lo_Port.Size = new Size(60, 20);
                lo_Port.Tag = i;
                int li_Nzl = (RbUnits != null && i < RbUnits.Length) ? RbUnits[i].NozzleNo : 0;
                lo_Port.Value = Math.Max(1, Math.Min(gi_Ports, (li_Nzl > 0) ? li_Nzl : i - li_Fst + 1));
                this.Controls.Add(lo_Name);
                this.Controls.Add(lo_Port);
                g_Port.Add(lo_Port);
                y += 26;
            }
            Button lo_OK = new Button();
            lo_OK.Text = "OK";
            lo_OK.Location = new Point(70, y + 8);
            lo_OK.Click += new EventHandler(btn_OK_Click);
            Button lo_Cancel = new Button();
            lo_Cancel.Text = "Cancel";
            lo_Cancel.DialogResult = DialogResult.Cancel;
            lo_Cancel.Location = new Point(155, y + 8);
            this.Controls.Add(lo_OK);
            this.Controls.Add(lo_Cancel);
            this.AcceptButton = lo_OK;
            this.CancelButton = lo_Cancel;
            this.ClientSize = new Size(245, y + 42);
            base.OnLoad(e);
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            if (RbUnits != null)
            {
                foreach (NumericUpDown lo_Port in g_Port)
                {
                    int li_Idx = (int)lo_Port.Tag;
                    if (li_Idx < RbUnits.Length) RbUnits[li_Idx].NozzleNo = (int)lo_Port.Value;
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// Port assignment of a 4-port branch box: the port each indoor unit of the box takes (more
    /// units than ports share them). Mode 1 assigns the units just grouped (OK makes them one box
    /// of the dialog's ports), mode 0 edits the ports of a box. OK is refused, with the reason
    /// shown, while a port is over its capacity or its most units, two units take one port, a
    /// unit does not fit the box, or the system would keep too many vacant ports.
    /// </summary>
    public class RB_PipingSetting_Form : Form
    {
        protected int gi_Mode;
        protected int gi_Ports;
        protected RBPipeUnit g_Target;
        protected int gi_Nos;
        protected List<NumericUpDown> g_Port = new List<NumericUpDown>();
        private CommonModule CM = new CommonModule();
        private Label lbl_Ports;
        private Label lbl_Message;
        private string gs_OutdrType = "";

        public RB_PipingSetting_Form(int pi_Mode, RBPipeUnit po_Target, int pi_Nos) : this(pi_Mode, 4, po_Target, pi_Nos)
        {
        }

        protected RB_PipingSetting_Form(int pi_Mode, int pi_Ports, RBPipeUnit po_Target, int pi_Nos)
        {
            gi_Mode = pi_Mode;
            gi_Ports = Math.Max(1, pi_Ports);
            g_Target = po_Target;
            gi_Nos = pi_Nos;
            this.Name = "RB_PipingSetting_Form";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Font = new Font("Arial", 8.5f);
        }

        /// <summary>The indoor units of the system (position i: box entry i).</summary>
        public IndoorPipeUnit[] IndoorUnits { get; set; }
        /// <summary>The branch box entries of the system's rows; OK writes the ports (mode 1: the box) to them.</summary>
        public RBPipeUnit[] RbUnits { get; set; }
        /// <summary>Vacant ports of the system's other multi-port boxes.</summary>
        public int VcntPort { get; set; }
        /// <summary>Vacant ports {of this box, of all the system's multi-port boxes}.</summary>
        public int[] VctPorts { get; set; }

        /// <summary>First row of the box.</summary>
        private int First
        {
            get { return (g_Target == null) ? 0 : g_Target.index; }
        }

        protected override void OnLoad(EventArgs e)
        {
            gs_OutdrType = Utils._dtRowOutdoor["OutDR_Type"].ToString();
            string ls_Name;
            new DataAccess_Class().Get_RbModel(Utils._Series, gs_OutdrType, gi_Ports, out ls_Name);
            this.Text = STC_GLB.mgo_Dba.Get_Language(2471) + " " + ls_Name;
            int y = 10;
            Add_Label(STC_GLB.mgo_Dba.Get_Language(2472), 10, y, 200, FontStyle.Bold);
            Add_Label(STC_GLB.mgo_Dba.Get_Language(2473), 220, y, 60, FontStyle.Bold);
            y += 22;
            int[] li_Proposed = Propose_Ports();
            for (int k = 0; k < gi_Nos && IndoorUnits != null && First + k < IndoorUnits.Length; k++)
            {
                IndoorPipeUnit lo_Unit = IndoorUnits[First + k];
                Add_Label(lo_Unit.IndoorName + "  " + lo_Unit.Text + "  (" + lo_Unit.INDR_ModelCD + ")", 10, y + 3, 205, FontStyle.Regular);
                NumericUpDown lo_Port = new NumericUpDown();
                lo_Port.Name = "nud_Port" + k;
                lo_Port.Minimum = 1;
                lo_Port.Maximum = gi_Ports;
                lo_Port.Location = new Point(220, y);
                lo_Port.Size = new Size(50, 20);
                lo_Port.Value = li_Proposed[k];
                lo_Port.ValueChanged += new EventHandler(nud_Port_ValueChanged);
                this.Controls.Add(lo_Port);
                g_Port.Add(lo_Port);
                y += 26;
            }
            y += 6;
            lbl_Ports = Add_Label("", 10, y, 330, FontStyle.Regular);
            lbl_Ports.Name = "lbl_Ports";
            lbl_Ports.Height = 15 * (gi_Ports + 1) + 4;
            y = lbl_Ports.Bottom + 4;
            string ls_Note = Port_Note();
            if (ls_Note != "")
            {
                Label lo_Note = Add_Label(ls_Note, 10, y, 330, FontStyle.Regular);
                lo_Note.Height = 30;
                y = lo_Note.Bottom + 2;
            }
            lbl_Message = Add_Label("", 10, y, 330, FontStyle.Regular);
            lbl_Message.Name = "lbl_Message";
            lbl_Message.Height = 30;
            lbl_Message.ForeColor = Color.Red;
            y = lbl_Message.Bottom + 4;

            Button lo_OK = new Button();
            lo_OK.Name = "btn_OK";
            lo_OK.Text = "OK";
            lo_OK.Location = new Point(170, y);
            lo_OK.Click += new EventHandler(btn_OK_Click);
            Button lo_Cancel = new Button();
            lo_Cancel.Name = "btn_Cancel";
            lo_Cancel.Text = "Cancel";
            lo_Cancel.DialogResult = DialogResult.Cancel;
            lo_Cancel.Location = new Point(255, y);
            this.Controls.Add(lo_OK);
            this.Controls.Add(lo_Cancel);
            this.AcceptButton = lo_OK;
            this.CancelButton = lo_Cancel;
            this.ClientSize = new Size(345, y + 34);
            Show_Ports();
            base.OnLoad(e);
        }

        /// <summary>A note on the ports under their list ("" when none).</summary>
        protected virtual string Port_Note()
        {
            return "";
        }

        /// <summary>Ports the indoor unit of row pi_Idx takes on the box.</summary>
        protected int Occupied_Ports(int pi_Idx)
        {
            return CM.Get_Occupacy_Port(gi_Ports, IndoorUnits[pi_Idx].INDR_ModelCD, Utils._dtRowOutdoor["OutDR_Type"].ToString());
        }

        private Label Add_Label(string ps_Text, int pi_X, int pi_Y, int pi_Width, FontStyle pe_Style)
        {
            Label lo_Label = new Label();
            lo_Label.Text = ps_Text;
            lo_Label.Location = new Point(pi_X, pi_Y);
            lo_Label.Size = new Size(pi_Width, 18);
            lo_Label.Font = new Font(this.Font, pe_Style);
            this.Controls.Add(lo_Label);
            return lo_Label;
        }

        /// <summary>
        /// The ports shown first: a box's own ports (mode 0), else the ports in order (on an 8- or
        /// 12-port box up to its last port), each unit taking the ports of its size; more units
        /// than ports go on the port with the least.
        /// </summary>
        private int[] Propose_Ports()
        {
            int[] li_Port = new int[gi_Nos];
            double[] ld_Used = new double[gi_Ports];
            // An 8- or 12-port box is filled up to its last port.
            int li_Need = 0;
            for (int k = 0; k < gi_Nos && IndoorUnits != null && First + k < IndoorUnits.Length; k++) li_Need += Occupied_Ports(First + k);
            int li_Next = (gi_Ports > 4 && li_Need < gi_Ports) ? gi_Ports - li_Need : 0;
            for (int k = 0; k < gi_Nos; k++)
            {
                int i = First + k;
                int li_Nzl = (RbUnits != null && i < RbUnits.Length) ? RbUnits[i].NozzleNo : 0;
                double ld_CD = (IndoorUnits != null && i < IndoorUnits.Length) ? IndoorUnits[i].INDR_ModelCD : 0;
                if (gi_Mode == 0 && li_Nzl >= 1 && li_Nzl <= gi_Ports)
                {
                    li_Port[k] = li_Nzl;
                    continue;
                }
                int li_Occ = CM.Get_Occupacy_Port(gi_Ports, ld_CD, gs_OutdrType);
                if (li_Next + li_Occ <= gi_Ports)
                {
                    li_Port[k] = li_Next + 1;
                    li_Next += li_Occ;
                }
                else
                {
                    int li_Best = 0;
                    for (int p = 1; p < gi_Ports; p++) if (ld_Used[p] < ld_Used[li_Best]) li_Best = p;
                    li_Port[k] = li_Best + 1;
                }
                ld_Used[li_Port[k] - 1] += ld_CD;
            }
            return li_Port;
        }

        private void nud_Port_ValueChanged(object sender, EventArgs e)
        {
            lbl_Message.Text = "";
            Show_Ports();
        }

        /// <summary>Each port with the model codes of its units against the port's limit.</summary>
        private void Show_Ports()
        {
            double ld_Limit = Port_Limit();
            List<string>[] lst = new List<string>[gi_Ports];
            double[] ld_Sum = new double[gi_Ports];
            for (int p = 0; p < gi_Ports; p++) lst[p] = new List<string>();
            for (int k = 0; k < g_Port.Count; k++)
            {
                int p = (int)g_Port[k].Value - 1;
                double ld_CD = IndoorUnits[First + k].INDR_ModelCD;
                int[] li_Occ = CM.Get_Occupacy_Ports(gi_Ports, p, ld_CD, gs_OutdrType);
                for (int q = li_Occ[0]; q <= li_Occ[1]; q++) lst[q].Add(IndoorUnits[First + k].IndoorName);
                ld_Sum[p] += ld_CD;
            }
            List<string> lst_Line = new List<string>();
            string ls_Vacant = "";
            if (VctPorts != null || VcntPort > 0)
            {
                ls_Vacant = string.Format(STC_GLB.mgo_Dba.Get_Language(2474), VcntPort,
                                          new DataAccess_Class().get_Rb_VcntPort_Nos_MaxLimit(gs_OutdrType));
            }
            for (int p = 0; p < gi_Ports; p++)
            {
                if (lst[p].Count == 0) lst_Line.Add(string.Format(STC_GLB.mgo_Dba.Get_Language(2476), p + 1));
                else lst_Line.Add(string.Format(STC_GLB.mgo_Dba.Get_Language(2475), p + 1, string.Join(", ", lst[p]) + " = " + ld_Sum[p], ld_Limit));
            }
            if (ls_Vacant != "") lst_Line.Add(ls_Vacant);
            lbl_Ports.Text = string.Join("\n", lst_Line);
        }

        /// <summary>Capacity limit (summed model codes) of one port of the box.</summary>
        private double Port_Limit()
        {
            double[] ld_Limit = new DataAccess_Class().Get_RBMulti_Limit(Utils._Series, gs_OutdrType, gi_Ports);
            if (ld_Limit[4] > 0) return ld_Limit[4];
            return STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, gs_OutdrType, gi_Ports)[1];
        }

        /// <summary>Why the ports cannot be taken ("" when they can).</summary>
        private string Check_Ports()
        {
            int[] li_Start = new int[gi_Ports];
            int[] li_Cover = new int[gi_Ports];
            bool[] lb_Wide = new bool[gi_Ports];
            double[] ld_Sum = new double[gi_Ports];
            for (int k = 0; k < g_Port.Count; k++)
            {
                int p = (int)g_Port[k].Value - 1;
                double ld_CD = IndoorUnits[First + k].INDR_ModelCD;
                int li_Occ = CM.Get_Occupacy_Port(gi_Ports, ld_CD, gs_OutdrType);
                if (p + li_Occ > gi_Ports) return STC_GLB.mgo_Dba.Get_Language(593);
                li_Start[p]++;
                ld_Sum[p] += ld_CD;
                if (li_Occ > 1) lb_Wide[p] = true;
                for (int q = p; q < p + li_Occ; q++) li_Cover[q]++;
            }
            int li_MaxNos = STC_GLB.mgo_Dba.get_RbMaxIndoor(Utils._Series, gs_OutdrType, gi_Ports);
            double ld_Limit = Port_Limit();
            int li_Vacant = 0;
            for (int p = 0; p < gi_Ports; p++)
            {
                // A unit on several ports has them to itself.
                if ((lb_Wide[p] && li_Start[p] > 1) || (li_Cover[p] > li_Start[p] && li_Cover[p] > 1)) return STC_GLB.mgo_Dba.Get_Language(2480);
                if (li_MaxNos > 0 && li_Start[p] > li_MaxNos) return string.Format(STC_GLB.mgo_Dba.Get_Language(2478), p + 1);
                if (!lb_Wide[p] && ld_Limit > 0 && ld_Sum[p] > ld_Limit) return STC_GLB.mgo_Dba.Get_Language(588);
                if (li_Cover[p] == 0) li_Vacant++;
            }
            int li_VcntLimit = new DataAccess_Class().get_Rb_VcntPort_Nos_MaxLimit(gs_OutdrType);
            if (gi_Ports > 1 && VcntPort + li_Vacant > li_VcntLimit) return STC_GLB.mgo_Dba.Get_Language(594);
            return "";
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // A port typed but not yet taken over counts.
            foreach (NumericUpDown lo_Port in g_Port)
            {
                int li_Typed;
                if (int.TryParse(lo_Port.Text, out li_Typed) && li_Typed >= lo_Port.Minimum && li_Typed <= lo_Port.Maximum && li_Typed != lo_Port.Value) lo_Port.Value = li_Typed;
            }
            string ls_Err = Check_Ports();
            if (ls_Err != "")
            {
                lbl_Message.Text = ls_Err;
                return;
            }
            if (RbUnits != null)
            {
                int[] li_Nozzle = new int[g_Port.Count];
                for (int k = 0; k < g_Port.Count; k++) li_Nozzle[k] = (int)g_Port[k].Value;
                if (gi_Mode == 1)
                {
                    RBPipeUnit.Make_Box(RbUnits, First, g_Port.Count, RBPipeUnit.Multi_Kind(gi_Ports), li_Nozzle);
                }
                else
                {
                    for (int k = 0; k < g_Port.Count && First + k < RbUnits.Length; k++) RbUnits[First + k].NozzleNo = li_Nozzle[k];
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

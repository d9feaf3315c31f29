using System;
using System.Drawing;
using System.Windows.Forms;
using ClsSTC_GLB;

namespace NewVRF.Forms
{
    public delegate void PrefarenceEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Base of the screens: the menu buttons (2 outdoor, 3 piping, 4 wiring), the screen's
    /// panel and the status strip.
    /// </summary>
    public class J_Base_Form : Form
    {
        protected Panel panel1;
        protected Panel panel2;
        protected StatusStrip stsStrip;
        protected Button[] btn_Menu = new Button[5];

        /// <summary>True while the screen holds edits that are not stored yet.</summary>
        protected bool _ModifyFlg = false;
        /// <summary>Menu index of this screen.</summary>
        public int DisplayNo = 0;

        public event PrefarenceEventHandler Prefarence_Changed;

        public J_Base_Form()
        {
            InitializeComponent();
        }

        /// <summary>Message in the status strip; an empty text clears it.</summary>
        public string set_stsMessage
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    STC_GLB.initStsStrp(stsStrip);
                }
                else
                {
                    STC_GLB.StsStrp_NG(stsStrip, value);
                }
            }
        }

        /// <summary>
        /// Colours the menu button of the screen shown; the others are enabled by
        /// Utils._displayStatus.
        /// </summary>
        public void ChangeMenuBtnBackColor(int pi_Index)
        {
            for (int i = 2; i < btn_Menu.Length; i++)
            {
                btn_Menu[i].Enabled = (i == pi_Index || Utils._displayStatus[i] != 0);
                btn_Menu[i].BackColor = (i == pi_Index) ? Color.SteelBlue : SystemColors.Control;
                btn_Menu[i].ForeColor = (i == pi_Index) ? Color.White : SystemColors.ControlText;
            }
        }

        private void InitializeComponent()
        {
            string[] ls_Caption = new string[] { "", "", "Outdoor", "Piping", "Wiring" };
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.stsStrip = new StatusStrip();
            this.SuspendLayout();
            // panel1: menu buttons
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 36;
            this.panel1.Name = "panel1";
            for (int i = 2; i < btn_Menu.Length; i++)
            {
                btn_Menu[i] = new Button();
                btn_Menu[i].Name = "btn_Menu" + i;
                btn_Menu[i].Text = ls_Caption[i];
                btn_Menu[i].Tag = i;
                btn_Menu[i].FlatStyle = FlatStyle.Flat;
                btn_Menu[i].Location = new Point(4 + (i - 2) * 124, 4);
                btn_Menu[i].Size = new Size(120, 28);
                this.panel1.Controls.Add(btn_Menu[i]);
            }
            // panel2: the screen
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Name = "panel2";
            // stsStrip
            this.stsStrip.Name = "stsStrip";
            this.stsStrip.Items.Add(new ToolStripStatusLabel());
            // J_Base_Form
            this.ClientSize = new Size(1016, 713);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.stsStrip);
            this.Name = "J_Base_Form";
            this.Text = "Design Simulator";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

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

        /// <summary>
        /// Captions from the language table: form DisplayNo, the control's kind (enm_Control + 1)
        /// and the number in its name; kinds from 49 on, and the menu buttons, keep their text.
        /// </summary>
        protected void disp_Controls_Caption()
        {
            foreach (Control lo_Ctrl in Utils.GetAllControls(this))
            {
                if (lo_Ctrl.Parent == this.panel1) continue;
                enm_Control le_Kind;
                if (!Enum.TryParse(lo_Ctrl.GetType().Name, out le_Kind) || (int)le_Kind + 1 >= 50) continue;
                string ls_Text = STC_GLB.mgo_Dba.Get_Language(DisplayNo, (int)le_Kind + 1, 2, STC_GLB.Cnvrt_int(0, Utils.getNumeric(lo_Ctrl.Name)));
                if (ls_Text != "") lo_Ctrl.Text = ls_Text;
            }
        }

        #region Screen switching
        /// <summary>True while this screen closes to make way for another one.</summary>
        private bool gb_Switching = false;

        /// <summary>
        /// The screen of a menu index; null for the outdoor screen, the main window, which stays
        /// open while the others are shown.
        /// </summary>
        private static J_Base_Form Make_Screen(int pi_Index)
        {
            switch (pi_Index)
            {
                // screens: piping (3), wiring (4)
                case 3: return new J_Piping_Form();
                case 4: return new J_Wiring_Form();
                default:
                    return null;
            }
        }

        /// <summary>Shows the screen of the menu button in place of this one.</summary>
        private void btn_Menu_Click(object sender, EventArgs e)
        {
            int li_Index = (int)((Button)sender).Tag;
            if (li_Index == this.DisplayNo) return;
            Form lo_Main = Application.OpenForms[0];
            Rectangle lo_Bounds = this.Bounds;
            // This screen stores what it holds before the next one loads it.
            if (this == lo_Main)
            {
                this.Hide();
            }
            else
            {
                this.gb_Switching = true;
                this.Close();
            }
            Form lo_Next = Make_Screen(li_Index);
            if (lo_Next == null) lo_Next = lo_Main;
            lo_Next.Bounds = lo_Bounds;
            lo_Next.Show();
        }

        /// <summary>A screen stores what it holds when it closes.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // screens that store their layout when they close: piping, wiring
            if (this is J_Piping_Form) ((J_Piping_Form)this).FormClosingProsess();
            if (this is J_Wiring_Form) ((J_Wiring_Form)this).FormClosingProsess();
            base.OnFormClosing(e);
        }

        /// <summary>A screen closed by its window button brings the outdoor screen back.</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (!this.gb_Switching && Application.OpenForms.Count > 0 && Application.OpenForms[0] != this) Application.OpenForms[0].Show();
        }
        #endregion

        private void InitializeComponent()
        {
            string[] ls_Caption = new string[] { "", "", "Outdoor", "Piping", "Wiring" };
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.stsStrip = new StatusStrip();
            this.SuspendLayout();
            // panel1: menu buttons, and under them the tool strips of the screens (y 61)
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 90;
            this.panel1.BackColor = Color.FromArgb(45, 62, 80);
            this.panel1.Name = "panel1";
            for (int i = 2; i < btn_Menu.Length; i++)
            {
                btn_Menu[i] = new Button();
                btn_Menu[i].Name = "btn_Menu" + i;
                btn_Menu[i].Text = ls_Caption[i];
                btn_Menu[i].Tag = i;
                btn_Menu[i].FlatStyle = FlatStyle.Flat;
                btn_Menu[i].BackColor = SystemColors.Control;
                btn_Menu[i].Location = new Point(4 + (i - 2) * 124, 4);
                btn_Menu[i].Size = new Size(120, 28);
                btn_Menu[i].Click += new EventHandler(btn_Menu_Click);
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

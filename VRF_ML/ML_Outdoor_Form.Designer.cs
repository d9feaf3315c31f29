using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClsSTC_GLB;
using NewVRF;
using NewVRF.CustomTool;
using NewVRF.Modure;

namespace VRF_ML
{
	/// <summary>
	/// The outdoor screen (menu 2): the systems of the project in a tree, the data of the
	/// selected outdoor or indoor unit, copy and modify of a system, and the capacity simulation
	/// over the checked indoor units.
	/// </summary>
	public partial class ML_Outdoor_Form
	{
		private System.ComponentModel.IContainer components = null;

		private DataAccess_Class DA = new DataAccess_Class();
		private CommonModule CM = new CommonModule();
		private UnitConversion uc = new UnitConversion();

		/// <summary>Kind_Capa of the outdoor model: 0 standard tables, 1 and 2 the units' own tables.</summary>
		private int gi_Outdoor_KindCapa = 0;
		private int gi_SmMLFlag = 0;
		private int gi_V3Flag = 0;
		private int gi_MxIndooNos = DataAccess_Class.ci_MxIndooNos;
		private double[] gd_Act_IndoorTC;
		private double[] gd_Act_IndoorSC;
		private double[] gd_Act_IndoorHC;

		private Macs_TreeView macs_TreeView1;
		private Button btn_New;
		private Button btn_Copy;
		private Button btn_Modify;
		private Button button1;
		private PictureBox pcbx_Unit;
		private PictureBox pcbx_Indoor;
		private Label lbl_Name, lbl_Comment, lbl_Refrigerant, lbl_Type, lbl_Model, lbl_PS, lbl_outrName_model;
		private Label lbl_Comb_act, lbl_Comb_Max, lbl_Capa_C, lbl_Capa_H, lbl_ActCapa_C, lbl_ActCapa_H, lbl_IndrNos, lbl_TC, lbl_HC;
		private Label lbl_OutTmp_C, lbl_OutTmp_H, lbl_InTmp_C, lbl_InTmp_H, lbl_pLength, lbl_pHeight;
		private Label lbl_IndrName, lbl_IndrComment, lbl_IndrType, lbl_IndrModel, lbl_ReqTC, lbl_ActTC, lbl_ReqSC, lbl_ReqHC;

		public ML_Outdoor_Form()
		{
			InitializeComponent();
			this.DisplayNo = 2;
		}

		#region Controls by number
		private Label LalObj(int pi_No)
		{
			return (Label)this.Controls.Find("label" + pi_No, true)[0];
		}

		private CheckBox chkBox(int pi_No)
		{
			return (CheckBox)this.Controls.Find("checkBox" + pi_No, true)[0];
		}

		private Control tblPanel(int pi_No)
		{
			return this.Controls.Find("tableLayoutPanel" + pi_No, true)[0];
		}

		private Label Label_IndrTC(int pi_No)
		{
			return Find_Label("lbl_IndrTC" + pi_No);
		}

		private Label Label_IndrSC(int pi_No)
		{
			return Find_Label("lbl_IndrSC" + pi_No);
		}

		private Label Label_IndrHC(int pi_No)
		{
			return Find_Label("lbl_IndrHC" + pi_No);
		}

		/// <summary>The label of that name, null when there is none.</summary>
		private Label Find_Label(string ps_Name)
		{
			Control[] lc = this.Controls.Find(ps_Name, true);
			return (lc.Length == 0) ? null : (Label)lc[0];
		}
		#endregion

		#region Display
		/// <summary>Clears the outdoor data of a system that has none saved.</summary>
		private void initOutdoorData()
		{
			foreach (Label lbl in new Label[] { lbl_Refrigerant, lbl_Type, lbl_Model, lbl_PS, lbl_outrName_model, lbl_Comb_act, lbl_Comb_Max,
				lbl_Capa_C, lbl_Capa_H, lbl_ActCapa_C, lbl_ActCapa_H, lbl_IndrNos, lbl_TC, lbl_HC, lbl_OutTmp_C, lbl_OutTmp_H,
				lbl_InTmp_C, lbl_InTmp_H, lbl_pLength, lbl_pHeight })
			{
				lbl.Text = "";
			}
			this.pcbx_Unit.BackgroundImage = null;
			STC_GLB.initStsStrp(this.stsStrip);
		}

		/// <summary>True when the outdoor type of the shown system only cools.</summary>
		private bool IsCoolingOnly()
		{
			return this.DA.Get_OutdoorType_CHFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString()) == (int)enm_OutdrType_CHFlag.Cool;
		}

		/// <summary>Heating values (and their captions) are hidden for a cooling-only outdoor unit.</summary>
		private void Control_Visible_Cooling()
		{
			bool lb_Heat = !IsCoolingOnly();
			foreach (Label lbl in new Label[] { lbl_Capa_H, lbl_ActCapa_H, lbl_HC, lbl_OutTmp_H, lbl_InTmp_H })
			{
				lbl.Visible = lb_Heat;
				this.Controls.Find("cap_" + lbl.Name, true)[0].Visible = lb_Heat;
			}
		}

		/// <summary>The heating value of simulation slot pi_Slot (row pi_Slot + 1) is hidden for a cooling-only outdoor unit.</summary>
		private void Control_Visible_SimulationLabel_Cooling(int pi_Slot)
		{
			bool lb_Heat = !IsCoolingOnly();
			Label_IndrHC(101 + pi_Slot).Visible = lb_Heat;
			LalObj(37 + pi_Slot * 3 + ((pi_Slot > 4) ? 2 : 0)).Visible = lb_Heat;
		}

		/// <summary>
		/// Fills the tree with the outdoor systems of the project and their indoor units; the
		/// system shown stays selected.
		/// </summary>
		private void setOutdoor2Treeview()
		{
			string ls_Shown = Utils._dtRowOutdoor["Outdr_Index"].ToString();
			this.macs_TreeView1.AfterSelect -= new TreeViewEventHandler(this.macs_TreeView1_AfterSelect);
			this.macs_TreeView1.Nodes.Clear();
			DataRow[] ldr_Outdoor = Utils._dstOutdoor.Tables[0].Select("", "Outdr_Index");
			for (int i = 0; i < ldr_Outdoor.Length; i++)
			{
				TreeNodeEx tnd = new TreeNodeEx();
				tnd.Text = ldr_Outdoor[i]["Outdr_UName"].ToString() + "  " + ldr_Outdoor[i]["xModelName"].ToString();
				tnd.Tag = ldr_Outdoor[i]["PrtectFlag"].ToString() + ldr_Outdoor[i]["Outdr_Status"].ToString();
				tnd.NodeKey = ldr_Outdoor[i]["Outdr_Index"].ToString();
				this.macs_TreeView1.AddOutdoor(tnd);
				foreach (DataRow ldr in Utils._dstIndoor.Tables[0].Select("Outdr_Index = " + tnd.NodeKey, "CnectOrder"))
				{
					TreeNodeEx tnd_Indr = new TreeNodeEx();
					tnd_Indr.Text = ldr["INDR_UName"].ToString() + "  " + ldr["xModel"].ToString();
					tnd_Indr.Tag = "0" + ldr["Indr_Status"].ToString();
					tnd_Indr.NodeKey = ldr["INDR_Index"].ToString();
					this.macs_TreeView1.AddIndoor(i, tnd_Indr);
				}
			}
			this.macs_TreeView1.AfterSelect += new TreeViewEventHandler(this.macs_TreeView1_AfterSelect);
			for (int i = 0; i < ldr_Outdoor.Length; i++)
			{
				if (ldr_Outdoor[i]["Outdr_Index"].ToString() == ls_Shown) this.macs_TreeView1.OutdoorSelect = i;
			}
		}
		#endregion

		#region Events
		private void ML_Outdoor_Form_Load(object sender, EventArgs e)
		{
			this.disp_special_Label();
			this.setOutdoor2Treeview();
			this.WatchDisplayStatus();
			if (this.macs_TreeView1.Nodes.Count > 0)
			{
				this.macs_TreeView1.OutdoorSelect = 0;
			}
		}

		/// <summary>A selected unit shows its system; an indoor unit also shows its own data.</summary>
		private void macs_TreeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			List<string> lst_Nodes = this.macs_TreeView1.selectedNodes;
			if (lst_Nodes.Count == 0) return;
			this.set_dtRowOutdoorInfo(lst_Nodes[0]);
			this.disp_OutdoorInfo();
			this.disp_SimulationBox();
			if (this.macs_TreeView1.SelectedNodeKind == "I")
			{
				this.disp_IndoorInfo(((TreeNodeEx)e.Node).NodeKey);
			}
		}

		/// <summary>Adds a system: the dialog starts from an empty working row.</summary>
		private void btn_New_Click(object sender, EventArgs e)
		{
			List<bool> lstExpndStatus = this.macs_TreeView1.NodeExpndStatus();
			Utils._dtRowOutdoor = Utils._dstOutdoor.Tables[0].NewRow();
			NewVRF.Forms.J_Outdoor_New_Form outNew_Form = new NewVRF.Forms.J_Outdoor_New_Form(0);
			outNew_Form.StartPosition = FormStartPosition.CenterParent;
			outNew_Form.Owner = this;
			if (outNew_Form.ShowDialog(this) == DialogResult.OK)
			{
				this.setOutdoor2Treeview();
				this.OutdoorReExpand(lstExpndStatus);
				this.WatchDisplayStatus();
			}
			outNew_Form.Dispose();
		}

		private void btn_Copy_Click(object sender, EventArgs e)
		{
			this.CopySelectedSystem();
			this.WatchDisplayStatus();
		}

		private void btn_Modify_Click(object sender, EventArgs e)
		{
			this.ModifyButton();
		}

		/// <summary>Standard outdoor units simulate with the standard tables, the others with the units' own tables.</summary>
		private void button1_Click(object sender, EventArgs e)
		{
			if (this.gi_Outdoor_KindCapa == 0)
			{
				this.SimurationButton();
			}
			else
			{
				this.System_Simuration_56Room(this.gi_Outdoor_KindCapa);
			}
		}
		#endregion

		private Label NewLabel(string ps_Name, Control po_Parent, int pi_X, int pi_Y, int pi_Width)
		{
			Label lbl = new Label();
			lbl.Name = ps_Name;
			lbl.Location = new Point(pi_X, pi_Y);
			lbl.Size = new Size(pi_Width, 18);
			po_Parent.Controls.Add(lbl);
			return lbl;
		}

		/// <summary>A value label with its caption in front.</summary>
		private Label InfoLabel(string ps_Name, string ps_Caption, Control po_Parent, int pi_X, int pi_Y)
		{
			NewLabel("cap_" + ps_Name, po_Parent, pi_X, pi_Y, 130).Text = ps_Caption;
			return NewLabel(ps_Name, po_Parent, pi_X + 130, pi_Y, 140);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			this.panel2.SuspendLayout();

			// Tree with the copy and modify buttons
			Panel pnl_Tree = new Panel();
			pnl_Tree.Dock = DockStyle.Left;
			pnl_Tree.Width = 300;
			FlowLayoutPanel pnl_Btn = new FlowLayoutPanel();
			pnl_Btn.Dock = DockStyle.Top;
			pnl_Btn.Height = 34;
			this.btn_New = new Button();
			this.btn_New.Name = "btn_New";
			this.btn_New.Text = "New";
			this.btn_New.Click += new EventHandler(this.btn_New_Click);
			this.btn_Copy = new Button();
			this.btn_Copy.Name = "btn_Copy";
			this.btn_Copy.Text = "Copy";
			this.btn_Copy.Click += new EventHandler(this.btn_Copy_Click);
			this.btn_Modify = new Button();
			this.btn_Modify.Name = "btn_Modify";
			this.btn_Modify.Text = "Modify";
			this.btn_Modify.Click += new EventHandler(this.btn_Modify_Click);
			pnl_Btn.Controls.Add(this.btn_New);
			pnl_Btn.Controls.Add(this.btn_Copy);
			pnl_Btn.Controls.Add(this.btn_Modify);
			this.macs_TreeView1 = new Macs_TreeView();
			this.macs_TreeView1.Name = "macs_TreeView1";
			this.macs_TreeView1.Dock = DockStyle.Fill;
			this.macs_TreeView1.HideSelection = false;
			this.macs_TreeView1.NodeSelectEvent = true;
			this.macs_TreeView1.AfterSelect += new TreeViewEventHandler(this.macs_TreeView1_AfterSelect);
			pnl_Tree.Controls.Add(this.macs_TreeView1);
			pnl_Tree.Controls.Add(pnl_Btn);

			// Outdoor and indoor data
			Panel pnl_Info = new Panel();
			pnl_Info.Dock = DockStyle.Fill;
			pnl_Info.AutoScroll = true;
			this.lbl_outrName_model = NewLabel("lbl_outrName_model", pnl_Info, 8, 4, 400);
			this.lbl_outrName_model.Font = new Font(this.Font, FontStyle.Bold);
			this.lbl_Name = InfoLabel("lbl_Name", "Name", pnl_Info, 8, 26);
			this.lbl_Comment = InfoLabel("lbl_Comment", "Comment", pnl_Info, 8, 46);
			this.lbl_Refrigerant = InfoLabel("lbl_Refrigerant", "Refrigerant", pnl_Info, 8, 66);
			this.lbl_Type = InfoLabel("lbl_Type", "Type", pnl_Info, 8, 86);
			this.lbl_Model = InfoLabel("lbl_Model", "Model", pnl_Info, 8, 106);
			this.lbl_PS = InfoLabel("lbl_PS", "Power supply", pnl_Info, 8, 126);
			this.lbl_IndrNos = InfoLabel("lbl_IndrNos", "Indoor units", pnl_Info, 8, 146);
			this.lbl_Comb_act = InfoLabel("lbl_Comb_act", "Combination", pnl_Info, 8, 166);
			this.lbl_Comb_Max = InfoLabel("lbl_Comb_Max", "Combination max.", pnl_Info, 8, 186);
			this.lbl_pLength = InfoLabel("lbl_pLength", "Pipe length", pnl_Info, 8, 206);
			this.lbl_pHeight = InfoLabel("lbl_pHeight", "Height difference", pnl_Info, 8, 226);
			this.lbl_Capa_C = InfoLabel("lbl_Capa_C", "Rated cooling", pnl_Info, 320, 26);
			this.lbl_Capa_H = InfoLabel("lbl_Capa_H", "Rated heating", pnl_Info, 320, 46);
			this.lbl_ActCapa_C = InfoLabel("lbl_ActCapa_C", "Actual cooling", pnl_Info, 320, 66);
			this.lbl_ActCapa_H = InfoLabel("lbl_ActCapa_H", "Actual heating", pnl_Info, 320, 86);
			this.lbl_TC = InfoLabel("lbl_TC", "Indoor cooling", pnl_Info, 320, 106);
			this.lbl_HC = InfoLabel("lbl_HC", "Indoor heating", pnl_Info, 320, 126);
			this.lbl_OutTmp_C = InfoLabel("lbl_OutTmp_C", "Outdoor temp. cooling", pnl_Info, 320, 146);
			this.lbl_OutTmp_H = InfoLabel("lbl_OutTmp_H", "Outdoor temp. heating", pnl_Info, 320, 166);
			this.lbl_InTmp_C = InfoLabel("lbl_InTmp_C", "Indoor temp. cooling", pnl_Info, 320, 186);
			this.lbl_InTmp_H = InfoLabel("lbl_InTmp_H", "Indoor temp. heating", pnl_Info, 320, 206);
			this.pcbx_Unit = new PictureBox();
			this.pcbx_Unit.Name = "pcbx_Unit";
			this.pcbx_Unit.Location = new Point(600, 26);
			this.pcbx_Unit.Size = new Size(100, 100);
			this.pcbx_Unit.BorderStyle = BorderStyle.FixedSingle;
			pnl_Info.Controls.Add(this.pcbx_Unit);
			this.pcbx_Indoor = new PictureBox();
			this.pcbx_Indoor.Name = "pcbx_Indoor";
			this.pcbx_Indoor.Location = new Point(8, 254);
			this.pcbx_Indoor.Size = new Size(16, 16);
			pnl_Info.Controls.Add(this.pcbx_Indoor);
			this.lbl_IndrName = InfoLabel("lbl_IndrName", "Indoor unit", pnl_Info, 28, 254);
			this.lbl_IndrComment = InfoLabel("lbl_IndrComment", "Comment", pnl_Info, 28, 274);
			this.lbl_IndrType = InfoLabel("lbl_IndrType", "Type", pnl_Info, 28, 294);
			this.lbl_IndrModel = InfoLabel("lbl_IndrModel", "Model", pnl_Info, 28, 314);
			this.lbl_ReqTC = InfoLabel("lbl_ReqTC", "Capacity", pnl_Info, 340, 254);
			this.lbl_ActTC = InfoLabel("lbl_ActTC", "Air flow", pnl_Info, 340, 274);
			this.lbl_ReqSC = InfoLabel("lbl_ReqSC", "Sound", pnl_Info, 340, 294);
			this.lbl_ReqHC = InfoLabel("lbl_ReqHC", "Power", pnl_Info, 340, 314);

			// Simulation: header, one row per indoor slot, button
			NewLabel("label27", pnl_Info, 8, 346, 300).Font = new Font(this.Font, FontStyle.Bold);
			NewLabel("label30", pnl_Info, 8, 368, 200);
			NewLabel("label31", pnl_Info, 214, 368, 140);
			NewLabel("label32", pnl_Info, 364, 368, 140);
			NewLabel("label33", pnl_Info, 514, 368, 140);
			for (int i = 0; i < gi_MxIndooNos; i++)
			{
				int li_Off = (i > 4) ? 2 : 0;
				TableLayoutPanel tbl = new TableLayoutPanel();
				tbl.Name = "tableLayoutPanel" + (i + 1);
				tbl.Location = new Point(8, 390 + i * 24);
				tbl.Size = new Size(660, 22);
				tbl.ColumnCount = 7;
				tbl.RowCount = 1;
				tbl.Visible = false;
				CheckBox chk = new CheckBox();
				chk.Name = "checkBox" + (i + 1);
				chk.Size = new Size(200, 20);
				tbl.Controls.Add(chk, 0, 0);
				string[] ls_Names = new string[] { "label" + (35 + i * 3 + li_Off), "lbl_IndrTC" + (101 + i), "label" + (36 + i * 3 + li_Off),
					"lbl_IndrSC" + (101 + i), "label" + (37 + i * 3 + li_Off), "lbl_IndrHC" + (101 + i) };
				for (int j = 0; j < ls_Names.Length; j++)
				{
					Label lbl = new Label();
					lbl.Name = ls_Names[j];
					lbl.Size = new Size((j % 2 == 0) ? 60 : 70, 18);
					tbl.Controls.Add(lbl, j + 1, 0);
				}
				pnl_Info.Controls.Add(tbl);
			}
			NewLabel("label50", pnl_Info, 8, 394 + gi_MxIndooNos * 24, 600);
			NewLabel("label51", pnl_Info, 8, 414 + gi_MxIndooNos * 24, 600);
			this.button1 = new Button();
			this.button1.Name = "button1";
			this.button1.Location = new Point(560, 342);
			this.button1.Size = new Size(108, 24);
			this.button1.Click += new EventHandler(this.button1_Click);
			pnl_Info.Controls.Add(this.button1);

			this.panel2.Controls.Add(pnl_Info);
			this.panel2.Controls.Add(pnl_Tree);
			// ML_Outdoor_Form
			this.Name = "ML_Outdoor_Form";
			this.Text = "Design Simulator - Outdoor";
			this.Load += new EventHandler(this.ML_Outdoor_Form_Load);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

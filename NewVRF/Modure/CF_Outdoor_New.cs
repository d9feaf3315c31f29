using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ClsSTC_GLB;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    /// <summary>
    /// Display helpers of the outdoor system dialog. It works on the dialog's own controls and
    /// work table, which the dialog hands it.
    /// </summary>
    public class CF_Outdoor_New
    {
        public int Mode;
        public Macs_TreeView macs_TreeView;
        public Macs_ListView macs_ListView;
        public DataTable Dtbl_Indoor;
        public ComboBox CombPct;
        public ComboBox CombType;
        public ComboBox CombModel;
        public NmTextBox NmTextBox3;
        public NmTextBox NmTextBox4;
        public RadioButton RadioButton1;
        public RadioButton RadioButton2;
        public RadioButton RadioButton3;
        public CheckBox CheckBox1;

        private bool gb_Making_combPct = false;

        /// <summary>True while the percent combo is being filled.</summary>
        public bool Making_combPct
        {
            get { return gb_Making_combPct; }
        }

        /// <summary>The outdoor node shows the name, model and connection percentage of the working row.</summary>
        public void reDispOutdoor()
        {
            if (macs_TreeView.Nodes.Count == 0) return;
            string ls_Name = Utils._dtRowOutdoor["Outdr_UName"].ToString() + "  " + Utils._dtRowOutdoor["xModelName"].ToString();
            macs_TreeView.Nodes[0].Text = ls_Name.PadRight(30, ' ') + Utils._dtRowOutdoor["ActConnect"].ToString() + "%";
        }

        /// <summary>The indoor nodes show the name and model of the work table's rows.</summary>
        public void reDispIndoor()
        {
            if (macs_TreeView.Nodes.Count == 0) return;
            foreach (TreeNode lo_Node in macs_TreeView.Nodes[0].Nodes)
            {
                DataRow ldr = Dtbl_Indoor.Rows.Find(new object[] { ((TreeNodeEx)lo_Node).NodeKey, Utils._Series });
                if (ldr != null) lo_Node.Text = ldr["INDR_UName"].ToString() + "  " + ldr["xModel"].ToString();
            }
        }

        /// <summary>False while no type is chosen, or no model when the model is chosen by hand.</summary>
        public bool check_Type_Model_empty()
        {
            if (CombType.SelectedIndex < 0) return false;
            if (CheckBox1.Checked && CombModel.SelectedIndex < 0) return false;
            return true;
        }

        /// <summary>Position of the key in the node list (-1 when missing).</summary>
        public int GetIndrNodeIndex(List<string> ps_Nodes, string ps_Key)
        {
            return ps_Nodes.IndexOf(ps_Key);
        }

        /// <summary>List item of an indoor unit: name and model, keyed by its index.</summary>
        public ListViewItemEx make_ListViewItemContents(DataRow pdr_Indoor)
        {
            ListViewItemEx lvx = new ListViewItemEx();
            lvx.Text = pdr_Indoor["INDR_UName"].ToString() + "  " + pdr_Indoor["xModel"].ToString();
            lvx.ItemKey = pdr_Indoor["INDR_Index"].ToString();
            return lvx;
        }

        /// <summary>"" when the height difference is within the pipe length, else the message.</summary>
        public string Check_ActualPipe_VerticalInterval()
        {
            UnitConversion lo_uc = new UnitConversion();
            if (NmTextBox3.Text.Trim() == "" || NmTextBox4.Text.Trim() == "") return "";
            if (lo_uc.CnvertStdLemgth(NmTextBox4.Text) > lo_uc.CnvertStdLemgth(NmTextBox3.Text))
            {
                return STC_GLB.mgo_Dba.Get_Language(131);
            }
            return "";
        }

        /// <summary>
        /// After a change of type: the percent combo offers the connection range of the type
        /// (50 to 150 % where the type gives none), keeping the chosen value when it is offered.
        /// </summary>
        public void change_outrType()
        {
            gb_Making_combPct = true;
            object lo_Value = CombPct.SelectedValue;
            int li_From = 50, li_To = 150;
            DataTable ldt = STC_GLB.mgo_Dba.Get_Default_Outdoor_Type(Utils._Series, STC_GLB.Cnvrt_int(0, CombType.SelectedValue == null ? "" : CombType.SelectedValue.ToString()));
            if (ldt.Rows.Count > 0 && ldt.Columns.Contains("Connect_To"))
            {
                li_From = STC_GLB.Cnvrt_int(li_From, ldt.Rows[0]["Connect_From"].ToString());
                li_To = STC_GLB.Cnvrt_int(li_To, ldt.Rows[0]["Connect_To"].ToString());
            }
            DataTable ldt_Pct = new DataTable();
            ldt_Pct.Columns.Add("ValueMember", typeof(int));
            ldt_Pct.Columns.Add("DisplayMember", typeof(string));
            for (int i = li_From; i <= li_To; i += 10)
            {
                ldt_Pct.Rows.Add(i, i.ToString() + "%");
            }
            STC_GLB.mgo_Dba.ConbBoxData(CombPct, ldt_Pct);
            if (lo_Value != null) CombPct.SelectedValue = lo_Value;
            if (CombPct.SelectedIndex < 0) set_default_percent();
            gb_Making_combPct = false;
        }

        /// <summary>A new system starts at 100 %.</summary>
        public void set_default_percent()
        {
            CombPct.SelectedValue = 100;
        }
    }
}

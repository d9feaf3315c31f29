/*
 * Shows the option counts of one outdoor system in an editable grid and writes them back to the
 * database. The grid has one of two layouts, chosen by the flag: one row per indoor unit and
 * option kind, or one row per user option kind of the current series. Each row's Nos is read from
 * D_IndoorOption or D_UserOption, and is 0 when no record exists. The constructor builds the
 * table, hooks the binding handler and only then binds the grid. OK deletes each row's record and
 * inserts it again only when Nos is above 0.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClsSTC_GLB;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// Options of an outdoor system in a grid: the options of its indoor units (one row per unit
    /// and option kind), or its user options (one row per kind of the series). OK stores the
    /// numbers and closes with DialogResult.OK.
    /// </summary>
    public class Options_Form : Form
    {
        private readonly string gs_Outdr_Index;
        private readonly bool gb_UserOption;
        /// <summary>
        /// The table bound to the grid and also the source that OK reads, so edits reach the
        /// database only through its rows.
        /// </summary>
        private DataTable gdt_Option;
        private DataGridView dg_Option;
        private Button btn_OK;
        private Button btn_Cancel;

        public Options_Form(string ps_Outdr_Index) : this(ps_Outdr_Index, false)
        {
        }

        /// <summary>pb_UserOption: the system's user options instead of its indoor units' options.</summary>
        public Options_Form(string ps_Outdr_Index, bool pb_UserOption)
        {
            gs_Outdr_Index = ps_Outdr_Index;
            // Must be set before InitializeComponent, which uses it to pick the title text.
            gb_UserOption = pb_UserOption;
            InitializeComponent();
            gdt_Option = gb_UserOption ? Make_UserOptionTable() : Make_IndoorOptionTable();
            // Hooked before DataSource is set so that it also runs for the first binding, when the
            // columns are generated.
            dg_Option.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dg_Option_DataBindingComplete);
            dg_Option.DataSource = gdt_Option;
        }

        /// <summary>Once the grid has its columns: only Nos takes input, the keys are hidden.</summary>
        private void dg_Option_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewColumn lo_Col in dg_Option.Columns)
            {
                // In the user option table there are no key columns, so only Option is made
                // read-only and nothing is hidden.
                lo_Col.ReadOnly = lo_Col.Name != "Nos";
                // The key columns stay in the table because OK reads them to address the records.
                lo_Col.Visible = lo_Col.Name != "INDR_Index" && lo_Col.Name != "Optn_Kind";
            }
        }

        /// <summary>One row per indoor unit of the system and option kind, with its stored number.</summary>
        private DataTable Make_IndoorOptionTable()
        {
            DataTable ldt = new DataTable();
            ldt.Columns.Add("INDR_Index", typeof(int));
            ldt.Columns.Add("Optn_Kind", typeof(int));
            ldt.Columns.Add("Indoor", typeof(string));
            ldt.Columns.Add("Option", typeof(string));
            ldt.Columns.Add("Nos", typeof(int));
            CommonModule lo_CM = new CommonModule();
            // The option kinds are read once, outside the unit loop, and every unit gets a row for
            // each kind.
            DataTable ldt_Kind = STC_GLB.mgo_Dba.Select("SELECT Optn_Kind, OptnName_F FROM M_IndoorOptionKind ORDER BY Optn_Kind");
            foreach (DataRowView ldr_Indr in lo_CM.MakeDtView_Indoor(gs_Outdr_Index))
            {
                int li_Indr = STC_GLB.Cnvrt_int(0, ldr_Indr["INDR_Index"].ToString());
                foreach (DataRow ldr_Kind in ldt_Kind.Rows)
                {
                    int li_Kind = STC_GLB.Cnvrt_int(0, ldr_Kind["Optn_Kind"].ToString());
                    // One query runs per unit and kind; for example 3 units and 4 kinds give 12
                    // queries and 12 rows.
                    DataTable ldt_Nos = STC_GLB.mgo_Dba.Select("SELECT Nos FROM D_IndoorOption WHERE Series = @p0 AND INDR_Index = @p1 AND Optn_Kind = @p2",
                                                               Utils._Series, li_Indr, li_Kind);
                    int li_Nos = (ldt_Nos.Rows.Count == 0) ? 0 : STC_GLB.Cnvrt_int(0, ldt_Nos.Rows[0][0].ToString());
                    ldt.Rows.Add(li_Indr, li_Kind, ldr_Indr["INDR_UName"].ToString(), ldr_Kind["OptnName_F"].ToString(), li_Nos);
                }
            }
            return ldt;
        }

        /// <summary>One row per user option kind of the series on sale, with the system's number.</summary>
        private DataTable Make_UserOptionTable()
        {
            DataTable ldt = new DataTable();
            ldt.Columns.Add("Option", typeof(string));
            ldt.Columns.Add("Nos", typeof(int));
            // Only kinds with Sales_End = 0 are listed, so records for other kinds are neither
            // shown nor rewritten by OK.
            foreach (DataRow ldr in STC_GLB.mgo_Dba.Select("SELECT Optn_Kind FROM M_UserOption WHERE Series = @p0 AND Sales_End = 0", Utils._Series).Rows)
            {
                DataTable ldt_Nos = STC_GLB.mgo_Dba.Select("SELECT Nos FROM D_UserOption WHERE Series = @p0 AND Outdr_Index = @p1 AND Optn_Kind = @p2",
                                                           Utils._Series, gs_Outdr_Index, ldr["Optn_Kind"].ToString());
                // The Option column holds the kind code as text, and OK uses it as the Optn_Kind
                // key.
                ldt.Rows.Add(ldr["Optn_Kind"].ToString(), (ldt_Nos.Rows.Count == 0) ? 0 : STC_GLB.Cnvrt_int(0, ldt_Nos.Rows[0][0].ToString()));
            }
            return ldt;
        }

        /// <summary>Stores the numbers (rows of 0 are removed) and closes with OK.</summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited, so its typed value is in the table before the
            // rows are read.
            dg_Option.EndEdit();
            foreach (DataRow ldr in gdt_Option.Rows)
            {
                int li_Nos = STC_GLB.Cnvrt_int(0, ldr["Nos"].ToString());
                if (gb_UserOption)
                {
                    // A delete followed by an optional insert keeps at most one record per key; a
                    // Nos of 0 leaves none, which reads back as 0.
                    STC_GLB.mgo_Dba.Execute("DELETE FROM D_UserOption WHERE Series = @p0 AND Outdr_Index = @p1 AND Optn_Kind = @p2",
                                            Utils._Series, gs_Outdr_Index, ldr["Option"].ToString());
                    if (li_Nos > 0)
                        STC_GLB.mgo_Dba.Execute("INSERT INTO D_UserOption (Outdr_Index, Series, Optn_Kind, Nos) VALUES (@p0, @p1, @p2, @p3)",
                                                gs_Outdr_Index, Utils._Series, ldr["Option"].ToString(), li_Nos);
                }
                else
                {
                    // The hidden key cells are passed as parameters unchanged.
                    STC_GLB.mgo_Dba.Execute("DELETE FROM D_IndoorOption WHERE Series = @p0 AND INDR_Index = @p1 AND Optn_Kind = @p2",
                                            Utils._Series, ldr["INDR_Index"], ldr["Optn_Kind"]);
                    if (li_Nos > 0)
                        STC_GLB.mgo_Dba.Execute("INSERT INTO D_IndoorOption (INDR_Index, Series, Optn_Kind, Nos) VALUES (@p0, @p1, @p2, @p3)",
                                                ldr["INDR_Index"], Utils._Series, ldr["Optn_Kind"], li_Nos);
                }
            }
            // Set before Close so that ShowDialog returns OK; Cancel closes with its own
            // DialogResult and writes nothing.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.dg_Option = new DataGridView();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.SuspendLayout();
            // dg_Option
            this.dg_Option.AllowUserToAddRows = false;
            this.dg_Option.AllowUserToDeleteRows = false;
            this.dg_Option.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dg_Option.Location = new Point(8, 8);
            this.dg_Option.Name = "dg_Option";
            this.dg_Option.RowHeadersVisible = false;
            this.dg_Option.Size = new Size(424, 260);
            // btn_OK
            this.btn_OK.Location = new Point(256, 276);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(84, 26);
            this.btn_OK.Text = STC_GLB.mgo_Dba.Get_Language(2623);
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // btn_Cancel
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new Point(348, 276);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(84, 26);
            this.btn_Cancel.Text = STC_GLB.mgo_Dba.Get_Language(2624);
            // Options_Form
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new Size(440, 310);
            this.Controls.Add(this.dg_Option);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Options_Form";
            this.Text = STC_GLB.mgo_Dba.Get_Language(gb_UserOption ? 2622 : 2621);
            this.ResumeLayout(false);
        }
    }
}

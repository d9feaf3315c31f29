/*
 * Tests the outdoor screen and its dialogs end to end against the test database, which is reopened
 * for every test. Each test shows a fresh form, acts on its tree, check boxes and buttons, then
 * checks labels, the status strip, the shared tables in Utils and row counts in the database.
 * Dialogs are modal, so a test arms a timer before clicking the button that opens one, and the
 * timer's callback fills in and closes the dialog. The "db" collection keeps these tests from
 * running in parallel with the other tests that share the same database and the static Utils
 * state.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ClsSTC_GLB;
using NewVRF;
using NewVRF.CustomTool;
using NewVRF.Forms;
using VRF_ML;
using Xunit;

namespace DesignSimulator.Tests
{
    /// <summary>The outdoor screen as the start runs it, and the outdoor system dialog it opens.</summary>
    [Collection("db")]
    public class ML_Outdoor_FormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own form.
        /// </summary>
        private readonly ML_Outdoor_Form go_Form;

        public ML_Outdoor_FormTests()
        {
            // The database is opened before the form is built, because the first assertions read
            // labels filled as soon as the form is shown.
            TestDb.Open();
            go_Form = new ML_Outdoor_Form();
            go_Form.Show();
            // Lets Load and other pending messages run, so the labels are filled before any
            // assertion reads them.
            Application.DoEvents();
        }

        public void Dispose()
        {
            go_Form.Dispose();
        }

        private static T Ctrl<T>(Control po_Form, string ps_Name) where T : Control
        {
            // Searches nested containers too. A missing name fails at [0] and a wrong type fails
            // at the cast, so a renamed control stops the test.
            return (T)po_Form.Controls.Find(ps_Name, true)[0];
        }

        private string Text(string ps_Name)
        {
            return Ctrl<Control>(go_Form, ps_Name).Text;
        }

        private Macs_TreeView Tree
        {
            // The tree is looked up again on every access, never cached.
            get { return Ctrl<Macs_TreeView>(go_Form, "macs_TreeView1"); }
        }

        /// <summary>Runs pa_Act on the dialog of type T as soon as the screen has opened it.</summary>
        private static void WhenDialogOpens<T>(Action<T> pa_Act) where T : Form
        {
            // This is the Windows Forms timer, so its ticks run on the UI thread while
            // ShowDialog's modal loop pumps messages. That is why it must be armed before
            // PerformClick, which does not return until the dialog closes.
            Timer lo_Timer = new Timer();
            lo_Timer.Interval = 100;
            // Captured by the closure, so the count carries over from one tick to the next.
            int li_Seen = 0;
            lo_Timer.Tick += (s, e) =>
            {
                foreach (Form lo_Form in Application.OpenForms)
                {
                    // Acts on the second look, once the modal loop runs.
                    if (lo_Form is T && lo_Form.Visible && ++li_Seen == 2)
                    {
                        // The timer stops before pa_Act runs, so ticks during the callback's own
                        // clicks cannot act on the dialog a second time.
                        lo_Timer.Stop();
                        pa_Act((T)lo_Form);
                        return;
                    }
                }
            };
            lo_Timer.Start();
        }

        private static int Count(string ps_Sql)
        {
            // Reads the first cell of the first row, as the COUNT(*) queries return it.
            return STC_GLB.Cnvrt_int(0, STC_GLB.mgo_Dba.Select(ps_Sql).Rows[0][0].ToString());
        }

        [Fact]
        public void Selected_outdoor_and_indoor_units_show_their_data()
        {
            Assert.Equal("MO-50", Text("lbl_Model"));
            Assert.Equal("88%", Text("lbl_Comb_act"));
            Assert.Equal("2", Text("lbl_IndrNos"));
            Assert.Equal("20.0m", Text("lbl_pLength"));

            // Tree nodes are zero-based while Outdr_Index starts at 1: node 4 holds the system
            // with index 5 in the copy and new-system tests. Selecting an indoor node fills in
            // both its outdoor and indoor labels.
            Tree.SelectedNode = Tree.Nodes[1].Nodes[1];

            Assert.Equal("MO-68", Text("lbl_Model"));
            Assert.Equal("Room 202", Text("lbl_IndrName"));
            Assert.Equal("Ducted", Text("lbl_IndrType"));
            Assert.Equal("25 - 35 dB(A)", Text("lbl_ReqSC"));
        }

        [Fact]
        public void A_system_in_error_shows_its_message()
        {
            // This changes only the in-memory row of system 2 (node 1). The database stays as it
            // was.
            Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { 2, "ML" })["Outdr_Status"] = 3;

            Tree.OutdoorSelect = 1;

            // Status 3 set above is expected to produce this message in the first item of the
            // strip.
            Assert.Equal("The height difference exceeds the normal range.", Ctrl<StatusStrip>(go_Form, "stsStrip").Items[0].Text);
        }

        [Fact]
        public void Copy_twice_adds_two_systems_to_the_tree_and_the_database()
        {
            // Asks for two copies.
            WhenDialogOpens<Input_Numeric_Form>(d =>
            {
                Ctrl<NumericUpDown>(d, "nud_Times").Value = 2;
                Ctrl<Button>(d, "btn_OK").PerformClick();
            });
            Ctrl<Button>(go_Form, "btn_Copy").PerformClick();

            // Four systems to start with, plus two copies, gives 6. The first copy gets
            // Outdr_Index 5 and carries 2 indoor units and 4 pipe rows.
            Assert.Equal(6, Tree.Nodes.Count);
            Assert.Equal(2, Tree.Nodes[4].Nodes.Count);
            Assert.Equal(6, Count("SELECT COUNT(*) FROM D_Outdoor"));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM D_Indoor WHERE Outdr_Index = 5"));
            Assert.Equal(4, Count("SELECT COUNT(*) FROM D_IndoorPipe WHERE Outdr_Index = 5"));
        }

        [Fact]
        public void Simulation_splits_the_outdoor_capacity_over_the_checked_units()
        {
            // Only checked units are simulated. button1 starts the run.
            Ctrl<CheckBox>(go_Form, "checkBox1").Checked = true;
            Ctrl<CheckBox>(go_Form, "checkBox2").Checked = true;
            Ctrl<Button>(go_Form, "button1").PerformClick();

            // 5.0 kW shared 2.5 : 2.5, times the pipe coefficient (15 m: 1.0, 18 m: 0.97)
            Assert.Equal("2.5", Text("lbl_IndrTC101"));
            // 2.5 × 0.97 = 2.425, shown rounded to "2.4".
            Assert.Equal("2.4", Text("lbl_IndrTC102"));
            Assert.Equal("1.9", Text("lbl_IndrSC101"));
            Assert.Equal("2.8", Text("lbl_IndrHC101"));

            Ctrl<CheckBox>(go_Form, "checkBox2").Checked = false;
            // After unit 102 is unchecked, it shows "--" and unit 101 keeps its value.
            Ctrl<Button>(go_Form, "button1").PerformClick();

            Assert.Equal("2.5", Text("lbl_IndrTC101"));
            Assert.Equal("--", Text("lbl_IndrTC102"));
        }

        [Fact]
        public void Units_with_own_tables_are_split_again_when_they_exceed_the_outdoor_unit()
        {
            // Node 2 is the third system, whose units use their own tables.
            Tree.OutdoorSelect = 2;
            for (int i = 1; i <= 3; i++) Ctrl<CheckBox>(go_Form, "checkBox" + i).Checked = true;
            Ctrl<Button>(go_Form, "button1").PerformClick();

            // own capacities 2.3 + 2.9 + 3.7 x 0.95 exceed 8.0 kW: shared 2.1 : 2.6 : 3.3 of 8.0
            Assert.Equal(new[] { "2.0", "2.5", "3.1" }, new[] { Text("lbl_IndrTC101"), Text("lbl_IndrTC102"), Text("lbl_IndrTC103") });
            Assert.Equal(new[] { "2.4", "2.9", "3.4" }, new[] { Text("lbl_IndrHC101"), Text("lbl_IndrHC102"), Text("lbl_IndrHC103") });
        }

        [Theory]
        [InlineData(1)]     // standard tables
        [InlineData(2)]     // the units' own tables
        public void Simulation_of_a_system_without_indoor_units_shows_nothing(int pi_Outdr)
        {
            Tree.OutdoorSelect = pi_Outdr;
            // Only the tree nodes are cleared, not the table rows.
            Tree.Nodes[pi_Outdr].Nodes.Clear();                 // its indoor units moved away
            string ls_Before = Text("lbl_IndrTC101");

            // The run must leave the label as it was. A system with no indoor units neither throws
            // nor writes new values.
            Ctrl<Button>(go_Form, "button1").PerformClick();

            Assert.Equal(ls_Before, Text("lbl_IndrTC101"));
        }

        /// <summary>Drops the free units of the dialog's list onto its tree, as a drag does.</summary>
        private static void DropFreeUnits(J_Outdoor_New_Form po_Dialog, int pi_Count)
        {
            Macs_ListView lo_List = Ctrl<Macs_ListView>(po_Dialog, "macs_ListView1");
            ListViewItemEx[] lo_Items = new ListViewItemEx[pi_Count];
            for (int i = 0; i < pi_Count; i++) lo_Items[i] = (ListViewItemEx)lo_List.Items[i];
            // Packs the first pi_Count list items under the array type's full name, in the shape
            // the tree's drop handler reads.
            DragEventArgs lo_Drop = new DragEventArgs(new DataObject(typeof(ListViewItemEx[]).FullName, lo_Items), 0, 0, 0,
                                                      DragDropEffects.Move, DragDropEffects.Move);
            // OnDragDrop is not public, so it is called through reflection rather than by a real
            // mouse drag.
            typeof(Macs_TreeView).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Ctrl<Macs_TreeView>(po_Dialog, "macs_TreeView1"), new object[] { lo_Drop });
        }

        [Fact]
        public void New_system_of_two_free_units_is_saved_with_its_capacities()
        {
            WhenDialogOpens<J_Outdoor_New_Form>(d =>
            {
                Ctrl<NmTextBox>(d, "nmTextBox3").Text = "10";
                Ctrl<NmTextBox>(d, "nmTextBox4").Text = "2";
                DropFreeUnits(d, 2);
                // button2 accepts the dialog. The asserts below expect the new system to be saved.
                Ctrl<Button>(d, "button2").PerformClick();
            });
            Ctrl<Button>(go_Form, "btn_New").PerformClick();

            // One system added to the four gives 5 nodes. The new one has Outdr_Index 5 at node 4.
            Assert.Equal(5, Tree.Nodes.Count);
            Assert.Equal(2, Tree.Nodes[4].Nodes.Count);
            DataRow ldr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { 5, "ML" });
            Assert.Equal("101", ldr["Outdr_Model"].ToString());   // 22 + 28 on the MO-50: 100 %
            Assert.NotEqual("", ldr["xActCapa_C"].ToString());
        }

        [Fact]
        public void Modify_takes_a_dropped_unit_recalculates_and_saves_the_system()
        {
            // Read inside the callback, because the dialog has closed by the time the click
            // returns.
            string ls_Model = "";
            WhenDialogOpens<J_Outdoor_New_Form>(d =>
            {
                DropFreeUnits(d, 1);
                ls_Model = Ctrl<Label>(d, "lbl_Model").Text;
                Ctrl<Button>(d, "button2").PerformClick();
            });
            Ctrl<Button>(go_Form, "btn_Modify").PerformClick();

            Assert.Equal("MO-68", ls_Model);   // 22 + 22 + 22 is too much for the MO-50 at 120 %
            DataRow ldr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { 8, "ML" });
            // Indoor unit 8 was free. It now belongs to system 1 as its third connection, and the
            // system's model is saved as 102.
            Assert.Equal("1", ldr["Outdr_Index"].ToString());
            Assert.Equal("3", ldr["CnectOrder"].ToString());
            Assert.Equal("102", Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { 1, "ML" })["Outdr_Model"].ToString());
            Assert.Equal(3, Tree.Nodes[0].Nodes.Count);
        }

        [Fact]
        public void Empty_name_and_text_temperature_are_refused_and_cancel_changes_nothing()
        {
            string[] ls_Message = new string[2];
            WhenDialogOpens<J_Outdoor_New_Form>(d =>
            {
                DropFreeUnits(d, 2);
                // A name of only whitespace is refused, just like an empty one.
                Ctrl<TextBox>(d, "txt_Name").Text = " ";
                Ctrl<Button>(d, "button2").PerformClick();
                // The dialog's refusals appear in the main form's status strip.
                ls_Message[0] = Ctrl<StatusStrip>(go_Form, "stsStrip").Items[0].Text;
                Ctrl<TextBox>(d, "txt_Name").Text = "OU-9";
                Ctrl<NmTextBox>(d, "nmTextBox1").Text = "warm";
                Ctrl<Button>(d, "button2").PerformClick();
                ls_Message[1] = Ctrl<StatusStrip>(go_Form, "stsStrip").Items[0].Text;
                // button1 cancels. The dropped units must stay free and no outdoor row may be
                // added.
                Ctrl<Button>(d, "button1").PerformClick();
            });
            Ctrl<Button>(go_Form, "btn_New").PerformClick();

            Assert.Equal(new[] { "Enter the name.", "Enter the outdoor temperatures." }, ls_Message);
            Assert.Equal(4, Utils._dstOutdoor.Tables[0].Rows.Count);
            Assert.Equal("0", Utils._dstIndoor.Tables[0].Rows.Find(new object[] { 8, "ML" })["Outdr_Index"].ToString());
        }
    }
}

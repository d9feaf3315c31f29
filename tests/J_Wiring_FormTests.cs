/*
 * Drives the wiring screen through xUnit facts. The constructor opens the test database, shows the
 * outdoor screen and clicks its menu button so the wiring screen opens. Each fact then switches
 * systems through the list, marks units, presses toolbar buttons or redraws in DXF mode. Private
 * fields, methods and controls of the screen are reached by reflection and by control name.
 * Results are checked against the screen's state, its drawing bitmap, its status text and the rows
 * stored in the database. The "db" collection keeps these facts from running in parallel with
 * other facts in that collection.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClsSTC_GLB;
using NewVRF;
using NewVRF.CustomTool;
using NewVRF.Forms;
using NewVRF.Modure;
using VRF_ML;
using Xunit;

namespace DesignSimulator.Tests
{
    /// <summary>The wiring screen as the outdoor screen's menu opens it, on the sample project.</summary>
    [Collection("db")]
    public class J_Wiring_FormTests : IDisposable
    {
        /// <summary>
        /// Owner screen whose menu opens the wiring screen; it is disposed after the wiring screen.
        /// </summary>
        private readonly ML_Outdoor_Form go_Main;
        /// <summary>
        /// Found among the open forms rather than created here, so it is the same instance the menu
        /// shows.
        /// </summary>
        private readonly J_Wiring_Form go_Form;

        /// <summary>
        /// The order matters: the first DoEvents lets the shown outdoor screen finish loading
        /// before its button is clicked, and the second lets the wiring screen open. First throws
        /// if no wiring screen is open.
        /// </summary>
        public J_Wiring_FormTests()
        {
            TestDb.Open();
            go_Main = new ML_Outdoor_Form();
            go_Main.Show();
            Application.DoEvents();
            Ctrl<Button>(go_Main, "btn_Menu4").PerformClick();
            Application.DoEvents();
            go_Form = Application.OpenForms.OfType<J_Wiring_Form>().First();
        }

        public void Dispose()
        {
            go_Form.Dispose();
            go_Main.Dispose();
        }

        /// <summary>
        /// Searches the whole control tree, nested containers included, and takes the first match.
        /// A missing name throws on the index and a wrong type throws on the cast.
        /// </summary>
        private static T Ctrl<T>(Control po_Form, string ps_Name) where T : Control
        {
            return (T)po_Form.Controls.Find(ps_Name, true)[0];
        }

        /// <summary>
        /// Only finds instance fields declared on the runtime type. An unknown name gives a null
        /// FieldInfo, so GetValue then throws.
        /// </summary>
        private static object Field(object po_Obj, string ps_Name)
        {
            return po_Obj.GetType().GetField(ps_Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(po_Obj);
        }

        /// <summary>
        /// This and the other state properties read the control or field anew on each access, so
        /// they follow any array or engine the screen replaces while redrawing.
        /// </summary>
        private Macs_ListView List
        {
            get { return Ctrl<Macs_ListView>(go_Form, "macs_ListView1"); }
        }

        private DrawWiring Engine
        {
            get { return (DrawWiring)Field(go_Form, "_drawW"); }
        }

        private string Status
        {
            get { return Ctrl<StatusStrip>(go_Form, "stsStrip").Items[0].Text; }
        }

        private IndoorWiredUnit[] Units
        {
            get { return (IndoorWiredUnit[])Field(go_Form, "g_IndrUnit"); }
        }

        private bool Toolbars
        {
            get { return ((ToolStrip)Field(go_Form, "tsBtn")).Enabled; }
        }

        /// <summary>Colour of the sheet where the group line of the system's first group runs between its first two rows.</summary>
        private Color GroupLineColor()
        {
            Bitmap lo_Bmp = (Bitmap)Field(go_Form, "_bmp");
            // Sums the sheet offsets, the first unit's width and one RCBtween step per wire level
            // plus one. With BiasX 10, BiasIndrX 20, Width 100, RCBtween 15 and WireDan 0 the
            // column is 10+20+100+15 = 145. The row is half a PHeight below the sheet top plus
            // RCBiasY.
            int li_X = Engine.BiasX + Engine.BiasIndrX + Units[0].Width + Engine.RCBtween * (Units[0].WireDan + 1);
            return lo_Bmp.GetPixel(li_X, Engine.BiasY + Engine.PHeight / 2 + Engine.RCBiasY);
        }

        /// <summary>Texts of the drawing, recorded in T_DXF while the screen draws again in DXF mode.</summary>
        private string[] DrawnTexts()
        {
            // T_DXF is cleared first so only texts from this one redraw are returned.
            STC_GLB.mgo_Dba.Execute("DELETE FROM T_DXF");
            // DXF mode is on only while the screen's drawing method is invoked, and is switched
            // off again so later draws go to the screen.
            Engine.DXFMode = true;
            go_Form.GetType().GetMethod("DrawWiringForm", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(go_Form, null);
            Engine.DXFMode = false;
            // Keeps only rows recorded as strings and returns their Data_1 values in row order.
            return STC_GLB.mgo_Dba.Select("SELECT Data_1 FROM T_DXF WHERE DXFKind = @p0", (int)DXFKind.String).Rows
                .Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        /// <summary>Presses the left button on the units of the rows, as the user marks them.</summary>
        private void Mark(params int[] pi_Rows)
        {
            // Calls the unit's own mouse-down handler with a left single click at (5,5), once for
            // each row index given and in that order, so rows index Units.
            MethodInfo lo_Down = typeof(IndoorWiredUnit).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (int i in pi_Rows) lo_Down.Invoke(Units[i], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        private void Press(string ps_Button)
        {
            ((ToolStripButton)Field(go_Form, ps_Button)).PerformClick();
        }

        /// <summary>Presses the button of the screen and acts on the options dialog once its modal loop runs.</summary>
        private void PressWithOptions(string ps_Button, Action<Options_Form> pa_Act)
        {
            // The handler is declared first so the lambda can remove itself. It runs on Idle until
            // the options dialog is open, then unhooks so the action runs only once.
            EventHandler lo_Idle = null;
            lo_Idle = (s, e) =>
            {
                Options_Form lo_Dialog = Application.OpenForms.OfType<Options_Form>().FirstOrDefault();
                if (lo_Dialog == null) return;
                Application.Idle -= lo_Idle;
                pa_Act(lo_Dialog);
            };
            Application.Idle += lo_Idle;
            // The click only returns after the dialog closes, so the action has to close it; both
            // callers here press btn_OK. The removal after it drops the handler if no dialog ever
            // appeared.
            Ctrl<Button>(go_Form, ps_Button).PerformClick();
            Application.Idle -= lo_Idle;
        }

        private int[] Groups
        {
            // RCGr of each unit in row order; equal numbers mean one remote-controller group.
            get { return Units.Select(u => u.RCGr).ToArray(); }
        }

        /// <summary>The stored remote-controller groups of the system (RCGrNo by connection order).</summary>
        private static string Stored(int pi_Outdr, string ps_Column = "RCGrNo")
        {
            // The column name is joined into the SQL text, while the system index goes in as @p0.
            // No rows give an empty string.
            return string.Join(",", STC_GLB.mgo_Dba.Select("SELECT " + ps_Column + " FROM D_Wiring WHERE Outdr_Index = @p0 ORDER BY CnectOrder", pi_Outdr)
                .Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        }

        [Fact]
        public void Menu_opens_the_screen_with_the_systems_and_the_first_one_drawn()
        {
            Assert.Equal(new[] { "OU-1  MO-50", "OU-2  MO-68", "OU-3  MX-80", "OU-4  MR-112" }, List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            // Opening the screen selects the first system, whose key is "1".
            Assert.Equal("1", List.selectedItemData.ItemKey);
            Assert.Equal(new[] { "Room 101", "Room 102" }, Units.Select(u => u.IndoorName).ToArray());
            Assert.Equal(1, Units[1].RCGr);                       // both units share the first unit's controller
            Assert.Equal("", Status);
        }

        [Fact]
        public void Power_mode_labels_the_feeds_and_runs_from_the_power_tables()
        {
            // selectItem counts from zero, so 2 is OU-3, the system whose stored rows are read
            // with index 3 elsewhere.
            List.selectItem = 2;
            Ctrl<RadioButton>(go_Form, "radioButton1").Checked = true;
            string[] ls_Texts = DrawnTexts();

            // indoor feeds (MCA only on shared runs) and the runs: two units per leakage breaker
            Assert.Equal(new[] { 0.20, 0.25, 0.55 }, Units.Select(u => u.MCA).ToArray());
            Assert.Contains("0.25A", ls_Texts);
            Assert.Contains("3 x 1.5 mm²", ls_Texts);
            Assert.Contains("0.45A", ls_Texts);                   // 0.20 + 0.25
            Assert.Contains("0.55A", ls_Texts);
            // The three units fill two runs, and each run shows "10A" once.
            Assert.Equal(2, ls_Texts.Count(t => t == "10A"));
            Assert.Contains("1~ 230V 50Hz", ls_Texts);
            Assert.Contains("20A/15A", ls_Texts);                 // outdoor module: MFA / MCA
            Assert.False(Toolbars);
        }

        [Fact]
        public void A_group_with_more_controllers_than_its_type_allows_is_red_with_its_message()
        {
            // OU-1 draws its group line blue before OU-3 is selected.
            Assert.Equal(Color.Blue.ToArgb(), GroupLineColor().ToArgb());

            List.selectItem = 2;

            // A positive WiringErr is the number of the failing group, while negative values
            // (-610, -611) carry the message number whose text goes to the status strip.
            Assert.Equal(1, Engine.WiringErr);                    // the group's number
            Assert.Equal(STC_GLB.mgo_Dba.Get_Language(326), Status);
            Assert.Equal(Color.Red.ToArgb(), GroupLineColor().ToArgb());
            Assert.True(Toolbars);
        }

        [Fact]
        public void A_checked_system_locks_editing()
        {
            // Checking the system's box turns off both the toolbar and button2, the user-options
            // button, and unchecking turns them back on.
            List.Items[0].Checked = true;

            Assert.False(Toolbars);
            Assert.False(Ctrl<Button>(go_Form, "button2").Enabled);

            List.Items[0].Checked = false;

            Assert.True(Toolbars);
            Assert.True(Ctrl<Button>(go_Form, "button2").Enabled);
        }

        [Fact]
        public void A_system_of_status_2_is_not_drawn_and_its_toolbars_are_off()
        {
            // Changes the status in the cached outdoor row keyed (2, "ML") before OU-2 is
            // selected, so the screen reads it when it switches.
            Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { 2, "ML" })["Outdr_Status"] = 2;

            List.selectItem = 1;

            Assert.False(Toolbars);
            Assert.False(((ToolStrip)Field(go_Form, "tsBtn2")).Enabled);
            Bitmap lo_Bmp = (Bitmap)Field(go_Form, "_bmp");
            // ARGB 0 is fully transparent, which means nothing was drawn just inside the sheet's
            // corner.
            Assert.Equal(0, lo_Bmp.GetPixel(Engine.BiasX + 1, Engine.BiasY + 1).ToArgb());   // a blank sheet
        }

        [Fact]
        public void Controllers_of_different_line_kinds_in_one_group_are_refused()
        {
            // Puts both OU-2 units into group 1. Every fact that rewrites D_Wiring also removes
            // the cached IndoorGr table and calls Load_WiringData before switching systems.
            STC_GLB.mgo_Dba.Execute("UPDATE D_Wiring SET RCGrNo = 1 WHERE Outdr_Index = 2");
            Utils._dstOutdoor.Tables.RemoveAt((int)enm_OutdrDS.IndoorGr);
            Utils.Load_WiringData();

            List.selectItem = 1;                                  // RC-W (kind 1) and RC-S (kind 2)

            Assert.Equal(-610, Engine.WiringErr);
            Assert.Equal(STC_GLB.mgo_Dba.Get_Language(610), Status);
        }

        [Fact]
        public void A_unit_of_its_own_without_a_controller_is_refused()
        {
            STC_GLB.mgo_Dba.Execute("UPDATE D_Wiring SET RCGrNo = 0 WHERE Outdr_Index = 1");
            Utils._dstOutdoor.Tables.RemoveAt((int)enm_OutdrDS.IndoorGr);
            Utils.Load_WiringData();

            // OU-1 was drawn by the constructor from the old data, so the list switches away and
            // back to draw it again from the changed rows.
            List.selectItem = 1;
            List.selectItem = 0;                                  // Room 102 has no controller now

            Assert.Equal(-611, Engine.WiringErr);
            Assert.Equal(STC_GLB.mgo_Dba.Get_Language(611), Status);
        }

        [Fact]
        public void Combine_makes_one_group_that_is_stored_and_shown_again_after_switching()
        {
            STC_GLB.mgo_Dba.Execute("UPDATE D_Wiring SET RCGrNo = 0 WHERE Outdr_Index = 1");
            Utils._dstOutdoor.Tables.RemoveAt((int)enm_OutdrDS.IndoorGr);
            Utils.Load_WiringData();
            List.selectItem = 1;
            List.selectItem = 0;
            // Stored groups of 0 come back as one group per unit, numbered 1 and 2.
            Assert.Equal(new[] { 1, 2 }, Groups);

            Mark(0, 1);
            Press("tsBtn_Combine");

            Assert.Equal(new[] { 1, 1 }, Groups);
            Assert.Equal(Color.Blue.ToArgb(), GroupLineColor().ToArgb());   // the group line joins them
            Assert.Equal("", Status);
            // Switching away stores OU-1's grouping, and switching back redraws it from the stored
            // rows.
            List.selectItem = 1;
            Assert.Equal("1,1", Stored(1));
            List.selectItem = 0;
            Assert.Equal(new[] { 1, 1 }, Groups);
        }

        [Fact]
        public void Release_takes_a_marked_unit_out_of_its_group_and_a_lone_unit_is_no_change()
        {
            // Releasing Room 102 gives it a group of its own, number 2, and opens the undo
            // history.
            Mark(1);
            Press("tsBtn_Release");

            Assert.Equal(new[] { 1, 2 }, Groups);
            Assert.Equal(-611, Engine.WiringErr);                 // Room 102 is left without a controller
            Assert.True(((ToolStripButton)Field(go_Form, "tsBtn_Undo")).Enabled);

            Mark(1);
            Press("tsBtn_Release");

            // The history count stays at 2 after the second release, so releasing a unit already
            // alone adds no step; the mark is still cleared.
            Assert.Equal(2, Engine.HistListNos);                  // no second step
            Assert.False(Units[1].IsClicked);
        }

        [Fact]
        public void Undo_gives_the_two_groups_back_and_redo_the_one()
        {
            // OU-2's units start in groups 1 and 2.
            List.selectItem = 1;
            Mark(0, 1);
            Press("tsBtn_Combine");

            Press("tsBtn_Undo");
            Assert.Equal(new[] { 1, 2 }, Groups);
            Assert.True(((ToolStripButton)Field(go_Form, "tsBtn_Do")).Enabled);

            Press("tsBtn_Do");
            Assert.Equal(new[] { 1, 1 }, Groups);
            // Redo is off again once the last undone step is redone.
            Assert.False(((ToolStripButton)Field(go_Form, "tsBtn_Do")).Enabled);
        }

        [Fact]
        public void Reset_releases_every_group()
        {
            List.selectItem = 2;

            Press("tsBtn_Reset");

            Assert.Equal(new[] { 1, 2, 3 }, Groups);
            Assert.Equal("", Status);                             // each unit has its own controller now
            List.selectItem = 0;
            // Each unit in a group of its own is stored with group 0, as the release facts also
            // show.
            Assert.Equal("0,0,0", Stored(3));
        }

        [Fact]
        public void Delete_removes_the_controller_and_undo_brings_it_back_with_its_line()
        {
            List.selectItem = 1;
            // The controller of the first row; it is kept so it can still be checked while hidden.
            RemoconUnit lo_RC = ((RemoconUnit[,])Field(go_Form, "g_RCUnit"))[0, 0];

            Mark(0);
            Press("tsBtn_Delete");

            // Deleting clears both controller types of the marked unit and leaves it without a
            // controller, hence -611.
            Assert.Equal(new[] { 0, 0 }, Units[0].RcType);
            Assert.False(lo_RC.Visible);
            Assert.Equal(-611, Engine.WiringErr);

            Press("tsBtn_Undo");
            Assert.True(lo_RC.Visible);
            Assert.Equal(1, lo_RC.LineNos);                       // its line is drawn again

            Press("tsBtn_Do");
            List.selectItem = 0;
            // INDR_Index 3 is OU-2's first unit, so redoing the delete and switching away stores
            // an empty RC1_Type for it.
            Assert.Equal("", STC_GLB.mgo_Dba.Select("SELECT RC1_Type FROM D_Indoor WHERE INDR_Index = 3").Rows[0][0].ToString());
        }

        [Fact]
        public void User_options_store_the_grouping_first_and_then_the_numbers_entered()
        {
            // Releasing both OU-1 units lets the fact check that the dialog opens only after the
            // grouping is stored as "0,0".
            Mark(0, 1);
            Press("tsBtn_Release");
            PressWithOptions("button2", lo_Dialog =>
            {
                Assert.Equal("0,0", Stored(1));
                ((DataTable)Ctrl<DataGridView>(lo_Dialog, "dg_Option").DataSource).Rows[0]["Nos"] = 2;
                Ctrl<Button>(lo_Dialog, "btn_OK").PerformClick();
            });

            Assert.Equal("2", STC_GLB.mgo_Dba.Select("SELECT Nos FROM D_UserOption WHERE Outdr_Index = 1 AND Optn_Kind = 'Drain pump'").Rows[0][0].ToString());
        }

        [Fact]
        public void Options_store_the_numbers_of_the_indoor_units_and_redraw_the_system()
        {
            // Room 101 shows one "EI-10" text before its external-input count is set, and two
            // after, because the options dialog redraws the system.
            Assert.Equal(1, DrawnTexts().Count(t => t == "EI-10"));
            PressWithOptions("button1", lo_Dialog =>
            {
                DataGridView lo_Grid = Ctrl<DataGridView>(lo_Dialog, "dg_Option");
                // The index and kind columns are hidden, and Nos is the only column the user can
                // edit.
                Assert.False(lo_Grid.Columns["INDR_Index"].Visible || lo_Grid.Columns["Optn_Kind"].Visible);
                Assert.Equal(new[] { "Nos" }, lo_Grid.Columns.Cast<DataGridViewColumn>().Where(c => !c.ReadOnly).Select(c => c.Name).ToArray());
                ((DataTable)lo_Grid.DataSource).Rows[0]["Nos"] = 1;   // Room 101, external input
                Ctrl<Button>(lo_Dialog, "btn_OK").PerformClick();
            });

            Assert.Equal("1", STC_GLB.mgo_Dba.Select("SELECT Nos FROM D_IndoorOption WHERE INDR_Index = 1 AND Optn_Kind = 1").Rows[0][0].ToString());
            Assert.Equal(2, DrawnTexts().Count(t => t == "EI-10"));
        }

        [Fact]
        public void Closing_the_screen_stores_the_grouping()
        {
            Mark(0, 1);
            Press("tsBtn_Release");

            // Closing stores the grouping without any switch of system.
            go_Form.Close();

            Assert.Equal("0,0", Stored(1));
        }

        [Fact]
        public void The_heat_recovery_system_draws_its_transmission_through_the_branch_boxes()
        {
            List.selectItem = 3;
            string[] ls_Texts = DrawnTexts();

            Assert.Equal(new[] { "Room 401", "Room 402", "Room 403", "Room 404" }, Units.Select(u => u.IndoorName).ToArray());
            Assert.Contains("BB-1", ls_Texts);                    // the boxes
            Assert.Contains("BB-4", ls_Texts);
            Assert.Equal(7, ls_Texts.Count(t => t == "X1,X2"));   // single box: in, out; four-port box: in and its four ports
            Assert.Contains("2", ls_Texts);                       // port labels count down: nozzle 3 is port "2"
            Assert.Equal(new[] { 1, 2, 2, 4 }, Groups);
            Assert.Equal("", Status);
        }

        [Fact]
        public void Passing_a_system_of_status_2_keeps_the_groups_of_the_next_system()
        {
            // OU-2 gets status 2, so selecting it draws nothing.
            Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { 2, "ML" })["Outdr_Status"] = 2;
            Mark(0, 1);
            Press("tsBtn_Release");

            // Leaving OU-1 still stores its grouping even though the next system is not drawn.
            List.selectItem = 1;                                  // not drawn; OU-1 is stored
            List.selectItem = 2;

            Assert.Equal("0,0", Stored(1));
            // OU-2's rows keep its own units in connection order, so the skipped system's groups
            // are not overwritten with OU-1's.
            Assert.Equal("3,4", Stored(2, "INDR_Index"));         // OU-2 keeps its own units
        }
    }
}

/*
 * Opens J_Piping_Form on the sample project once per test and works it through its own controls. A
 * test selects systems in macs_ListView1, marks IndoorPipeUnit or RBPipeUnit controls and clicks
 * tool strip buttons. Lengths go in through the length window plus a mouse-up simulated on
 * pictureBox1. Private state such as _drawP, _PLfrm, _bmp and DrawPiping's tables is read, and
 * sometimes replaced, through reflection. Results are checked on the drawn units, the error grid,
 * labels and status strip, and on the shared Utils tables and database rows the form writes back.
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
using Xunit;

namespace DesignSimulator.Tests
{
    /// <summary>The piping screen as the piping button opens it, on the sample project.</summary>
    [Collection("db")]
    public class J_Piping_FormTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own form: the constructor shows it and Dispose disposes it, so every
        /// test starts from the first system freshly drawn.
        /// </summary>
        private readonly J_Piping_Form go_Form;

        public J_Piping_FormTests()
        {
            TestDb.Open();
            go_Form = new J_Piping_Form();
            go_Form.Show();
            // DoEvents lets the form finish drawing the first system before the test body runs.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Because the class implements IDisposable, xUnit calls this after each test.
            go_Form.Dispose();
        }

        private T Ctrl<T>(string ps_Name) where T : Control
        {
            // Searches the whole control tree. A missing name throws at [0], and a control of
            // another type throws InvalidCastException.
            return (T)go_Form.Controls.Find(ps_Name, true)[0];
        }

        /// <summary>The indoor units on the diagram, in their order.</summary>
        private IndoorPipeUnit[] Units
        {
            // Each read rebuilds the array from pictureBox1's current children, sorted by index.
            // Position i is therefore the order on the diagram, not the order in which controls
            // were added, and it can change after a redraw.
            get { return Ctrl<PictureBox>("pictureBox1").Controls.OfType<IndoorPipeUnit>().OrderBy(u => u.index).ToArray(); }
        }

        private string[] Names
        {
            get { return Units.Select(u => u.IndoorName).ToArray(); }
        }

        private void SelectSystem(int pi_Item)
        {
            // Setting selectItem switches the system, and DoEvents lets the resulting redraw
            // finish before the next step.
            Ctrl<Macs_ListView>("macs_ListView1").selectItem = pi_Item;
            Application.DoEvents();
        }

        /// <summary>Selects the units at the positions and presses the tool button.</summary>
        private void Press(string ps_Button, params int[] pi_Units)
        {
            // Marking IsClicked is how a unit gets selected. Units is re-read on each iteration,
            // so the positions refer to the diagram as it stands at the call.
            foreach (int i in pi_Units) Units[i].IsClicked = true;
            // Undo, Do and Reset live on the second strip, tsBtn2; every other button lives on
            // tsBtn.
            ToolStrip lo_Strip = Ctrl<ToolStrip>(ps_Button == "tsBtn_Undo" || ps_Button == "tsBtn_Do" || ps_Button == "tsBtn_Reset" ? "tsBtn2" : "tsBtn");
            // Items[ps_Button] looks the item up by its Name. PerformClick raises Click just as a
            // user's click would.
            lo_Strip.Items[ps_Button].PerformClick();
            Application.DoEvents();
        }

        private string Dans(int pi_Unit)
        {
            // Joins DanGrNo with commas, giving texts such as "1,2" that the tests compare
            // directly.
            return string.Join(",", Units[pi_Unit].DanGrNo);
        }

        private T Field<T>(string ps_Name)
        {
            // GetField returns null for an unknown name, which would end here in a
            // NullReferenceException.
            return (T)typeof(J_Piping_Form).GetField(ps_Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(go_Form);
        }

        /// <summary>The pipe-length window of the screen.</summary>
        private PipeLength_Form LengthWindow
        {
            get { return Field<PipeLength_Form>("_PLfrm"); }
        }

        /// <summary>Types the length in the length window and clicks the diagram at the point.</summary>
        private void GiveLength(string ps_Length, int pi_X, int pi_Y)
        {
            // The length is assigned as text, so the form itself has to parse it;
            // A_length_that_is_no_number_is_refused relies on this.
            LengthWindow.txt_Length = ps_Length;
            PictureBox lo_Pb = Ctrl<PictureBox>("pictureBox1");
            // OnMouseUp is protected on Control, so it is invoked through reflection. This
            // delivers a left-button release at (pi_X, pi_Y) in picture-box coordinates without a
            // real mouse.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(lo_Pb, new object[] { new MouseEventArgs(MouseButtons.Left, 1, pi_X, pi_Y, 0) });
        }

        /// <summary>A point on the pipe into the unit.</summary>
        private Point UnitPipe(int pi_Unit)
        {
            // For example, a unit at Left 300, Top 100 and Height 40 gives the point (280, 120):
            // 20 px left of its edge, at its vertical middle.
            return new Point(Units[pi_Unit].Left - 20, Units[pi_Unit].Top + Units[pi_Unit].Height / 2);
        }

        /// <summary>Turns length input on (the length window opens).</summary>
        private void LengthInputOn()
        {
            // The assert stops a test here if the window does not open, rather than letting it
            // fail later on a missing length.
            Ctrl<CheckBox>("checkBox3").Checked = true;
            Application.DoEvents();
            Assert.True(LengthWindow.Visible);
        }

        private void CloseLengthWindow()
        {
            // Tests close the window before reading the grid and the labels.
            LengthWindow.Close();
            Application.DoEvents();
        }

        private DataGridViewEx Grid
        {
            get { return Ctrl<DataGridViewEx>("dg_Error"); }
        }

        /// <summary>The branch box entry of the row at the position (heat recovery).</summary>
        private RBPipeUnit Rb(int pi_Row)
        {
            DrawPiping lo_Draw = Field<DrawPiping>("_drawP");
            // g_RbUnit is indexed by a unit's index, not by its position in Units.
            return ((RBPipeUnit[])typeof(DrawPiping).GetField("g_RbUnit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lo_Draw))[pi_Row];
        }

        /// <summary>Kinds (RB_PIPE_INFO) and ports of the rows' boxes.</summary>
        private string Boxes
        {
            // One RBinfo:NozzleNo pair per unit in Units order, e.g. "1:0 0:0 2:2 0:3".
            get { return string.Join(" ", Units.Select(u => Rb(u.index).RBinfo + ":" + Rb(u.index).NozzleNo)); }
        }

        /// <summary>The box labels on the diagram (a press selects a box).</summary>
        private RBPipeUnit[] BoxLabels
        {
            // Hidden labels drop out, so BoxLabels[0] is the first visible box label by index.
            get { return Ctrl<PictureBox>("pictureBox1").Controls.OfType<RBPipeUnit>().Where(b => b.Visible).OrderBy(b => b.index).ToArray(); }
        }

        /// <summary>Acts on the dialog of the type once its modal loop runs (as ML_Outdoor_FormTests).</summary>
        private static void WhenDialogOpens<T>(Action<T> pa_Act) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, so its Tick also runs inside the modal
            // loop of a dialog while the test code is blocked in the click.
            Timer lo_Timer = new Timer();
            lo_Timer.Interval = 100;
            int li_Seen = 0;
            lo_Timer.Tick += (s, e) =>
            {
                T lo_Dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                // A null dialog returns before li_Seen is counted. The action therefore runs only
                // on the second tick that finds a visible dialog, one interval after it first
                // appears.
                if (lo_Dialog == null || ++li_Seen < 2) return;
                // Stopping first keeps the action from running twice if pa_Act pumps messages
                // itself.
                lo_Timer.Stop();
                pa_Act(lo_Dialog);
            };
            lo_Timer.Start();
        }

        private static void SetPorts(Form po_Dialog, params int[] pi_Ports)
        {
            // Sets nud_Port0, nud_Port1 and so on in order, then confirms with btn_OK. A value
            // outside a control's Minimum or Maximum throws ArgumentOutOfRangeException.
            for (int k = 0; k < pi_Ports.Length; k++) ((NumericUpDown)po_Dialog.Controls.Find("nud_Port" + k, true)[0]).Value = pi_Ports[k];
            ((Button)po_Dialog.Controls.Find("btn_OK", true)[0]).PerformClick();
        }

        [Fact]
        public void Opening_lists_the_systems_and_draws_the_first_one()
        {
            Macs_ListView lo_List = Ctrl<Macs_ListView>("macs_ListView1");

            Assert.Equal(new[] { "OU-1 MO-50", "OU-2 MO-68", "OU-3 MX-80", "OU-4 MR-112" }, lo_List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            Assert.Equal(0, lo_List.SelectedIndices[0]);
            Assert.Equal(new[] { "Room 101", "Room 102" }, Names);
            Assert.Equal("Small", Ctrl<CheckBox>("checkBox1").Text);
        }

        [Fact]
        public void Each_system_draws_its_units_with_the_diameters_of_their_pipes()
        {
            // Item 2 is the third system, OU-3, with three units.
            SelectSystem(2);

            Assert.Equal(new[] { "Room 301", "Room 302", "Room 303" }, Names);
            // main pipe of MX-80; branch to 302 + 303 (28 + 36); pipe into the 3.6 kW unit
            Assert.Equal("15.88", Units[0].PipeDiameter[0][2].Dia_Gas);
            Assert.Equal("15.88", Units[1].PipeDiameter[0][2].Dia_Gas);
            Assert.Equal("12.70", Units[2].PipeDiameter[0][0].Dia_Gas);
            Assert.True(Units[2].Top > Units[0].Top);

            SelectSystem(1);

            Assert.Equal(new[] { "Room 201", "Room 202" }, Names);
        }

        [Fact]
        public void A_system_without_indoor_units_draws_nothing_and_locks_length_input()
        {
            // Moving OU-2's indoor rows to Outdr_Index 0 leaves that system without units before
            // it is selected.
            foreach (DataRow lo_Row in Utils._dstIndoor.Tables[0].Select("Outdr_Index = 2")) lo_Row["Outdr_Index"] = 0;

            SelectSystem(1);

            Assert.Empty(Units);
            Assert.False(Ctrl<CheckBox>("checkBox3").Enabled);
        }

        [Fact]
        public void Combine_puts_two_units_under_one_branch_and_release_takes_them_back()
        {
            SelectSystem(2);

            Press("tsBtn_Combine", 1, 2);

            Assert.Equal(new[] { "1", "1,2", "1,2" }, new[] { Dans(0), Dans(1), Dans(2) });

            Press("tsBtn_Release", 1, 2);

            Assert.Equal(new[] { "1", "1", "1" }, new[] { Dans(0), Dans(1), Dans(2) });
        }

        [Fact]
        public void Header_puts_three_units_on_one_header()
        {
            SelectSystem(2);

            Press("tsBtn_Header", 0, 1, 2);

            Assert.All(Units, u => Assert.Equal(1, u.HdrInfo));
            Assert.All(Units, u => Assert.Equal("1,1", string.Join(",", u.DanGrNo)));
        }

        [Fact]
        public void Undo_and_redo_step_through_combine_and_header()
        {
            SelectSystem(2);
            Press("tsBtn_Combine", 1, 2);
            Press("tsBtn_Header", 1, 2);

            // The first undo reverts only the header step and keeps the combine. The second
            // reverts the combine, and Undo is then disabled because no earlier step is recorded.
            Press("tsBtn_Undo");
            Assert.Equal(0, Units[1].HdrInfo);
            Assert.Equal("1,2", Dans(1));

            Press("tsBtn_Undo");
            Assert.Equal("1", Dans(1));
            Assert.False(Ctrl<ToolStrip>("tsBtn2").Items["tsBtn_Undo"].Enabled);

            // Two redo presses replay the combine and then the header, in that order.
            Press("tsBtn_Do");
            Press("tsBtn_Do");
            Assert.Equal(1, Units[1].HdrInfo);
        }

        [Fact]
        public void Up_and_down_move_a_unit_and_its_connection_order()
        {
            SelectSystem(2);

            // Room 303 moves above Room 302, and the indoor row found by the key (7, "ML") then
            // holds CnectOrder 2.
            Press("tsBtn_Up", 2);

            Assert.Equal(new[] { "Room 301", "Room 303", "Room 302" }, Names);
            Assert.Equal(2, STC_GLB.Cnvrt_int(0, Utils._dstIndoor.Tables[0].Rows.Find(new object[] { 7, "ML" })["CnectOrder"].ToString()));

            // No unit is marked again, so this move relies on the selection left by the Up press.
            Press("tsBtn_Dpwn");

            Assert.Equal(new[] { "Room 301", "Room 302", "Room 303" }, Names);
        }

        [Fact]
        public void Reset_restores_the_order_and_the_plain_branches()
        {
            SelectSystem(2);
            Press("tsBtn_Combine", 0, 1);
            Press("tsBtn_Up", 2);
            Assert.Equal("Room 303", Units[1].IndoorName);

            Press("tsBtn_Reset");

            Assert.Equal(new[] { "Room 301", "Room 302", "Room 303" }, Names);
            Assert.All(Units, u => Assert.Single(u.DanGrNo));
        }

        [Fact]
        public void Small_and_horizontal_draw_the_units_in_that_mode()
        {
            SelectSystem(2);
            Press("tsBtn_Combine", 1, 2);

            // checkBox1 gives the size UnitSize(1), and the units still stack vertically.
            Ctrl<CheckBox>("checkBox1").Checked = true;
            Application.DoEvents();

            Assert.Equal(IndoorPipeUnit.UnitSize(1), Units[0].Size);
            Assert.True(Units[1].Top > Units[0].Top);

            // checkBox2 on top of it gives UnitSize(3) and lays the units side by side at one Top.
            // The combine made earlier survives the redraw.
            Ctrl<CheckBox>("checkBox2").Checked = true;
            Application.DoEvents();

            Assert.Equal(IndoorPipeUnit.UnitSize(3), Units[0].Size);
            Assert.Equal(Units[0].Top, Units[2].Top);
            Assert.True(Units[2].Left > Units[1].Left);
            Assert.Equal("1,2", Dans(2));
        }

        [Fact]
        public void A_changed_preference_shows_the_model_names_of_the_brand()
        {
            Utils._dtPrefernce.Rows[0]["Brand"] = 1;
            // The handler is invoked directly, as a preference change would invoke it. It is read
            // from a private delegate field, so with no handler attached this line throws a
            // NullReferenceException.
            FieldInfo lo_Event = typeof(J_Base_Form).GetField("Prefarence_Changed", BindingFlags.NonPublic | BindingFlags.Instance);
            ((PrefarenceEventHandler)lo_Event.GetValue(go_Form))(go_Form, EventArgs.Empty);

            Assert.Equal(new[] { "MI-22G", "MI-22G" }, Units.Select(u => u.Text).ToArray());
            // Brand goes back to 0 because the preference row is shared with later tests.
            Utils._dtPrefernce.Rows[0]["Brand"] = 0;
        }

        [Fact]
        public void The_layout_is_kept_when_another_system_is_selected_and_when_the_screen_closes()
        {
            SelectSystem(2);
            Press("tsBtn_Combine", 1, 2);
            Press("tsBtn_Header", 1, 2);

            // Leaving OU-3 stores its layout in Utils._dstOutdoor.Tables[1].
            SelectSystem(0);

            // Sorted by CnectOrder then Dan, the five rows are: one row for Room 301, then two
            // rows each for 302 and 303. The header is recorded only on the second-level row of
            // each pair: DanInfo 1 | 1,2 | 1,2 and HdrInfo 0 | 0,1 | 0,1.
            DataRow[] lo_Rows = Utils._dstOutdoor.Tables[1].Select("Outdr_Index = 3", "CnectOrder, Dan");
            Assert.Equal(new[] { 1, 1, 2, 1, 2 }, lo_Rows.Select(r => STC_GLB.Cnvrt_int(0, r["DanInfo"].ToString())).ToArray());
            Assert.Equal(new[] { 0, 0, 1, 0, 1 }, lo_Rows.Select(r => STC_GLB.Cnvrt_int(0, r["HdrInfo"].ToString())).ToArray());

            SelectSystem(2);
            // Coming back redraws OU-3 from those stored rows.
            Assert.Equal("1,2", Dans(2));
            Assert.Equal(1, Units[2].HeaderDan);

            // Releasing one unit of the headered pair removes the header from every OU-3 row.
            // Closing the form stores this state with no further selection.
            Press("tsBtn_Release", 1);
            go_Form.Close();

            Assert.Empty(Utils._dstOutdoor.Tables[1].Select("Outdr_Index = 3 AND HdrInfo > 0"));
            Assert.Equal(5, Utils._dstOutdoor.Tables[1].Select("Outdr_Index = 3").Length);
        }

        [Fact]
        public void Passing_a_system_with_a_catalog_data_error_keeps_its_layout()
        {
            // Outdr_Status 2 is set on the outdoor row with the key (2, "ML").
            Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { 2, "ML" })["Outdr_Status"] = 2;
            SelectSystem(2);
            Press("tsBtn_Combine", 1, 2);

            SelectSystem(1);                                      // not drawn; OU-3 is stored
            SelectSystem(0);

            Assert.Empty(Utils._dstOutdoor.Tables[1].Select("Outdr_Index = 2"));     // OU-2 has no stored layout
            Assert.Equal(5, Utils._dstOutdoor.Tables[1].Select("Outdr_Index = 3").Length);
        }

        [Fact]
        public void Combine_is_refused_for_units_apart_or_a_whole_branch_line()
        {
            SelectSystem(2);

            // Units 0 and 2 together, then all three, are refused in turn. Each refusal leaves its
            // own Utils._errorIndex, 584 and then 586.
            Press("tsBtn_Combine", 0, 2);
            Assert.Equal(584, Utils._errorIndex);

            Press("tsBtn_Combine", 0, 1, 2);
            Assert.Equal(586, Utils._errorIndex);

            // Neither refusal changes the branches, and both clear the marks.
            Assert.All(Units, u => Assert.Single(u.DanGrNo));
            Assert.All(Units, u => Assert.False(u.IsClicked));
        }

        [Fact]
        public void Lengths_within_the_limits_leave_no_error_and_show_the_total_and_the_charge()
        {
            SelectSystem(1);
            LengthInputOn();
            DrawPiping lo_Draw = Field<DrawPiping>("_drawP");

            // The points are derived from DrawPiping's BiasX and BiasY and from UnitPipe, so they
            // follow the drawing rather than fixed pixels.
            GiveLength("10", 120, lo_Draw.BiasY);                                   // main pipe, 9.52 mm
            GiveLength("8", lo_Draw.BiasX - 5, UnitPipe(1).Y);                      // branch to Room 202
            GiveLength("4", UnitPipe(0).X, UnitPipe(0).Y);
            GiveLength("9", UnitPipe(1).X, UnitPipe(1).Y);
            CloseLengthWindow();

            // The main pipe length shows on unit 0 in PipeCLength[0], and its own pipe in
            // PipeDLngth, each with one decimal.
            Assert.Equal(new[] { "10.0", "4.0" }, new[] { Units[0].PipeCLength[0], Units[0].PipeDLngth });
            Assert.Equal(0, Grid.Rows.Count);
            // 10 + 8 + 4 + 9 = 31.0 m.
            Assert.Equal("31.0m", Ctrl<Label>("lbl_TtalPLength").Text);
            // 10 m x 0.05 kg + 21 m x 0.02 kg; the factory charge 1.6 kg of the 4.0 kg limit
            Assert.Equal("0.9  kg( 2.4 limit )", Ctrl<Label>("lbl_Refrigirant").Text);
            // The mass label adds the factory charge: 1.6 + 0.92 = 2.52, shown as 2.5 against the
            // same 4.0 kg.
            Assert.Equal("2.5  kg( 4.0 limit )", Ctrl<Label>("lbl_RefrigirantMass").Text);
            // 27.0 m is the longest path: main 10 + branch 8 + 9 into Room 202. The same figure is
            // written into ActPLength of the current outdoor row.
            Assert.Equal("27.0m", Ctrl<Label>("lbl_ActPLengthAct").Text);
            Assert.Equal(27.0, STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString()));
        }

        [Fact]
        public void A_header_only_layout_takes_one_length_for_the_pipe_into_the_header_and_passes_every_check()
        {
            SelectSystem(2);
            Press("tsBtn_Header", 0, 1, 2);
            LengthInputOn();
            DrawPiping lo_Draw = Field<DrawPiping>("_drawP");

            GiveLength("3", lo_Draw.BiasX + 5, lo_Draw.BiasY);                      // outdoor unit to the header
            CloseLengthWindow();
            Ctrl<Button>("button1").PerformClick();
            Application.DoEvents();
            GiveLength("20", UnitPipe(2).X, UnitPipe(2).Y);
            CloseLengthWindow();

            Assert.Equal(0, Grid.Rows.Count);
            Assert.Equal("35.0m", Ctrl<Label>("lbl_TtalPLength").Text);            // 3 + 5 + 7 + 20 m
        }

        [Fact]
        public void A_path_over_its_limit_is_listed_marks_the_system_and_its_row_paints_the_pipe_orange()
        {
            // With no system selected, the first one, OU-1, is the one measured.
            LengthInputOn();
            GiveLength("17", UnitPipe(1).X, UnitPipe(1).Y);                          // 10 + 17 m from the first branch
            CloseLengthWindow();

            Assert.Equal(1, Grid.Rows.Count);
            Assert.Equal("Room 102", Grid.Rows[0].Cells["UnitName"].Value);
            Assert.Equal("The pipe from the first branch to the indoor unit is too long. (25.0m)", Grid.Rows[0].Cells["Message"].Value);
            ListViewItemEx lo_Item = (ListViewItemEx)Ctrl<Macs_ListView>("macs_ListView1").Items[0];
            Assert.Equal((int)CalcErrorPriority.DesignError, lo_Item.ImageIndex);
            Assert.Equal("03", lo_Item.Tag);

            // _bmp is the bitmap the diagram is drawn on, and pixel reads at the UnitPipe points
            // show pipe colour. Selecting the error row repaints only Room 102's pipe, and no
            // DoEvents is needed between selecting and reading.
            Bitmap lo_Bmp = Field<Bitmap>("_bmp");
            Grid.ClearSelection();
            Assert.Equal(Color.Blue.ToArgb(), lo_Bmp.GetPixel(UnitPipe(1).X, UnitPipe(1).Y).ToArgb());
            Grid.Rows[0].Selected = true;
            Assert.Equal(Color.Orange.ToArgb(), lo_Bmp.GetPixel(UnitPipe(1).X, UnitPipe(1).Y).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), lo_Bmp.GetPixel(UnitPipe(0).X, UnitPipe(0).Y).ToArgb());
        }

        [Fact]
        public void A_length_that_is_no_number_is_refused()
        {
            LengthInputOn();
            GiveLength("abc", UnitPipe(0).X, UnitPipe(0).Y);
            GiveLength("", UnitPipe(0).X, UnitPipe(0).Y);
            CloseLengthWindow();

            // 5.0 is the length Room 101 already holds, so both entries were discarded.
            Assert.Equal("5.0", Units[0].PipeDLngth);
            Assert.Equal(0, Grid.Rows.Count);
        }

        [Fact]
        public void Reset_after_Yes_clears_the_lengths()
        {
            LengthInputOn();
            CloseLengthWindow();
            // The timer answers the confirmation box that button2 opens, since that box blocks
            // PerformClick until Yes is pressed.
            Timer lo_Timer = new Timer();
            lo_Timer.Interval = 100;
            lo_Timer.Tick += (s, e) =>
            {
                // Mono's message box is a form of its own; Yes is one of its buttons.
                Form lo_Box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                // Button text may carry an & for its access key, so the & is stripped before
                // comparing with Yes.
                Button lo_Yes = (lo_Box == null) ? null : lo_Box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                if (lo_Yes == null) return;
                lo_Timer.Stop();
                lo_Yes.PerformClick();
            };
            lo_Timer.Start();

            Ctrl<Button>("button2").PerformClick();

            Assert.All(Units, u => Assert.Equal("", u.PipeDLngth));
            Assert.All(Units, u => Assert.Equal("", u.PipeCLength[0]));
            // The capacity simulation still finds both rows of each unit, without a length.
            DataRow[] lo_Rows = Utils._dstOutdoor.Tables[3].Select("Outdr_Index = 1");
            Assert.Equal(4, lo_Rows.Length);
            Assert.All(lo_Rows, r => Assert.Equal(DBNull.Value, r["Plength"]));
            // With the lengths cleared, the grid asks for them again.
            Assert.Equal("Enter the pipe length.", Grid.Rows[0].Cells["Message"].Value);
        }

        [Fact]
        public void A_longest_path_below_the_height_difference_is_an_error_of_that_unit()
        {
            // OU-1 stands above its units; its longest path is 10 + 18 m
            Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { 1, "ML" })["HeightDiff"] = 30;
            // Switching away and back redraws OU-1, so the raised HeightDiff is read. The 28 m
            // longest path is now below 30.
            SelectSystem(1);
            SelectSystem(0);
            LengthInputOn();
            CloseLengthWindow();

            Assert.Equal("Room 102", Grid.Rows[0].Cells["UnitName"].Value);
            Assert.Equal("The longest pipe is shorter than the height difference.", Grid.Rows[0].Cells["Message"].Value);
        }
    
        // ----- Heat recovery (OU-4): 401 on a single box, 402-404 on ports 1-3 of a 4-port box -----
        // Kinds: 1 a single box, 2 the first row of a 4-port box, 0 a row on the box above.

        [Fact]
        public void Combine_puts_two_units_on_a_single_box_and_the_check_marks_the_box_left_too_small()
        {
            // Item 3 is OU-4, the heat-recovery system.
            SelectSystem(3);
            Assert.Equal(new[] { "BB-1", "BB-4" }, BoxLabels.Select(b => b.Text).ToArray());

            // Room 402 moves onto Room 401's single box as a row on the box above (0:0). Room 403
            // becomes the first row of the 4-port box on port 2 (2:2), and 404 stays on port 3.
            Press("tsBtn_Combine", 0, 1);

            Assert.Equal("1:0 0:0 2:2 0:3", Boxes);
            Assert.Equal(new[] { "1,1,1", "1,1,1", "1,3,3", "1,3,4" }, Units.Select(u => string.Join(",", u.DanGrNo)).ToArray());
            // 403 and 404 are left on the 4-port box: fewer than three units
            DataRow lo_Err = STC_GLB.mgo_Dba.get_UnitErr().Rows[0];
            // The first error row carries ErrCode 1116, ErrKind 3 and UnitIndex 2, and the 4-port
            // box label is flagged.
            Assert.Equal(new[] { 1116, 3, 2 }, new[] { "ErrCode", "ErrKind", "UnitIndex" }.Select(c => STC_GLB.Cnvrt_int(0, lo_Err[c].ToString())).ToArray());
            Assert.True(BoxLabels[1].IsError);
            // the wiring screen reads the stored boxes: 0 single, -1 on the box above
            Assert.Equal("0 -1 2 -1", string.Join(" ", STC_GLB.mgo_Dba.Select("SELECT RBInfo FROM D_ConnectRBInfo WHERE Outdr_Index = 4 ORDER BY CnectOrder").Rows.Cast<DataRow>().Select(r => r[0])));
        }

        [Fact]
        public void Combine_puts_four_units_on_a_4_port_box_with_the_reducer_at_its_inlet()
        {
            SelectSystem(3);

            Press("tsBtn_Combine", 0, 1, 2, 3);

            // With all four units on the 4-port box, the first row is kind 2 on port 1 and the
            // others are kind 0 on ports 2 to 4. Only label BB-4 stays visible, and every box
            // entry is at CurrentDan 1.
            Assert.Equal("2:1 0:2 0:3 0:4", Boxes);
            Assert.Equal(new[] { "BB-4" }, BoxLabels.Select(b => b.Text).ToArray());
            Assert.All(Units, u => Assert.Equal(1, Rb(u.index).CurrentDan));
            // 108 on a box of 19.05 takes a 15.88 pipe: reducer B
            DataTable lo_Reducer = (DataTable)typeof(DrawPiping).GetField("gdt_Reducer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Field<DrawPiping>("_drawP"));
            Assert.Equal(1, STC_GLB.Cnvrt_int(0, lo_Reducer.Select("Disp_Char = 'B'")[0]["Nos"].ToString()));
            Assert.Empty(STC_GLB.mgo_Dba.get_UnitErr().Rows);
        }

        [Fact]
        public void Combine_on_the_units_of_a_multi_port_box_opens_its_port_dialog_and_orders_them_by_port()
        {
            SelectSystem(3);
            // The handler is set up before Press because the dialog opens modally inside the click
            // and blocks the test until it closes.
            WhenDialogOpens<RB_PipingSetting_Form>(d => SetPorts(d, 3, 1, 2));

            // Ports 3, 1 and 2 go to 402, 403 and 404. Sorting by port gives 403, 404, 402, and
            // 403 becomes the first row (kind 2, port 1).
            Press("tsBtn_Combine", 1, 2, 3);

            Assert.Equal(new[] { "Room 401", "Room 403", "Room 404", "Room 402" }, Names);
            Assert.Equal("1:0 2:1 0:2 0:3", Boxes);
        }

        [Fact]
        public void Release_of_a_box_puts_each_unit_on_a_single_box_again()
        {
            SelectSystem(3);
            Press("tsBtn_Combine", 0, 1, 2, 3);

            // Marking the box label instead of units releases the whole box. Each unit goes back
            // to kind 1, port 0, and all four labels are visible again.
            BoxLabels[0].IsClicked = true;
            Press("tsBtn_Release");

            Assert.Equal("1:0 1:0 1:0 1:0", Boxes);
            Assert.Equal(4, BoxLabels.Length);
        }

        [Fact]
        public void Boxes_picked_on_the_diagram_go_on_a_branch_line_and_then_on_a_header()
        {
            SelectSystem(3);
            // Releasing the 4-port box first leaves four single boxes.
            BoxLabels[1].IsClicked = true;
            Press("tsBtn_Release");

            BoxLabels[0].IsClicked = true;
            BoxLabels[1].IsClicked = true;
            // With no unit marked, the two marked box labels are combined. Rooms 401 and 402 go
            // onto one branch line, and the first box reaches CurrentDan 2.
            Press("tsBtn_Combine");
            Assert.Equal(new[] { "1,1,1,1", "1,1,2,2", "1,3,3", "1,4,4" }, Units.Select(u => string.Join(",", u.DanGrNo)).ToArray());
            Assert.Equal(2, Rb(0).CurrentDan);

            // A header on units 2 and 3 sets HdrInfo only on 403 and 404, and 404 reports
            // HeaderDan 1.
            Press("tsBtn_Header", 2, 3);
            Assert.Equal(new[] { 0, 0, 1, 1 }, Units.Select(u => u.HdrInfo).ToArray());
            Assert.Equal(1, Units[3].HeaderDan);
        }

        [Fact]
        public void A_single_box_over_its_capacity_is_refused_with_its_message()
        {
            SelectSystem(3);
            BoxLabels[1].IsClicked = true;
            Press("tsBtn_Release");

            Press("tsBtn_Combine", 2, 3);                                            // 22 + 36 over 56

            Assert.Equal(588, Utils._errorIndex);
            Assert.Equal("The indoor units are over the capacity of the header or the branch box.", Ctrl<StatusStrip>("stsStrip").Items[0].Text);
            // The refusal leaves the four single boxes untouched.
            Assert.Equal("1:0 1:0 1:0 1:0", Boxes);
        }

        [Fact]
        public void A_port_over_its_capacity_is_refused_in_the_dialog_until_cancelled()
        {
            SelectSystem(3);
            string ls_Message = null;
            WhenDialogOpens<RB_PipingSetting_Form>(d =>
            {
                SetPorts(d, 1, 2, 2);                                                // 22 + 36 on port 2
                ls_Message = ((Label)d.Controls.Find("lbl_Message", true)[0]).Text;
                ((Button)d.Controls.Find("btn_Cancel", true)[0]).PerformClick();
            });

            Press("tsBtn_Combine", 1, 2, 3);

            // The dialog shows the capacity message before Cancel. After Cancel, the boxes keep
            // the sample layout.
            Assert.Equal("The indoor units are over the capacity of the header or the branch box.", ls_Message);
            Assert.Equal("1:0 2:1 0:2 0:3", Boxes);
        }

        [Fact]
        public void A_header_of_a_cooling_only_unit_and_a_heating_unit_is_an_error_of_the_header()
        {
            Utils._dstIndoor.Tables[0].Rows.Find(new object[] { 12, "ML" })["CHFlag"] = 1;       // Room 403 cools only
            SelectSystem(3);
            BoxLabels[1].IsClicked = true;
            Press("tsBtn_Release");

            // The two single boxes released above are put on a header. The first error then has
            // ErrCode 615, ErrKind 1 and UnitIndex 2.
            Press("tsBtn_Header", 2, 3);

            DataRow lo_Err = STC_GLB.mgo_Dba.get_UnitErr().Rows[0];
            Assert.Equal(new[] { 615, 1, 2 }, new[] { "ErrCode", "ErrKind", "UnitIndex" }.Select(c => STC_GLB.Cnvrt_int(0, lo_Err[c].ToString())).ToArray());
        }

        [Theory]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        public void A_box_after_a_box_in_error_is_checked_too(int pi_Kind)
        {
            // Room 401 alone on port 1 of an 8-port box (its last port empty); 402-404 all on port 1 of a box of the kind
            STC_GLB.mgo_Dba.Execute("UPDATE D_ConnectRBInfo SET RBInfo = CASE CnectOrder WHEN 1 THEN 3 WHEN 2 THEN @p0 ELSE RBInfo END, NozzleNo = 1 WHERE Outdr_Index = 4", pi_Kind);

            SelectSystem(3);

            // Rows with ErrCode 594 are left out. The remaining errors must name units 0 and 1 in
            // that order, so the second box is checked as well.
            Assert.Equal(new[] { 0, 1 }, STC_GLB.mgo_Dba.get_UnitErr().Select("ErrCode <> 594").Select(r => STC_GLB.Cnvrt_int(-1, r["UnitIndex"].ToString())).ToArray());
        }

        [Fact]
        public void Units_over_the_total_capacity_of_an_8_port_box_are_refused()
        {
            // The screen takes five units or more to an 8-port box; the sample has four (108 over 100).
            STC_GLB.mgo_Dba.Execute("UPDATE M_RbLimit SET Ttl_Capa = 100 WHERE Ports = 8");
            SelectSystem(3);
            // Every unit's box entry is marked. Engine_RbMulti8(8) is then called directly instead
            // of through a button, and it must return false, set 588 and leave the boxes as they
            // were.
            foreach (IndoorPipeUnit lo_Unit in Units) Rb(lo_Unit.index).IsClicked = true;

            Assert.False(Field<DrawPiping>("_drawP").Engine_RbMulti8(8));
            Assert.Equal(588, Utils._errorIndex);
            Assert.Equal("1:0 2:1 0:2 0:3", Boxes);
        }

        [Fact]
        public void The_reducer_kit_note_names_only_the_kits_counted()
        {
            // Reducer kits are of another series than the sample's: two kits, the second one counted.
            STC_GLB.mgo_Dba.Execute("INSERT INTO M_ReducerKit (Optn_ID, Reducer_A, OPnName_F) VALUES (1, 'A', 'Kit 1'), (2, 'B', 'Kit 2')");
            DrawPiping lo_Draw = Field<DrawPiping>("_drawP");
            // gdt_ReducerKit is replaced with a fresh read, so DrawPiping sees the two inserted
            // kits.
            typeof(DrawPiping).GetField("gdt_ReducerKit", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(lo_Draw, new DataAccessIF_Class().Make_ReducerKitData());
            // Increment_ReducerKit is called with 2. Make_ReduserKitComment, called with 1, must
            // then name only kit 2, as "B : Kit 2", and leave kit 1 out.
            typeof(DrawPiping).GetMethod("Increment_ReducerKit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lo_Draw, new object[] { 2 });

            Assert.Equal("B : Kit 2", typeof(DrawPiping).GetMethod("Make_ReduserKitComment", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lo_Draw, new object[] { 1 }));
        }
    }
}

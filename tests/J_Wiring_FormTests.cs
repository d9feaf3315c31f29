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
        private readonly ML_Outdoor_Form go_Main;
        private readonly J_Wiring_Form go_Form;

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

        private static T Ctrl<T>(Control po_Form, string ps_Name) where T : Control
        {
            return (T)po_Form.Controls.Find(ps_Name, true)[0];
        }

        private static object Field(object po_Obj, string ps_Name)
        {
            return po_Obj.GetType().GetField(ps_Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(po_Obj);
        }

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
            int li_X = Engine.BiasX + Engine.BiasIndrX + Units[0].Width + Engine.RCBtween * (Units[0].WireDan + 1);
            return lo_Bmp.GetPixel(li_X, Engine.BiasY + Engine.PHeight / 2 + Engine.RCBiasY);
        }

        /// <summary>Texts of the drawing, recorded in T_DXF while the screen draws again in DXF mode.</summary>
        private string[] DrawnTexts()
        {
            STC_GLB.mgo_Dba.Execute("DELETE FROM T_DXF");
            Engine.DXFMode = true;
            go_Form.GetType().GetMethod("DrawWiringForm", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(go_Form, null);
            Engine.DXFMode = false;
            return STC_GLB.mgo_Dba.Select("SELECT Data_1 FROM T_DXF WHERE DXFKind = @p0", (int)DXFKind.String).Rows
                .Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        [Fact]
        public void Menu_opens_the_screen_with_the_systems_and_the_first_one_drawn()
        {
            Assert.Equal(new[] { "OU-1  MO-50", "OU-2  MO-68", "OU-3  MX-80" }, List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            Assert.Equal("1", List.selectedItemData.ItemKey);
            Assert.Equal(new[] { "Room 101", "Room 102" }, Units.Select(u => u.IndoorName).ToArray());
            Assert.Equal(1, Units[1].RCGr);                       // both units share the first unit's controller
            Assert.Equal("", Status);
        }

        [Fact]
        public void Power_mode_labels_the_feeds_and_runs_from_the_power_tables()
        {
            List.selectItem = 2;
            Ctrl<RadioButton>(go_Form, "radioButton1").Checked = true;
            string[] ls_Texts = DrawnTexts();

            // indoor feeds (MCA only on shared runs) and the runs: two units per leakage breaker
            Assert.Equal(new[] { 0.20, 0.25, 0.55 }, Units.Select(u => u.MCA).ToArray());
            Assert.Contains("0.25A", ls_Texts);
            Assert.Contains("3 x 1.5 mm²", ls_Texts);
            Assert.Contains("0.45A", ls_Texts);                   // 0.20 + 0.25
            Assert.Contains("0.55A", ls_Texts);
            Assert.Equal(2, ls_Texts.Count(t => t == "10A"));
            Assert.Contains("1~ 230V 50Hz", ls_Texts);
            Assert.Contains("20A/15A", ls_Texts);                 // outdoor module: MFA / MCA
            Assert.False(Toolbars);
        }

        [Fact]
        public void A_group_with_more_controllers_than_its_type_allows_is_red_with_its_message()
        {
            Assert.Equal(Color.Blue.ToArgb(), GroupLineColor().ToArgb());

            List.selectItem = 2;

            Assert.Equal(1, Engine.WiringErr);                    // the group's number
            Assert.Equal(STC_GLB.mgo_Dba.Get_Language(326), Status);
            Assert.Equal(Color.Red.ToArgb(), GroupLineColor().ToArgb());
            Assert.True(Toolbars);
        }

        [Fact]
        public void A_checked_system_locks_editing()
        {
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
            Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { 2, "ML" })["Outdr_Status"] = 2;

            List.selectItem = 1;

            Assert.False(Toolbars);
            Assert.False(((ToolStrip)Field(go_Form, "tsBtn2")).Enabled);
            Bitmap lo_Bmp = (Bitmap)Field(go_Form, "_bmp");
            Assert.Equal(0, lo_Bmp.GetPixel(Engine.BiasX + 1, Engine.BiasY + 1).ToArgb());   // a blank sheet
        }

        [Fact]
        public void Controllers_of_different_line_kinds_in_one_group_are_refused()
        {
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

            List.selectItem = 1;
            List.selectItem = 0;                                  // Room 102 has no controller now

            Assert.Equal(-611, Engine.WiringErr);
            Assert.Equal(STC_GLB.mgo_Dba.Get_Language(611), Status);
        }
    }
}

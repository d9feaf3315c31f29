/*
 * Drives the controller form against the shared test data and checks what each FM_ControllerUnit
 * panel shows: controller ID, indoor count, button visibility and lbl_Spec text. Panels are found
 * by the name FM_ControllerUnit plus their display order. The first test adds an indoor row in
 * memory before the form opens and expects the count read through get_AllIndoorNos to be 14. The
 * second test changes IndoorNos on two panels and expects redispCntrllrID to rewrite their spec
 * labels.
 */
using System.Data;
using System.Windows.Forms;
using ClsSTC_GLB;
using NewVRF;
using VRF_FM;
using Xunit;

namespace DesignSimulator.Tests
{
    /// <summary>
    /// Every class in the "db" collection shares one xUnit collection, so their tests never run in
    /// parallel against the same global tables.
    /// </summary>
    [Collection("db")]
    public class FM_ControllerTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so TestDb.Open runs before every test in this
        /// class.
        /// </summary>
        public FM_ControllerTests()
        {
            TestDb.Open();
        }

        private static FM_ControllerUnit Unit(Form po_Form, int pi_DispOrder)
        {
            // With searchAllChildren true, Find looks through nested containers. The [0] index
            // throws IndexOutOfRangeException when no panel has that display order.
            return (FM_ControllerUnit)po_Form.Controls.Find("FM_ControllerUnit" + pi_DispOrder, true)[0];
        }

        private static string Spec(FM_ControllerUnit po_Unit)
        {
            // lbl_Spec is searched only among the panel's direct children.
            return po_Unit.Controls.Find("lbl_Spec", false)[0].Text;
        }

        [Fact]
        public void Form_shows_one_panel_per_master_row_with_saved_indoor_count()
        {
            // An indoor unit added in memory is stored before the count is read.
            DataTable ldt = Utils._dstIndoor.Tables[0];
            DataRow ldr = ldt.NewRow();
            // Copying the first row's ItemArray fills every column of the new row. Setting
            // INDR_Index to 99 then keeps the copy distinct from the row it came from.
            ldr.ItemArray = ldt.Rows[0].ItemArray;
            ldr["INDR_Index"] = 99;
            ldt.Rows.Add(ldr);

            using (FM_Controller_Form lo_Form = new FM_Controller_Form())
            {
                lo_Form.Show();
                // DoEvents processes the messages queued by Show before anything is asserted.
                Application.DoEvents();

                Assert.Equal(14, STC_GLB.mgo_Dba.get_AllIndoorNos("ML", ""));
                Assert.Equal(new[] { 11, 12, 21 }, new[] { Unit(lo_Form, 0).CntrllrID, Unit(lo_Form, 1).CntrllrID, Unit(lo_Form, 2).CntrllrID });
                Assert.Equal(14, Unit(lo_Form, 2).IndoorNos);
                Assert.True(Unit(lo_Form, 0).Visible && Unit(lo_Form, 0).ButtonVisible);
                Assert.False(Unit(lo_Form, 1).ButtonVisible);   // btnMsg_No 0
                // The spec text is the indoor count, a slash, then a second figure: here 14 / 64
                // on the third panel.
                Assert.Equal("14 / 64", Spec(Unit(lo_Form, 2)));
            }
        }

        [Fact]
        public void redispCntrllrID_refreshes_every_controller_panel()
        {
            using (FM_Controller_Form lo_Form = new FM_Controller_Form())
            {
                lo_Form.Show();
                Application.DoEvents();
                Unit(lo_Form, 0).IndoorNos = 20;
                Unit(lo_Form, 2).IndoorNos = 30;

                // A fresh FM_Controller works only on the form passed in. The counts 20 and 30
                // replace the old ones, while the right-hand figures 16 and 64 stay with their
                // panels.
                new FM_Controller().redispCntrllrID(lo_Form);

                Assert.Equal("20 / 16", Spec(Unit(lo_Form, 0)));
                Assert.Equal("30 / 64", Spec(Unit(lo_Form, 2)));
            }
        }
    }
}

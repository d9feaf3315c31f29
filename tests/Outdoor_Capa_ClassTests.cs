/*
 * Runs the outdoor system calculation of Outdoor_Capa_Class directly, without the dialog. It
 * checks model choice, shared capacities and error reporting. Calc copies the stored outdoor row
 * into the shared working row and fills an empty copy of the indoor table from the given keys. It
 * then runs the calculation and returns that table. Results are read from Utils._dtRowOutdoor,
 * Utils._errorIndex and Utils._errorMessage.
 */
using System.Collections.Generic;
using System.Data;
using ClsSTC_GLB;
using NewVRF;
using NewVRF.Modure;
using Xunit;

namespace DesignSimulator.Tests
{
    [Collection("db")]
    public class Outdoor_Capa_ClassTests
    {
        public Outdoor_Capa_ClassTests()
        {
            TestDb.Open();
        }

        /// <summary>
        /// Does the dialog's part: the outdoor row of the system into the working row, the tree's
        /// keys (outdoor, then indoor units) into the work table, then the calculation.
        /// </summary>
        private static DataTable Calc(int pi_Outdr, bool pb_Auto, params string[] ps_Indoor)
        {
            // Copies the values into the existing working row. If no row matches the index and
            // Utils._Series, Find returns null and this line throws.
            Utils._dtRowOutdoor.ItemArray = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pi_Outdr, Utils._Series }).ItemArray;
            // With both values zeroed, the tests expect the calculation to choose a model.
            // Otherwise the stored model is kept.
            if (pb_Auto)
            {
                Utils._dtRowOutdoor["MA_Flag"] = 0;
                Utils._dtRowOutdoor["Outdr_Model"] = 0;
            }
            // The outdoor key comes first, then the indoor keys in the order given. That order
            // becomes CnectOrder.
            List<string> ll_Keys = new List<string> { pi_Outdr.ToString() };
            ll_Keys.AddRange(ps_Indoor);
            // Clone copies only the schema. The shared table is passed as a Copy, so filling the
            // work table does not touch it.
            DataTable ldt_Indoor = Utils._dstIndoor.Tables[0].Clone();
            Outdoor_Capa_Class lo_OC = new Outdoor_Capa_Class();
            lo_OC.Set_Indoor2gdt_Indoor(ll_Keys, ldt_Indoor, Utils._dstIndoor.Tables[0].Copy());
            // Passed by ref, so the returned table is whatever the calculation leaves in
            // ldt_Indoor.
            lo_OC.OutdoorSystemizedCalc_Table(Utils._dtRowOutdoor, ref ldt_Indoor);
            return ldt_Indoor;
        }

        private static double Num(object po_Value)
        {
            return STC_GLB.Cnvrt_Double(po_Value.ToString());
        }

        [Theory]
        [InlineData(1, new[] { "1", "2" }, 101, 88)]        // 44 of 50: the smallest model
        [InlineData(2, new[] { "3", "4" }, 102, 94)]        // 64 of 50 is 128%, above the type's 120%
        [InlineData(3, new[] { "5", "6", "7" }, 201, 108)]  // 86 of 80, over-connected
        public void Seed_system_gets_the_smallest_model_within_the_connection_range(int pi_Outdr, string[] ps_Indoor, int pi_Model, int pi_Pct)
        {
            // For example, 22 + 22 = 44 of the 50 capacity gives 88%.
            Calc(pi_Outdr, true, ps_Indoor);

            Assert.Equal("", Utils._errorMessage);
            Assert.Equal("0", Utils._dtRowOutdoor["Outdr_Status"].ToString());
            Assert.Equal(pi_Model.ToString(), Utils._dtRowOutdoor["Outdr_Model"].ToString());
            Assert.Equal(pi_Pct, Num(Utils._dtRowOutdoor["ActConnect"]));
        }

        [Fact]
        public void Short_outdoor_capacity_is_shared_by_model_code()
        {
            DataTable ldt = Calc(3, false, "5", "6", "7");

            // 8.0 kW x 1.075 (107.5% connection, type limit 110%) x 0.969 (98.4 ft of pipe);
            // heating 9.0 x 1.075 x 0.990. Both are below the required 8.6 and 9.7 kW.
            Assert.Equal(8.3334, Num(Utils._dtRowOutdoor["ActCapa_C"]), 3);
            // 9.0 × 1.075 × 0.990 = 9.578, and cooling is 8.0 × 1.075 × 0.969 = 8.3334.
            Assert.Equal(9.578, Num(Utils._dtRowOutdoor["ActCapa_H"]), 3);
            Assert.Equal("8.3", Utils._dtRowOutdoor["xActCapa_C"].ToString());
            Assert.Equal("1", ldt.Rows[0]["CnectOrder"].ToString());
            Assert.Equal("3", ldt.Rows[2]["Outdr_Index"].ToString());
            // Shares follow the model codes, 22 + 28 + 36 = 86, so the first unit gets 8.3334 × 22
            // / 86 ≈ 2.13.
            Assert.Equal(8.3334 * 22 / 86, Num(ldt.Rows[0]["ActCapa_C"]), 3);
            Assert.Equal(8.3334 * 36 / 86, Num(ldt.Rows[2]["ActCapa_C"]), 3);
            // The unit's sensible capacity is scaled by actual over required cooling, 8.3334 / 8.6
            // ≈ 0.969.
            Assert.Equal(2.7 * (8.3334 / 8.6), Num(ldt.Rows[2]["ActCapa_SC"]), 3);
            Assert.Equal(9.578 * 28 / 86, Num(ldt.Rows[1]["ActCapa_H"]), 3);
            Assert.Equal("8.3", Utils._dtRowOutdoor["xAct_IndrTC"].ToString());
            Assert.Equal("9.6", Utils._dtRowOutdoor["xAct_IndrHC"].ToString());
        }

        [Fact]
        public void Forbidden_set_of_three_indoor_models_is_an_error_in_any_order()
        {
            DataTable ldt = Calc(3, false, "5", "7", "4");   // 1001, 1003, 1003; the master holds 1003, 1003, 1001

            // On this error the index is the negative of the language entry, and the display texts
            // stay empty.
            Assert.Equal("2", Utils._dtRowOutdoor["Outdr_Status"].ToString());
            Assert.Equal(-1562, Utils._errorIndex);
            Assert.Equal(STC_GLB.mgo_Dba.Get_Language(1562), Utils._errorMessage);
            Assert.Equal("", Utils._dtRowOutdoor["xActCapa_C"].ToString());
            Assert.Equal("", ldt.Rows[0]["xActCapa_C"].ToString());
        }

        [Fact]
        public void Too_many_indoor_units_of_a_type_is_an_error_with_type_and_count()
        {
            // Even in error, the chosen model is kept, and the message names the type and the
            // count.
            Calc(1, true, "4", "7");   // two ducted units; the type takes one

            Assert.Equal("2", Utils._dtRowOutdoor["Outdr_Status"].ToString());
            Assert.Equal("102", Utils._dtRowOutdoor["Outdr_Model"].ToString());
            Assert.Equal(-1550, Utils._errorIndex);
            Assert.Equal("Too many indoor units of the type Ducted (2) for this outdoor unit.", Utils._errorMessage);
        }
    }
}

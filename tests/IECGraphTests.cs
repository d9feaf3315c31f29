/*
 * Builds IECGraph for a sample room and checks the chart series it fills. Each zone series must
 * follow the matching ClsIEC limit function at every point, and the Forbid series must start at
 * RefLimit. gsr_chargeMax must hold the room's system limit, and gsr_room a single point of area
 * and charge. Room gives every room a height of 2.2, a charge of 5 and a system limit of 20, so
 * only the area varies. An area of 0 leaves the room point out, and imperial preferences convert
 * both the point and the X axis.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using NewVRF;
using NewVRF.Forms;
using Xunit;

namespace DesignSimulator.Tests
{
    [Collection("db")]
    public class IECGraphTests
    {
        public IECGraphTests()
        {
            TestDb.Open();
        }

        private static IECpara Room(double pd_Area)
        {
            // Volume is derived as area times H0, so it stays consistent with the 2.2 height: 20
            // gives 44.
            return new IECpara { RoomName = "Room", Area = pd_Area, H0 = 2.2, Volume = pd_Area * 2.2, RefCharge = 5, RefLimitSystem = 20 };
        }

        [Fact]
        public void Zone_series_hold_the_limits_of_the_room_and_the_room_point()
        {
            ClsIEC lo_IEC = new ClsIEC();
            // using disposes the graph control at the end of the block.
            using (IECGraph lo_Graph = new IECGraph(lo_IEC, Room(20)))
            {
                // lf_Equal accepts a series only if every point's Y lies within 1e-9 of the limit
                // function at that point's X. The series must also have at least one point, so an
                // empty series fails instead of passing vacuously.
                Func<Series, Func<double, double>, bool> lf_Equal = (po_Series, pf_Limit) =>
                {
                    foreach (DataPoint lo_Point in po_Series.Points)
                    {
                        if (Math.Abs(lo_Point.YValues[0] - pf_Limit(lo_Point.XValue)) > 1e-9) return false;
                    }
                    return po_Series.Points.Count > 0;
                };
                // Series are indexed by the enum_IEC value cast to int. Z3 is compared against
                // RefLimit_ATEL rather than a Z3 function.
                Assert.True(lf_Equal(lo_Graph.gsr_charges[(int)enum_IEC.LFL_Z1], lo_IEC.RefLimit_Z1));
                Assert.True(lf_Equal(lo_Graph.gsr_charges[(int)enum_IEC.LFL_Z2], lo_IEC.RefLimit_Z2));
                Assert.True(lf_Equal(lo_Graph.gsr_charges[(int)enum_IEC.LFL_Z3], lo_IEC.RefLimit_ATEL));
                // The Forbid series is checked only at its first point, against the single value
                // RefLimit.
                Assert.Equal(lo_IEC.RefLimit, lo_Graph.gsr_charges[(int)enum_IEC.Forbid].Points[0].YValues[0]);
                // 20 is the RefLimitSystem given by Room.
                Assert.Equal(20, lo_Graph.gsr_chargeMax.Points[0].YValues[0]);
                // Assert.Single fails unless exactly one room point exists. That point's X is the
                // area, 20, and its Y the charge, 5.
                Assert.Equal(20, Assert.Single(lo_Graph.gsr_room.Points).XValue);
                Assert.Equal(5, lo_Graph.gsr_room.Points[0].YValues[0]);
            }
        }

        [Fact]
        public void Zero_area_leaves_the_room_point_out()
        {
            using (IECGraph lo_Graph = new IECGraph(new ClsIEC(), Room(0)))
            {
                Assert.Empty(lo_Graph.gsr_room.Points);
            }
        }

        [Fact]
        public void Imperial_preferences_give_ft2_and_lbs()
        {
            // The preference row is shared global state, and IECGraph reads it while it is built.
            Utils._dtPrefernce.Rows[0]["Length"] = "1";
            Utils._dtPrefernce.Rows[0]["Weight"] = "1";
            using (IECGraph lo_Graph = new IECGraph(new ClsIEC(), Room(20)))
            {
                // 20 m² × 10.764 ≈ 215.3 ft² and 5 kg × 2.2046 ≈ 11.0 lb. The last argument
                // compares to one decimal place.
                Assert.Equal(215.3, lo_Graph.gsr_room.Points[0].XValue, 1);
                Assert.Equal(11.0, lo_Graph.gsr_room.Points[0].YValues[0], 1);
                Axis lo_X = ((Chart)lo_Graph.Controls.Find("cIEC", true)[0]).ChartAreas[0].AxisX;
                // In ft² the X axis maximum becomes 625, and the axis title ends with the unit.
                Assert.Equal(625, lo_X.Maximum);
                Assert.EndsWith("(ft²)", lo_X.Title);
            }
        }
    }
}

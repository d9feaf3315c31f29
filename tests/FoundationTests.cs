/*
 * Checks the foundations the other test classes stand on. FTP_Util.ReadConfig reads the
 * preferences config into Utils._dtPrefernce. STC_GLB.mgo_Dba performs parameterised reads on the
 * built database, which also supplies the loaded series and outdoor table. ClsIEC sorts a
 * refrigerant charge into zones once GetAF has set the altitude. The config test rewrites the
 * shipped file before reading it, so the values come from that file and not from earlier state.
 */
using System.IO;
using ClsSTC_GLB;
using NewVRF;
using VRF_FTP;
using Xunit;

namespace DesignSimulator.Tests
{
    [Collection("db")]
    public class FoundationTests
    {
        public FoundationTests()
        {
            TestDb.Open();
        }

        [Fact]
        public void Preferences_from_config_file_are_served_by_Utils_by_name_and_position()
        {
            // The two Replace calls switch Length and Weight from 0 to 1 in the shipped XML.
            // Capacity is left as shipped.
            string ls_Xml = File.ReadAllText(TestDb.ShippedFile("JALNEMEX_DSM01.config"))
                .Replace("<Length>0</Length>", "<Length>1</Length>").Replace("<Weight>0</Weight>", "<Weight>1</Weight>");
            // The edited XML is written to the path getConfigPath returns, and ReadConfig loads it
            // from there.
            File.WriteAllText(FTP_Util.getConfigPath(), ls_Xml);

            FTP_Util.ReadConfig();

            Assert.Equal("1", Utils._dtPrefernce.Rows[0]["Length"].ToString());
            // The same row is also read by column position, 5 and 10. Both cells must hold 1 as
            // well.
            Assert.Equal("1", Utils._dtPrefernce.Rows[0][5].ToString());
            Assert.Equal("1", Utils._dtPrefernce.Rows[0][10].ToString());
            Assert.Equal("0", Utils._dtPrefernce.Rows[0]["Capacity"].ToString());
        }

        [Fact]
        public void Database_built_from_shipped_sql_is_read_with_parameters()
        {
            // Get_AltitudeAF takes a refrigerant name and an altitude: 1000 gives 0.95 and 0 gives
            // exactly 1.0.
            Assert.Equal(0.95, STC_GLB.mgo_Dba.Get_AltitudeAF("R32", 1000));
            Assert.Equal(1.0, STC_GLB.mgo_Dba.Get_AltitudeAF("R32", 0));
            Assert.Equal("ML", Utils._Series);
            // The sample project loads the ML series with four outdoor rows.
            Assert.Equal(4, Utils._dstOutdoor.Tables[0].Rows.Count);
        }

        /// <summary>
        /// The theory runs once per InlineData row, with the charge and the expected zone.
        /// </summary>
        [Theory]
        [InlineData(1.8, enum_IEC.NoSafety)]   // below the low charge
        [InlineData(11.9, enum_IEC.NoSafety)]  // below the no-measures limit 11.94
        [InlineData(12.0, enum_IEC.LFL_Z1)]
        [InlineData(32.0, enum_IEC.LFL_Z1)]    // Z1 limit 32.08 with the altitude factor 0.95
        [InlineData(33.0, enum_IEC.LFL_Z2)]    // would still be Z1 without the factor
        [InlineData(48.1, enum_IEC.LFL_Z2)]    // Z2 limit 48.12
        [InlineData(48.2, enum_IEC.LFL_Z3)]
        [InlineData(79.8, enum_IEC.LFL_Z3)]    // absolute limit 79.82
        [InlineData(79.9, enum_IEC.Forbid)]
        public void Zone_of_a_charge_follows_the_limits_scaled_by_the_altitude_factor(double pd_Ref, enum_IEC pe_Zone)
        {
            ClsIEC lo_IEC = new ClsIEC();
            lo_IEC.GetAF(900);   // normalised to 1000 m: factor of the 800 m row

            // gd_Halt keeps the altitude after normalisation, not the 900 passed in.
            Assert.Equal(1000, lo_IEC.gd_Halt);
            // The rows sit just either side of each limit. A change in the altitude factor or in a
            // comparison therefore moves at least one case into the neighbouring zone.
            Assert.Equal(pe_Zone, lo_IEC.determineZone(100, pd_Ref));
        }
    }
}

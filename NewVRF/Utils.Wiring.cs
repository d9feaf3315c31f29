using System.Data;
using ClsSTC_GLB;
using NewVRF.Modure;

namespace NewVRF
{
    public static partial class Utils
    {
        /// <summary>
        /// Loads the remote-controller groups of the series (D_Wiring) as the table IndoorGr of
        /// _dstOutdoor, once; the project is stored with it from then on.
        /// </summary>
        public static void Load_WiringData()
        {
            if (_dstOutdoor.Tables.Count > (int)enm_OutdrDS.IndoorGr) return;
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT Outdr_Index, Series, CnectOrder, INDR_Index, RCGrNo FROM D_Wiring WHERE Series = @p0", _Series);
            ldt.TableName = "D_Wiring";
            // The key order is the one of the other tables: Rows.Find(index, series, order).
            ldt.PrimaryKey = new DataColumn[] { ldt.Columns["Outdr_Index"], ldt.Columns["Series"], ldt.Columns["CnectOrder"] };
            _dstOutdoor.Tables.Add(ldt);
        }
    }
}

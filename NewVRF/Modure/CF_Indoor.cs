using System.Data;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>
    /// Indoor-unit data of a system.
    /// </summary>
    public class CF_Indoor
    {
        /// <summary>Deletes the pipe lengths of the outdoor system, in the data set and in the database.</summary>
        public void DelPipeLengthInfo(string ps_Outdr_Index)
        {
            foreach (int li_Table in new int[] { (int)enm_OutdrDS.OutdoorPipe, (int)enm_OutdrDS.IndoorPipe })
            {
                DataTable ldt = Utils._dstOutdoor.Tables[li_Table];
                foreach (DataRow ldr in ldt.Select("Outdr_Index = " + STC_GLB.Cnvrt_int(0, ps_Outdr_Index)))
                {
                    ldr.Delete();
                }
                STC_GLB.mgo_Dba.Execute("DELETE FROM " + ldt.TableName + " WHERE Outdr_Index = @p0 AND Series = @p1", ps_Outdr_Index, Utils._Series);
            }
        }
    }
}

using System.Data;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>
    /// The piping connection (branch groups) of a system.
    /// </summary>
    public class ConnectionClass
    {
        /// <summary>
        /// Makes the connection rows follow the system's indoor units: rows of units no longer
        /// connected go, and each connected unit without a row gets one on the first dan.
        /// </summary>
        public void EachConnectionControl(string ps_Outdr_Index)
        {
            int li_Outdr = STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
            DataTable ldt = Utils._dstOutdoor.Tables[(int)enm_OutdrDS.Connect];
            DataRow[] ldr_Indoor = Utils._dstIndoor.Tables[0].Select("Outdr_Index = " + li_Outdr, "CnectOrder");
            foreach (DataRow ldr in ldt.Select("Outdr_Index = " + li_Outdr))
            {
                if (STC_GLB.Cnvrt_int(0, ldr["CnectOrder"].ToString()) > ldr_Indoor.Length) ldr.Delete();
            }
            foreach (DataRow ldr_Indr in ldr_Indoor)
            {
                int li_Order = STC_GLB.Cnvrt_int(0, ldr_Indr["CnectOrder"].ToString());
                if (ldt.Select("Outdr_Index = " + li_Outdr + " AND CnectOrder = " + li_Order).Length > 0) continue;
                double ld_CD = STC_GLB.mgo_Dba.Get_IndoorModelCD(ldr_Indr["INDR_Model"].ToString());
                ldt.Rows.Add(li_Outdr, Utils._Series, li_Order, 0, 0, 0, 0, ld_CD, ld_CD);
            }
        }
    }
}

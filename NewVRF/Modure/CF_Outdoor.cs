using System.Collections.Generic;
using System.Data;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>
    /// Copies of an outdoor system: each copy goes into the project's data set (where the
    /// table is loaded) and into the database.
    /// </summary>
    public class CF_Outdoor
    {
        /// <summary>Copies the outdoor row under the new index and the default name; returns the new index.</summary>
        public string Copy_OutdoorInfo(int pi_NewIndex, string ps_Outdr_Index)
        {
            DataTable ldt = Utils._dstOutdoor.Tables[0];
            DataRow ldr = ldt.NewRow();
            ldr.ItemArray = ldt.Rows.Find(new object[] { ps_Outdr_Index, Utils._Series }).ItemArray;
            ldr["Outdr_Index"] = pi_NewIndex;
            ldr["Outdr_UName"] = Utils._dtPrefernce.Rows[0]["OutdoorName"].ToString() + pi_NewIndex;
            ldt.Rows.Add(ldr);
            STC_GLB.mgo_Dba.Insert(ldt.TableName, ldr);
            return pi_NewIndex.ToString();
        }

        /// <summary>Copies the indoor units of the system (ps_Nodes[1..]) under new indexes after pi_MaxIndrIndex.</summary>
        public void Copy_IndoorInfo(int pi_NewIndex, string ps_NewOutdr_Index, int pi_MaxIndrIndex, List<string> ps_Nodes)
        {
            DataTable ldt = Utils._dstIndoor.Tables[0];
            for (int i = 1; i < ps_Nodes.Count; i++)
            {
                DataRow ldr = ldt.NewRow();
                ldr.ItemArray = ldt.Rows.Find(new object[] { ps_Nodes[i], Utils._Series }).ItemArray;
                ldr["INDR_Index"] = pi_MaxIndrIndex + i;
                ldr["Outdr_Index"] = ps_NewOutdr_Index;
                ldt.Rows.Add(ldr);
                STC_GLB.mgo_Dba.Insert(ldt.TableName, ldr);
            }
        }

        /// <summary>The connection of the system: branch groups and branch boxes.</summary>
        public void Copy_DanInfo(string ps_Outdr_Index, int pi_NewIndex)
        {
            Copy_Rows(Utils._dstOutdoor.Tables[(int)enm_OutdrDS.Connect], ps_Outdr_Index, pi_NewIndex);
            Copy_DbRows(STC_GLB.mgo_Dba.Select("SELECT * FROM D_ConnectRBInfo WHERE Outdr_Index = @p0 AND Series = @p1", ps_Outdr_Index, Utils._Series), "D_ConnectRBInfo", pi_NewIndex);
        }

        public void Copy_OutdoorPipeLength(string ps_Outdr_Index, int pi_NewIndex)
        {
            Copy_Rows(Utils._dstOutdoor.Tables[(int)enm_OutdrDS.OutdoorPipe], ps_Outdr_Index, pi_NewIndex);
        }

        public void Copy_IndoorPipeLength(string ps_Outdr_Index, int pi_NewIndex)
        {
            Copy_Rows(Utils._dstOutdoor.Tables[(int)enm_OutdrDS.IndoorPipe], ps_Outdr_Index, pi_NewIndex);
        }

        public void Copy_WiringInfo(string ps_Outdr_Index, int pi_NewIndex)
        {
            // Once the wiring screen has loaded the groups, the data set holds them.
            if (Utils._dstOutdoor.Tables.Contains("D_Wiring"))
            {
                Copy_Rows(Utils._dstOutdoor.Tables["D_Wiring"], ps_Outdr_Index, pi_NewIndex);
                return;
            }
            Copy_DbRows(STC_GLB.mgo_Dba.Select("SELECT * FROM D_Wiring WHERE Outdr_Index = @p0 AND Series = @p1", ps_Outdr_Index, Utils._Series), "D_Wiring", pi_NewIndex);
        }

        public void Copy_UserOption(string ps_Outdr_Index, int pi_NewIndex)
        {
            Copy_DbRows(STC_GLB.mgo_Dba.Select("SELECT * FROM D_UserOption WHERE Outdr_Index = @p0 AND Series = @p1", ps_Outdr_Index, Utils._Series), "D_UserOption", pi_NewIndex);
        }

        public void Copy_OutdoorOption(string ps_Outdr_Index, int pi_NewIndex)
        {
            Copy_DbRows(STC_GLB.mgo_Dba.Select("SELECT * FROM D_OutdoorOption WHERE Outdr_Index = @p0 AND Series = @p1", ps_Outdr_Index, Utils._Series), "D_OutdoorOption", pi_NewIndex);
        }

        /// <summary>Rows of the system in a data-set table, copied there and into the database.</summary>
        private void Copy_Rows(DataTable pdt, string ps_Outdr_Index, int pi_NewIndex)
        {
            foreach (DataRow ldr_Src in pdt.Select("Outdr_Index = " + STC_GLB.Cnvrt_int(0, ps_Outdr_Index) + " AND Series = " + Utils.StringAdd(Utils._Series)))
            {
                DataRow ldr = pdt.NewRow();
                ldr.ItemArray = ldr_Src.ItemArray;
                ldr["Outdr_Index"] = pi_NewIndex;
                pdt.Rows.Add(ldr);
                STC_GLB.mgo_Dba.Insert(pdt.TableName, ldr);
            }
        }

        /// <summary>Rows read from a database table, stored again under the new index.</summary>
        private void Copy_DbRows(DataTable pdt_Src, string ps_Table, int pi_NewIndex)
        {
            foreach (DataRow ldr in pdt_Src.Rows)
            {
                ldr["Outdr_Index"] = pi_NewIndex;
                STC_GLB.mgo_Dba.Insert(ps_Table, ldr);
            }
        }
    }
}

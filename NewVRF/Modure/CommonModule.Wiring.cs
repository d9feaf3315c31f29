using System.Data;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>Helpers of the wiring screen: the remote-controller groups of a system and its Wi-Fi adapters.</summary>
    public partial class CommonModule
    {
        /// <summary>
        /// Remote-controller groups of the outdoor system (CnectOrder, RCGrNo), in connection
        /// order; empty while the wiring table is not loaded.
        /// </summary>
        public DataView MakeDtView_RemoConGr(string ps_Outdr_Index)
        {
            if (Utils._dstOutdoor.Tables.Count <= (int)enm_OutdrDS.IndoorGr)
            {
                DataTable ldt = new DataTable("D_Wiring");
                ldt.Columns.Add("Outdr_Index", typeof(int));
                ldt.Columns.Add("CnectOrder", typeof(int));
                ldt.Columns.Add("RCGrNo", typeof(int));
                return new DataView(ldt);
            }
            return new DataView(Utils._dstOutdoor.Tables[(int)enm_OutdrDS.IndoorGr], "Outdr_Index = " + STC_GLB.Cnvrt_int(0, ps_Outdr_Index),
                                "CnectOrder", DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// Branch boxes of the indoor rows of a heat-recovery system (D_ConnectRBInfo: RBInfo,
        /// CurrentDan, RbDanInfo, NozzleNo, RbModel, RB_Mconnect), in connection order.
        /// </summary>
        public DataView MakeDtView_RbConnect(string ps_Outdr_Index)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT * FROM D_ConnectRBInfo WHERE Outdr_Index = @p0 AND Series = @p1 ORDER BY CnectOrder",
                                                   STC_GLB.Cnvrt_int(0, ps_Outdr_Index), Utils._Series);
            return new DataView(ldt);
        }

        /// <summary>
        /// Number of Wi-Fi adapters among the options of the indoor unit whose kind has the
        /// single-use setting pi_OnlyOne; pi_WifiOptn gets the adapter's option kind.
        /// </summary>
        public int Get_Option_WiFiADP_Nos(int pi_INDR_Index, int pi_OnlyOne, DataTable pdt_IndrOptn, out int pi_WifiOptn)
        {
            int li_Nos = 0;
            pi_WifiOptn = 0;
            if (pdt_IndrOptn == null) return 0;
            foreach (DataRow ldr in pdt_IndrOptn.Select("INDR_Index = " + pi_INDR_Index))
            {
                DataTable ldt = STC_GLB.mgo_Dba.Get_M_OptionKind(ldr["Optn_Kind"].ToString());
                if (ldt.Rows.Count == 0) continue;
                if (STC_GLB.Cnvrt_int(0, ldt.Rows[0]["WiFiADP"].ToString()) != 1) continue;
                if (STC_GLB.Cnvrt_int(0, ldt.Rows[0]["Only_One"].ToString()) != pi_OnlyOne) continue;
                li_Nos += STC_GLB.Cnvrt_int(0, ldr["Nos"].ToString());
                pi_WifiOptn = STC_GLB.Cnvrt_int(0, ldr["Optn_Kind"].ToString());
            }
            return li_Nos;
        }

        /// <summary>Name of the Wi-Fi adapter option kind in the brand of the preferences.</summary>
        public string Get_WiadapterName(DataTable pdt_IndrOptn, string ps_INDR_Index, int pi_WifiOptn)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Get_M_OptionKind(pi_WifiOptn.ToString());
            if (ldt.Rows.Count == 0) return "";
            int li_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            return ldt.Rows[0][(li_Brand == (int)enm_CompanyBrand.Gerneral) ? "OptnName_G" : "OptnName_F"].ToString();
        }
    }
}

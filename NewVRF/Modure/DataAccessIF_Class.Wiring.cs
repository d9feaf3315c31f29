using System.Data;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>Look-ups of the wiring drawing on the masters.</summary>
    public partial class DataAccessIF_Class
    {
        /// <summary>MCA limit (A) of a partial-load setting; null when the setting has none.</summary>
        public string Get_MCALimit(int pi_PercialFlg)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT MCA FROM M_MCALimit WHERE Series = @p0 AND PercialFlg = @p1", Utils._Series, pi_PercialFlg);
            if (ldt.Rows.Count == 0) return null;
            return ldt.Rows[0]["MCA"].ToString();
        }

        /// <summary>Model of the pressure sensor kit; ps_KitName gets its name in the brand of the preferences.</summary>
        public string Get_PressSensorKit_Name(out string ps_KitName)
        {
            ps_KitName = "";
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT * FROM M_IndoorOptionKind WHERE PressSensor = 1 ORDER BY Optn_Kind LIMIT 1");
            if (ldt.Rows.Count == 0) return "";
            int li_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            ps_KitName = ldt.Rows[0]["OptnName_F"].ToString();
            if (li_Brand == (int)enm_CompanyBrand.Gerneral) ps_KitName = ldt.Rows[0]["OptnName_G"].ToString();
            return ldt.Rows[0]["Model"].ToString();
        }
    }
}

using System.Collections.Generic;
using System.Data;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>Look-ups of the wiring drawing: indoor options, controller lines and CAD outlines.</summary>
    public partial class DataAccess_Class
    {
        #region Indoor options
        /// <summary>True when the indoor unit has a pressure sensor kit among its options.</summary>
        public bool IsThere_PressSensorKit(string ps_INDR_Index)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT o.Nos FROM D_IndoorOption o JOIN M_IndoorOptionKind k ON k.Optn_Kind = o.Optn_Kind " +
                                                   "WHERE o.Series = @p0 AND o.INDR_Index = @p1 AND o.Nos > 0 AND k.PressSensor = 1",
                                                   Utils._Series, STC_GLB.Cnvrt_int(0, ps_INDR_Index));
            return ldt.Rows.Count > 0;
        }

        /// <summary>R32 safety options (R32Safe) of the indoor units of the outdoor system.</summary>
        public DataTable MakeDT_R32Option(int pi_Outdr_Index)
        {
            return STC_GLB.mgo_Dba.Select("SELECT o.INDR_Index, o.Optn_Kind, k.R32Safe FROM D_IndoorOption o JOIN M_IndoorOptionKind k ON k.Optn_Kind = o.Optn_Kind " +
                                          "JOIN D_Indoor i ON i.INDR_Index = o.INDR_Index AND i.Series = o.Series " +
                                          "WHERE o.Series = @p0 AND i.Outdr_Index = @p1 AND o.Nos > 0 AND k.R32Safe > 0", Utils._Series, pi_Outdr_Index);
        }
        #endregion

        #region Controller lines
        /// <summary>
        /// Controller lines of each indoor unit (pdt_RcInfo: the indoor rows with RC1_Type and
        /// RC2_Type as type numbers): Indoor_LineNos is the line kind of its controllers and wired
        /// options (-1 when they differ, 0 when none), WiredOptionNos the number of its wired
        /// options. RCGrNo and RCGr_LineNos are filled by Make_IndoorGrpLineInfo.
        /// </summary>
        public DataTable Make_IndoorGrLineInfo(DataTable pdt_RcInfo, DataTable pdt_IndrOptn)
        {
            DataTable ldt = new DataTable("IndoorRcLine");
            ldt.Columns.Add("INDR_Index", typeof(int));
            ldt.Columns.Add("CnectOrder", typeof(int));
            ldt.Columns.Add("RCGrNo", typeof(int));
            ldt.Columns.Add("Indoor_LineNos", typeof(int));
            ldt.Columns.Add("WiredOptionNos", typeof(int));
            ldt.Columns.Add("RCGr_LineNos", typeof(int));

            for (int i = 0; i < pdt_RcInfo.Rows.Count; i++)
            {
                DataRow ldr = pdt_RcInfo.Rows[i];
                int li_Indr = STC_GLB.Cnvrt_int(0, ldr["INDR_Index"].ToString());
                List<int> lst_Kind = new List<int>();
                foreach (string ls_Col in new string[] { "RC1_Type", "RC2_Type" })
                {
                    int li_RC = STC_GLB.Cnvrt_int(0, ldr[ls_Col].ToString());
                    if (li_RC <= 0) continue;
                    DataTable ldt_RC = STC_GLB.mgo_Dba.Get_M_RCType(li_RC);
                    if (ldt_RC.Rows.Count > 0) Add_LineKind(lst_Kind, STC_GLB.Cnvrt_int(0, ldt_RC.Rows[0]["LineNos"].ToString()));
                }
                int li_WiredOptn = 0;
                if (pdt_IndrOptn != null)
                {
                    foreach (DataRow ldr_Optn in pdt_IndrOptn.Select("INDR_Index = " + li_Indr))
                    {
                        DataTable ldt_Kind = STC_GLB.mgo_Dba.Get_M_OptionKind(ldr_Optn["Optn_Kind"].ToString());
                        if (ldt_Kind.Rows.Count == 0) continue;
                        int li_Line = STC_GLB.Cnvrt_int(0, ldt_Kind.Rows[0]["LineNos"].ToString());
                        if (li_Line <= 0 || STC_GLB.Cnvrt_int(0, ldt_Kind.Rows[0]["Only_One"].ToString()) == 1) continue;
                        li_WiredOptn += STC_GLB.Cnvrt_int(0, ldr_Optn["Nos"].ToString());
                        Add_LineKind(lst_Kind, li_Line);
                    }
                }
                int li_LineNos = (lst_Kind.Count == 0) ? 0 : ((lst_Kind.Count == 1) ? lst_Kind[0] : -1);
                ldt.Rows.Add(li_Indr, STC_GLB.Cnvrt_int(i + 1, ldr["CnectOrder"].ToString()), 0, li_LineNos, li_WiredOptn, li_LineNos);
            }
            return ldt;
        }

        /// <summary>
        /// Puts the group numbers of pdt_GrInfo (CnectOrder, RCGrNo) on the line rows and gives
        /// the units of a group their group's line kind: the one kind of its members, -1 when
        /// they use several.
        /// </summary>
        public void Make_IndoorGrpLineInfo(DataTable pdt_GrInfo, DataTable pdt_RcLine)
        {
            foreach (DataRow ldr_Gr in pdt_GrInfo.Rows)
            {
                foreach (DataRow ldr in pdt_RcLine.Select("CnectOrder = " + STC_GLB.Cnvrt_int(0, ldr_Gr["CnectOrder"].ToString())))
                {
                    ldr["RCGrNo"] = STC_GLB.Cnvrt_int(0, ldr_Gr["RCGrNo"].ToString());
                }
            }
            Dictionary<int, List<int>> ldc_Kind = new Dictionary<int, List<int>>();
            foreach (DataRow ldr in pdt_RcLine.Rows)
            {
                int li_Gr = STC_GLB.Cnvrt_int(0, ldr["RCGrNo"].ToString());
                if (li_Gr <= 0) continue;
                if (!ldc_Kind.ContainsKey(li_Gr)) ldc_Kind[li_Gr] = new List<int>();
                Add_LineKind(ldc_Kind[li_Gr], STC_GLB.Cnvrt_int(0, ldr["Indoor_LineNos"].ToString()));
            }
            foreach (DataRow ldr in pdt_RcLine.Rows)
            {
                int li_Gr = STC_GLB.Cnvrt_int(0, ldr["RCGrNo"].ToString());
                if (li_Gr <= 0) continue;
                List<int> lst = ldc_Kind[li_Gr];
                ldr["RCGr_LineNos"] = (lst.Count == 0) ? 0 : ((lst.Count == 1) ? lst[0] : -1);
            }
        }

        /// <summary>Adds a line kind once; -1 (several kinds already) counts as a kind of its own.</summary>
        private static void Add_LineKind(List<int> plst, int pi_Kind)
        {
            if (pi_Kind < 0) pi_Kind = -1;
            if (pi_Kind != 0 && !plst.Contains(pi_Kind)) plst.Add(pi_Kind);
        }
        #endregion

        #region Units
        /// <summary>Capacity code of an indoor model.</summary>
        public double Get_INDR_ModelCD(string ps_INDR_Model)
        {
            return STC_GLB.mgo_Dba.Get_IndoorModelCD(ps_INDR_Model);
        }

        /// <summary>Outdoor type of an outdoor model ("" when the model is unknown).</summary>
        public string get_OutdoorTypeFromModel(string ps_Series, string ps_OutdrModel)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT m.Outdr_Type FROM M_Outdoor m JOIN M_OutdrType t ON t.Outdr_Type = m.Outdr_Type " +
                                                   "WHERE t.Series = @p0 AND m.Outdr_Model = @p1", ps_Series, ps_OutdrModel);
            return (ldt.Rows.Count == 0) ? "" : ldt.Rows[0][0].ToString();
        }

        /// <summary>Wiring texts of an indoor type: [0] the phases of its supply.</summary>
        public string[] Get_Series_Para(string ps_Series, string ps_IndrType)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT L1L2L3N FROM M_WiringIndoorType WHERE Series = @p0 AND INDR_Type = @p1", ps_Series, ps_IndrType);
            return new string[] { (ldt.Rows.Count == 0) ? "" : ldt.Rows[0][0].ToString() };
        }
        #endregion

        #region CAD outlines
        /// <summary>CAD outline of a unit type (pi_Kind 0: indoor, 1: outdoor).</summary>
        public DataTable Get_IndrOutdr_DXFData(string ps_Series, int pi_Kind, string ps_Type)
        {
            return STC_GLB.mgo_Dba.Select("SELECT * FROM M_UnitDXF WHERE Series = @p0 AND Kind = @p1 AND Unit_Type = @p2 AND Unit_Model = 0 ORDER BY LineNo",
                                          ps_Series, pi_Kind, STC_GLB.Cnvrt_int(0, ps_Type));
        }

        /// <summary>CAD outline of a unit model (pi_Kind 0: indoor, 1: outdoor); null when the model has none of its own.</summary>
        public DataTable Get_IndrOutdr_Model_DXFData(int pi_Kind, string ps_Model)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT * FROM M_UnitDXF WHERE Kind = @p0 AND Unit_Model = @p1 ORDER BY LineNo",
                                                   pi_Kind, STC_GLB.Cnvrt_int(0, ps_Model));
            return (ldt.Rows.Count == 0) ? null : ldt;
        }
        #endregion
    }
}

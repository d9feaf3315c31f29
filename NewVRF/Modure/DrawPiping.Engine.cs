using System;
using System.Collections.Generic;
using System.Data;
using ClsSTC_GLB;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    /// <summary>
    /// Layout engines of the plain (not heat-recovery) piping: combine, header, order, the undo
    /// history and the group (dan) navigation that the engines and the drawing share (combine and
    /// header of a heat-recovery system go to its branch-box engines, DrawPiping.Rb.cs).
    /// A unit's DanGrNo[j] is its branch group on dan j; a group is a run of units numbered
    /// with the index + 1 of its first unit, and every group lies inside one group of the dan
    /// before. Position-bound data (the layout and the lengths) stay with the position when a
    /// unit moves; the unit's own data moves.
    /// </summary>
    public partial class DrawPiping
    {
        /// <summary>One position of the layout in the undo history.</summary>
        private struct structPipeUnit
        {
            public string INDR_Index;
            public List<int> DanGrNo;
            public int HdrInfo;
            public int HeaderDan;
            public bool IsClicked;
            public int RBinfo;
            public int RbCurrentDan;
            public int RB_Mconnect;
            public int NozzleNo;
        }

        private int g_HistPointer;
        private List<structPipeUnit[]> g_IndrHist;
        /// <summary>The units array and the DX kit units taken out of it by Delete_DXKitUnit (with the box entries of their rows).</summary>
        private IndoorPipeUnit[] g_AllIndrUnit = null;
        private RBPipeUnit[] g_AllRbUnit = null;
        private List<IndoorPipeUnit> g_DXKitUnit = new List<IndoorPipeUnit>();

        #region "History"
        /// <summary>Number of layouts in the history.</summary>
        public int HistListNos
        {
            get { return g_IndrHist.Count; }
        }

        /// <summary>The layout of the history shown (0: the one when the system was opened).</summary>
        public int HistPointer
        {
            get { return g_HistPointer; }
            set { g_HistPointer = Math.Max(0, Math.Min(value, g_IndrHist.Count - 1)); }
        }

        /// <summary>Clears the history; the layout shown becomes its first entry.</summary>
        public void initHistory()
        {
            DeleteHistry();
            BackUp2Prv(false);
        }

        /// <summary>
        /// Adds the layout shown to the history after the pointer (the entries after it, the
        /// redo steps, go); pb_ClickFlg keeps the selection in it.
        /// </summary>
        private void BackUp2Prv(bool pb_ClickFlg)
        {
            DeleteHistry(g_HistPointer);
            structPipeUnit[] lsWk = new structPipeUnit[g_IndrUnit.Length];
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                lsWk[i].INDR_Index = g_IndrUnit[i].INDR_Index;
                lsWk[i].DanGrNo = new List<int>(g_IndrUnit[i].DanGrNo);
                lsWk[i].HdrInfo = g_IndrUnit[i].HdrInfo;
                lsWk[i].HeaderDan = g_IndrUnit[i].HeaderDan;
                lsWk[i].IsClicked = pb_ClickFlg && g_IndrUnit[i].IsClicked;
                if (i < g_RbUnit.Length)
                {
                    lsWk[i].RBinfo = g_RbUnit[i].RBinfo;
                    lsWk[i].RbCurrentDan = g_RbUnit[i].CurrentDan;
                    lsWk[i].RB_Mconnect = g_RbUnit[i].RB_Mconnect;
                    lsWk[i].NozzleNo = g_RbUnit[i].NozzleNo;
                }
            }
            LimitHistory();
            g_IndrHist.Add(lsWk);
            g_HistPointer = g_IndrHist.Count - 1;
            // A changed heat-recovery layout stores its boxes at once: the wiring screen reads them
            // from the database, and it opens before this screen closes.
            if (gi_HrFlag == 1 && g_IndrHist.Count > 1) Save_RbConnectInfo();
        }

        /// <summary>Keeps the history to 50 steps back.</summary>
        private void LimitHistory()
        {
            if (g_IndrHist.Count > 50)
            {
                g_IndrHist.RemoveAt(0);
                if (g_HistPointer > 0) g_HistPointer--;
            }
        }

        /// <summary>Removes the entries after pi_Pointer.</summary>
        private void DeleteHistry(int pi_Pointer)
        {
            if (pi_Pointer >= 0 && g_IndrHist.Count - 1 > pi_Pointer)
            {
                g_IndrHist.RemoveRange(pi_Pointer + 1, g_IndrHist.Count - 1 - pi_Pointer);
            }
        }

        private void DeleteHistry()
        {
            g_IndrHist.Clear();
            g_HistPointer = 0;
        }

        /// <summary>
        /// Shows the layout of the history at HistPointer: the units go back to their positions
        /// (their connection order in the indoor table follows) and take that layout.
        /// </summary>
        public void changeViewOrder()
        {
            if (g_HistPointer < 0 || g_HistPointer >= g_IndrHist.Count) return;
            structPipeUnit[] lsWk = g_IndrHist[g_HistPointer];
            if (lsWk.Length != g_IndrUnit.Length) return;
            string[] ls_Order = new string[lsWk.Length];
            for (int i = 0; i < lsWk.Length; i++) ls_Order[i] = lsWk[i].INDR_Index;
            Set_UnitOrder(ls_Order);
            for (int i = 0; i < lsWk.Length; i++)
            {
                g_IndrUnit[i].DanGrNo = new List<int>(lsWk[i].DanGrNo);
                g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;
                g_IndrUnit[i].HdrInfo = lsWk[i].HdrInfo;
                g_IndrUnit[i].HeaderDan = lsWk[i].HeaderDan;
                g_IndrUnit[i].IsClicked = lsWk[i].IsClicked;
                if (i < g_RbUnit.Length)
                {
                    g_RbUnit[i].RBinfo = lsWk[i].RBinfo;
                    g_RbUnit[i].CurrentDan = lsWk[i].RbCurrentDan;
                    g_RbUnit[i].RB_Mconnect = lsWk[i].RB_Mconnect;
                    g_RbUnit[i].NozzleNo = lsWk[i].NozzleNo;
                }
            }
            if (gi_HrFlag == 1) Save_RbConnectInfo();
        }
        #endregion

        #region "Order"
        /// <summary>
        /// Moves the selected unit(s) one position up (-1) or down (+1): they change places with
        /// the unit next to them, whose branch they take. Nothing moves past the ends.
        /// </summary>
        public void changeOrder(int pi_Step)
        {
            g_Engine = 3;
            List<int> lst_Clicked = new List<int>();
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].IsClicked) lst_Clicked.Add(i);
            }
            if (lst_Clicked.Count == 0 || pi_Step == 0) return;
            int li_Step = Math.Sign(pi_Step);
            if (li_Step < 0 && lst_Clicked[0] == 0) return;
            if (li_Step > 0 && lst_Clicked[lst_Clicked.Count - 1] == g_IndrUnit.Length - 1) return;
            if (li_Step > 0) lst_Clicked.Reverse();
            foreach (int li_Idx in lst_Clicked)
            {
                Swap_Unit(li_Idx, li_Idx + li_Step);
            }
            Write_CnectOrder();
            BackUp2Prv(true);
        }

        /// <summary>Changes the units at two positions; the position-bound data stay.</summary>
        private void Swap_Unit(int pi_A, int pi_B)
        {
            IndoorPipeUnit lo_A = g_IndrUnit[pi_A];
            IndoorPipeUnit lo_B = g_IndrUnit[pi_B];
            List<int> lst_Dan = lo_A.DanGrNo;
            lo_A.DanGrNo = lo_B.DanGrNo;
            lo_B.DanGrNo = lst_Dan;
            int li = lo_A.HdrInfo; lo_A.HdrInfo = lo_B.HdrInfo; lo_B.HdrInfo = li;
            li = lo_A.HeaderDan; lo_A.HeaderDan = lo_B.HeaderDan; lo_B.HeaderDan = li;
            List<string> lst_Len = lo_A.PipeCLength;
            lo_A.PipeCLength = lo_B.PipeCLength;
            lo_B.PipeCLength = lst_Len;
            string ls = lo_A.PipeDLngth; lo_A.PipeDLngth = lo_B.PipeDLngth; lo_B.PipeDLngth = ls;
            lo_A.CurrentDan = lo_A.DanGrNo.Count - 1;
            lo_B.CurrentDan = lo_B.DanGrNo.Count - 1;
            g_IndrUnit[pi_A] = lo_B;
            g_IndrUnit[pi_B] = lo_A;
            lo_B.index = pi_A;
            lo_A.index = pi_B;
        }

        /// <summary>Puts the units in the order of their indoor indexes; the lengths stay with the positions.</summary>
        private void Set_UnitOrder(string[] ps_Order)
        {
            int li_Nos = g_IndrUnit.Length;
            List<string>[] lst_CLen = new List<string>[li_Nos];
            string[] ls_DLen = new string[li_Nos];
            IndoorPipeUnit[] lo_Old = (IndoorPipeUnit[])g_IndrUnit.Clone();
            for (int i = 0; i < li_Nos; i++)
            {
                lst_CLen[i] = lo_Old[i].PipeCLength;
                ls_DLen[i] = lo_Old[i].PipeDLngth;
            }
            for (int i = 0; i < li_Nos; i++)
            {
                IndoorPipeUnit lo_Unit = Array.Find(lo_Old, u => u.INDR_Index == ps_Order[i]);
                if (lo_Unit == null) return;
                g_IndrUnit[i] = lo_Unit;
            }
            for (int i = 0; i < li_Nos; i++)
            {
                g_IndrUnit[i].index = i;
                g_IndrUnit[i].PipeCLength = lst_CLen[i];
                g_IndrUnit[i].PipeDLngth = ls_DLen[i];
            }
            Write_CnectOrder();
        }

        /// <summary>The connection order of each unit's indoor row is its position + 1.</summary>
        private void Write_CnectOrder()
        {
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                DataRow ldr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { g_IndrUnit[i].INDR_Index, Utils._Series });
                if (ldr != null && STC_GLB.Cnvrt_int(0, ldr["CnectOrder"].ToString()) != i + 1) ldr["CnectOrder"] = i + 1;
            }
        }
        #endregion

        #region "Engines"
        /// <summary>
        /// Puts the selected units (next to each other, on the same branch line, at least two but
        /// not the whole line, no header) under one new branch; on a heat-recovery system the
        /// branch-box engines do (Engine_Combine_Hr). True when the layout changed; else
        /// Utils._errorIndex says why.
        /// </summary>
        public bool Engine_Combine()
        {
            // A heat-recovery system combines on its branch boxes (DrawPiping.Rb.cs).
            if (gi_HrFlag == 1) return Engine_Combine_Hr();
            g_Engine = 0;
            bool lb_Rtn = false;
            Utils._errorIndex = 0;
            Delete_DXKitUnit();
            int li_Cnt = Serch_Applicable_IndoorNos();
            IndoorPipeUnit lo_Fst = g_AplFstIndrUnit;
            if (li_Cnt > 0 && Check_Selection(li_Cnt))
            {
                if (Is_WholeGroup(lo_Fst, li_Cnt))
                {
                    Utils._errorIndex = 586;
                }
                else
                {
                    for (int i = lo_Fst.index; i < lo_Fst.index + li_Cnt; i++)
                    {
                        g_IndrUnit[i].DanGrNo.Add(lo_Fst.index + 1);
                        g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;
                    }
                    lb_Rtn = true;
                }
            }
            return Engine_Finish(lb_Rtn, lo_Fst);
        }

        /// <summary>
        /// Puts the selected units (as for combine) on a header of the smallest kind with enough
        /// ports; a whole branch line (past dan 0) becomes that header. On a heat-recovery system
        /// the header goes in front of boxes (Engine_Header_Hr). True when the layout changed;
        /// else Utils._errorIndex says why.
        /// </summary>
        public bool Engine_Header()
        {
            if (gi_HrFlag == 1) return Engine_Header_Hr();
            g_Engine = 2;
            bool lb_Rtn = false;
            Utils._errorIndex = 0;
            Delete_DXKitUnit();
            int li_Cnt = Serch_Applicable_IndoorNos();
            IndoorPipeUnit lo_Fst = g_AplFstIndrUnit;
            if (li_Cnt > 0 && Check_Selection(li_Cnt))
            {
                int li_HdrInfo = STC_GLB.mgo_Dba.get_HeaderKind(gs_Series, li_Cnt);
                double ld_Capa = Calc_SumIndoorModelCD(lo_Fst.index, li_Cnt);
                if (li_HdrInfo == 0 || CM.get_HeaderModel(li_HdrInfo, ld_Capa) == "@@@")
                {
                    Utils._errorIndex = 588;
                }
                else
                {
                    bool lb_Whole = Is_WholeGroup(lo_Fst, li_Cnt) && lo_Fst.CurrentDan > 0;
                    for (int i = lo_Fst.index; i < lo_Fst.index + li_Cnt; i++)
                    {
                        if (!lb_Whole) g_IndrUnit[i].DanGrNo.Add(lo_Fst.index + 1);
                        g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;
                        g_IndrUnit[i].HdrInfo = li_HdrInfo;
                        g_IndrUnit[i].HeaderDan = g_IndrUnit[i].CurrentDan;
                    }
                    lb_Rtn = true;
                }
            }
            return Engine_Finish(lb_Rtn, lo_Fst);
        }

        /// <summary>
        /// A selection that combine and header take: two units or more, on one dan and one branch
        /// line, without a header; else Utils._errorIndex is set.
        /// </summary>
        private bool Check_Selection(int pi_Cnt)
        {
            if (pi_Cnt < 2)
            {
                Utils._errorIndex = 586;
                return false;
            }
            if (IsMore2Dan(g_AplFstIndrUnit, pi_Cnt) || !isSameDanGr(g_AplFstIndrUnit, pi_Cnt, false))
            {
                Utils._errorIndex = 584;
                return false;
            }
            if (HasHeader(g_AplFstIndrUnit, pi_Cnt))
            {
                Utils._errorIndex = 585;
                return false;
            }
            return true;
        }

        /// <summary>True when the units from po_Fst are the whole group of their last dan.</summary>
        private bool Is_WholeGroup(IndoorPipeUnit po_Fst, int pi_Cnt)
        {
            int li_Dan = po_Fst.DanGrNo.Count - 1;
            int li_GrNo = po_Fst.DanGrNo[li_Dan];
            return Get_FstIndoor(li_GrNo, li_Dan).index == po_Fst.index && Get_GrLastIndoor(li_GrNo, li_Dan).index == po_Fst.index + pi_Cnt - 1;
        }

        /// <summary>Each selected unit leaves its last branch group.</summary>
        private bool Release_IndrUnit_Dan(IndoorPipeUnit po_Fst, int pi_Cnt)
        {
            bool lb_Rtn = false;
            for (int i = po_Fst.index; i < po_Fst.index + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count <= 1) continue;
                g_IndrUnit[i].removeDanGrNo(g_IndrUnit[i].DanGrNo.Count - 1);
                g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;
                lb_Rtn = true;
            }
            return lb_Rtn;
        }

        /// <summary>The header of group pi_GrNo goes; its units stay a branch group (the treatment removes one that adds nothing).</summary>
        private bool Release_Header(int pi_GrNo)
        {
            bool lb_Rtn = false;
            foreach (IndoorPipeUnit lo_Unit in g_IndrUnit)
            {
                if (lo_Unit.HdrInfo != (int)HEADER_INFO.NORMAL && lo_Unit.HeaderDan >= 0 && lo_Unit.HeaderDan < lo_Unit.DanGrNo.Count &&
                    lo_Unit.DanGrNo[lo_Unit.HeaderDan] == pi_GrNo)
                {
                    lo_Unit.HdrInfo = (int)HEADER_INFO.NORMAL;
                    lo_Unit.HeaderDan = -1;
                    lb_Rtn = true;
                }
            }
            return lb_Rtn;
        }

        /// <summary>
        /// End of combine and header: a changed layout is tidied and saved for undo, an unchanged
        /// one gets its DX kits back; the marks are cleared either way.
        /// </summary>
        private bool Engine_Finish(bool pb_Changed, IndoorPipeUnit po_Fst)
        {
            if (pb_Changed)
            {
                Engine_AfterTreatment(po_Fst);
                Engine_Treatment(true);
            }
            else
            {
                Add_DXKitUnit();
            }
            Reset_Applicable_Indoor();
            return pb_Changed;
        }

        /// <summary>After an engine: every group is renumbered by its first unit (a group that was cut in two becomes two).</summary>
        private void Engine_AfterTreatment(IndoorPipeUnit po_Unit)
        {
            Renumber_DanGr();
        }

        /// <summary>
        /// Ends an engine: groups of one unit and groups that are their whole upper group go, the
        /// DX kit units come back, and (pb_BackUp) the layout goes into the history.
        /// </summary>
        private void Engine_Treatment(bool pb_BackUp)
        {
            Normalize_Dan();
            Add_DXKitUnit();
            if (pb_BackUp) BackUp2Prv(false);
        }

        /// <summary>Every group of every dan is numbered with the index + 1 of its first unit.</summary>
        private void Renumber_DanGr()
        {
            int li_Nos = g_IndrUnit.Length;
            int li_Max = (li_Nos == 0) ? 0 : getMaxMinDan(0, g_IndrUnit[0], li_Nos);
            for (int j = 0; j <= li_Max; j++)
            {
                int i = 0;
                while (i < li_Nos)
                {
                    if (g_IndrUnit[i].DanGrNo.Count <= j) { i++; continue; }
                    int li_Start = i;
                    int li_GrNo = g_IndrUnit[i].DanGrNo[j];
                    int li_Parent = (j == 0) ? 0 : g_IndrUnit[i].DanGrNo[j - 1];
                    while (i < li_Nos && g_IndrUnit[i].DanGrNo.Count > j && g_IndrUnit[i].DanGrNo[j] == li_GrNo &&
                           (j == 0 || g_IndrUnit[i].DanGrNo[j - 1] == li_Parent))
                    {
                        g_IndrUnit[i].DanGrNo[j] = (j == 0) ? 1 : li_Start + 1;
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Tidies the layout: dan 0 is group 1; a group of one unit goes (with its header), and a
        /// group that is its whole upper group goes, unless it is a header.
        /// </summary>
        private void Normalize_Dan()
        {
            int li_Nos = g_IndrUnit.Length;
            foreach (IndoorPipeUnit lo_Unit in g_IndrUnit)
            {
                if (lo_Unit.DanGrNo.Count == 0) lo_Unit.DanGrNo.Add(1);
                lo_Unit.DanGrNo[0] = 1;
            }
            Renumber_DanGr();
            bool lb_Changed = true;
            int li_Guard = 0;
            while (lb_Changed && li_Guard++ < 100)
            {
                lb_Changed = false;
                int li_Max = (li_Nos == 0) ? 0 : getMaxMinDan(0, g_IndrUnit[0], li_Nos);
                for (int j = 1; j <= li_Max && !lb_Changed; j++)
                {
                    int i = 0;
                    while (i < li_Nos && !lb_Changed)
                    {
                        if (g_IndrUnit[i].DanGrNo.Count <= j) { i++; continue; }
                        int li_Start = i;
                        int li_GrNo = g_IndrUnit[i].DanGrNo[j];
                        while (i < li_Nos && g_IndrUnit[i].DanGrNo.Count > j && g_IndrUnit[i].DanGrNo[j] == li_GrNo) i++;
                        int li_End = i - 1;
                        bool lb_Header = true;
                        for (int k = li_Start; k <= li_End; k++)
                        {
                            if (g_IndrUnit[k].HdrInfo == (int)HEADER_INFO.NORMAL || g_IndrUnit[k].HeaderDan != j) lb_Header = false;
                        }
                        int li_Parent = g_IndrUnit[li_Start].DanGrNo[j - 1];
                        bool lb_Whole = Get_FstIndoor(li_Parent, j - 1).index == li_Start && Get_GrLastIndoor(li_Parent, j - 1).index == li_End;
                        if (li_Start == li_End)
                        {
                            // One unit is no group: it goes back to the branch line above.
                            IndoorPipeUnit lo_Unit = g_IndrUnit[li_Start];
                            lo_Unit.DanGrNo.RemoveRange(j, lo_Unit.DanGrNo.Count - j);
                            if (lo_Unit.HeaderDan >= j)
                            {
                                lo_Unit.HdrInfo = (int)HEADER_INFO.NORMAL;
                                lo_Unit.HeaderDan = -1;
                            }
                            lb_Changed = true;
                        }
                        else if (lb_Whole && !lb_Header)
                        {
                            for (int k = li_Start; k <= li_End; k++)
                            {
                                g_IndrUnit[k].removeDanGrNo(j);
                                if (g_IndrUnit[k].HeaderDan > j) g_IndrUnit[k].HeaderDan--;
                            }
                            lb_Changed = true;
                        }
                    }
                }
                if (lb_Changed) Renumber_DanGr();
            }
            foreach (IndoorPipeUnit lo_Unit in g_IndrUnit)
            {
                lo_Unit.CurrentDan = lo_Unit.DanGrNo.Count - 1;
                if (lo_Unit.HdrInfo == (int)HEADER_INFO.NORMAL) lo_Unit.HeaderDan = -1;
                else lo_Unit.HeaderDan = lo_Unit.CurrentDan;
            }
        }
        #endregion

        #region "Selection"
        /// <summary>
        /// Number of selected units when they are next to each other (0 when none or not), with
        /// the first and last in g_AplFstIndrUnit and g_AplLastIndrUnit.
        /// </summary>
        private int Serch_Applicable_IndoorNos()
        {
            int li_Fst = -1, li_Last = -1, li_Cnt = 0;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (!g_IndrUnit[i].IsClicked) continue;
                if (li_Fst < 0) li_Fst = i;
                li_Last = i;
                li_Cnt++;
            }
            if (li_Cnt == 0) return 0;
            if (li_Last - li_Fst + 1 != li_Cnt)
            {
                Utils._errorIndex = 584;
                return 0;
            }
            g_AplFstIndrUnit = g_IndrUnit[li_Fst];
            g_AplLastIndrUnit = g_IndrUnit[li_Last];
            return li_Cnt;
        }

        /// <summary>Clears the selection of the units and branch boxes.</summary>
        private void Reset_Applicable_Indoor()
        {
            foreach (IndoorPipeUnit lo_Unit in g_IndrUnit) lo_Unit.IsClicked = false;
            foreach (RBPipeUnit lo_Rb in g_RbUnit) lo_Rb.IsClicked = false;
        }

        /// <summary>
        /// Takes the DX kit units (big kit kind) out of the units, and their rows out of the branch
        /// boxes, before an engine works on the positions; Add_DXKitUnit puts them back.
        /// </summary>
        private void Delete_DXKitUnit()
        {
            g_DXKitUnit.Clear();
            g_AllIndrUnit = null;
            g_AllRbUnit = null;
            foreach (IndoorPipeUnit lo_Unit in g_IndrUnit)
            {
                if (DA.Get_DXKitKind(lo_Unit.INDR_Model) == (int)DXKIT_KIND.KIT_BIG) g_DXKitUnit.Add(lo_Unit);
            }
            if (g_DXKitUnit.Count == 0 || g_DXKitUnit.Count == g_IndrUnit.Length)
            {
                g_DXKitUnit.Clear();
                return;
            }
            g_AllIndrUnit = g_IndrUnit;
            g_AllRbUnit = g_RbUnit;
            List<IndoorPipeUnit> lst = new List<IndoorPipeUnit>();
            List<RBPipeUnit> lst_Rb = new List<RBPipeUnit>();
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_DXKitUnit.Contains(g_IndrUnit[i])) continue;
                lst.Add(g_IndrUnit[i]);
                if (i < g_RbUnit.Length) lst_Rb.Add(g_RbUnit[i]);
            }
            g_IndrUnit = lst.ToArray();
            if (g_RbUnit.Length == g_AllIndrUnit.Length) g_RbUnit = lst_Rb.ToArray();
            for (int i = 0; i < g_IndrUnit.Length; i++) g_IndrUnit[i].index = i;
            for (int i = 0; i < g_RbUnit.Length; i++) g_RbUnit[i].index = i;
        }

        /// <summary>
        /// Puts the DX kit units back at their positions (the others keep the order the engine
        /// gave them); each takes the branch of the unit before it (the first one that of the unit
        /// after it), and on a heat-recovery system a place on that unit's box.
        /// </summary>
        private void Add_DXKitUnit()
        {
            if (g_AllIndrUnit == null) return;
            IndoorPipeUnit[] lo_All = g_AllIndrUnit;
            RBPipeUnit[] lo_AllRb = g_AllRbUnit;
            g_AllIndrUnit = null;
            g_AllRbUnit = null;
            int k = 0;
            for (int i = 0; i < lo_All.Length; i++)
            {
                if (g_DXKitUnit.Contains(lo_All[i])) continue;
                lo_All[i] = g_IndrUnit[k];
                if (lo_AllRb != null && lo_AllRb.Length == lo_All.Length && k < g_RbUnit.Length) lo_AllRb[i] = g_RbUnit[k];
                k++;
            }
            for (int i = 0; i < lo_All.Length; i++)
            {
                if (!g_DXKitUnit.Contains(lo_All[i])) continue;
                int li_Ref = (i > 0 && !g_DXKitUnit.Contains(lo_All[i - 1])) ? i - 1 : Array.FindIndex(lo_All, u => !g_DXKitUnit.Contains(u));
                IndoorPipeUnit lo_Ref = lo_All[li_Ref];
                lo_All[i].DanGrNo = new List<int>(lo_Ref.DanGrNo);
                lo_All[i].HdrInfo = lo_Ref.HdrInfo;
                lo_All[i].HeaderDan = lo_Ref.HeaderDan;
                lo_All[i].CurrentDan = lo_All[i].DanGrNo.Count - 1;
                if (lo_AllRb != null && lo_AllRb.Length == lo_All.Length)
                {
                    // The kit joins the box of its neighbour (after it: the box's first row moves to the kit).
                    RBPipeUnit lo_Rb = lo_AllRb[i];
                    lo_Rb.CurrentDan = lo_AllRb[li_Ref].CurrentDan;
                    lo_Rb.NozzleNo = lo_AllRb[li_Ref].NozzleNo;
                    lo_Rb.RB_Mconnect = lo_AllRb[li_Ref].RB_Mconnect;
                    if (li_Ref < i)
                    {
                        lo_Rb.RBinfo = (int)RB_PIPE_INFO.NORMAL;
                    }
                    else
                    {
                        lo_Rb.RBinfo = lo_AllRb[li_Ref].RBinfo;
                        lo_AllRb[li_Ref].RBinfo = (int)RB_PIPE_INFO.NORMAL;
                    }
                }
            }
            g_IndrUnit = lo_All;
            if (lo_AllRb != null) g_RbUnit = lo_AllRb;
            for (int i = 0; i < g_IndrUnit.Length; i++) g_IndrUnit[i].index = i;
            for (int i = 0; i < g_RbUnit.Length; i++) g_RbUnit[i].index = i;
            g_DXKitUnit.Clear();
            if (gi_HrFlag == 1) Normalize_Hr();
            else Renumber_DanGr();
        }
        #endregion

        #region "Dan navigation"
        /// <summary>First unit of group pi_GrNo on dan pi_Dan (index -1 when none).</summary>
        private IndoorPipeUnit Get_FstIndoor(int pi_GrNo, int pi_Dan)
        {
            foreach (IndoorPipeUnit lo_Unit in g_IndrUnit)
            {
                if (lo_Unit.DanGrNo.Count > pi_Dan && lo_Unit.DanGrNo[pi_Dan] == pi_GrNo) return lo_Unit;
            }
            IndoorPipeUnit lo_None = new IndoorPipeUnit(g_DrawMode);
            lo_None.index = -1;
            return lo_None;
        }

        /// <summary>Last unit of group pi_GrNo on dan pi_Dan.</summary>
        private IndoorPipeUnit Get_GrLastIndoor(int pi_GrNo, int pi_Dan)
        {
            IndoorPipeUnit lo_Fst = Get_FstIndoor(pi_GrNo, pi_Dan);
            if (lo_Fst.index < 0) return lo_Fst;
            return Get_GrLastIndoor(pi_Dan, pi_GrNo, lo_Fst);
        }

        /// <summary>Last unit of group pi_GrNo on dan pi_Dan, from po_Start on.</summary>
        private IndoorPipeUnit Get_GrLastIndoor(int pi_Dan, int pi_GrNo, IndoorPipeUnit po_Start)
        {
            IndoorPipeUnit lo_Last = po_Start;
            for (int i = Math.Max(0, po_Start.index); i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count <= pi_Dan || g_IndrUnit[i].DanGrNo[pi_Dan] != pi_GrNo) break;
                lo_Last = g_IndrUnit[i];
            }
            return lo_Last;
        }

        /// <summary>Place of the unit in its group on dan pi_Dan (0: first).</summary>
        private int getOrderofGroup(IndoorPipeUnit po_Unit, int pi_Dan)
        {
            if (pi_Dan < 0 || po_Unit.DanGrNo.Count <= pi_Dan) return -1;
            return po_Unit.index - (po_Unit.DanGrNo[pi_Dan] - 1);
        }

        /// <summary>Deepest (pi_Mode 0) or shallowest (other) last dan of pi_Cnt units from po_Fst.</summary>
        public int getMaxMinDan(int pi_Mode, IndoorPipeUnit po_Fst, int pi_Cnt)
        {
            int li_Rtn = (pi_Mode == 0) ? 0 : int.MaxValue;
            for (int i = Math.Max(0, po_Fst.index); i < po_Fst.index + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                int li_Dan = g_IndrUnit[i].DanGrNo.Count - 1;
                li_Rtn = (pi_Mode == 0) ? Math.Max(li_Rtn, li_Dan) : Math.Min(li_Rtn, li_Dan);
            }
            return (li_Rtn == int.MaxValue) ? 0 : li_Rtn;
        }

        /// <summary>True when the units do not all end on the same dan.</summary>
        private bool IsMore2Dan(IndoorPipeUnit po_Fst, int pi_Cnt)
        {
            return getMaxMinDan(0, po_Fst, pi_Cnt) != getMaxMinDan(1, po_Fst, pi_Cnt);
        }

        /// <summary>True when one of the units hangs on the first branch line (dan 0) only.</summary>
        private bool Has0Dan(IndoorPipeUnit po_Fst, int pi_Cnt)
        {
            return getMaxMinDan(1, po_Fst, pi_Cnt) == 0;
        }

        /// <summary>True when one of pi_Cnt units from po_Fst is on a header.</summary>
        public bool HasHeader(IndoorPipeUnit po_Fst, int pi_Cnt)
        {
            for (int i = Math.Max(0, po_Fst.index); i < po_Fst.index + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].HdrInfo != (int)HEADER_INFO.NORMAL) return true;
            }
            return false;
        }

        /// <summary>True when every one of the units is on a header.</summary>
        private bool AllIndoor_Header(IndoorPipeUnit po_Fst, int pi_Cnt)
        {
            for (int i = Math.Max(0, po_Fst.index); i < po_Fst.index + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].HdrInfo == (int)HEADER_INFO.NORMAL) return false;
            }
            return true;
        }

        /// <summary>True when all units of the system are on one header fed by the main pipe.</summary>
        public bool IsConnectHeaderOnly()
        {
            if (g_IndrUnit.Length == 0 || !AllIndoor_Header(g_IndrUnit[0], g_IndrUnit.Length)) return false;
            int li_Dan = g_IndrUnit[0].HeaderDan;
            if (li_Dan != 1) return false;
            foreach (IndoorPipeUnit lo_Unit in g_IndrUnit)
            {
                if (lo_Unit.HeaderDan != li_Dan || lo_Unit.DanGrNo.Count <= li_Dan || lo_Unit.DanGrNo[li_Dan] != 1) return false;
            }
            return true;
        }

        /// <summary>
        /// True when the selected units end on one dan (their first unit's group on the dan
        /// before goes to po_Prv).
        /// </summary>
        private bool isSameDan(int pi_Mode, ref IndoorPipeUnit po_Prv)
        {
            if (g_AplFstIndrUnit == null) return false;
            int li_Cnt = g_AplLastIndrUnit.index - g_AplFstIndrUnit.index + 1;
            if (IsMore2Dan(g_AplFstIndrUnit, li_Cnt)) return false;
            int li_Dan = Math.Max(0, g_AplFstIndrUnit.CurrentDan - 1);
            po_Prv = Get_FstIndoor(g_AplFstIndrUnit.DanGrNo[li_Dan], li_Dan);
            return true;
        }

        /// <summary>True when the units are in one group on the first unit's last dan (pb_Prev: the dan before).</summary>
        private bool isSameDanGr(IndoorPipeUnit po_Fst, int pi_Cnt, bool pb_Prev)
        {
            int li_Dan = po_Fst.DanGrNo.Count - 1 - (pb_Prev ? 1 : 0);
            if (li_Dan < 0) return true;
            int li_GrNo = po_Fst.DanGrNo[li_Dan];
            for (int i = po_Fst.index; i < po_Fst.index + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count <= li_Dan || g_IndrUnit[i].DanGrNo[li_Dan] != li_GrNo) return false;
            }
            return true;
        }

        /// <summary>
        /// The block of group pi_GrIdx + 1 on dan pi_Dan outside the selected run from pi_Idx (to
        /// g_AplLastIndrUnit): its first and last position ({-1, -1} when none; the main pipe, dan
        /// 0, is no block). On a heat-recovery system only rows whose boxes still hang on it count.
        /// </summary>
        private int[] Serch_OtherIndoorBlock(int pi_GrIdx, int pi_Idx, int pi_Dan)
        {
            int[] li_Rtn = new int[] { -1, -1 };
            if (pi_Dan <= 0) return li_Rtn;
            int li_SelLast = (g_AplFstIndrUnit != null && g_AplLastIndrUnit != null && g_AplFstIndrUnit.index == pi_Idx) ? g_AplLastIndrUnit.index : pi_Idx;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (i >= pi_Idx && i <= li_SelLast) continue;
                if (g_IndrUnit[i].DanGrNo.Count <= pi_Dan || g_IndrUnit[i].DanGrNo[pi_Dan] != pi_GrIdx + 1) continue;
                if (gi_HrFlag == 1 && i < g_RbUnit.Length && g_RbUnit[i].CurrentDan <= pi_Dan) continue;
                if (li_Rtn[0] < 0) li_Rtn[0] = i;
                li_Rtn[1] = i;
            }
            return li_Rtn;
        }
        #endregion
    }
}

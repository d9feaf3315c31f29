using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using ClsSTC_GLB;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    /// <summary>
    /// Helpers of the heat-recovery branch-box engines (DrawPiping.cs, .2, .3): the selection of
    /// boxes, their dans (RBPipeUnit.CurrentDan counts from 1: the box's group is
    /// DanGrNo[CurrentDan - 1]), ports and capacities. The plain piping screen does not call
    /// these engines; the helpers keep the rules small.
    /// </summary>
    public partial class DrawPiping
    {
        #region "Box selection"
        /// <summary>
        /// True when the selected boxes are next to each other; pi_Nos is their number. The first
        /// box and its unit go to g_AplFstRbUnit / g_AplFstIndrUnit, the last unit to
        /// g_AplLastIndrUnit.
        /// </summary>
        private bool IsContinuasClicked_Rb(out int pi_Nos)
        {
            pi_Nos = 0;
            int li_Fst = -1, li_Last = -1;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (!g_RbUnit[i].IsClicked) continue;
                if (li_Fst < 0) li_Fst = i;
                li_Last = i;
                pi_Nos++;
            }
            if (pi_Nos == 0 || li_Last - li_Fst + 1 != pi_Nos) return false;
            g_AplFstRbUnit = g_RbUnit[li_Fst];
            g_AplFstIndrUnit = g_IndrUnit[li_Fst];
            g_AplLastIndrUnit = g_IndrUnit[li_Last];
            return true;
        }

        /// <summary>Number of selected boxes from the first one; pi_MultiNos counts the multi-port ones.</summary>
        private int Serch_selected_RbNos(out int pi_MultiNos)
        {
            pi_MultiNos = 0;
            int li_Nos = 0;
            if (g_AplFstRbUnit == null) return 0;
            for (int i = g_AplFstRbUnit.index; i < g_RbUnit.Length && g_RbUnit[i].IsClicked; i++)
            {
                li_Nos++;
                if (IsMultiRb(i)) pi_MultiNos++;
            }
            return li_Nos;
        }

        private bool IsMultiRb(int pi_Idx)
        {
            return g_RbUnit[pi_Idx].RBinfo >= (int)RB_PIPE_INFO.D_2 && g_RbUnit[pi_Idx].RBinfo <= (int)RB_PIPE_INFO.D_4;
        }

        /// <summary>True when a selected box cannot be grouped (pi_Mode 1: no box, or a joined box whose master is not selected).</summary>
        private bool IsClicked_avairable_RbUnit(int pi_Mode)
        {
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (!g_RbUnit[i].IsClicked) continue;
                if (g_RbUnit[i].RBinfo == (int)RB_PIPE_INFO.NONE) return true;
                int li_Master = g_RbUnit[i].RB_Mconnect - 1;
                if (pi_Mode == 1 && li_Master >= 0 && li_Master < g_RbUnit.Length && !g_RbUnit[li_Master].IsClicked) return true;
            }
            return false;
        }

        /// <summary>True when the boxes of pi_Cnt units from po_Fst are not all on one dan.</summary>
        private bool IsMore2Dan_Rb(int pi_Mode, IndoorPipeUnit po_Fst, int pi_Cnt)
        {
            for (int i = po_Fst.index + 1; i < po_Fst.index + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].CurrentDan != g_RbUnit[po_Fst.index].CurrentDan) return true;
            }
            return false;
        }

        /// <summary>Position of a joined master box among pi_Cnt boxes from pi_Idx (-1 when none).</summary>
        private int IsIncludeRbMultiJoin_Master(int pi_Idx, int pi_Cnt)
        {
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].RB_Mconnect == i + 1) return i;
            }
            return -1;
        }

        /// <summary>Number of the master's joined boxes among the selection; -1 when one of them is outside it.</summary>
        private int IsIncludeRbMultiJoin_Slave(int pi_Idx, int pi_Cnt, int pi_Master)
        {
            int li_Nos = 0;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (i == pi_Master || g_RbUnit[i].RB_Mconnect != pi_Master + 1) continue;
                if (i < pi_Idx || i >= pi_Idx + pi_Cnt) return -1;
                li_Nos++;
            }
            return li_Nos;
        }

        /// <summary>pb_Chk[0]: a header among the units; pb_Chk[1]: a header on the unit right after them.</summary>
        private void Hr_HasHeader(IndoorPipeUnit po_Fst, int pi_Cnt, out bool[] pb_Chk)
        {
            pb_Chk = new bool[2];
            pb_Chk[0] = HasHeader(po_Fst, pi_Cnt);
            int li_Next = po_Fst.index + pi_Cnt;
            pb_Chk[1] = li_Next < g_IndrUnit.Length && g_IndrUnit[li_Next].HdrInfo != (int)HEADER_INFO.NORMAL;
        }

        /// <summary>A selected joined box selects the boxes joined with it.</summary>
        private void cliced_RbMulti_Slave()
        {
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (!g_RbUnit[i].IsClicked || g_RbUnit[i].RB_Mconnect <= 0) continue;
                for (int k = 0; k < g_RbUnit.Length; k++)
                {
                    if (g_RbUnit[k].RB_Mconnect == g_RbUnit[i].RB_Mconnect) g_RbUnit[k].IsClicked = true;
                }
            }
        }

        /// <summary>True when the boxes are on one dan; po_Rb is the deepest of them.</summary>
        private bool isSameAblRbDan(int pi_Idx, int pi_Cnt, out RBPipeUnit po_Rb)
        {
            po_Rb = g_RbUnit[pi_Idx];
            bool lb_Same = true;
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].CurrentDan != g_RbUnit[pi_Idx].CurrentDan) lb_Same = false;
                if (g_RbUnit[i].CurrentDan > po_Rb.CurrentDan) po_Rb = g_RbUnit[i];
            }
            return lb_Same;
        }

        /// <summary>True when the last selected box is the last unit of the system (nothing follows it).</summary>
        private bool IsClicked_avairable_LastRbNos(int pi_Idx, int pi_Cnt)
        {
            return pi_Idx + pi_Cnt > g_RbUnit.Length;
        }

        /// <summary>True when the units are in one group on the dan of their boxes.</summary>
        private bool isSameDanGr_Rb(int pi_Idx, int pi_Cnt)
        {
            int li_Dan = g_RbUnit[pi_Idx].CurrentDan - 1;
            if (li_Dan < 0) return true;
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count <= li_Dan || g_IndrUnit[i].DanGrNo[li_Dan] != g_IndrUnit[pi_Idx].DanGrNo[li_Dan]) return false;
            }
            return true;
        }

        /// <summary>True when the units are in one group one dan above their boxes.</summary>
        private bool isRbCurrentM1DanGr(IndoorPipeUnit po_Fst, int pi_Cnt)
        {
            int li_Dan = g_RbUnit[po_Fst.index].CurrentDan - 2;
            if (li_Dan < 0) return false;
            for (int i = po_Fst.index; i < po_Fst.index + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count <= li_Dan || g_IndrUnit[i].DanGrNo[li_Dan] != po_Fst.DanGrNo[li_Dan]) return false;
            }
            return true;
        }

        /// <summary>True when a multi-port box is among pi_Cnt boxes from pi_Idx.</summary>
        private bool IsincludeRbMulti(int pi_Idx, int pi_Cnt)
        {
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                if (IsMultiRb(i)) return true;
            }
            return false;
        }

        /// <summary>True when an n-port box (D_3, D_4) is among pi_Cnt boxes from pi_Idx.</summary>
        private bool IsincludeRbMulti8(int pi_Idx, int pi_Cnt)
        {
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].RBinfo >= (int)RB_PIPE_INFO.D_3 && g_RbUnit[i].RBinfo <= (int)RB_PIPE_INFO.D_4) return true;
            }
            return false;
        }

        /// <summary>First position of the box group of unit pi_Idx.</summary>
        private int serch_FstIndxOfRb(int pi_Idx)
        {
            int li_Dan = Math.Max(0, g_RbUnit[pi_Idx].CurrentDan);
            if (g_IndrUnit[pi_Idx].DanGrNo.Count <= li_Dan) return pi_Idx;
            return g_IndrUnit[pi_Idx].DanGrNo[li_Dan] - 1;
        }

        /// <summary>Another box joined to the master pi_Master (the master itself when none).</summary>
        private int serch_ChildIndexOfRbMulchJoin(int pi_Master)
        {
            if (pi_Master < 0) return -1;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (i != pi_Master && g_RbUnit[i].RB_Mconnect == pi_Master + 1) return i;
            }
            return pi_Master;
        }

        /// <summary>First selected multi-port box (-1 when none).</summary>
        private int Get_RbMulti_Idx_Clicked()
        {
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].IsClicked && IsMultiRb(i)) return i;
            }
            return -1;
        }

        /// <summary>The first two selected multi-port box groups ({-1, -1} when none); pi_Nos the selected units.</summary>
        private int[] Selected_Rbmulti_Nos(out int pi_Nos)
        {
            int[] li_Rtn = new int[] { -1, -1 };
            pi_Nos = 0;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (!g_RbUnit[i].IsClicked) continue;
                pi_Nos++;
                if (!IsMultiRb(i)) continue;
                int li_Fst = serch_FstIndxOfRb(i);
                if (li_Rtn[0] < 0) li_Rtn[0] = li_Fst;
                else if (li_Rtn[0] != li_Fst && li_Rtn[1] < 0) li_Rtn[1] = li_Fst;
            }
            return li_Rtn;
        }

        /// <summary>True when none of the boxes is joined to another multi-port box.</summary>
        private bool Check_Connect2JoinnedRBMulti(int pi_Idx, int pi_Cnt)
        {
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].RB_Mconnect > 0) return false;
            }
            return true;
        }

        /// <summary>True when box pi_Idx is a single-port box with its unit alone.</summary>
        private bool Is_Independent_Rb(int pi_Idx)
        {
            return g_RbUnit[pi_Idx].RBinfo == (int)RB_PIPE_INFO.B_F_INDEPENDENT && Count_SameRbConnect_IndoorNos(pi_Idx) <= 1;
        }

        /// <summary>True when every one of the units is a future unit.</summary>
        private bool Is_AllFutureUnit(int pi_Idx, int pi_Cnt)
        {
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].FutureFlag == (int)IND_FUTURE.REAL) return false;
            }
            return true;
        }

        /// <summary>True when every unit of the box group is a future unit.</summary>
        private bool Is_AllFutureUnit_RbMulch(int pi_Idx)
        {
            return Is_AllFutureUnit(pi_Idx, Math.Max(1, Count_SameRbConnect_IndoorNos(pi_Idx)));
        }

        /// <summary>1 when more units than the box's ports are on it, else 0.</summary>
        private int check_RealNozzleNos(int pi_Idx, int pi_Nos)
        {
            return (pi_Nos > CM.Get_RbMulti_PortNos(g_RbUnit[pi_Idx].RBinfo)) ? 1 : 0;
        }

        /// <summary>Number of selected boxes; pi_FutureNos counts the future units among them.</summary>
        private int Serch_Applicable_dittoRbNos(int pi_Mode, out int pi_FutureNos)
        {
            int li_Nos = 0;
            pi_FutureNos = 0;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (!g_RbUnit[i].IsClicked) continue;
                li_Nos++;
                if (g_IndrUnit[i].FutureFlag != (int)IND_FUTURE.REAL) pi_FutureNos++;
            }
            return li_Nos;
        }

        /// <summary>Number of selected boxes when they are next to each other (else 0); pi_RealNos counts their installed units.</summary>
        private int Serch_Applicable_RbNos(out int pi_RealNos)
        {
            int li_Nos;
            pi_RealNos = 0;
            if (!IsContinuasClicked_Rb(out li_Nos)) return 0;
            for (int i = g_AplFstRbUnit.index; i < g_AplFstRbUnit.index + li_Nos; i++)
            {
                if (g_IndrUnit[i].FutureFlag == (int)IND_FUTURE.REAL) pi_RealNos++;
            }
            return li_Nos;
        }

        /// <summary>Installed units among the selected boxes; pi_FutureNos the others.</summary>
        private int Serch_RealIndr_dittoRbNos(out int pi_FutureNos)
        {
            int li_Real = 0;
            pi_FutureNos = 0;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (!g_RbUnit[i].IsClicked) continue;
                if (g_IndrUnit[i].FutureFlag == (int)IND_FUTURE.REAL) li_Real++;
                else pi_FutureNos++;
            }
            return li_Real;
        }

        /// <summary>Boxes of the system by kind (single, multi-port, none); returns the box groups.</summary>
        private int Count_each_RbNos(out int pi_Single, out int pi_Multi, out int pi_None)
        {
            pi_Single = 0; pi_Multi = 0; pi_None = 0;
            int li_Groups = 0;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].RBinfo == (int)RB_PIPE_INFO.NONE) { pi_None++; continue; }
                if (IsMultiRb(i)) pi_Multi++;
                else pi_Single++;
                if (serch_FstIndxOfRb(i) == i) li_Groups++;
            }
            return li_Groups;
        }

        /// <summary>Selected units that run cooling only.</summary>
        private int HowMany_CoolingOnly()
        {
            int li_Nos = 0;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].IsClicked && g_IndrUnit[i].CoolingHeating == (int)COOL_HEAT_MODE.Mode_C) li_Nos++;
            }
            return li_Nos;
        }

        /// <summary>True when the boxes of pi_Cnt units from po_Fst are on the dan of po_Fst.</summary>
        private bool isSameRbDan(RBPipeUnit po_Fst, int pi_Cnt)
        {
            for (int i = po_Fst.index; i < po_Fst.index + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].CurrentDan != po_Fst.CurrentDan) return false;
            }
            return true;
        }

        /// <summary>True when the units are in one group on the dan before pi_Dan.</summary>
        private bool isSamePrevDan(IndoorPipeUnit po_Fst, int pi_Cnt, int pi_Dan)
        {
            int li_Dan = pi_Dan - 1;
            if (li_Dan < 0) return true;
            for (int i = po_Fst.index; i < po_Fst.index + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count <= li_Dan || po_Fst.DanGrNo.Count <= li_Dan || g_IndrUnit[i].DanGrNo[li_Dan] != po_Fst.DanGrNo[li_Dan]) return false;
            }
            return true;
        }
        #endregion

        #region "Box dans"
        /// <summary>The units get a new dan above their boxes (their group: the first unit's index + 1).</summary>
        private void InsertDan_Before_Rb(int pi_Idx, int pi_Cnt)
        {
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                g_IndrUnit[i].InsertDanGrNo(Math.Max(0, g_RbUnit[i].CurrentDan - 1), pi_Idx + 1);
                g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;
                g_RbUnit[i].CurrentDan += 1;
                if (g_IndrUnit[i].HeaderDan > 0) g_IndrUnit[i].HeaderDan += 1;
            }
        }

        /// <summary>Dans that repeat the group above them go (from pi_Idx on: the whole layout is tidied).</summary>
        private void Remove_Same_DanGr_Rb(int pi_Idx)
        {
            Normalize_Dan();
            Sync_RbDan();
        }

        /// <summary>Unit pi_Idx leaves the group above its box.</summary>
        private void RemoveRbUpper1Dan(int pi_Idx)
        {
            int li_Dan = g_RbUnit[pi_Idx].CurrentDan - 1;
            if (li_Dan < 1) return;
            g_IndrUnit[pi_Idx].removeDanGrNo(li_Dan);
            g_IndrUnit[pi_Idx].CurrentDan = g_IndrUnit[pi_Idx].DanGrNo.Count - 1;
            g_RbUnit[pi_Idx].CurrentDan -= 1;
        }

        /// <summary>Tidies the dans after boxes were grouped and keeps each box on its unit's last dan.</summary>
        private void tratRbDanUpper()
        {
            Normalize_Dan();
            Sync_RbDan();
        }

        /// <summary>Tidies the dans after a release.</summary>
        private void tratRbDanLower()
        {
            Normalize_Dan();
            Sync_RbDan();
        }

        /// <summary>Tidies the dans after a release inside one box group.</summary>
        private void tratRbDanLower_same()
        {
            Renumber_DanGr();
            Sync_RbDan();
        }

        /// <summary>A box stands on its unit's last dan (counted from 1) while it is a box.</summary>
        private void Sync_RbDan()
        {
            for (int i = 0; i < g_RbUnit.Length && i < g_IndrUnit.Length; i++)
            {
                if (g_RbUnit[i].RBinfo == (int)RB_PIPE_INFO.NONE) continue;
                g_RbUnit[i].CurrentDan = Math.Min(Math.Max(1, g_RbUnit[i].CurrentDan), g_IndrUnit[i].DanGrNo.Count);
            }
        }

        private void Engine_AfterTreatment_Hr(IndoorPipeUnit po_Unit)
        {
            Engine_AfterTreatment(po_Unit);
            Sync_RbDan();
        }

        private void Engine_Treatment_Hr(bool pb_BackUp)
        {
            Normalize_Dan();
            Sync_RbDan();
            Add_DXKitUnit();
            if (pb_BackUp) BackUp2Prv(false);
        }

        /// <summary>The header of group pi_GrNo goes (heat recovery).</summary>
        private bool Release_Header_Hr(int pi_GrNo)
        {
            return Release_Header(pi_GrNo);
        }

        /// <summary>The boxes become single-port boxes.</summary>
        private bool Rbsingles2Single(int pi_Mode, int pi_Idx, int pi_Cnt)
        {
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                g_RbUnit[i].RBinfo = (int)RB_PIPE_INFO.B_F_INDEPENDENT;
                g_RbUnit[i].NozzleNo = 0;
                g_RbUnit[i].RB_Mconnect = 0;
            }
            return pi_Cnt > 0;
        }

        /// <summary>
        /// The units take the ports of one 4-port box in order: 0 when they fit one unit a port,
        /// 1 when the ports must be chosen (the dialog), -1 when a unit is over the port capacity.
        /// </summary>
        private int Rbsingles2multi(int pi_Idx, int pi_Cnt, double pd_NzlCapa, int pi_MaxIndr)
        {
            return Rbsingles2multi8(pi_Idx, pi_Cnt, pd_NzlCapa, pi_MaxIndr, 4, 0);
        }

        /// <summary>As Rbsingles2multi for a box of pi_Ports ports (the group's kind by its port number).</summary>
        private int Rbsingles2multi8(int pi_Idx, int pi_Cnt, double pd_NzlCapa, int pi_MaxIndr, int pi_Ports, int pi_Vacant)
        {
            if (CheckExist_OverOneNozzleCapa(pi_Idx, pi_Cnt, pd_NzlCapa)) return -1;
            int li_Info = (pi_Ports <= 4) ? (int)RB_PIPE_INFO.D_2 : (pi_Ports <= 8 ? (int)RB_PIPE_INFO.D_3 : (int)RB_PIPE_INFO.D_4);
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                g_RbUnit[i].RBinfo = li_Info;
                g_RbUnit[i].NozzleNo = (pi_Cnt <= pi_Ports) ? i - pi_Idx + 1 : 0;
            }
            return (pi_Cnt <= pi_Ports) ? 0 : 1;
        }

        /// <summary>The joined boxes of the selection follow the master's box.</summary>
        private void Change_RbMulti_SlaveInfo(int pi_Idx, int pi_Cnt, int pi_ChildIdx)
        {
            if (pi_ChildIdx < 0 || pi_ChildIdx >= g_RbUnit.Length) return;
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].RB_Mconnect > 0) g_RbUnit[i].RBinfo = g_RbUnit[pi_ChildIdx].RBinfo;
            }
        }

        /// <summary>A join whose master is no longer a multi-port box goes (boxes pi_From to pi_To).</summary>
        private void RbMultiJoin_Only(int pi_From, int pi_To, bool pb_All)
        {
            for (int i = Math.Max(0, pi_From); i <= pi_To && i < g_RbUnit.Length; i++)
            {
                int li_Master = g_RbUnit[i].RB_Mconnect - 1;
                if (li_Master < 0) continue;
                if (pb_All || li_Master >= g_RbUnit.Length || !IsMultiRb(li_Master)) g_RbUnit[i].RB_Mconnect = 0;
            }
        }

        /// <summary>The branch-box options of the diagram go with a changed box (the SP notes).</summary>
        private void delete_RbOption()
        {
            gs_PortSP = new string[] { "", "" };
        }

        /// <summary>After the port dialog: the units' dans follow their boxes.</summary>
        private void changeViewOrder_Hr()
        {
            Renumber_DanGr();
            Sync_RbDan();
        }

        /// <summary>Joins two selected multi-port boxes (or parts joined ones).</summary>
        private bool Engine_JoinRbMulti()
        {
            int li_Nos;
            int[] li_Sel = Selected_Rbmulti_Nos(out li_Nos);
            bool lb_Rtn = false;
            if (li_Sel[0] >= 0 && li_Sel[1] >= 0)
            {
                bool lb_Joined = g_RbUnit[li_Sel[0]].RB_Mconnect > 0;
                foreach (int li_Idx in li_Sel)
                {
                    for (int i = li_Idx; i < g_RbUnit.Length && serch_FstIndxOfRb(i) == li_Idx; i++)
                    {
                        g_RbUnit[i].RB_Mconnect = lb_Joined ? 0 : li_Sel[0] + 1;
                    }
                }
                lb_Rtn = true;
            }
            else if (li_Sel[0] >= 0 && g_RbUnit[li_Sel[0]].RB_Mconnect > 0)
            {
                int li_Join = g_RbUnit[li_Sel[0]].RB_Mconnect;
                foreach (RBPipeUnit lo_Rb in g_RbUnit)
                {
                    if (lo_Rb.RB_Mconnect == li_Join) lo_Rb.RB_Mconnect = 0;
                }
                lb_Rtn = true;
            }
            if (lb_Rtn) BackUp2Prv(false);
            Reset_Applicable_Indoor();
            return lb_Rtn;
        }

        /// <summary>The selected single boxes whose unit cools only become cooling-only boxes.</summary>
        private bool Engine_CoolingOnly()
        {
            bool lb_Rtn = false;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (!g_RbUnit[i].IsClicked) continue;
                if (g_RbUnit[i].RBinfo == (int)RB_PIPE_INFO.B_F_COOLING && g_IndrUnit[i].CoolingHeating != (int)COOL_HEAT_MODE.Mode_C)
                {
                    g_RbUnit[i].RBinfo = (int)RB_PIPE_INFO.B_F_INDEPENDENT;
                    lb_Rtn = true;
                }
            }
            if (lb_Rtn) BackUp2Prv(false);
            Reset_Applicable_Indoor();
            return lb_Rtn;
        }
        #endregion

        #region "Capacities and ports"
        /// <summary>Model codes of the units (largest first), their table (INDR_ModelCD, FutureFlag) and the number of future units.</summary>
        private List<double> Make_IndoorCapacity_List(int pi_Idx, int pi_Cnt, out DataTable pdt_Indoor, out int pi_FutureNos)
        {
            List<double> lst = new List<double>();
            pdt_Indoor = new DataTable("IndoorModelCD");
            pdt_Indoor.Columns.Add("INDR_ModelCD", typeof(double));
            pdt_Indoor.Columns.Add("FutureFlag", typeof(int));
            pi_FutureNos = 0;
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                lst.Add(g_IndrUnit[i].INDR_ModelCD);
                pdt_Indoor.Rows.Add(g_IndrUnit[i].INDR_ModelCD, g_IndrUnit[i].FutureFlag);
                if (g_IndrUnit[i].FutureFlag != (int)IND_FUTURE.REAL) pi_FutureNos++;
            }
            lst.Sort();
            lst.Reverse();
            return lst;
        }

        /// <summary>The installed units of the table (returned); the table keeps the future ones.</summary>
        private DataTable Make_SupplyRealIndoor(ref DataTable pdt_Indoor, int pi_Ports)
        {
            DataTable ldt_Real = pdt_Indoor.Clone();
            for (int i = pdt_Indoor.Rows.Count - 1; i >= 0; i--)
            {
                if (STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["FutureFlag"].ToString()) == (int)IND_FUTURE.REAL)
                {
                    ldt_Real.ImportRow(pdt_Indoor.Rows[i]);
                    pdt_Indoor.Rows.RemoveAt(i);
                }
            }
            return ldt_Real;
        }

        /// <summary>Largest (pi_Mode 0) or smallest model code of the units.</summary>
        private double Get_MinMaxIndoorModelCD(int pi_Mode, int pi_Idx, int pi_Cnt)
        {
            double ld = (pi_Mode == 0) ? 0 : double.MaxValue;
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                ld = (pi_Mode == 0) ? Math.Max(ld, g_IndrUnit[i].INDR_ModelCD) : Math.Min(ld, g_IndrUnit[i].INDR_ModelCD);
            }
            return (ld == double.MaxValue || ld == 0) ? 1 : ld;
        }

        /// <summary>True when one unit alone is over the capacity of one port.</summary>
        private bool CheckExist_OverOneNozzleCapa(int pi_Idx, int pi_Cnt, double pd_Capa)
        {
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].INDR_ModelCD > pd_Capa) return true;
            }
            return false;
        }

        /// <summary>
        /// Ports left free on the multi-port boxes of the system; pi_Ports[0] those of the box of
        /// pi_Idx (-1: none), pi_Ports[1] all.
        /// </summary>
        private int HowMany_VacantPort_New(int pi_Idx, out int[] pi_Ports)
        {
            pi_Ports = new int[] { 0, 0 };
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (!IsMultiRb(i) || serch_FstIndxOfRb(i) != i) continue;
                int li_Free = Math.Max(0, CM.Get_RbMulti_PortNos(g_RbUnit[i].RBinfo) - Count_SameRbConnect_IndoorNos(i));
                pi_Ports[1] += li_Free;
                if (pi_Idx >= 0 && serch_FstIndxOfRb(pi_Idx) == i) pi_Ports[0] = li_Free;
            }
            return pi_Ports[1];
        }

        /// <summary>Units whose model code lies over pd_From up to pd_To.</summary>
        private int Count_Port4Indoor_Nos(int pi_Idx, int pi_Cnt, double pd_From, double pd_To)
        {
            int li_Nos = 0;
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].INDR_ModelCD > pd_From && g_IndrUnit[i].INDR_ModelCD <= pd_To) li_Nos++;
            }
            return li_Nos;
        }

        /// <summary>Summed model codes of the box group of pi_Idx.</summary>
        private double Sum_RbModelCD(int pi_Idx)
        {
            int li_Fst = serch_FstIndxOfRb(pi_Idx);
            return Calc_SumIndoorModelCD(li_Fst, Math.Max(1, Count_SameRbConnect_IndoorNos(li_Fst)));
        }

        /// <summary>Summed model codes on each port of the box of pi_Idx; the units' codes and table.</summary>
        private double[] get_RbMulti_eachNozzleCapa(int pi_Idx, out List<double> pl_Used, out DataTable pdt_Indoor)
        {
            int li_Ports = Math.Max(1, CM.Get_RbMulti_PortNos(g_RbUnit[pi_Idx].RBinfo));
            double[] ld_Capa = new double[li_Ports];
            int li_Fst = serch_FstIndxOfRb(pi_Idx);
            int li_Nos = Math.Max(1, Count_SameRbConnect_IndoorNos(li_Fst));
            int li_Future;
            pl_Used = Make_IndoorCapacity_List(li_Fst, li_Nos, out pdt_Indoor, out li_Future);
            for (int i = li_Fst; i < li_Fst + li_Nos && i < g_RbUnit.Length; i++)
            {
                int li_Nzl = g_RbUnit[i].NozzleNo - 1;
                if (li_Nzl >= 0 && li_Nzl < li_Ports) ld_Capa[li_Nzl] += g_IndrUnit[i].INDR_ModelCD;
            }
            return ld_Capa;
        }

        private double Sum_TotalModelCD()
        {
            return Sum_ModelCD(false, false);
        }

        private double Sum_TotalModelCD_ExcFuture()
        {
            return Sum_ModelCD(false, true);
        }

        private double Sum_CoolingModelCD()
        {
            return Sum_ModelCD(true, false);
        }

        private double Sum_CoolingModelCD_ExcFuture()
        {
            return Sum_ModelCD(true, true);
        }

        /// <summary>Summed model codes of the system (pb_Cooling: the cooling-only units; pb_ExcFuture: installed units).</summary>
        private double Sum_ModelCD(bool pb_Cooling, bool pb_ExcFuture)
        {
            double ld = 0;
            foreach (IndoorPipeUnit lo_Unit in g_IndrUnit)
            {
                if (pb_ExcFuture && lo_Unit.FutureFlag != (int)IND_FUTURE.REAL) continue;
                if (pb_Cooling && lo_Unit.CoolingHeating != (int)COOL_HEAT_MODE.Mode_C) continue;
                ld += lo_Unit.INDR_ModelCD;
            }
            return ld;
        }

        /// <summary>True when the group of pi_Idx on dan pi_Dan (from pi_Idx on) holds a unit of future flag pi_Kind.</summary>
        private bool HasRealIndoorUnit_HR(int pi_Idx, int pi_Dan, int pi_Kind)
        {
            return HasRealIndoorUnit_V2(pi_Idx, pi_Dan, pi_Kind);
        }

        private bool HasRealIndoorUnit_V2(int pi_Idx, int pi_Dan, int pi_Kind)
        {
            if (g_IndrUnit[pi_Idx].DanGrNo.Count <= pi_Dan) return g_IndrUnit[pi_Idx].FutureFlag == pi_Kind;
            int li_GrNo = g_IndrUnit[pi_Idx].DanGrNo[pi_Dan];
            for (int i = pi_Idx; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count <= pi_Dan || g_IndrUnit[i].DanGrNo[pi_Dan] != li_GrNo) break;
                if (g_IndrUnit[i].FutureFlag == pi_Kind) return true;
            }
            return false;
        }
        #endregion

        #region "DXF"
        /// <summary>The next number of a T_DXF row.</summary>
        private long get_DXFSeqNo()
        {
            gl_DXFSeqNo++;
            return gl_DXFSeqNo;
        }

        /// <summary>Stores one CAD row (y negated: screen y grows downwards) when DXFMode is on.</summary>
        private void DXF_Row(enm_DXFPipeKind pe_Kind, double[] pd_X, double[] pd_Y, string[] ps_Data, int pi_Param)
        {
            if (!gb_DXFMode) return;
            double[] ld_X = new double[4];
            double[] ld_Y = new double[4];
            string[] ls_Data = new string[] { "", "", "", "" };
            for (int i = 0; i < 4; i++)
            {
                if (i < pd_X.Length) ld_X[i] = pd_X[i];
                if (i < pd_Y.Length) ld_Y[i] = -pd_Y[i];
                if (ps_Data != null && i < ps_Data.Length) ls_Data[i] = ps_Data[i];
            }
            STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)pe_Kind, ld_X, ld_Y, ls_Data, new int[] { pi_Param, 0, 0, 0 });
        }

        private void DXF_Size()
        {
            if (!gb_DXFMode || g_Bitmap == null) return;
            // The bitmap size is kept as it is (no negation).
            STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DXFPipeKind.Size,
                new double[] { g_Bitmap.Width, 0, 0, 0 }, new double[] { g_Bitmap.Height, 0, 0, 0 }, new string[] { "", "", "", "" }, new int[4]);
        }

        private void DXF_Outdoor(int pi_X, int pi_Y, int pi_W, int pi_H)
        {
            DXF_Row(enm_DXFPipeKind.Outdoor, new double[] { pi_X, pi_X + pi_W, pi_X + pi_W, pi_X }, new double[] { pi_Y, pi_Y, pi_Y + pi_H, pi_Y + pi_H }, null, 0);
        }

        private void DXF_Header(int pi_X, int pi_Y, int pi_W, int pi_H)
        {
            DXF_Row(enm_DXFPipeKind.Header, new double[] { pi_X, pi_X + pi_W, pi_X + pi_W, pi_X }, new double[] { pi_Y, pi_Y, pi_Y + pi_H, pi_Y + pi_H }, null, 0);
        }

        /// <summary>A pipe line; pb_Dash a dashed one; ps_Color the CAD colour code.</summary>
        private void DXF_Pipe(int pi_X1, int pi_Y1, int pi_X2, int pi_Y2, bool pb_Dash, string ps_Color)
        {
            DXF_Row(enm_DXFPipeKind.Pipe, new double[] { pi_X1, pi_X2 }, new double[] { pi_Y1, pi_Y2 }, new string[] { "", "", pb_Dash ? "1" : "0", ps_Color }, 0);
        }

        /// <summary>A thin leader line.</summary>
        private void DXF_Line(int pi_X1, int pi_Y1, int pi_X2, int pi_Y2)
        {
            DXF_Row(enm_DXFPipeKind.Line, new double[] { pi_X1, pi_X2 }, new double[] { pi_Y1, pi_Y2 }, new string[] { "", "", "0", "8" }, 0);
        }

        /// <summary>A branch joint (its box).</summary>
        private void DXF_SP(int pi_X, int pi_Y, int pi_W, int pi_H)
        {
            DXF_Row(enm_DXFPipeKind.SP, new double[] { pi_X, pi_X + pi_W }, new double[] { pi_Y, pi_Y + pi_H }, null, 0);
        }

        /// <summary>A closed-port cross of half size pi_Step.</summary>
        private void DXF_XMARK(int pi_X, int pi_Y, int pi_Step)
        {
            DXF_Row(enm_DXFPipeKind.XMark, new double[] { pi_X - pi_Step, pi_X + pi_Step }, new double[] { pi_Y - pi_Step, pi_Y + pi_Step }, null, 0);
        }

        /// <summary>A shut-off valve outline (its four points).</summary>
        private void DXF_SO(Point[] po_Pts)
        {
            double[] ld_X = new double[4], ld_Y = new double[4];
            for (int i = 0; i < 4 && i < po_Pts.Length; i++)
            {
                ld_X[i] = po_Pts[i].X;
                ld_Y[i] = po_Pts[i].Y;
            }
            DXF_Row(enm_DXFPipeKind.ShutOff, ld_X, ld_Y, null, 0);
        }

        /// <summary>A text with its height (half the measured height); pi_Param is its text kind.</summary>
        private void DXF_MLTEXT(string ps_Text, Font p_Font, Brush p_Brush, float pf_X, float pf_Y, int pi_Param)
        {
            if (ps_Text == null || ps_Text.Trim() == "" || !gb_DXFMode) return;
            SizeF lo_Size = _g.MeasureString(ps_Text, p_Font);
            string ls_Color = (p_Brush == g_RedBrush) ? "1" : (p_Brush == g_GreenBrush ? "3" : "5");
            DXF_Row(enm_DXFPipeKind.String, new double[] { pf_X + gi_Comment }, new double[] { Utils.RoundNumber(pf_Y, 2) },
                    new string[] { ps_Text, Utils.RoundNumber(lo_Size.Height / 2, 2).ToString(), "", ls_Color }, pi_Param);
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ClsSTC_GLB;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    /// <summary>
    /// The heat-recovery layout (gi_HrFlag 1): every indoor unit hangs on a branch box. A box is a
    /// run of rows: its first row has the box's kind (RB_PIPE_INFO.B_F_INDEPENDENT a single box,
    /// D_2 / D_3 / D_4 a box of 4 / 8 / 12 ports), the rows after it on the same box are NORMAL; a
    /// cooling-only unit without a box is B_F_COOLING. RBPipeUnit.CurrentDan c (from 1) is the
    /// dan of the box: a unit's DanGrNo[c] is its box's group, DanGrNo[c - 1] the branch line the
    /// box hangs on (dan 0 the main pipe), DanGrNo[c + 1] its port (the units on one port of a
    /// multi-port box, all units of a single box); the units' own branches follow. The boxes are
    /// stored in D_ConnectRBInfo in the numbering the wiring reads (-1 a row on the box above, 0 a
    /// single box, 1 a row without a box, 2-4 the first row of a multi-port box). The helpers of
    /// the branch-box engines (DrawPiping.cs, .Checks, .ReducerNotes), the screen's dispatch to them and the
    /// drawing of the boxes are here.
    /// </summary>
    public partial class DrawPiping
    {
        /// <summary>Boxes drawn: first row, last row, dan.</summary>
        private List<int[]> g_RbBox = new List<int[]>();
        /// <summary>The indoor units (INDR_Index, in order) the boxes were loaded for.</summary>
        private string[] gs_RbOwner = new string[0];

        #region "Stored boxes"
        /// <summary>The kind of a stored row (D_ConnectRBInfo.RBInfo, the wiring's numbering) as the engines hold it.</summary>
        private static int RbInfo_FromStored(int pi_Stored)
        {
            switch (pi_Stored)
            {
                case -1: return (int)RB_PIPE_INFO.NORMAL;
                case 0: return (int)RB_PIPE_INFO.B_F_INDEPENDENT;
                case 1: return (int)RB_PIPE_INFO.B_F_COOLING;
                case 2:
                case 3:
                case 4: return pi_Stored;
                default: return (int)RB_PIPE_INFO.NONE;
            }
        }

        /// <summary>The kind of a row in the stored numbering.</summary>
        private static int RbInfo_ToStored(int pi_RBinfo)
        {
            switch (pi_RBinfo)
            {
                case (int)RB_PIPE_INFO.NORMAL: return -1;
                case (int)RB_PIPE_INFO.B_F_INDEPENDENT: return 0;
                case (int)RB_PIPE_INFO.B_F_COOLING: return 1;
                default: return pi_RBinfo;
            }
        }

        /// <summary>
        /// The boxes of the system's rows from D_ConnectRBInfo (by connection order) and the dan of
        /// each unit's header from the stored layout; a row without a stored box gets a single box.
        /// </summary>
        private void Load_RbUnits()
        {
            DataView ldv = CM.MakeDtView_RbConnect(gs_OutdrIdx);
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                RBPipeUnit lo_Rb = g_RbUnit[i];
                lo_Rb.CurrentDan = 1;
                ldv.RowFilter = "CnectOrder = " + (i + 1);
                if (ldv.Count == 0) continue;
                lo_Rb.RBinfo = RbInfo_FromStored(STC_GLB.Cnvrt_int(-9, ldv[0]["RBInfo"].ToString()));
                lo_Rb.CurrentDan = Math.Max(1, STC_GLB.Cnvrt_int(1, ldv[0]["CurrentDan"].ToString()));
                lo_Rb.RbDanInfo = STC_GLB.Cnvrt_int(0, ldv[0]["RbDanInfo"].ToString());
                lo_Rb.NozzleNo = STC_GLB.Cnvrt_int(0, ldv[0]["NozzleNo"].ToString());
                lo_Rb.RbModel = STC_GLB.Cnvrt_int(0, ldv[0]["RbModel"].ToString());
                lo_Rb.RB_Mconnect = STC_GLB.Cnvrt_int(0, ldv[0]["RB_Mconnect"].ToString());
            }
            // A header before the boxes is stored on its own dan (J_Piping_Form.MakeConnectInfo).
            if (g_dtViwConnect == null) return;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].HdrInfo == (int)HEADER_INFO.NORMAL) continue;
                foreach (DataRowView ldr in g_dtViwConnect)
                {
                    if (STC_GLB.Cnvrt_int(0, ldr["CnectOrder"].ToString()) != i + 1 || STC_GLB.Cnvrt_int(0, ldr["HdrInfo"].ToString()) <= 0) continue;
                    g_IndrUnit[i].HeaderDan = STC_GLB.Cnvrt_int(-1, ldr["Dan"].ToString());
                }
            }
        }

        /// <summary>
        /// Stores the boxes of a heat-recovery system's rows in D_ConnectRBInfo (the wiring screen
        /// reads them from there): kind, dan, the group of the box (the connection order of its
        /// first row), port, model and join.
        /// </summary>
        public void Save_RbConnectInfo()
        {
            if (gi_HrFlag != 1 || gs_OutdrIdx == "" || g_RbUnit.Length != g_IndrUnit.Length || g_IndrUnit.Length == 0) return;
            if (gs_OutdrIdx != Utils._dtRowOutdoor["Outdr_Index"].ToString()) return;
            Normalize_Hr();
            Set_RbModels();
            STC_GLB.mgo_Dba.Delete_D_ConnectRBInfo(gs_Series, gs_OutdrIdx);
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                RBPipeUnit lo_Rb = g_RbUnit[i];
                STC_GLB.mgo_Dba.Ins_D_ConnectRBInfo(gs_OutdrIdx, gs_Series, i + 1, RbInfo_ToStored(lo_Rb.RBinfo), lo_Rb.CurrentDan,
                                                   lo_Rb.RbDanInfo, lo_Rb.NozzleNo, lo_Rb.RbModel, lo_Rb.RB_Mconnect);
            }
        }

        /// <summary>The box labels of the units drawn before go from the diagram.</summary>
        private void Dispose_RbControls()
        {
            foreach (RBPipeUnit lo_Rb in g_RbUnit)
            {
                if (lo_Rb.Parent != null) lo_Rb.Dispose();
            }
        }

        /// <summary>True when the units are the ones (and in the order) the boxes were loaded for.</summary>
        private bool IsSame_RbOwner(IndoorPipeUnit[] po_Units)
        {
            if (po_Units.Length != gs_RbOwner.Length || po_Units.Length != g_RbUnit.Length) return false;
            for (int i = 0; i < po_Units.Length; i++)
            {
                if (po_Units[i].INDR_Index != gs_RbOwner[i]) return false;
            }
            return true;
        }

        /// <summary>Model and name of each box by its ports (M_RbLimit); a row without a box has none.</summary>
        private void Set_RbModels()
        {
            string ls_Type = gi_OutDR_Type.ToString();
            for (int h = 0; h < g_RbUnit.Length; h = RbLast(h) + 1)
            {
                string ls_Name = "";
                int li_Model = HasBox(h) ? DA.Get_RbModel(gs_Series, ls_Type, RbPorts(h), out ls_Name) : 0;
                for (int r = h; r <= RbLast(h); r++)
                {
                    g_RbUnit[r].RbModel = li_Model;
                    g_RbUnit[r].Text = ls_Name;
                }
            }
        }
        #endregion

        #region "Boxes"
        /// <summary>First row of the box of row pi_Idx.</summary>
        private int RbHead(int pi_Idx)
        {
            int i = Math.Max(0, Math.Min(pi_Idx, g_RbUnit.Length - 1));
            while (i > 0 && g_RbUnit[i].RBinfo == (int)RB_PIPE_INFO.NORMAL) i--;
            return i;
        }

        /// <summary>Last row of the box that starts at row pi_Head.</summary>
        private int RbLast(int pi_Head)
        {
            int i = pi_Head;
            while (i + 1 < g_RbUnit.Length && g_RbUnit[i + 1].RBinfo == (int)RB_PIPE_INFO.NORMAL) i++;
            return i;
        }

        /// <summary>Kind of the box of row pi_Idx (RB_PIPE_INFO of its first row).</summary>
        private int RbKind(int pi_Idx)
        {
            return g_RbUnit[RbHead(pi_Idx)].RBinfo;
        }

        /// <summary>True when row pi_Idx hangs on a box (a single or a multi-port one).</summary>
        private bool HasBox(int pi_Idx)
        {
            int li_Kind = RbKind(pi_Idx);
            return li_Kind == (int)RB_PIPE_INFO.B_F_INDEPENDENT || (li_Kind >= (int)RB_PIPE_INFO.D_2 && li_Kind <= (int)RB_PIPE_INFO.D_4);
        }

        private bool IsMultiRb(int pi_Idx)
        {
            int li_Kind = RbKind(pi_Idx);
            return li_Kind >= (int)RB_PIPE_INFO.D_2 && li_Kind <= (int)RB_PIPE_INFO.D_4;
        }

        /// <summary>Ports of the box of row pi_Idx (1 for a single box).</summary>
        private int RbPorts(int pi_Idx)
        {
            return CM.Get_RbMulti_PortNos(RbKind(pi_Idx));
        }

        /// <summary>Ports of the box of pi_Head that no unit takes.</summary>
        private int Vacant_Ports(int pi_Head)
        {
            int li_Ports = RbPorts(pi_Head);
            bool[] lb_Used = new bool[li_Ports];
            for (int r = pi_Head; r <= RbLast(pi_Head); r++)
            {
                int li_Nzl = g_RbUnit[r].NozzleNo - 1;
                if (li_Nzl < 0 || li_Nzl >= li_Ports) continue;
                int[] li_Occ = CM.Get_Occupacy_Ports(li_Ports, li_Nzl, g_IndrUnit[r].INDR_ModelCD, gi_OutDR_Type.ToString());
                for (int p = li_Occ[0]; p <= li_Occ[1]; p++) lb_Used[p] = true;
            }
            int li_Vacant = 0;
            foreach (bool lb in lb_Used) if (!lb) li_Vacant++;
            return li_Vacant;
        }

        /// <summary>The port group of row pi_Idx on its box (index + 1 of the group's first row).</summary>
        private int Port_Group(int pi_Head, int pi_Idx)
        {
            if (!IsMultiRb(pi_Head)) return pi_Head + 1;
            int li_Nzl = g_RbUnit[pi_Idx].NozzleNo;
            if (li_Nzl <= 0) return pi_Idx + 1;
            int i = pi_Idx;
            while (i > pi_Head && g_RbUnit[i - 1].NozzleNo == li_Nzl) i--;
            return i + 1;
        }

        /// <summary>Role of dan pi_Dan for row pi_Idx: 0 a branch before its box, 1 the box, 2 its port, 3 its own branches.</summary>
        private int Dan_Role(int pi_Idx, int pi_Dan)
        {
            int li_Dan = g_RbUnit[pi_Idx].CurrentDan;
            if (pi_Dan < li_Dan) return 0;
            if (pi_Dan == li_Dan) return 1;
            return (pi_Dan == li_Dan + 1) ? 2 : 3;
        }
        #endregion

        #region "Layout of the boxes"
        /// <summary>
        /// Tidies a heat-recovery layout so that it follows the boxes: each box on one dan with the
        /// branch dans of its first row, its group and its ports after it; a branch line that holds
        /// one box only, or that is its whole upper line, goes (a header with one box goes with
        /// it); groups are numbered by their first unit; each row keeps the group of its box
        /// (RbDanInfo) and joins only between multi-port boxes.
        /// </summary>
        private void Normalize_Hr()
        {
            int li_Nos = g_IndrUnit.Length;
            if (li_Nos == 0 || g_RbUnit.Length != li_Nos) return;
            for (int i = 0; i < li_Nos; i++)
            {
                g_RbUnit[i].index = i;
                if (g_RbUnit[i].RBinfo == (int)RB_PIPE_INFO.NONE || (i == 0 && g_RbUnit[i].RBinfo == (int)RB_PIPE_INFO.NORMAL))
                {
                    g_RbUnit[i].RBinfo = (int)RB_PIPE_INFO.B_F_INDEPENDENT;
                }
                if (g_IndrUnit[i].DanGrNo.Count == 0) g_IndrUnit[i].DanGrNo.Add(1);
                g_IndrUnit[i].DanGrNo[0] = 1;
            }

            // Each box: the dans of its first row up to the box, its group, the ports.
            for (int h = 0; h < li_Nos; h = RbLast(h) + 1)
            {
                int li_Last = RbLast(h);
                IndoorPipeUnit lo_Head = g_IndrUnit[h];
                int li_Dan = Math.Max(1, Math.Min(g_RbUnit[h].CurrentDan, lo_Head.DanGrNo.Count));
                bool lb_HdrBefore = lo_Head.HdrInfo != (int)HEADER_INFO.NORMAL && lo_Head.HeaderDan >= 1 && lo_Head.HeaderDan < li_Dan;
                int li_HdrInfo = lo_Head.HdrInfo, li_HeaderDan = lo_Head.HeaderDan;
                List<int> lst_Branch = lo_Head.DanGrNo.GetRange(0, li_Dan);
                for (int r = h; r <= li_Last; r++)
                {
                    IndoorPipeUnit lo_Unit = g_IndrUnit[r];
                    int li_OldDan = g_RbUnit[r].CurrentDan;
                    List<int> lst = new List<int>(lst_Branch);
                    lst.Add(h + 1);
                    lst.Add(Port_Group(h, r));
                    // The unit's own branches after its port stay.
                    if (li_OldDan >= 1 && lo_Unit.DanGrNo.Count > li_OldDan + 2)
                    {
                        lst.AddRange(lo_Unit.DanGrNo.GetRange(li_OldDan + 2, lo_Unit.DanGrNo.Count - li_OldDan - 2));
                    }
                    int li_OwnHeader = (lo_Unit.HeaderDan >= 0) ? lo_Unit.HeaderDan - li_OldDan + li_Dan : -1;
                    lo_Unit.DanGrNo = lst;
                    lo_Unit.CurrentDan = lst.Count - 1;
                    g_RbUnit[r].CurrentDan = li_Dan;
                    if (r > h && g_RbUnit[r].RBinfo != (int)RB_PIPE_INFO.NORMAL) g_RbUnit[r].RBinfo = (int)RB_PIPE_INFO.NORMAL;
                    if (lb_HdrBefore)
                    {
                        lo_Unit.HdrInfo = li_HdrInfo;
                        lo_Unit.HeaderDan = li_HeaderDan;
                    }
                    else if (lo_Unit.HdrInfo != (int)HEADER_INFO.NORMAL && li_OwnHeader >= li_Dan + 2 && li_OwnHeader < lst.Count)
                    {
                        lo_Unit.HeaderDan = li_OwnHeader;
                    }
                    else
                    {
                        lo_Unit.HdrInfo = (int)HEADER_INFO.NORMAL;
                        lo_Unit.HeaderDan = -1;
                    }
                }
            }

            bool lb_Changed = true;
            int li_Guard = 0;
            while (lb_Changed && li_Guard++ < 200)
            {
                Renumber_Hr();
                lb_Changed = Drop_Dan_Hr();
            }
            for (int i = 0; i < li_Nos; i++)
            {
                IndoorPipeUnit lo_Unit = g_IndrUnit[i];
                lo_Unit.CurrentDan = lo_Unit.DanGrNo.Count - 1;
                if (lo_Unit.HdrInfo == (int)HEADER_INFO.NORMAL || lo_Unit.HeaderDan < 0 || lo_Unit.HeaderDan >= lo_Unit.DanGrNo.Count)
                {
                    lo_Unit.HdrInfo = (int)HEADER_INFO.NORMAL;
                    lo_Unit.HeaderDan = -1;
                }
                g_RbUnit[i].RbDanInfo = lo_Unit.DanGrNo[g_RbUnit[i].CurrentDan];
            }
            // A join ties multi-port boxes: every row of both holds the first row (index + 1) of the master.
            for (int h = 0; h < li_Nos; h = RbLast(h) + 1)
            {
                int li_Master = g_RbUnit[h].RB_Mconnect - 1;
                bool lb_Keep = IsMultiRb(h) && li_Master >= 0 && li_Master < li_Nos && RbHead(li_Master) == li_Master && IsMultiRb(li_Master);
                for (int r = h; r <= RbLast(h); r++) g_RbUnit[r].RB_Mconnect = lb_Keep ? li_Master + 1 : 0;
            }
        }

        /// <summary>
        /// Numbers every group of every dan with the index + 1 of its first unit; a group is a run
        /// of units with one number under one group of the dan before, in one role (a branch, a
        /// box, a port, the unit's own branch).
        /// </summary>
        private void Renumber_Hr()
        {
            int li_Nos = g_IndrUnit.Length;
            int li_Max = getMaxMinDan(0, g_IndrUnit[0], li_Nos);
            for (int j = 0; j <= li_Max; j++)
            {
                int i = 0;
                while (i < li_Nos)
                {
                    if (g_IndrUnit[i].DanGrNo.Count <= j) { i++; continue; }
                    int li_Start = i;
                    int li_GrNo = g_IndrUnit[i].DanGrNo[j];
                    int li_Parent = (j == 0) ? 0 : g_IndrUnit[i].DanGrNo[j - 1];
                    int li_Role = Dan_Role(i, j);
                    while (i < li_Nos && g_IndrUnit[i].DanGrNo.Count > j && g_IndrUnit[i].DanGrNo[j] == li_GrNo &&
                           (j == 0 || g_IndrUnit[i].DanGrNo[j - 1] == li_Parent) && Dan_Role(i, j) == li_Role)
                    {
                        g_IndrUnit[i].DanGrNo[j] = (j == 0) ? 1 : li_Start + 1;
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Drops one dan that adds nothing (true when one went): a branch line before the boxes that
        /// holds one box, or is its whole upper line and no header; a unit's own branch group of
        /// one unit, or that is its whole port or upper group and no header.
        /// </summary>
        private bool Drop_Dan_Hr()
        {
            int li_Nos = g_IndrUnit.Length;
            int li_Max = getMaxMinDan(0, g_IndrUnit[0], li_Nos);
            for (int j = 1; j <= li_Max; j++)
            {
                int i = 0;
                while (i < li_Nos)
                {
                    int li_Role = (g_IndrUnit[i].DanGrNo.Count > j) ? Dan_Role(i, j) : -1;
                    if (li_Role != 0 && li_Role != 3) { i++; continue; }
                    int li_Start = i;
                    int li_GrNo = g_IndrUnit[i].DanGrNo[j];
                    while (i < li_Nos && g_IndrUnit[i].DanGrNo.Count > j && g_IndrUnit[i].DanGrNo[j] == li_GrNo && Dan_Role(i, j) == li_Role) i++;
                    int li_End = i - 1;
                    bool lb_Header = true;
                    int li_Boxes = 0;
                    for (int k = li_Start; k <= li_End; k++)
                    {
                        if (g_IndrUnit[k].HdrInfo == (int)HEADER_INFO.NORMAL || g_IndrUnit[k].HeaderDan != j) lb_Header = false;
                        if (RbHead(k) == k || k == li_Start) li_Boxes++;
                    }
                    int li_Parent = g_IndrUnit[li_Start].DanGrNo[j - 1];
                    int li_PFst = li_Start, li_PLast = li_End;
                    while (li_PFst > 0 && g_IndrUnit[li_PFst - 1].DanGrNo.Count > j - 1 && g_IndrUnit[li_PFst - 1].DanGrNo[j - 1] == li_Parent &&
                           Dan_Role(li_PFst - 1, j - 1) == Dan_Role(li_Start, j - 1)) li_PFst--;
                    while (li_PLast + 1 < li_Nos && g_IndrUnit[li_PLast + 1].DanGrNo.Count > j - 1 && g_IndrUnit[li_PLast + 1].DanGrNo[j - 1] == li_Parent &&
                           Dan_Role(li_PLast + 1, j - 1) == Dan_Role(li_Start, j - 1)) li_PLast++;
                    bool lb_Whole = li_PFst == li_Start && li_PLast == li_End;
                    bool lb_One = (li_Role == 0) ? li_Boxes <= 1 : li_Start == li_End;
                    if (lb_One || (lb_Whole && !lb_Header))
                    {
                        bool lb_Cut = li_Role == 3 && li_Start == li_End;
                        for (int k = li_Start; k <= li_End; k++)
                        {
                            IndoorPipeUnit lo_Unit = g_IndrUnit[k];
                            if (lb_Cut)
                            {
                                // One unit is no group: it goes back to the line above.
                                lo_Unit.DanGrNo.RemoveRange(j, lo_Unit.DanGrNo.Count - j);
                            }
                            else
                            {
                                lo_Unit.removeDanGrNo(j);
                            }
                            if (lo_Unit.HeaderDan == j || (lb_Cut && lo_Unit.HeaderDan > j))
                            {
                                lo_Unit.HdrInfo = (int)HEADER_INFO.NORMAL;
                                lo_Unit.HeaderDan = -1;
                            }
                            else if (lo_Unit.HeaderDan > j)
                            {
                                lo_Unit.HeaderDan--;
                            }
                            if (li_Role == 0) g_RbUnit[k].CurrentDan--;
                            lo_Unit.CurrentDan = lo_Unit.DanGrNo.Count - 1;
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>After the port dialog: the units of each multi-port box stand in the order of their ports.</summary>
        private void changeViewOrder_Hr()
        {
            bool lb_Moved = false;
            for (int h = 0; h < g_RbUnit.Length; h = RbLast(h) + 1)
            {
                if (!IsMultiRb(h)) continue;
                int li_Last = RbLast(h);
                // Insertion sort by port; a unit without one goes last. Position data stay.
                for (int i = h + 1; i <= li_Last; i++)
                {
                    for (int k = i; k > h && Port_Key(k - 1) > Port_Key(k); k--)
                    {
                        Swap_Unit(k - 1, k);
                        int li_Nzl = g_RbUnit[k - 1].NozzleNo;
                        g_RbUnit[k - 1].NozzleNo = g_RbUnit[k].NozzleNo;
                        g_RbUnit[k].NozzleNo = li_Nzl;
                        lb_Moved = true;
                    }
                }
            }
            if (lb_Moved) Write_CnectOrder();
            Normalize_Hr();
        }

        private int Port_Key(int pi_Idx)
        {
            return (g_RbUnit[pi_Idx].NozzleNo > 0) ? g_RbUnit[pi_Idx].NozzleNo : int.MaxValue;
        }

        /// <summary>The units get a new branch line just before their boxes (its group: the first unit's index + 1).</summary>
        private void InsertDan_Before_Rb(int pi_Idx, int pi_Cnt)
        {
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                int li_Dan = Math.Max(1, g_RbUnit[i].CurrentDan);
                g_IndrUnit[i].InsertDanGrNo(li_Dan, pi_Idx + 1);
                g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;
                if (g_IndrUnit[i].HeaderDan >= li_Dan) g_IndrUnit[i].HeaderDan += 1;
                g_RbUnit[i].CurrentDan = li_Dan + 1;
            }
        }

        /// <summary>Dans that repeat the group above them go (the whole layout is tidied).</summary>
        private void Remove_Same_DanGr_Rb(int pi_Idx)
        {
            Normalize_Hr();
        }

        /// <summary>
        /// Row pi_Idx leaves the grouping one level above its unit: the branch line its box hangs
        /// on; a box on the main pipe has none, so the row leaves its box and gets a single box of
        /// its own (the rows below it on that box keep a box of their own).
        /// </summary>
        private void RemoveRbUpper1Dan(int pi_Idx)
        {
            int li_Dan = g_RbUnit[pi_Idx].CurrentDan;
            if (li_Dan >= 2)
            {
                IndoorPipeUnit lo_Unit = g_IndrUnit[pi_Idx];
                lo_Unit.removeDanGrNo(li_Dan - 1);
                lo_Unit.CurrentDan = lo_Unit.DanGrNo.Count - 1;
                if (lo_Unit.HeaderDan == li_Dan - 1)
                {
                    lo_Unit.HdrInfo = (int)HEADER_INFO.NORMAL;
                    lo_Unit.HeaderDan = -1;
                }
                else if (lo_Unit.HeaderDan > li_Dan - 1)
                {
                    lo_Unit.HeaderDan--;
                }
                g_RbUnit[pi_Idx].CurrentDan = li_Dan - 1;
                return;
            }
            int li_Kind = RbKind(pi_Idx);
            if (li_Kind == (int)RB_PIPE_INFO.B_F_COOLING) return;
            RBPipeUnit.Make_Box(g_RbUnit, pi_Idx, 1, (int)RB_PIPE_INFO.B_F_INDEPENDENT, null);
        }

        /// <summary>Tidies the dans after boxes were grouped and keeps each box on its units' dan.</summary>
        private void tratRbDanUpper()
        {
            Normalize_Hr();
        }

        /// <summary>Tidies the dans after a header was released.</summary>
        private void tratRbDanLower()
        {
            Normalize_Hr();
        }

        /// <summary>Tidies the dans after units were released from one of their own branch groups.</summary>
        private void tratRbDanLower_same()
        {
            Normalize_Hr();
        }

        private void Engine_AfterTreatment_Hr(IndoorPipeUnit po_Unit)
        {
            Normalize_Hr();
        }

        private void Engine_Treatment_Hr(bool pb_BackUp)
        {
            Normalize_Hr();
            Add_DXKitUnit();
            if (pb_BackUp) BackUp2Prv(false);
        }

        /// <summary>
        /// The header that the first selected unit hangs on goes (its whole group); without one, the
        /// header of group pi_GrNo (Release_Header).
        /// </summary>
        private bool Release_Header_Hr(int pi_GrNo)
        {
            IndoorPipeUnit lo_Fst = g_AplFstIndrUnit;
            if (lo_Fst == null || lo_Fst.index < 0 || lo_Fst.HdrInfo == (int)HEADER_INFO.NORMAL || lo_Fst.HeaderDan < 0 || lo_Fst.HeaderDan >= lo_Fst.DanGrNo.Count)
            {
                return Release_Header(pi_GrNo);
            }
            int li_Dan = lo_Fst.HeaderDan;
            int li_GrNo = lo_Fst.DanGrNo[li_Dan];
            bool lb_Rtn = false;
            foreach (IndoorPipeUnit lo_Unit in g_IndrUnit)
            {
                if (lo_Unit.HdrInfo == (int)HEADER_INFO.NORMAL || lo_Unit.HeaderDan != li_Dan || lo_Unit.DanGrNo[li_Dan] != li_GrNo) continue;
                lo_Unit.HdrInfo = (int)HEADER_INFO.NORMAL;
                lo_Unit.HeaderDan = -1;
                lb_Rtn = true;
            }
            return lb_Rtn;
        }

        /// <summary>The rows become one single box (the rows a box below them keeps stay on it).</summary>
        private bool Rbsingles2Single(int pi_Mode, int pi_Idx, int pi_Cnt)
        {
            if (pi_Cnt <= 0) return false;
            RBPipeUnit.Make_Box(g_RbUnit, pi_Idx, pi_Cnt, (int)RB_PIPE_INFO.B_F_INDEPENDENT, null);
            return true;
        }

        /// <summary>
        /// The units go on one 4-port box, taking its ports in order: 0 when each finds a port of
        /// its own, 1 when the ports must be chosen in the dialog (nothing changes yet), -1 when a
        /// unit is over the capacity of one port.
        /// </summary>
        private int Rbsingles2multi(int pi_Idx, int pi_Cnt, double pd_NzlCapa, int pi_MaxIndr)
        {
            return Rbsingles2multi8(pi_Idx, pi_Cnt, pd_NzlCapa, pi_MaxIndr, 4, 0);
        }

        /// <summary>
        /// As Rbsingles2multi for a box of pi_Ports ports: each unit takes the ports of its size
        /// (CommonModule.Get_Occupacy_Port) one after the other, on an 8- or 12-port box up to its
        /// last port (Check_Header_RB wants that one taken); a unit on one port must keep within
        /// pd_NzlCapa. 1 when they do not fit the ports that way (the dialog assigns them).
        /// </summary>
        private int Rbsingles2multi8(int pi_Idx, int pi_Cnt, double pd_NzlCapa, int pi_MaxIndr, int pi_Ports, int pi_Vacant)
        {
            string ls_Type = gi_OutDR_Type.ToString();
            int[] li_Nozzle = new int[pi_Cnt];
            int[] li_Occ = new int[pi_Cnt];
            int li_Total = 0;
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                li_Occ[i - pi_Idx] = CM.Get_Occupacy_Port(pi_Ports, g_IndrUnit[i].INDR_ModelCD, ls_Type);
                if (li_Occ[i - pi_Idx] == 1 && pd_NzlCapa > 0 && g_IndrUnit[i].INDR_ModelCD > pd_NzlCapa) return (pi_Ports <= 4) ? -1 : 1;
                li_Total += li_Occ[i - pi_Idx];
            }
            if (li_Total > pi_Ports) return 1;
            int li_Port = (pi_Ports > 4) ? pi_Ports - li_Total + 1 : 1;
            for (int k = 0; k < pi_Cnt; k++)
            {
                li_Nozzle[k] = li_Port;
                li_Port += li_Occ[k];
            }
            RBPipeUnit.Make_Box(g_RbUnit, pi_Idx, pi_Cnt, RBPipeUnit.Multi_Kind(pi_Ports), li_Nozzle);
            return 0;
        }

        /// <summary>
        /// A join that the new box of the selection took over stays: the new box (its first row the
        /// master) and the box pi_ChildIdx joined to it.
        /// </summary>
        private void Change_RbMulti_SlaveInfo(int pi_Idx, int pi_Cnt, int pi_ChildIdx)
        {
            if (pi_ChildIdx < 0 || pi_ChildIdx >= g_RbUnit.Length) return;
            int li_Child = RbHead(pi_ChildIdx);
            if ((li_Child >= pi_Idx && li_Child < pi_Idx + pi_Cnt) || !IsMultiRb(li_Child) || !IsMultiRb(pi_Idx)) return;
            for (int r = pi_Idx; r <= RbLast(pi_Idx); r++) g_RbUnit[r].RB_Mconnect = pi_Idx + 1;
            for (int r = li_Child; r <= RbLast(li_Child); r++) g_RbUnit[r].RB_Mconnect = pi_Idx + 1;
        }

        /// <summary>A join whose master is no longer a multi-port box goes (boxes pi_From to pi_To; pb_All: every join there).</summary>
        private void RbMultiJoin_Only(int pi_From, int pi_To, bool pb_All)
        {
            for (int i = Math.Max(0, pi_From); i <= pi_To && i < g_RbUnit.Length; i++)
            {
                int li_Master = g_RbUnit[i].RB_Mconnect - 1;
                if (li_Master < 0) continue;
                if (pb_All || li_Master >= g_RbUnit.Length || !IsMultiRb(li_Master) || !IsMultiRb(i)) g_RbUnit[i].RB_Mconnect = 0;
            }
        }

        /// <summary>The options of the boxes shown on the diagram (the joint kits of units on several ports) go with a changed box.</summary>
        private void delete_RbOption()
        {
            gs_PortSP = new string[] { "", "" };
        }

        /// <summary>
        /// Joins the two selected multi-port boxes (the first the master), or parts the selected
        /// joined boxes.
        /// </summary>
        private bool Engine_JoinRbMulti()
        {
            g_Engine = 23;
            int li_Nos;
            int[] li_Sel = Selected_Rbmulti_Nos(out li_Nos);
            bool lb_Rtn = false;
            if (li_Sel[0] >= 0 && li_Sel[1] >= 0)
            {
                bool lb_Joined = g_RbUnit[li_Sel[0]].RB_Mconnect > 0 && g_RbUnit[li_Sel[0]].RB_Mconnect == g_RbUnit[li_Sel[1]].RB_Mconnect;
                foreach (int li_Head in li_Sel)
                {
                    for (int r = li_Head; r <= RbLast(li_Head); r++) g_RbUnit[r].RB_Mconnect = lb_Joined ? 0 : li_Sel[0] + 1;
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
            if (lb_Rtn)
            {
                Normalize_Hr();
                BackUp2Prv(false);
            }
            Reset_Applicable_Indoor();
            return lb_Rtn;
        }

        /// <summary>
        /// The selected single boxes take the cooling mode of their units again: a cooling-only box
        /// whose unit no longer cools only gets its single box back (Adjustment_Rb makes the
        /// others cooling-only).
        /// </summary>
        private bool Engine_CoolingOnly()
        {
            g_Engine = 24;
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
            Adjustment_Rb();
            if (lb_Rtn)
            {
                Normalize_Hr();
                BackUp2Prv(false);
            }
            Reset_Applicable_Indoor();
            return lb_Rtn;
        }
        #endregion

        #region "The screen's buttons on a heat-recovery system"
        /// <summary>True when a box is selected (a press on its label).</summary>
        private bool Any_RbClicked()
        {
            foreach (RBPipeUnit lo_Rb in g_RbUnit)
            {
                if (lo_Rb.IsClicked) return true;
            }
            return false;
        }

        /// <summary>A selected box selects all its rows.</summary>
        private void Expand_RbSelection()
        {
            for (int h = 0; h < g_RbUnit.Length; h = RbLast(h) + 1)
            {
                bool lb_Sel = false;
                for (int r = h; r <= RbLast(h); r++) lb_Sel |= g_RbUnit[r].IsClicked;
                if (!lb_Sel) continue;
                for (int r = h; r <= RbLast(h); r++) g_RbUnit[r].IsClicked = true;
            }
        }

        /// <summary>The rows of the selected units are selected for the branch-box engines (the units no longer are).</summary>
        private bool Select_RbOfUnits()
        {
            bool lb_Any = false;
            for (int i = 0; i < g_IndrUnit.Length && i < g_RbUnit.Length; i++)
            {
                if (!g_IndrUnit[i].IsClicked) continue;
                g_RbUnit[i].IsClicked = true;
                g_IndrUnit[i].IsClicked = false;
                lb_Any = true;
            }
            return lb_Any;
        }

        /// <summary>
        /// Combine on a heat-recovery system. Selected boxes go on one new branch line
        /// (Engine_Combine_Rb), two selected multi-port boxes are joined or parted
        /// (Engine_JoinRbMulti). Selected indoor units (next to each other) go on one box: two on a
        /// single box (Engine_RbSingle), three or four on a 4-port box (Engine_RbMulti), more on an
        /// 8- or 12-port box (Engine_RbMulti8); units (one or more) of one multi-port box get its
        /// port dialog (Engine_EditRbMulti).
        /// </summary>
        private bool Engine_Combine_Hr()
        {
            Utils._errorIndex = 0;
            if (Any_RbClicked())
            {
                Expand_RbSelection();
                int li_Rows;
                int[] li_Multi = Selected_Rbmulti_Nos(out li_Rows);
                if (li_Multi[1] >= 0 && li_Rows == (RbLast(li_Multi[0]) - li_Multi[0] + 1) + (RbLast(li_Multi[1]) - li_Multi[1] + 1))
                {
                    return Engine_JoinRbMulti();
                }
                return Engine_Combine_Rb();
            }
            int li_Cnt = Serch_Applicable_IndoorNos();
            int li_Fst = (li_Cnt > 0) ? g_AplFstIndrUnit.index : -1;
            if (li_Cnt > 0 && IsMultiRb(li_Fst) && RbHead(li_Fst) == RbHead(li_Fst + li_Cnt - 1))
            {
                Select_RbOfUnits();
                Expand_RbSelection();
                return Engine_EditRbMulti();
            }
            if (li_Cnt == 1) Utils._errorIndex = 586;
            if (li_Cnt < 2)
            {
                Reset_Applicable_Indoor();
                return false;
            }
            Select_RbOfUnits();
            if (li_Cnt == 2) return Engine_RbSingle();
            if (li_Cnt <= 4) return Engine_RbMulti();
            return Engine_RbMulti8(li_Cnt <= 8 ? 8 : 12);
        }

        /// <summary>
        /// Release on a heat-recovery system goes to the branch-box engine (Engine_Release_Rb)
        /// when boxes, or units that have no branch of their own after their port, are selected:
        /// their rows are selected for it (a whole box when it hangs on a branch line). False
        /// leaves the selection to the units' release.
        /// </summary>
        private bool Select_RbToRelease()
        {
            if (Any_RbClicked())
            {
                Expand_RbSelection();
                return true;
            }
            bool lb_Any = false;
            for (int i = 0; i < g_IndrUnit.Length && i < g_RbUnit.Length; i++)
            {
                if (!g_IndrUnit[i].IsClicked) continue;
                if (g_IndrUnit[i].DanGrNo.Count - 1 > g_RbUnit[i].CurrentDan + 1) return false;
                lb_Any = true;
            }
            if (!lb_Any) return false;
            Select_RbOfUnits();
            for (int h = 0; h < g_RbUnit.Length; h = RbLast(h) + 1)
            {
                if (g_RbUnit[h].CurrentDan < 2) continue;
                bool lb_Sel = false;
                for (int r = h; r <= RbLast(h); r++) lb_Sel |= g_RbUnit[r].IsClicked;
                if (lb_Sel) for (int r = h; r <= RbLast(h); r++) g_RbUnit[r].IsClicked = true;
            }
            return true;
        }

        /// <summary>
        /// Header on a heat-recovery system: the selected boxes (or the boxes of the selected
        /// units), two or more on one branch line, go on a header of the smallest kind with ports
        /// enough in front of them; the whole branch line (past the main pipe) becomes that header.
        /// </summary>
        private bool Engine_Header_Hr()
        {
            g_Engine = 2;
            bool lb_Rtn = false;
            Utils._errorIndex = 0;
            if (!Any_RbClicked()) Select_RbOfUnits();
            Expand_RbSelection();
            Delete_DXKitUnit();
            int li_Cnt;
            if (!IsContinuasClicked_Rb(out li_Cnt))
            {
                if (li_Cnt > 0) Utils._errorIndex = 584;
            }
            else
            {
                int li_Fst = g_AplFstRbUnit.index;
                int li_Boxes = 0;
                for (int h = li_Fst; h < li_Fst + li_Cnt; h = RbLast(h) + 1) li_Boxes++;
                if (li_Boxes < 2)
                {
                    Utils._errorIndex = 586;
                }
                else if (IsMore2Dan_Rb(0, g_AplFstIndrUnit, li_Cnt) || !isSameDanGr_Rb(li_Fst, li_Cnt))
                {
                    Utils._errorIndex = 587;
                }
                else if (HasHeader(g_AplFstIndrUnit, li_Cnt))
                {
                    Utils._errorIndex = 585;
                }
                else
                {
                    int li_HdrInfo = STC_GLB.mgo_Dba.get_HeaderKind(gs_Series, li_Boxes);
                    double ld_Capa = Calc_SumIndoorModelCD(li_Fst, li_Cnt);
                    if (li_HdrInfo == 0 || CM.get_HeaderModel(li_HdrInfo, ld_Capa) == "@@@")
                    {
                        Utils._errorIndex = 588;
                    }
                    else
                    {
                        int li_Prv = g_RbUnit[li_Fst].CurrentDan - 1;
                        int li_PrvGr = g_IndrUnit[li_Fst].DanGrNo[li_Prv];
                        bool lb_Whole = li_Prv > 0 && Get_FstIndoor(li_PrvGr, li_Prv).index == li_Fst &&
                                        Get_GrLastIndoor(li_PrvGr, li_Prv).index == li_Fst + li_Cnt - 1;
                        if (!lb_Whole) InsertDan_Before_Rb(li_Fst, li_Cnt);
                        for (int i = li_Fst; i < li_Fst + li_Cnt; i++)
                        {
                            g_IndrUnit[i].HdrInfo = li_HdrInfo;
                            g_IndrUnit[i].HeaderDan = g_RbUnit[i].CurrentDan - 1;
                        }
                        lb_Rtn = true;
                    }
                }
            }
            if (lb_Rtn)
            {
                tratRbDanUpper();
                Add_DXKitUnit();
                BackUp2Prv(false);
            }
            else
            {
                Add_DXKitUnit();
            }
            Reset_Applicable_Indoor();
            return lb_Rtn;
        }
        #endregion

        #region "Box selection"
        /// <summary>
        /// True when the selected rows are next to each other; pi_Nos is their number. The first
        /// row's box and unit go to g_AplFstRbUnit / g_AplFstIndrUnit, the last unit to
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

        /// <summary>
        /// Number of selected rows from the first selected one on (g_AplFstRbUnit, g_AplFstIndrUnit
        /// and g_AplLastIndrUnit are set); pi_MultiNos counts those on multi-port boxes.
        /// </summary>
        private int Serch_selected_RbNos(out int pi_MultiNos)
        {
            pi_MultiNos = 0;
            int li_Fst = -1;
            for (int i = 0; i < g_RbUnit.Length && li_Fst < 0; i++)
            {
                if (g_RbUnit[i].IsClicked) li_Fst = i;
            }
            if (li_Fst < 0) return 0;
            int li_Nos = 0;
            for (int i = li_Fst; i < g_RbUnit.Length && g_RbUnit[i].IsClicked; i++)
            {
                li_Nos++;
                if (IsMultiRb(i)) pi_MultiNos++;
            }
            g_AplFstRbUnit = g_RbUnit[li_Fst];
            g_AplFstIndrUnit = g_IndrUnit[li_Fst];
            g_AplLastIndrUnit = g_IndrUnit[li_Fst + li_Nos - 1];
            return li_Nos;
        }

        /// <summary>
        /// True when the selected rows cannot be grouped: a row without a box, or (pi_Mode 1) a box
        /// joined to one that is not selected.
        /// </summary>
        private bool IsClicked_avairable_RbUnit(int pi_Mode)
        {
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (!g_RbUnit[i].IsClicked) continue;
                if (!HasBox(i)) return true;
                int li_Join = g_RbUnit[i].RB_Mconnect;
                if (pi_Mode != 1 || li_Join <= 0) continue;
                for (int k = 0; k < g_RbUnit.Length; k++)
                {
                    if (g_RbUnit[k].RB_Mconnect == li_Join && !g_RbUnit[k].IsClicked) return true;
                }
            }
            return false;
        }

        /// <summary>True when the boxes of pi_Cnt rows from po_Fst are not all on one dan.</summary>
        private bool IsMore2Dan_Rb(int pi_Mode, IndoorPipeUnit po_Fst, int pi_Cnt)
        {
            for (int i = po_Fst.index + 1; i < po_Fst.index + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].CurrentDan != g_RbUnit[po_Fst.index].CurrentDan) return true;
            }
            return false;
        }

        /// <summary>First row of a joined master box among pi_Cnt rows from pi_Idx (-1 when none).</summary>
        private int IsIncludeRbMultiJoin_Master(int pi_Idx, int pi_Cnt)
        {
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].RB_Mconnect == i + 1) return i;
            }
            return -1;
        }

        /// <summary>Rows of the boxes joined to master pi_Master among the selection; -1 when one of them is outside it.</summary>
        private int IsIncludeRbMultiJoin_Slave(int pi_Idx, int pi_Cnt, int pi_Master)
        {
            int li_Nos = 0;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (RbHead(i) == pi_Master || g_RbUnit[i].RB_Mconnect != pi_Master + 1) continue;
                if (i < pi_Idx || i >= pi_Idx + pi_Cnt) return -1;
                li_Nos++;
            }
            return li_Nos;
        }

        /// <summary>pb_Chk[0]: a header among the units; pb_Chk[1]: the unit right after them is on a header.</summary>
        private void Hr_HasHeader(IndoorPipeUnit po_Fst, int pi_Cnt, out bool[] pb_Chk)
        {
            pb_Chk = new bool[2];
            pb_Chk[0] = HasHeader(po_Fst, pi_Cnt);
            int li_Next = po_Fst.index + pi_Cnt;
            pb_Chk[1] = li_Next < g_IndrUnit.Length && g_IndrUnit[li_Next].HdrInfo != (int)HEADER_INFO.NORMAL &&
                        g_IndrUnit[li_Next].HeaderDan >= g_RbUnit[li_Next].CurrentDan;
        }

        /// <summary>A selected joined box selects the box joined to it.</summary>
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

        /// <summary>True when the selection cuts a box: its first row is on a box that starts above it, or its last row on one that goes on below it.</summary>
        private bool IsClicked_avairable_LastRbNos(int pi_Idx, int pi_Cnt)
        {
            int li_Last = pi_Idx + pi_Cnt - 1;
            if (li_Last >= g_RbUnit.Length) return true;
            if (RbHead(pi_Idx) != pi_Idx) return true;
            return RbLast(RbHead(li_Last)) != li_Last;
        }

        /// <summary>True when the boxes hang on one branch line (one group on the dan before them).</summary>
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

        /// <summary>True when the boxes of different dans hang on one line: one group on the dan before the shallowest of them.</summary>
        private bool isRbCurrentM1DanGr(IndoorPipeUnit po_Fst, int pi_Cnt)
        {
            int li_Dan = int.MaxValue;
            for (int i = po_Fst.index; i < po_Fst.index + pi_Cnt && i < g_RbUnit.Length; i++) li_Dan = Math.Min(li_Dan, g_RbUnit[i].CurrentDan - 1);
            if (li_Dan < 0 || li_Dan == int.MaxValue) return false;
            for (int i = po_Fst.index; i < po_Fst.index + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count <= li_Dan || g_IndrUnit[i].DanGrNo[li_Dan] != po_Fst.DanGrNo[li_Dan]) return false;
            }
            return true;
        }

        /// <summary>True when a row of a multi-port box is among pi_Cnt rows from pi_Idx.</summary>
        private bool IsincludeRbMulti(int pi_Idx, int pi_Cnt)
        {
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                if (IsMultiRb(i)) return true;
            }
            return false;
        }

        /// <summary>True when a row of an 8- or 12-port box (D_3, D_4) is among pi_Cnt rows from pi_Idx.</summary>
        private bool IsincludeRbMulti8(int pi_Idx, int pi_Cnt)
        {
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                int li_Kind = RbKind(i);
                if (li_Kind >= (int)RB_PIPE_INFO.D_3 && li_Kind <= (int)RB_PIPE_INFO.D_4) return true;
            }
            return false;
        }

        /// <summary>First row of the box of row pi_Idx.</summary>
        private int serch_FstIndxOfRb(int pi_Idx)
        {
            return RbHead(pi_Idx);
        }

        /// <summary>First row of the box joined to the master pi_Master (-1 when none).</summary>
        private int serch_ChildIndexOfRbMulchJoin(int pi_Master)
        {
            if (pi_Master < 0 || pi_Master >= g_RbUnit.Length) return -1;
            int li_Master = RbHead(pi_Master);
            int li_Join = g_RbUnit[li_Master].RB_Mconnect;
            if (li_Join <= 0) return -1;
            for (int h = 0; h < g_RbUnit.Length; h = RbLast(h) + 1)
            {
                if (h != li_Master && g_RbUnit[h].RB_Mconnect == li_Join) return h;
            }
            return -1;
        }

        /// <summary>First row of the first selected multi-port box (-1 when none).</summary>
        private int Get_RbMulti_Idx_Clicked()
        {
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].IsClicked && IsMultiRb(i)) return RbHead(i);
            }
            return -1;
        }

        /// <summary>First rows of the first two selected multi-port boxes ({-1, -1} when none); pi_Nos the selected rows.</summary>
        private int[] Selected_Rbmulti_Nos(out int pi_Nos)
        {
            int[] li_Rtn = new int[] { -1, -1 };
            pi_Nos = 0;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (!g_RbUnit[i].IsClicked) continue;
                pi_Nos++;
                if (!IsMultiRb(i)) continue;
                int li_Fst = RbHead(i);
                if (li_Rtn[0] < 0) li_Rtn[0] = li_Fst;
                else if (li_Rtn[0] != li_Fst && li_Rtn[1] < 0) li_Rtn[1] = li_Fst;
            }
            return li_Rtn;
        }

        /// <summary>True when no selected box is joined to a box outside the selection.</summary>
        private bool Check_Connect2JoinnedRBMulti(int pi_Idx, int pi_Cnt)
        {
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                int li_Join = g_RbUnit[i].RB_Mconnect;
                if (li_Join <= 0) continue;
                for (int k = 0; k < g_RbUnit.Length; k++)
                {
                    if (g_RbUnit[k].RB_Mconnect == li_Join && (k < pi_Idx || k >= pi_Idx + pi_Cnt)) return false;
                }
            }
            return true;
        }

        /// <summary>True when row pi_Idx has a single box with its unit alone on it.</summary>
        private bool Is_Independent_Rb(int pi_Idx)
        {
            return g_RbUnit[pi_Idx].RBinfo == (int)RB_PIPE_INFO.B_F_INDEPENDENT && RbLast(pi_Idx) == pi_Idx;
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

        /// <summary>True when every unit of the box of row pi_Idx is a future unit.</summary>
        private bool Is_AllFutureUnit_RbMulch(int pi_Idx)
        {
            int li_Head = RbHead(pi_Idx);
            return Is_AllFutureUnit(li_Head, RbLast(li_Head) - li_Head + 1);
        }

        /// <summary>1 when the pi_Nos units of the box of pi_Idx cannot all have a port of it (one without a port, or too many on one), else 0.</summary>
        private int check_RealNozzleNos(int pi_Idx, int pi_Nos)
        {
            int li_Head = RbHead(pi_Idx);
            int li_Ports = RbPorts(li_Head);
            int li_Max = STC_GLB.mgo_Dba.get_RbMaxIndoor(gs_Series, gi_OutDR_Type.ToString(), li_Ports);
            if (li_Max > 0 && pi_Nos > li_Ports * li_Max) return 1;
            int[] li_OnPort = new int[li_Ports];
            for (int r = li_Head; r <= RbLast(li_Head); r++)
            {
                int li_Nzl = g_RbUnit[r].NozzleNo;
                if (li_Nzl < 1 || li_Nzl > li_Ports) return 1;
                li_OnPort[li_Nzl - 1]++;
                if (li_Max > 0 && li_OnPort[li_Nzl - 1] > li_Max) return 1;
            }
            return 0;
        }

        /// <summary>Number of selected rows; pi_FutureNos counts the future units among them.</summary>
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

        /// <summary>Number of selected rows when they are next to each other (else 0); pi_RealNos counts their installed units.</summary>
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

        /// <summary>Installed units among the selected rows; pi_Nos the selected rows (the ports they take of a new box).</summary>
        private int Serch_RealIndr_dittoRbNos(out int pi_Nos)
        {
            int li_Real = 0;
            pi_Nos = 0;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (!g_RbUnit[i].IsClicked) continue;
                pi_Nos++;
                if (g_IndrUnit[i].FutureFlag == (int)IND_FUTURE.REAL) li_Real++;
            }
            return li_Real;
        }

        /// <summary>Boxes of the system (returned): pi_Single single ones, pi_Multi multi-port ones; pi_None units without a box.</summary>
        private int Count_each_RbNos(out int pi_Single, out int pi_Multi, out int pi_None)
        {
            pi_Single = 0; pi_Multi = 0; pi_None = 0;
            for (int h = 0; h < g_RbUnit.Length; h = RbLast(h) + 1)
            {
                if (!HasBox(h)) pi_None++;
                else if (IsMultiRb(h)) pi_Multi++;
                else pi_Single++;
            }
            return pi_Single + pi_Multi;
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

        /// <summary>True when the boxes of pi_Cnt rows from po_Fst are on the dan of po_Fst.</summary>
        private bool isSameRbDan(RBPipeUnit po_Fst, int pi_Cnt)
        {
            for (int i = po_Fst.index; i < po_Fst.index + pi_Cnt && i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].CurrentDan != po_Fst.CurrentDan) return false;
            }
            return true;
        }

        /// <summary>True when the units hang on one line: one group on the dan before pi_Dan.</summary>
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

        /// <summary>Smallest (pi_Mode 0) or largest model code of the units (1 when none).</summary>
        private double Get_MinMaxIndoorModelCD(int pi_Mode, int pi_Idx, int pi_Cnt)
        {
            double ld = (pi_Mode == 0) ? double.MaxValue : 0;
            for (int i = pi_Idx; i < pi_Idx + pi_Cnt && i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].INDR_ModelCD <= 0) continue;
                ld = (pi_Mode == 0) ? Math.Min(ld, g_IndrUnit[i].INDR_ModelCD) : Math.Max(ld, g_IndrUnit[i].INDR_ModelCD);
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
        /// Vacant ports of the multi-port boxes that no selected row is on (returned): the boxes
        /// that stay as they are. pi_Ports[0] those of the box of pi_Idx, pi_Ports[1] those of all
        /// multi-port boxes.
        /// </summary>
        private int HowMany_VacantPort_New(int pi_Idx, out int[] pi_Ports)
        {
            pi_Ports = new int[] { 0, 0 };
            int li_Rtn = 0;
            for (int h = 0; h < g_RbUnit.Length; h = RbLast(h) + 1)
            {
                if (!IsMultiRb(h)) continue;
                int li_Free = Vacant_Ports(h);
                pi_Ports[1] += li_Free;
                if (pi_Idx >= 0 && pi_Idx < g_RbUnit.Length && RbHead(pi_Idx) == h) pi_Ports[0] = li_Free;
                bool lb_Sel = false;
                for (int r = h; r <= RbLast(h); r++) lb_Sel |= g_RbUnit[r].IsClicked;
                if (!lb_Sel) li_Rtn += li_Free;
            }
            return li_Rtn;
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

        /// <summary>Summed model codes of the box of row pi_Idx.</summary>
        private double Sum_RbModelCD(int pi_Idx)
        {
            int li_Fst = RbHead(pi_Idx);
            return Calc_SumIndoorModelCD(li_Fst, RbLast(li_Fst) - li_Fst + 1);
        }

        /// <summary>Summed model codes on each port of the box of pi_Idx; the units' codes and table.</summary>
        private double[] get_RbMulti_eachNozzleCapa(int pi_Idx, out List<double> pl_Used, out DataTable pdt_Indoor)
        {
            int li_Ports = Math.Max(1, RbPorts(pi_Idx));
            double[] ld_Capa = new double[li_Ports];
            int li_Fst = RbHead(pi_Idx);
            int li_Nos = RbLast(li_Fst) - li_Fst + 1;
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

        #region "Drawing of a heat-recovery system"
        /// <summary>Position along the dans (x in the vertical modes, y in the horizontal ones) of dan pi_Dan.</summary>
        private int DanPos(int pi_Dan)
        {
            return IsHorizontal ? gi_BiasY + gi_PHeight * pi_Dan : gi_BiasX + gi_Pwidth * pi_Dan;
        }

        /// <summary>Position along the units (y in the vertical modes, x in the horizontal ones) of row pi_Idx.</summary>
        private int RowPos(int pi_Idx)
        {
            return IsHorizontal ? gi_BiasX + gi_Pwidth * pi_Idx : gi_BiasY + gi_PHeight * pi_Idx;
        }

        private int RowStep
        {
            get { return IsHorizontal ? gi_Pwidth : gi_PHeight; }
        }

        /// <summary>A point of the diagram by its position along the dans and along the units.</summary>
        private Point DanRowPt(int pi_DanPos, int pi_RowPos)
        {
            return IsHorizontal ? new Point(pi_RowPos, pi_DanPos) : new Point(pi_DanPos, pi_RowPos);
        }

        /// <summary>The box of rows pi_Fst to pi_Last on dan pi_Dan (a single box stands on its first row only).</summary>
        private Rectangle RbRect(int pi_Dan, int pi_Fst, int pi_Last)
        {
            int li_Half = RowStep / 2 - 3;
            int li_D0 = DanPos(pi_Dan), li_R0 = RowPos(pi_Fst) - li_Half, li_R1 = RowPos(pi_Last) + li_Half;
            return IsHorizontal ? new Rectangle(li_R0, li_D0, li_R1 - li_R0, gi_Rbwidth) : new Rectangle(li_D0, li_R0, gi_Rbwidth, li_R1 - li_R0);
        }

        /// <summary>
        /// Where the pipe of the unit at row pi_Idx leaves dan pi_Dan: the outlet of its box (on
        /// the row) when pi_Dan is the dan of the box, else its branch point.
        /// </summary>
        private Point Branch_From(int pi_Dan, int pi_Idx)
        {
            if (gi_HrFlag == 1 && pi_Idx < g_RbUnit.Length && g_RbUnit[pi_Idx].CurrentDan == pi_Dan && HasBox(pi_Idx))
            {
                return DanRowPt(DanPos(pi_Dan) + gi_Rbwidth, RowPos(pi_Idx));
            }
            return PtJ(pi_Dan, pi_Idx);
        }

        /// <summary>
        /// Draws a heat-recovery system: the branch lines to the boxes, the pipe into each box,
        /// the boxes with their labels, ports and reducers, the ports' pipes to the units and the
        /// units' own branches; the checks of the headers and boxes (Check_Header_RB) mark the
        /// boxes in error. Returns the dan after which the indoor units stand.
        /// </summary>
        private int Draw_Piping_Hr()
        {
            int li_Nos = g_IndrUnit.Length;
            Set_UnitData();
            Normalize_Hr();
            Adjustment_Rb();
            Set_RbModels();
            g_RbBox.Clear();

            int li_MaxDan = getMaxMinDan(0, g_IndrUnit[0], li_Nos);
            int li_UnitDan = li_MaxDan;
            foreach (IndoorPipeUnit lo_Unit in g_IndrUnit)
            {
                if (lo_Unit.HdrInfo != (int)HEADER_INFO.NORMAL && lo_Unit.HeaderDan == li_MaxDan) li_UnitDan = li_MaxDan + 1;
            }
            Prepare_UnitPiping();

            Pen lo_Pen = Bluepen[2];
            for (int j = 0; j <= li_MaxDan; j++)
            {
                int i = 0;
                while (i < li_Nos)
                {
                    if (g_IndrUnit[i].DanGrNo.Count <= j) { i++; continue; }
                    int li_GrNo = g_IndrUnit[i].DanGrNo[j];
                    int li_Role = Dan_Role(i, j);
                    List<int> lst_Member = new List<int>();
                    while (i < li_Nos && g_IndrUnit[i].DanGrNo.Count > j && g_IndrUnit[i].DanGrNo[j] == li_GrNo && Dan_Role(i, j) == li_Role)
                    {
                        lst_Member.Add(i);
                        i++;
                    }
                    if (li_Role == 1) Draw_RbGroup(lo_Pen, j, lst_Member);
                    else Draw_DanGroup(lo_Pen, j, lst_Member);
                }
            }
            Draw_UnitPipes(lo_Pen, li_UnitDan);

            // The checks of the headers and boxes write their rows; the boxes in error are red.
            Check_Header_RB();
            DataTable ldt_Err = STC_GLB.mgo_Dba.get_UnitErr();
            Draw_RbBoxes(ldt_Err);
            Draw_UnitErr(ldt_Err);
            // Placing the box labels may have painted the diagram half drawn.
            if (g_pb != null) g_pb.Invalidate();
            return li_UnitDan;
        }

        /// <summary>
        /// The box group of dan pi_Dan (its rows in order): the pipe from the branch line into the
        /// box, the diameters of its inlet and its ports; a cooling-only unit without a box gets its
        /// pipe on through the dan.
        /// </summary>
        private void Draw_RbGroup(Pen p_Pen, int pi_Dan, List<int> pl_Member)
        {
            int li_Head = pl_Member[0];
            int li_Last = pl_Member[pl_Member.Count - 1];
            IndoorPipeUnit lo_Head = g_IndrUnit[li_Head];
            bool lb_Box = HasBox(li_Head);

            _TtlIndrModelCD lo_Ttl = new _TtlIndrModelCD();
            foreach (int li_M in pl_Member)
            {
                lo_Ttl.Hol += g_IndrUnit[li_M].INDR_ModelCD;
                lo_Ttl.NosRH++;
            }
            lo_Ttl.Ver = lo_Ttl.Hol;
            lo_Ttl.NosRV = lo_Ttl.NosRH;
            lo_Head.TtlModelCD[pi_Dan] = lo_Ttl;

            Point lo_From = PtJ(pi_Dan - 1, li_Head);
            if (lo_Head.HdrInfo != (int)HEADER_INFO.NORMAL && lo_Head.HeaderDan == pi_Dan - 1)
            {
                lo_From = IsHorizontal ? new Point(lo_From.X, lo_From.Y + 4) : new Point(lo_From.X + 4, lo_From.Y);
            }
            Point lo_To = lb_Box ? DanRowPt(DanPos(pi_Dan), RowPos(li_Head)) : PtJ(pi_Dan, li_Head);
            Point[] lo_Seg = new Point[] { lo_From, lo_To };
            _PipeDia lo_Dia = STC_GLB.mgo_Dba.get_M_PipeDia(gs_Series, 1, lo_Ttl.Hol);

            _PipeDia[] lo_Dias = lo_Head.PipeDiameter[pi_Dan];
            lo_Dias[2].Dia_Gas = lo_Dia.Dia_Gas;
            lo_Dias[2].Dia_Liquid = lo_Dia.Dia_Liquid;
            lo_Head.SPInfo[pi_Dan] = (int)SP_INFO.NORMAL;
            g_CPipe[li_Head][pi_Dan] = lo_Seg;
            _g.DrawLine(p_Pen, lo_Seg[0], lo_Seg[1]);
            DXF_Pipe(lo_Seg[0].X, lo_Seg[0].Y, lo_Seg[1].X, lo_Seg[1].Y, false, "5");
            PointF lo_Label = Draw_PipeLabel(lo_Seg, DiaText(lo_Dia), lo_Head.PipeCLength[pi_Dan]);
            lo_Dias[0].X = (int)lo_Label.X;
            lo_Dias[0].Y = Math.Max(1, (int)lo_Label.Y);

            // The pipe leaving each port (of the box: all its units).
            foreach (int li_M in pl_Member)
            {
                double ld_Port = 0;
                int li_Port = g_IndrUnit[li_M].DanGrNo[pi_Dan + 1];
                foreach (int li_K in pl_Member)
                {
                    if (g_IndrUnit[li_K].DanGrNo[pi_Dan + 1] == li_Port) ld_Port += g_IndrUnit[li_K].INDR_ModelCD;
                }
                _PipeDia lo_Port = STC_GLB.mgo_Dba.get_M_PipeDia(gs_Series, 1, ld_Port);
                g_IndrUnit[li_M].PipeDiameter[pi_Dan][0].Dia_Gas = lo_Port.Dia_Gas;
                g_IndrUnit[li_M].PipeDiameter[pi_Dan][0].Dia_Liquid = lo_Port.Dia_Liquid;
            }

            // The pipe into the box with the box's name; a box of future units only has no name yet.
            for (int r = li_Head; r <= li_Last; r++)
            {
                _PipeDia lo_In = EmptyDia();
                if (r == li_Head && lb_Box)
                {
                    lo_In.Dia_Gas = lo_Dia.Dia_Gas;
                    lo_In.Dia_Liquid = lo_Dia.Dia_Liquid;
                    lo_In.SP_Model = Is_AllFutureUnit(li_Head, li_Last - li_Head + 1) ? "" : g_RbUnit[li_Head].Text;
                }
                else if (!lb_Box)
                {
                    lo_In.SP_Model = null;
                }
                g_RbUnit[r].PipeDiameter = lo_In;
            }
            g_RbBox.Add(new int[] { li_Head, li_Last, pi_Dan });
        }

        /// <summary>
        /// The boxes over their pipes: the box (red when a check found it in error), its label
        /// (the box's control on the diagram), its ports, the reducer at its inlet and, on an 8- or
        /// 12-port box, the reducers and joint kits of units on several ports; joined boxes are
        /// linked.
        /// </summary>
        private void Draw_RbBoxes(DataTable pdt_Err)
        {
            Control lo_Parent = (g_IndrUnit.Length > 0) ? g_IndrUnit[0].Parent : null;
            if (lo_Parent is PictureBox) g_pb = (PictureBox)lo_Parent;
            foreach (RBPipeUnit lo_Rb in g_RbUnit)
            {
                lo_Rb.Visible = false;
                lo_Rb.IsError = false;
            }
            foreach (DataRow ldr in pdt_Err.Rows)
            {
                int li_Idx = STC_GLB.Cnvrt_int(-1, ldr["UnitIndex"].ToString());
                if (STC_GLB.Cnvrt_int(0, ldr["ErrKind"].ToString()) >= 2 && li_Idx >= 0 && li_Idx < g_RbUnit.Length) g_RbUnit[RbHead(li_Idx)].IsError = true;
            }
            int li_Occ = Get_RbMulti8_Occupacy();
            if ((li_Occ & 1) != 0) gs_PortSP[0] = "*1";
            if ((li_Occ & 2) != 0) gs_PortSP[1] = "*2";

            foreach (int[] li_Box in g_RbBox)
            {
                int li_Head = li_Box[0], li_Last = li_Box[1], li_Dan = li_Box[2];
                if (!HasBox(li_Head)) continue;
                RBPipeUnit lo_Rb = g_RbUnit[li_Head];
                bool lb_Multi = IsMultiRb(li_Head);
                bool lb_Hide = !doDrawRb(li_Head);
                Rectangle lo_Rect = RbRect(li_Dan, li_Head, lb_Multi ? li_Last : li_Head);
                using (Pen lo_Line = new Pen(lo_Rb.IsError ? Color.Red : Color.Green, lo_Rb.IsError ? 2 : 1))
                {
                    if (lb_Hide) lo_Line.DashStyle = DashStyle.Dash;
                    _g.FillRectangle(g_WhiteBrush, lo_Rect);
                    _g.DrawRectangle(lo_Line, lo_Rect);
                }
                DXF_Header(lo_Rect.X, lo_Rect.Y, lo_Rect.Width, lo_Rect.Height);
                // The label: the box's name, also the place a press selects the box.
                Rectangle lo_Lbl = new Rectangle(lo_Rect.X + 1, lo_Rect.Y + 1, lo_Rect.Width - 1, Math.Min(16, Math.Max(8, RowStep / 2 - 4)));
                _g.DrawString(lo_Rb.Text, g_fntX, g_Brush, lo_Lbl.X + 2, lo_Lbl.Y + 2);
                DXF_MLTEXT(lo_Rb.Text, g_fntX, g_Brush, lo_Lbl.X + 2, lo_Lbl.Y + 2, 1);
                if (lo_Parent != null)
                {
                    if (lo_Rb.Parent != lo_Parent) lo_Rb.Parent = lo_Parent;
                    lo_Rb.Bounds = lo_Lbl;
                    lo_Rb.Visible = true;
                    lo_Rb.BringToFront();
                    lo_Rb.Invalidate();
                }
                if (g_DrawMode != (int)IndrUnitKind.Normal) continue;

                // The ports of a multi-port box beside their pipes.
                if (lb_Multi)
                {
                    int li_Ports = RbPorts(li_Head);
                    for (int r = li_Head; r <= li_Last; r++)
                    {
                        int li_Nzl = g_RbUnit[r].NozzleNo;
                        if (li_Nzl <= 0 || (r > li_Head && g_RbUnit[r - 1].NozzleNo == li_Nzl)) continue;
                        int[] li_P = CM.Get_Occupacy_Ports(li_Ports, li_Nzl - 1, g_IndrUnit[r].INDR_ModelCD, gi_OutDR_Type.ToString());
                        string ls_Port = (li_P[1] > li_P[0]) ? (li_P[0] + 1) + "-" + (li_P[1] + 1) : li_Nzl.ToString();
                        if (li_P[1] - li_P[0] == 1 && gs_PortSP[0] != "") ls_Port += gs_PortSP[0];
                        if (li_P[1] - li_P[0] == 3 && gs_PortSP[1] != "") ls_Port += gs_PortSP[1];
                        SizeF lo_Size = _g.MeasureString(ls_Port, g_fntX);
                        float lf_x = lo_Rect.Right - lo_Size.Width - 1;
                        float lf_y = RowPos(r) - lo_Size.Height;
                        _g.DrawString(ls_Port, g_fntX, g_GrayBrush, lf_x, lf_y);
                        DXF_MLTEXT(ls_Port, g_fntX, g_GrayBrush, lf_x, lf_y, 7);
                    }
                    Disp_RBMulti_Reducer(li_Head, li_Dan);
                }
                // The reducer at the box's inlet, under its label.
                string ls_Mark = Draw_SP_Reducer(Utils._dtRowOutdoor, lo_Rb.Text, g_IndrUnit[li_Head].TtlModelCD[li_Dan]);
                SizeF lo_Name = _g.MeasureString(lo_Rb.Text, g_fntX);
                Draw_SP_Reducer_Chara(ls_Mark, lo_Rect.X + 2, lo_Lbl.Bottom + 1 - (int)lo_Name.Height, lo_Rb.Text);
            }

            // Joined boxes: a dashed frame round both.
            for (int h = 0; h < g_RbUnit.Length; h = RbLast(h) + 1)
            {
                int li_Master = g_RbUnit[h].RB_Mconnect - 1;
                if (li_Master < 0 || li_Master == h) continue;
                int[] li_M = g_RbBox.Find(b => b[0] == li_Master);
                int[] li_S = g_RbBox.Find(b => b[0] == h);
                if (li_M == null || li_S == null) continue;
                Rectangle lo_Frame = Rectangle.Union(RbRect(li_M[2], li_M[0], li_M[1]), RbRect(li_S[2], li_S[0], li_S[1]));
                lo_Frame.Inflate(3, 3);
                using (Pen lo_Link = new Pen(Color.Green, 1))
                {
                    lo_Link.DashStyle = DashStyle.Dash;
                    _g.DrawRectangle(lo_Link, lo_Frame);
                }
                DXF_Header(lo_Frame.X, lo_Frame.Y, lo_Frame.Width, lo_Frame.Height);
            }
        }

        /// <summary>
        /// The broken rules of the checks (T_UnitErr) under the outdoor unit, each with the unit it
        /// belongs to, in the vertical modes.
        /// </summary>
        private void Draw_UnitErr(DataTable pdt_Err)
        {
            if (IsHorizontal || pdt_Err.Rows.Count == 0) return;
            float lf_y = gi_OutDrBiasY + gi_Outdrheight + 20;
            float lf_Width = gi_BiasX - gi_OutDrBiasX - 15;
            List<string> lst_Done = new List<string>();
            foreach (DataRow ldr in pdt_Err.Rows)
            {
                int li_Idx = STC_GLB.Cnvrt_int(-1, ldr["UnitIndex"].ToString());
                string ls_Name = (li_Idx >= 0 && li_Idx < g_IndrUnit.Length) ? g_IndrUnit[li_Idx].IndoorName + ": " : "";
                string ls_Text = ls_Name + ldr["Message"].ToString();
                if (lst_Done.Contains(ls_Text)) continue;
                lst_Done.Add(ls_Text);
                SizeF lo_Size = _g.MeasureString(ls_Text, g_fntX, (int)lf_Width);
                _g.DrawString(ls_Text, g_fntX, g_RedBrush, new RectangleF(gi_OutDrBiasX, lf_y, lf_Width, lo_Size.Height + 2));
                DXF_MLTEXT(ls_Text, g_fntX, g_RedBrush, gi_OutDrBiasX, lf_y, 1);
                lf_y += lo_Size.Height + 4;
            }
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

/*
 * Gives each remote-control wiring group a drawing level, checks each group and each ungrouped
 * indoor unit against remote-controller wiring rules, and draws the wiring with a legend.
 * makeRCGrInfo rebuilds g_WiredGroup from the RCGr value of each indoor unit in g_IndrUnit. It
 * ranks the groups by how many other groups have an end index inside their span, then moves the
 * per-unit WireDan levels until groups that overlap sit on different levels. Calc_DaishiWidth and
 * draw_Wiring read g_WiredGroup and those levels. draw_Wiring leaves the code of the last failing
 * check in gi_WrngErr and draws failing wires with the red pen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public partial class DrawWiring
    {
        public void makeRCGrInfo()
        {
            // When there is no indoor view the method returns before clearing g_WiredGroup, so any
            // groups from an earlier call are kept.
            if (g_dtViwIndr == null)
            {
                return;
            }

            // make WiringGroup
            List<int> lstRcGr = new List<int>();
            // Collects the distinct positive group numbers in the order they first appear. Units
            // with RCGr 0 or less belong to no group and are skipped here.
            for(int i = 0; i< g_dtViwIndr.Count; i++)
            {
                int li_RcGr = g_IndrUnit[i].RCGr;
                if (li_RcGr <= 0) continue;
                bool lb_one = false;
                for(int j = 0; j < lstRcGr.Count; j++)
                {
                    if (lstRcGr[j] == li_RcGr)
                    {
                        lb_one = true;
                        break;
                    }
                }
                if (!lb_one) lstRcGr.Add(li_RcGr);
            }

            // The list is cleared before the empty check, so a layout with no grouped units leaves
            // g_WiredGroup empty.
            g_WiredGroup.Clear();
            if (lstRcGr.Count <= 0) return;

            foreach (int li_Rc in lstRcGr)
            {
                WireGroup ld_Wire = new WireGroup();
                ld_Wire.RCGr = li_Rc;
                int[] li_First = new int[2];
                // Gives the lowest and highest indoor index that carry this group number. Indoors
                // between them may belong to other groups.
                getFstLastWiredIndoor(li_Rc, out li_First[0], out li_First[1]);
                ld_Wire.FstIdx = li_First[0];
                ld_Wire.LstIdx = li_First[1];
                ld_Wire.WireDan = 0;
                ld_Wire.btweenNos = 0; // FirstIdx and LastIdx RCGr Betten Nos
                g_WiredGroup.Add(ld_Wire);
            }

            // make btween Nos and Wire Drent
            for (int i = 0; i < g_WiredGroup.Count; i++)
            {
                // Counts the other groups whose first or last index lies strictly inside this
                // group's span. Example: A spans 0..5, B spans 2..3, C spans 4..8. A counts B and
                // C for 2, B counts none for 0, and C counts A's last index 5 for 1.
                int li_btwn = 0;
                foreach (WireGroup ld_Wire in g_WiredGroup)
                {
                    if (g_WiredGroup[i].RCGr == ld_Wire.RCGr) continue;
                    if ((ld_Wire.FstIdx > g_WiredGroup[i].FstIdx && ld_Wire.FstIdx < g_WiredGroup[i].LstIdx) ||
                        (ld_Wire.LstIdx > g_WiredGroup[i].FstIdx && ld_Wire.LstIdx < g_WiredGroup[i].LstIdx))
                    {
                        li_btwn++;
                    }
                }

                // The element is read, changed and stored back into the list, so the change holds
                // even if WireGroup is a value type.
                WireGroup ld_SWire = g_WiredGroup[i];
                ld_SWire.btweenNos = li_btwn;
                g_WiredGroup[i] = ld_SWire;
            }

            // sort
            List<int> li_lstAll = MakeBtweenNosList();
            // Levels are the rank of each distinct btweenNos value in ascending order, starting at
            // 1. In the example above the sorted counts are 0, 1, 2, so B gets level 1, C level 2
            // and A level 3. Equal counts share one level.
            int newDan = 0, oldDan = -1;

            li_lstAll.Sort();
            for (int i = 0; i < li_lstAll.Count; i++)
            {
                int li_Bween = li_lstAll[i];
                if (oldDan != li_Bween)
                {
                    newDan++;
                }

                for (int j = 0; j < g_WiredGroup.Count; j++)
                {
                    // Only the first unassigned group with this count is taken on each pass. A
                    // second group with the same count is picked up on the next pass at the same
                    // level, because newDan does not move while the value repeats.
                    if (g_WiredGroup[j].RCGr > 0 && g_WiredGroup[j].WireDan == 0 && g_WiredGroup[j].btweenNos == li_Bween)
                    {
                        // Writes the level onto every indoor unit of the group. The loops below
                        // change only these per-unit levels; the WireDan kept in g_WiredGroup
                        // stays at this first ranking.
                        makeWiringDan(g_WiredGroup[j].RCGr, newDan);
                        WireGroup ld_Wire = g_WiredGroup[j];
                        ld_Wire.WireDan = newDan;
                        g_WiredGroup[j] = ld_Wire;
                        break;
                    }
                }
                oldDan = li_Bween;
            }

            // 조정 정밀

            bool lb_again = true;
            // Raises a group by one level whenever another group at the same level sits inside it
            // or spans over its first index. The scan restarts after each change because one raise
            // can create a new clash.
            while (lb_again)
            {
                lb_again = false;
                for (int i = 0; i < g_WiredGroup.Count; i++)
                {
                    int li_Fst = g_WiredGroup[i].FstIdx;
                    // A group's level is read from its first indoor unit, since makeWiringDan
                    // gives every unit of a group the same value.
                    int li_WrDan = g_IndrUnit[li_Fst].WireDan;
                    if (CheckBetweenSameDan(li_Fst, g_WiredGroup[i].LstIdx, li_WrDan))
                    {
                        makeWiringDan(g_IndrUnit[li_Fst].RCGr, li_WrDan + 1);
                        lb_again = true;
                        break;
                    }
                }
            }

            lb_again = true;
            // Compacts the levels. A group is lowered to one above the highest lower level found
            // among groups with an end inside its span. Example: a group at level 3 whose inner
            // groups are all at level 1 drops to 2. A group with nothing inside drops to 1.
            while (lb_again)
            {
                lb_again = false;
                for (int i = 0; i < g_WiredGroup.Count; i++)
                {
                    int FstIdx = g_WiredGroup[i].FstIdx;
                    int LstIdx = g_WiredGroup[i].LstIdx;
                    int FstDan = g_IndrUnit[FstIdx].WireDan;
                    int li_MaxDan = getMaxDanBetweenFrmTo(FstIdx, LstIdx, FstDan);
                    if (g_IndrUnit[FstIdx].WireDan > li_MaxDan + 1)
                    {
                        makeWiringDan(g_IndrUnit[FstIdx].RCGr, li_MaxDan + 1);
                        lb_again = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the highest level below pi_Dan among groups with a first or last index strictly
        /// between the two indexes, or 0 when there is none.
        /// </summary>
        private int getMaxDanBetweenFrmTo(int wi_FstIdx, int pi_LstIdx, int pi_Dan)
        {
            int li_Mx = 0;
            for (int i = 0; i < g_WiredGroup.Count; i++)
            {
                if ((wi_FstIdx < g_WiredGroup[i].FstIdx && g_WiredGroup[i].FstIdx < pi_LstIdx) ||
                    (wi_FstIdx < g_WiredGroup[i].LstIdx && g_WiredGroup[i].LstIdx < pi_LstIdx))
                {
                    if (g_IndrUnit[g_WiredGroup[i].FstIdx].WireDan < pi_Dan)
                    {
                        if (g_IndrUnit[g_WiredGroup[i].FstIdx].WireDan > li_Mx)
                        {
                            li_Mx = g_IndrUnit[g_WiredGroup[i].FstIdx].WireDan;
                        }
                    }
                }
            }
            return li_Mx;
        }

        /// <summary>
        /// Returns true when a group that lies strictly inside the span shares the level, or when a
        /// group that starts before wi_FstIdx and ends after it shares the level. The group being
        /// tested meets neither index test against itself, so it never matches.
        /// </summary>
        private bool CheckBetweenSameDan(int wi_FstIdx, int wi_LstIdx, int wi_WrDan)
        {
            bool lb_Ret = false;
            for (int i = 0; i < g_WiredGroup.Count; i++)
            {
                if (g_WiredGroup[i].FstIdx > wi_FstIdx && g_WiredGroup[i].LstIdx < wi_LstIdx)
                {
                    // A nested group on another level does not end the search; later groups are
                    // still checked.
                    if (g_IndrUnit[g_WiredGroup[i].FstIdx].WireDan != wi_WrDan) continue;
                    lb_Ret = true;
                    break;
                }
                else if (g_WiredGroup[i].FstIdx < wi_FstIdx && wi_FstIdx < g_WiredGroup[i].LstIdx &&
                    g_IndrUnit[g_WiredGroup[i].FstIdx].WireDan == wi_WrDan)
                {
                    lb_Ret = true;
                    break;
                }
            }
            return lb_Ret;
        }

        /// <summary>
        /// Picks the page width from gi_Daishi by the deepest level in g_WiredGroup. More than 8
        /// levels selects the second entry; anything else, including an empty list, selects the
        /// first.
        /// </summary>
        public void Calc_DaishiWidth()
        {
            int li_mx = 0;
            foreach (WireGroup ld_Wire in g_WiredGroup)
            {
                if (ld_Wire.WireDan > li_mx)
                {
                    li_mx = ld_Wire.WireDan;
                }
            }

            if (li_mx > 8)
            {
                gi_Pwidth = gi_Daishi[1];
                return;
            }
            gi_Pwidth = gi_Daishi[0];
        }

        /// <summary>
        /// Writes each indoor unit's group and level, then each group's count and level, to the
        /// console.
        /// </summary>
        private void DebugPrint()
        {
            for(int i = 0; i < g_dtViwIndr.Count; i++)
            {
                Console.WriteLine("Index:{0}, RcGr:{1}, WireDan:{2}", i, g_IndrUnit[i].RCGr, g_IndrUnit[i].WireDan);
            }
            for (int i = 0; i < g_WiredGroup.Count; i++)
            {
                Console.WriteLine("RCGr:{0}, BtwNos:{1}, Dan:{2}", g_WiredGroup[i].RCGr,
                     g_WiredGroup[i].btweenNos, g_WiredGroup[i].WireDan);
            }
        }

        /// <summary>
        /// Sets the level on every indoor unit whose group number matches. A number that no unit
        /// carries changes nothing.
        /// </summary>
        private void makeWiringDan(int pi_RCgr, int pi_WiringDan)
        {
            for(int i = 0; i < g_dtViwIndr.Count; i++)
            {
                if (g_IndrUnit[i].RCGr == pi_RCgr)
                {
                    g_IndrUnit[i].WireDan = pi_WiringDan;
                }
            }
        }

        private List<int> MakeBtweenNosList()
        {
            List<int> li_List = new List<int>();
            foreach (WireGroup ld_Wire in g_WiredGroup)
            {
                li_List.Add(ld_Wire.btweenNos);
            }

            return li_List;
        }

        /// <summary>
        /// Both outputs stay -1 when no indoor unit carries the group number. Otherwise the first
        /// match fixes the first index and each later match moves the last index.
        /// </summary>
        private void getFstLastWiredIndoor(int pi_RCGr, out int pi_FstIdx, out int pi_LstIdx)
        {
            pi_FstIdx = -1;
            pi_LstIdx = -1;
            for(int i = 0; i < g_dtViwIndr.Count; i++)
            {
                if (g_IndrUnit[i].RCGr != pi_RCGr) continue;
                pi_LstIdx = i;
                if (pi_FstIdx < 0) pi_FstIdx = i;
            }
        }

        #region ---------- Draw Wiring

        /// <summary>
        /// 결선 그리기
        /// </summary>
        public void draw_Wiring()
        {
            // Make_WiringRcInfo_Datatable runs first, and the width is worked out from the group
            // levels for every series except ML.
            Make_WiringRcInfo_Datatable();
            if (Utils._Series != enm_Series.ML.ToString())
                Calc_DaishiWidth();

            // gi_WrngErr starts at -1 and is not reset per group or per unit, so it ends with the
            // code of the last check that failed anywhere in the layout.
            gi_WrngErr = -1;
            gs_WifiADPName = "";
            foreach (WireGroup ld_Wire in g_WiredGroup)
            {
                // Groups still at level 0 are not drawn or checked here.
                if (ld_Wire.WireDan > 0)
                {
                    int li_cntOption = 0;
                    Pen ld_Pen = Bluepen[1];
                    int pi_Rcnos, pi_PWNos, pi_ARNos, pi_ARBNos, pi_VSCBLACKNos, pi_CoolHotSelRcNos, pi_DoubleRCNos, pi_OD1IDNos;
                    int li_DiffIndr = (ld_Wire.LstIdx - ld_Wire.FstIdx);
                    
                    // The else-if chain below records only the first of these faults for the
                    // group. The option checks that follow can still overwrite that code.
                    int li_RCNos = get_RCGrRCNos(ld_Wire.RCGr, out pi_Rcnos, out pi_PWNos, out pi_ARNos, out pi_ARBNos,
                                                    out pi_VSCBLACKNos, out pi_CoolHotSelRcNos, out pi_DoubleRCNos, li_DiffIndr, out pi_OD1IDNos);
                    // 두배 초과, 주파수 틀림
                    if(pi_PWNos > 0)
                    {
                        ld_Pen = Redepen[1];
                        gi_WrngErr = -1494; // 온도변화명령(Changeover command)은 모두 동일한 온도 변화 제품이어야 함.
                    }
                    else if(pi_DoubleRCNos > 0)
                    {
                        ld_Pen = Redepen[1];
                        gi_WrngErr = -1278; // Dual set temp operation setup fail by H.P<->C/O. In a group, Multi H.P/C.O indoors are not allowed
                    }
                    else if(pi_ARNos > 1)
                    {
                        ld_Pen = Redepen[1];
                        gi_WrngErr = -1495; // Address 설정 오류 - 하나의 리모컨은 동일한 어드레스 영전 갖아야 함
                    }
                    else if(pi_ARNos ==1 && (pi_Rcnos - pi_ARBNos > 0))
                    {
                        ld_Pen = Redepen[1];
                        gi_WrngErr = -1495; // Address 설정 오류 - 하나의 리모컨은 동일한 어드레스 영전 갖아야 함
                    }
                    else if (pi_VSCBLACKNos > 1)
                    {
                        ld_Pen = Redepen[1];
                        gi_WrngErr = -1496;
                    }
                    else if (li_RCNos == 0 && !Is_RCGrDXKOne(ld_Wire) && !gb_NoRc_Permit)
                    {
                        ld_Pen = Redepen[1];
                        gi_WrngErr = -611; // 원격에 연결된 실내기가 없습니다
                    }

                    if (Is_RCGr_MultipleKind(ld_Wire.RCGr, out li_cntOption))
                    {
                        ld_Pen = Redepen[1];
                        gi_WrngErr = -610; // 하나의 결선에 서로 다른 형태의 실내기는 존재할 수 없습니다.
                        // RCGr 에 2타입 이상이 있으면 갯수 체크 안 함
                    }
                    else  // RCNos_AddOption 갯수 Check, 하나의 결선에 서로 다른 형태의 실내기는 존재할 수 없습니다.
                    {
                        // The allowed count is 2, or 4 when the group reports two option types.
                        // Example: 2 controllers plus 1 option with li_cntOption 2 gives 3, which
                        // fits under 4.
                        gi_RCMaxNos = 2;
                        if (li_cntOption == 2 )
                        {
                            gi_RCMaxNos = 4;
                        }
                        // With the pressure sensor kit required and present in the group, the
                        // limit returns to 2.
                        if(gb_PSSneed == true && IsExist_PressSensorKit_SameGr(ld_Wire.RCGr))
                        {
                            gi_RCMaxNos = 2;
                            if (li_cntOption == 3) //Press sensor kit가 있으면 Option type cnt에 1을 추가하여 3으로 리턴
                            {
                                ld_Pen = Redepen[1];
                                gi_WrngErr = -610; // 하나의 결선에 서로 다른 형태의 실내기는 존재할 수 없습니다.
                            }
                        }
                        int li_cntOptionMy;
                        int li_Optone = get_WiredOptionGrRCNos(0, ld_Wire.RCGr, out li_cntOptionMy);
                        // li_cntOption = 1,2, li_cntOptionMy = 0(not one type)
                        // li_cntOption 이 0 일수도 있느다. 리턴값 참조
                        int li_TmpRcMax = 2;
                        // A second limit of 2 applies when pi_OD1IDNos is non-zero, and 4
                        // otherwise. In the example above, a non-zero pi_OD1IDNos makes 3 exceed 2
                        // and gives -1553.
                        if (pi_OD1IDNos == 0) li_TmpRcMax = 4;

                        if (li_RCNos + li_Optone > gi_RCMaxNos)
                        {
                            ld_Pen = Redepen[1];
                            // Here the error is the positive group number rather than a negative
                            // code. gi_errRCMaxNos keeps the limit and the option-type count for
                            // reporting.
                            gi_WrngErr = ld_Wire.RCGr; // 하나의 결선에 서로 다른 형태의 옵션은 존재할 수 없습니다.
                            gi_errRCMaxNos[0] = gi_RCMaxNos;
                            gi_errRCMaxNos[1] = li_cntOption;
                        }
                        else if (li_RCNos + li_Optone > li_TmpRcMax)
                        {
                            ld_Pen = Redepen[1];
                            gi_WrngErr = -1553; // RC_addr FIND number ERROR
                            gi_errRCMaxNos[0] = li_TmpRcMax;
                            gi_errRCMaxNos[1] = 0;
                        }

                        // Because gi_WrngErr is shared, this check runs only while no earlier
                        // check in any group has recorded an error.
                        if(gi_WrngErr == -1 && !Is_Mixed_OAU(ld_Wire.RCGr))
                        {
                            ld_Pen = Redepen[1];
                            gi_WrngErr = -898;
                        }

                        // This check runs after all the others in the branch, so its code replaces
                        // any code set earlier for the group.
                        if (Is_Across_Rooms(ld_Wire.RCGr))
                        {
                            ld_Pen = Redepen[1];
                            gi_WrngErr = -3174; // 2023-03-15 -  1 RC 그룹 설정은 동일 호실에 연결된 실내기만 가능 합니다.
                        }
                    }
                    // The wire is drawn at the indoor index one less than the group number, using
                    // that unit's current level.
                    int li_ptPos = ld_Wire.RCGr - 1;
                    draw_eachWiring(li_ptPos, ld_Pen, g_IndrUnit[li_ptPos].WireDan, true);
                }
            }

            // not RCgr indoor (still need draw RC1~8)
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                // Units in no group first get a blue remote wire for every series except ML. The
                // same wire is drawn again at the end of the loop with the pen the checks chose.
                if (g_IndrUnit[i].RCGr == 0)
                {
                    if (Utils._Series != enm_Series.ML.ToString())
                        draw_eachRCWire(i, Bluepen[1]);
                }

                Pen ld_Pen = Bluepen[1];
                if (g_IndrUnit[i].RCGr == 0)
                {
                    int pi_Rcnos, pi_ARNos, pi_ARBNos, pi_VSCBLACKNos, pi_OD1IDNos, pi_OptOneNos;
                    get_onlyRCGrRCNos(i, out pi_Rcnos, out pi_ARNos, out pi_ARBNos, out pi_VSCBLACKNos, out pi_OD1IDNos, out pi_OptOneNos);
                    if (pi_ARNos > 1)
                    {
                        ld_Pen = Redepen[1];
                        gi_WrngErr = -1495; // Address 설정 오류 - 하나의 리모컨은 동일한 어드레스 영전 갖아야 함
                    }
                    else if (pi_ARNos == 1 && (pi_Rcnos - pi_ARBNos > 0))
                    {
                        ld_Pen = Redepen[1];
                        gi_WrngErr = -1495; // Address 설정 오류 - 하나의 리모컨은 동일한 어드레스 영전 갖아야 함
                    }
                    else if (pi_VSCBLACKNos > 1)
                    {
                        ld_Pen = Redepen[1];
                        gi_WrngErr = -1496; // Dual set temp operation setup fail by H.P<->C/O. In a group, Multi H.P/C.O indoors are not allowed
                    }
                    else
                    {
                        // one kind b&w remote option check same as RC kind
                        int li_cntOptionMy;
                        int li_Optone = get_WiredOptionGrRCNos(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index), 0, out li_cntOptionMy);
                        // An option-type count of 0 is treated as 2, which raises the controller
                        // limit to 4.
                        if (li_cntOptionMy == 0) li_cntOptionMy = 2;

                        gi_RCMaxNos = 2;
                        if (li_cntOptionMy == 2) gi_RCMaxNos = 4;

                        int li_TmpRcMax = 2;
                        if(pi_OptOneNos == 0) li_TmpRcMax = 4;

                        if (pi_Rcnos + li_Optone > gi_RCMaxNos)
                        {
                            ld_Pen = Redepen[1];
                            // As with groups, the error here is the unit's own index rather than a
                            // negative code.
                            gi_WrngErr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index);
                            gi_errRCMaxNos[0] = gi_RCMaxNos;
                            gi_errRCMaxNos[1] = li_cntOptionMy;
                        }
                        else if (pi_Rcnos + li_Optone > li_TmpRcMax)
                        {
                            ld_Pen = Redepen[1];
                            gi_WrngErr = -1553;
                            gi_errRCMaxNos[0] = li_TmpRcMax;
                            gi_errRCMaxNos[1] = 0;
                        }
                    }

                    // RC 결선 안 하고 error 가 나는 조건
                    if (g_IndrUnit[i].RcType[0] == 0 && g_IndrUnit[i].RcType[1] == 0 &&
                        ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) != 30001 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) != 30002 &&
                        g_IndrUnit[i].FutureFlag == 0 && !gb_NoRc_Permit && g_IndrUnit[i].NetW_Index == 0)
                    {
                        // In the SN series, units of type 30005 are exempt from this check.
                        if (Utils._Series == enm_Series.SN.ToString() && g_IndrUnit[i].INDR_Type == 30005)
                        {
                            // S/N 에서 취출구니트는 RC 연결이 불필요함.
                        }
                        else
                        {
                            ld_Pen = Redepen[1];
                            gi_WrngErr = -611; // 원격에 연결된 실내기가 없습니다
                        }
                    }
                    int li_FreqNos;
                    if (Is_RCGr_MultipleKind_Dttbl(i, out li_FreqNos))
                    {
                        ld_Pen = Redepen[1];
                        gi_WrngErr = -610; // 하나의 결선에 서로 다른 형태의 실내기는 존재할 수 없습니다.
                    }
                    // li_FreqNos comes from the mixed-kind check above. A value of 3 means the
                    // pressure sensor kit was counted as an extra option type.
                    if (gb_PSSneed == true && DA.IsThere_PressSensorKit(g_IndrUnit[i].INDR_Index)) 
                    {
                        if (li_FreqNos == 3) //Press sensor kit가 있으면 Option type cnt에 1을 추가하여 3으로 리턴
                        {
                            ld_Pen = Redepen[1];
                            gi_WrngErr = -610; // 하나의 결선에 서로 다른 형태의 실내기는 존재할 수 없습니다.
                        }
                    }

                    int li_OneNo = Get_Option_OnlyOne_Nos(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index));
                    // pi_OD1IDNos and the unit's only-one option count cannot both be non-zero.
                    if (pi_OD1IDNos > 0 && li_OneNo > 0)
                    {
                        ld_Pen = Redepen[1];
                        gi_WrngErr = -1495;
                    }

                    
                    if (Utils._Series != enm_Series.ML.ToString())
                       draw_eachRCWire(i, ld_Pen);
                }
            }

            // Horizontal offset shared by every outdoor power line and H1/H2 drawing.
            int li_H1 = (gi_OutDrBiasX - gi_LnBiasX);


            Pen ld_OutWiredPen = Greenpen[1];
            // Draw type 1 uses the dashed blue pen for outdoor wiring instead of the green pen.
            if (gi_drawType == 1)
                ld_OutWiredPen = dashBluPen;
            for (int i = 0; i < gi_OutdrNos; i++)
            {
                // The first outdoor unit gets no power line of its own, and H1/H2 lines are drawn
                // only when there is more than one outdoor unit.
                if (i != 0)
                {
                    draw_eachOntdr_PwLine(i, li_H1, ld_OutWiredPen);
                }
                if (gi_OutdrNos != 1)
                    draw_Outdr_H1H2(i, li_H1);
            }

            draw_Outdoor2Indoor(ld_OutWiredPen);
            if (Utils._Series != enm_Series.ML.ToString())
            {
                // The legend is drawn only for series that are neither ML nor SN.
                if (Utils._Series != enm_Series.SN.ToString())// 20/09/29 - SNR 배치설계에서 더해지는 부분을 삭제해 달라는 요청 때문에 추가
                    Draw_Transmission_Trend();
            }
            
            Draw_PressSensorKit(gi_OutdrNos);
        }

        private void Draw_Transmission_Trend()
        {
            int[] li_MyClrBlk = new int[4] { 30, 0, 0, 0 };

            int[] li_MyClr = new int[4] { 30, 0, 0, 0 };

            //배치도
            int[] macro_info = new int[4] { 30, 0, 0, 0 };
            //배치도

            int li_PtY = gi_OutDrBiasY + 500 + 20;    // 700  775   // 궤환선, C403 line 을 위한 y offset

            // The legend starts 520 below gi_OutDrBiasY, plus 80 more when the pressure sensor kit
            // is required and there are more than two wiring outdoor entries.
            if (gb_PSSneed == true && gLst_WrngOutrs.Count > 2)
            {
                li_PtY = li_PtY + 80;
            }
            // The legend must also clear the indoor rows, with a floor of 680 when there are more
            // than three outdoor units. Example: gi_OutDrBiasY 200 gives 720, and 20 rows of 30
            // gives 620, raised to 680 by four outdoor units. The larger value, 720, is used.
            int li_Tmp = gi_PHeight * dtViwIndoor.Count + 20;
            if (gi_OutdrNos > 3 && li_Tmp < 680)
            {
                li_Tmp = 680;
            }
            if (li_Tmp > li_PtY) li_PtY = li_Tmp;

            //통신선
            string ls_Text = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(597); // 통신선
            int li_PtX = 10;
            int li_PtEndX = li_PtX + 30;
            // Each legend item is drawn on screen and then written to DXF at the same coordinates,
            // so both outputs stay aligned.
            _g.DrawLine(Greenpen[1], li_PtX, li_PtY, li_PtEndX, li_PtY);
            DXF_SignalLine(li_PtX, li_PtY, li_PtEndX, li_PtY, li_MyClrBlk);
            SizeF size = _g.MeasureString(ls_Text, g_fntX);
            // The label sits 2 units right of and below the start of its 30-unit sample line.
            li_PtY += 2;
            li_PtX += 2;
            _g.DrawString(ls_Text, g_fntX, g_Brush, li_PtX, li_PtY);
            DXF_MLTEXT(ls_Text, g_fntX, g_Brush, li_PtX, li_PtY, li_MyClrBlk);

            //배치도
            for (int i = 0; i < 3; i++)
            {
                // Three text lines follow, from language entries 1458 to 1460, each placed one
                // measured text height plus 2 below the previous one.
                ls_Text = "  " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1458 + i); // 실외기간 결선 총배관 길이 , 실내기배관 길이 , 냉매 배관 길이
                size = _g.MeasureString(ls_Text, g_fntX);
                li_PtY += ((int)size.Height + 2);
                _g.DrawString(ls_Text, g_fntX, g_Brush, li_PtX, li_PtY);
                DXF_MLTEXT(ls_Text, g_fntX, g_Brush, li_PtX, li_PtY, macro_info);
            }
            //배치도

            ls_Text = ": " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(622);  // 리모컨선
            // The remote-wire sample starts one text height plus 5 below the last line, and x
            // returns to 10.
            li_PtY += ((int)size.Height + 5);
            li_PtX = 10;
            li_PtEndX = li_PtX + 30;
            _g.DrawLine(Bluepen[1], li_PtX, li_PtY, li_PtEndX, li_PtY);
            DXF_Wiring(li_PtX, li_PtY, li_PtEndX, li_PtY, li_MyClr, "5");
            size = _g.MeasureString(ls_Text, g_fntX);
            li_PtY += 2;
            li_PtX += 2;
            _g.DrawString(ls_Text, g_fntX, g_Brush, li_PtX, li_PtY);
            DXF_MLTEXT(ls_Text, g_fntX, g_Brush, li_PtX, li_PtY, li_MyClrBlk);

            //배치도
            for (int i = 0; i < 2; i++)
            {
                // Two more text lines follow, from language entries 1461 and 1462.
                ls_Text = "  " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1461 + i); // 실내기간 결선 배관 합계(나머지 20% 포함) , 실외기간 결선 배관 합계(나머지 20% 포함)
                size = _g.MeasureString(ls_Text, g_fntX);
                li_PtY += ((int)size.Height + 2);
                _g.DrawString(ls_Text, g_fntX, g_Brush, li_PtX, li_PtY);
                DXF_MLTEXT(ls_Text, g_fntX, g_Brush, li_PtX, li_PtY, macro_info);
            }
            //배치도

            if (gb_multiPort_Indr) //멀티포트 Hotkey(조건 : 실내기가 멀티포트일때)
            {
                // On screen both texts are drawn at one position joined by a line break, while DXF
                // gets them as two separate texts one line apart. Line height is measured from
                // "W".
                ls_Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2482) + "\r\n" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2483);
                size = _g.MeasureString("W", g_fntX);
                li_PtY += ((int)size.Height + 2);
                _g.DrawString(ls_Text, g_fntX, g_Brush, li_PtX, li_PtY);
                ls_Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2482);
                DXF_MLTEXT(ls_Text, g_fntX, g_Brush, li_PtX, li_PtY, macro_info);
                ls_Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2483);
                li_PtY += ((int)size.Height + 2);
                DXF_MLTEXT(ls_Text, g_fntX, g_Brush, li_PtX, li_PtY, macro_info);
            }
        }

    #endregion // Draw Wiring
    }

}

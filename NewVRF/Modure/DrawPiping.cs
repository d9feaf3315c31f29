/*
 * Edits the grouping of indoor units on the piping drawing: it combines or releases grouping
 * levels, turns selected branch boxes into single or multi-port boxes, and edits an existing multi
 * box. Indoor units (g_IndrUnit) and their boxes (g_RbUnit) are parallel arrays that share an
 * index. Each unit keeps its group number per level in the list DanGrNo, read with a zero-based
 * level, while a box's CurrentDan counts from 1. Each operation sets g_Engine and, except
 * Engine_Release, checks the selection first; it then calls Delete_DXKitUnit before changing
 * anything. On success it reorders levels and calls BackUp2Prv(false); refusals put a code in
 * Utils._errorIndex and return false. Most paths that removed kits call Add_DXKitUnit again, and
 * the operations end with Reset_Applicable_Indoor.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NewVRF.CustomTool;
using NewVRF.Forms;


namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
        /// <summary>
        /// Combines the selected boxes into one group at a level, or lifts them into an existing
        /// level. It returns true only when group numbers or levels were changed. Every refusal
        /// path still puts the kits back and resets the selection.
        /// </summary>
        public bool Engine_Combine_Rb()
        {
            //combine(1) & Release(2)의 차이
            //-> 1) 처리시 minimum DanGrNo 적용여부. 
            //-> 2) 더오의결과가 이전다단 개수보다 작은가 큰가 이다
            g_Engine = 0;
            bool bolRtn = false;

            // Cleared so that a false return with no specific refusal leaves 0 for the caller to
            // read.
            Utils._errorIndex = 0;

            int li_SelCnt = 0;

            // A broken selection returns before Delete_DXKitUnit, so no kit has to be put back.
            if (!IsContinuasClicked_Rb(out li_SelCnt))
            {
                Reset_Applicable_Indoor();
                return false;
            }

            // Kits are removed before any group number changes; every exit below this point calls
            // Add_DXKitUnit to restore them.
            Delete_DXKitUnit();

            IndoorPipeUnit sAplFstIndrUnit = g_AplFstIndrUnit;

            int LifMxIndoorRBMulti = 0;

            // Returns how many boxes are selected and fills LifMxIndoorRBMulti; the gap between
            // the two is tested for exactly 2 below.
            int AplRBunitCnt = Serch_selected_RbNos(out LifMxIndoorRBMulti);

            // A combine needs at least two boxes. With 0 or 1, bolRtn stays false, no error code
            // is set, and control drops to the final Add_DXKitUnit.
            if (AplRBunitCnt > 1)
            {
                //찐 Combine은 여기부터. 
                if (IsClicked_avairable_RbUnit(1) == false)
                {
                    // When IsMore2Dan_Rb reports true, nothing is changed and no error code is
                    // set.
                    if (IsMore2Dan_Rb(0, g_AplFstIndrUnit, AplRBunitCnt) == false)
                    {
                        // RB_Mconnect is compared with index + 1, so it holds a 1-based box
                        // position. A D_2 box linked to any box but itself refuses the combine.
                        // Example: the box at index 4 with RB_Mconnect 5 passes, and with
                        // RB_Mconnect 2 it is refused.
                        if (g_RbUnit[g_AplFstRbUnit.index].RBinfo == (int)RB_PIPE_INFO.D_2 && g_RbUnit[g_AplFstRbUnit.index].RB_Mconnect > 0 && g_RbUnit[g_AplFstRbUnit.index].RB_Mconnect != g_AplFstRbUnit.index + 1)
                        {
                            Add_DXKitUnit();

                            Reset_Applicable_Indoor();

                            return bolRtn;
                        }

                        // Stricter checks run only when the two counts differ by exactly 2. Here
                        // any nonzero RB_Mconnect on a D_2 box refuses, and so does a selection
                        // where IsIncludeRbMultiJoin_Master finds a master (a result of 0 or
                        // more).
                        if (AplRBunitCnt - LifMxIndoorRBMulti == 2)
                        {
                            if (g_RbUnit[g_AplFstRbUnit.index].RBinfo == (int)RB_PIPE_INFO.D_2 && g_RbUnit[g_AplFstRbUnit.index].RB_Mconnect != 0)
                            {
                                Add_DXKitUnit();

                                Reset_Applicable_Indoor();

                                return bolRtn;
                            }

                            if (IsIncludeRbMultiJoin_Master(g_AplFstRbUnit.index, AplRBunitCnt) >= 0)
                            {
                                Add_DXKitUnit();

                                Reset_Applicable_Indoor();

                                return bolRtn;
                            }
                        }

                        // Hr_HasHeader fills two flags. Only the first is read here; when it is
                        // true, the combine is refused with code 585.
                        bool[] chkVal = new bool[2];

                        Hr_HasHeader(sAplFstIndrUnit, AplRBunitCnt, out chkVal);

                        if (chkVal[0] == false)
                        {
                            //used to heat recovery

                            cliced_RbMulti_Slave();

                            RBPipeUnit sAblRbDan = null;

                            // isSameAblRbDan must assign sAblRbDan as an out parameter even when
                            // it returns false. The second branch below relies on that value.
                            if (isSameAblRbDan(sAplFstIndrUnit.index, AplRBunitCnt, out sAblRbDan) == true)
                            {

                                // If the last-box check reports true, the combine is refused with
                                // code 584.
                                if (IsClicked_avairable_LastRbNos(sAplFstIndrUnit.index, AplRBunitCnt) == false)
                                {
                                    // When the selection already shares one group, it gets a new
                                    // level of its own. Otherwise the units are merged into the
                                    // first unit's group at the box's level.
                                    if (isSameDanGr_Rb(sAplFstIndrUnit.index, AplRBunitCnt) == true)
                                    {

                                        // CurrentDan is the dan of the box (from 1), so
                                        // CurrentDan - 1 reads the group number of the branch
                                        // line the box hangs on.
                                        int iLifPrvDan = g_AplFstRbUnit.CurrentDan - 1;
                                        // This is the group number, at the level above the box, of
                                        // the first selected unit.
                                        int iLifPrvDanNo = g_AplFstIndrUnit.DanGrNo[iLifPrvDan];

                                        IndoorPipeUnit sAblFstIndoor = Get_FstIndoor(iLifPrvDanNo, iLifPrvDan);
                                        IndoorPipeUnit sAblLastIndoor = Get_GrLastIndoor(iLifPrvDan, iLifPrvDanNo, g_AplFstIndrUnit);

                                        // If the selection covers exactly that whole group, a new
                                        // level would repeat the group, so nothing changes and the
                                        // method returns false.
                                        if ((sAblFstIndoor.index == g_AplFstIndrUnit.index) && (sAblLastIndoor.index == g_AplLastIndrUnit.index))
                                        {
                                            bolRtn = false;

                                        }
                                        else
                                        {

                                            // Otherwise the selected units are only part of the
                                            // group, and InsertDan_Before_Rb gives them a level of
                                            // their own from the first selected index.
                                            InsertDan_Before_Rb(g_AplFstIndrUnit.index, AplRBunitCnt);

                                            bolRtn = true;

                                        }

                                    }
                                    else
                                    {
                                        // The box is read at the first indoor unit's index, since
                                        // both arrays share positions. iDan counts from 1, so iDan
                                        // - 1 is the list slot of that level.
                                        int iDan = g_RbUnit[g_AplFstIndrUnit.index].CurrentDan;
                                        int iDanNo = g_AplLastIndrUnit.DanGrNo[iDan - 1];

                                        // Finds where the last selected unit's old group ends,
                                        // before that unit is renumbered by the loop below.
                                        IndoorPipeUnit sAblLstIndrUnit = Get_GrLastIndoor(iDanNo, iDan - 1);

                                        // Every selected unit takes the first unit's group number
                                        // at this level, which joins them into one group. Example:
                                        // units 3 to 6 all get unit 3's number.
                                        for (int i = g_AplFstIndrUnit.index; i < (g_AplFstIndrUnit.index + AplRBunitCnt); i++)
                                        {
                                            g_IndrUnit[i].DanGrNo[iDan - 1] = g_AplFstIndrUnit.DanGrNo[iDan - 1];
                                        }

                                        // If the last unit's old group ran past the selection, its
                                        // remaining units keep the old number unless the loop
                                        // below renumbers them.
                                        if (sAblLstIndrUnit.index > (g_AplFstIndrUnit.index + AplRBunitCnt - 1))
                                        {
                                            //-> if true then target is not include last indoor unit
                                            int li_TailFstIdx = (g_AplFstIndrUnit.index + AplRBunitCnt);
                                            // Group numbers follow the index + 1 of the group's
                                            // first unit, the same scheme as in the branch below. Example:
                                            // selection starts at index 3 with 4 units, so the
                                            // tail starts at index 7 and gets number 8.
                                            int li_TailDanNo = li_TailFstIdx + 1;

                                            // The bound is inclusive, so the last unit of the old
                                            // group is renumbered too.
                                            for (int i = li_TailFstIdx; i <= sAblLstIndrUnit.index; i++)
                                            {
                                                g_IndrUnit[i].DanGrNo[iDan - 1] = li_TailDanNo;
                                            }
                                        }
                                        // Reached whether or not a tail was renumbered.
                                        bolRtn = true;

                                    }

                                }
                                else
                                {
                                    // The last-box check failed, so bolRtn stays false.
                                    Utils._errorIndex = 584;
                                }

                            }
                            else if (isRbCurrentM1DanGr(sAplFstIndrUnit, AplRBunitCnt) == true) //-> when releaser have older dan that me
                            {
                                // Mode 2 (the default) aligns the selection with sAblRbDan's level
                                // and adds levels where needed. Mode 1 only relabels the level
                                // above, and is chosen when the box is deeper than level 2 and the
                                // first selected unit's group there differs from the unit at
                                // sAblRbDan.index. Example: CurrentDan 3 compares slot 1.
                                int iTargetMode = 2;
                                int iTargetDanGrNo;
                                IndoorPipeUnit sAblLstIndrUnit;

                                if (sAblRbDan.CurrentDan > 2)
                                {
                                    if (g_AplFstIndrUnit.DanGrNo[sAblRbDan.CurrentDan - 2] != g_IndrUnit[sAblRbDan.index].DanGrNo[sAblRbDan.CurrentDan - 2])
                                    {
                                        iTargetMode = 1;
                                        int iTargetIndex = sAblRbDan.CurrentDan - 2;
                                        iTargetDanGrNo = g_AplFstIndrUnit.DanGrNo[iTargetIndex];
                                        // Passes sAblRbDan.index + 1 as a group number, which
                                        // follows the scheme where a group's number is its first
                                        // unit's index + 1.
                                        sAblLstIndrUnit = Get_GrLastIndoor(sAblRbDan.index + 1, iTargetIndex);
                                        // From the first selected box through the end of that
                                        // group, inclusive, each unit takes the first selected
                                        // unit's number at the level above. This joins both parts
                                        // under one parent.
                                        for (int iCnt = g_AplFstRbUnit.index; iCnt < (sAblLstIndrUnit.index + 1); iCnt++)
                                        {
                                            g_IndrUnit[iCnt].DanGrNo[iTargetIndex] = iTargetDanGrNo;
                                        }
                                    }
                                }
                                if (iTargetMode == 2)
                                {
                                    // The default range is the selection itself. Example: first
                                    // index 2 with 3 boxes ends at index 4.
                                    int iReleasedLast = g_AplFstRbUnit.index + AplRBunitCnt - 1;
                                    iTargetDanGrNo = g_IndrUnit[sAblRbDan.index].DanGrNo[sAblRbDan.CurrentDan - 1];

                                    // When the selection comes before sAblRbDan, the range
                                    // stretches to the end of sAblRbDan's group. The group number
                                    // becomes the first selected index + 1. Example: a selection
                                    // at index 2 gives number 3.
                                    if (g_AplFstRbUnit.index < sAblRbDan.index)
                                    {
                                        sAblLstIndrUnit = Get_GrLastIndoor(iTargetDanGrNo, sAblRbDan.CurrentDan - 1);
                                        iReleasedLast = sAblLstIndrUnit.index;
                                        iTargetDanGrNo = g_AplFstRbUnit.index + 1;
                                    }

                                    // The Count guard keeps the read in range for units whose list
                                    // is shorter than that level. If the group holding the range
                                    // end runs further, the range grows so that the group is not
                                    // split.
                                    if (g_IndrUnit[iReleasedLast].DanGrNo.Count > sAblRbDan.CurrentDan - 1)
                                    {
                                        int iBfrLstIdx = Get_GrLastIndoor(g_IndrUnit[iReleasedLast].DanGrNo[sAblRbDan.CurrentDan - 1], sAblRbDan.CurrentDan - 1).index;
                                        if (iBfrLstIdx > iReleasedLast)
                                        {
                                            iReleasedLast = iBfrLstIdx;
                                        }
                                    }

                                    // A box shallower than sAblRbDan gets the target number
                                    // inserted at its CurrentDan slot. Its indoor unit and box
                                    // levels each rise by one, and HeaderDan shifts only when it
                                    // is above 0. Every unit in the range then gets the target
                                    // number at sAblRbDan's level.
                                    for (int iCnt = g_AplFstRbUnit.index; iCnt < (iReleasedLast + 1); iCnt++)
                                    {
                                        if (g_RbUnit[iCnt].CurrentDan < sAblRbDan.CurrentDan)
                                        {
                                            g_IndrUnit[iCnt].InsertDanGrNo(g_RbUnit[iCnt].CurrentDan, iTargetDanGrNo);
                                            g_IndrUnit[iCnt].CurrentDan += 1;
                                            g_RbUnit[iCnt].CurrentDan += 1;
                                            if (g_IndrUnit[iCnt].HeaderDan > 0)
                                            {
                                                g_IndrUnit[iCnt].HeaderDan += 1;
                                            }
                                        }
                                        g_IndrUnit[iCnt].DanGrNo[sAblRbDan.CurrentDan - 1] = iTargetDanGrNo;
                                    }
                                }

                                // Runs after either mode, starting at the first selected unit,
                                // before the result is set.
                                Remove_Same_DanGr_Rb(g_AplFstIndrUnit.index);

                                bolRtn = true;

                            }

                        }
                        else
                        {
                            // The first header flag was set, so the combine is refused.
                            Utils._errorIndex = 585;
                        }

                    }
                }
                else
                {
                    // IsClicked_avairable_RbUnit(1) reported true, so the combine is refused with
                    // code 584.
                    Utils._errorIndex = 584;
                }
            }

            // On success the levels are reordered first. The kits are then restored, and the
            // backup is taken last, so it holds the finished state with the kits in place.
            if (bolRtn)
            {
                //다단을 위로~
                tratRbDanUpper();

                Add_DXKitUnit();

                BackUp2Prv(false);

            }
            else
            {
                // On failure the kits removed earlier are put back unchanged.
                Add_DXKitUnit();
            }

            Reset_Applicable_Indoor();

            return bolRtn;
        }

        /// <summary>
        /// Removes one grouping level from the selected indoor units, or releases a header when the
        /// selection is headers. The heat-recovery mode (gi_HrFlag 1) follows separate rules: its
        /// boxes, and units on them, go to Engine_Release_Rb.
        /// </summary>
        public bool Engine_Release()
        {
            // The && means Select_RbToRelease runs only in heat-recovery mode. When it returns
            // true, Engine_Release_Rb does all the work, including its own g_Engine value and kit
            // handling.
            if (gi_HrFlag == 1 && Select_RbToRelease()) return Engine_Release_Rb();
            // Set only when the release is not handed over.
            g_Engine = 1;
            bool bolRtn = false;
            bool AllHeader = false;

            Delete_DXKitUnit();

            // Starts as a fresh unit and becomes g_AplFstIndrUnit only when validation passes. It
            // is passed to the after-treatment methods on success.
            IndoorPipeUnit sAplLastIndrUnit = new IndoorPipeUnit(g_DrawMode);

            // With a count of 0 or below, none of the release runs and bolRtn stays false.
            int applyCnt = Serch_Applicable_IndoorNos();//validation check.....

            // Short-circuit order means IsMore2Dan and Has0Dan run only when something is
            // selected, and Has0Dan only when IsMore2Dan is false.
            if (applyCnt > 0 && IsMore2Dan(g_AplFstIndrUnit, applyCnt) == false && Has0Dan(g_AplFstIndrUnit, applyCnt) == false)//validation check.....
            {
                sAplLastIndrUnit = g_AplFstIndrUnit;

                #region "RealIndoor Header Check"
                if (HasHeader(g_AplFstIndrUnit, applyCnt) == false)
                {
                    if (gi_HrFlag == 1)
                    {
                        // Without a multi box in the selection, the value from getMaxMinDan(1, …)
                        // minus 1 must exceed the box's CurrentDan. Example: 4 with the box at 2
                        // gives 3 > 2, so the level is released; 3 with the box at 2 gives 2, so
                        // nothing happens.
                        if (IsincludeRbMulti(g_AplFstIndrUnit.index, applyCnt) == false)
                        {
                            if (getMaxMinDan(1, g_AplFstIndrUnit, applyCnt) - 1 > g_RbUnit[g_AplFstIndrUnit.index].CurrentDan)
                            {
                                bolRtn = Release_IndrUnit_Dan(g_AplFstIndrUnit, applyCnt);
                            }
                        }
                        else if (g_RbUnit[g_AplFstIndrUnit.index].CurrentDan < g_IndrUnit[g_AplFstIndrUnit.index].CurrentDan - 1)
                        {
                            // With a multi box included, the box must sit at least two levels
                            // above the unit's CurrentDan. isSameDan and isSameDanGr must both
                            // pass; PrvGr is passed by ref but not read here.
                            IndoorPipeUnit PrvGr = new IndoorPipeUnit(g_DrawMode);

                            if (isSameDan(0, ref PrvGr) && isSameDanGr(g_AplFstIndrUnit, applyCnt, false))
                            {
                                bolRtn = Release_IndrUnit_Dan(g_AplFstIndrUnit, applyCnt);
                            }
                        }

                    }
                    else
                    {
                        // Outside heat-recovery mode, the level is released with no extra checks.
                        bolRtn = Release_IndrUnit_Dan(g_AplFstIndrUnit, applyCnt);
                    }

                }
                #endregion
                else
                {
                    #region "Header가 선택된경우"
                    // Marks the header path, which chooses the formatting steps after the release.
                    AllHeader = true;

                    // Passes the first unit's group number from the last slot of its DanGrNo list.
                    int iHeaderdan = g_AplFstIndrUnit.DanGrNo[g_AplFstIndrUnit.DanGrNo.Count - 1];
                    if (gi_HrFlag == 1)
                    {
                        bolRtn = Release_Header_Hr(iHeaderdan);
                    }
                    else
                    {
                        bolRtn = Release_Header(iHeaderdan);
                    }
                    #endregion
                }
            }

            // Three formatting paths. Heat-recovery headers use tratRbDanLower, restore the kits
            // and back up. Other heat-recovery releases use tratRbDanLower_same and the
            // heat-recovery treatments. Otherwise the plain treatments run. Only the first path
            // calls Add_DXKitUnit here.
            if (bolRtn)
            {
                #region "formatting"

                if (gi_HrFlag == 1)
                {
                    if (AllHeader == true)
                    {
                        tratRbDanLower();

                        Add_DXKitUnit();

                        BackUp2Prv(false);
                    }
                    else
                    {
                        tratRbDanLower_same();

                        Engine_AfterTreatment_Hr(sAplLastIndrUnit);

                        Engine_Treatment_Hr(true);
                    }
                }
                else
                {
                    Engine_AfterTreatment(sAplLastIndrUnit);

                    Engine_Treatment(true);
                }
                #endregion
            }
            else
            {
                // Nothing was released, so the removed kits are put back.
                Add_DXKitUnit();
            }

            Reset_Applicable_Indoor();

            return bolRtn;

        }

        /// <summary>
        /// Removes one box level from the selected boxes, or releases a header when the selection
        /// has one. Boxes around the same group may lose a level too. Returns true when something
        /// was removed.
        /// </summary>
        public bool Engine_Release_Rb()
        {
            g_Engine = 11;

            bool bolRtn = false;

            Delete_DXKitUnit();

            IndoorPipeUnit sAplFstIndrUnit = new IndoorPipeUnit(g_DrawMode);

            int iLifRbCnt = 0;

            // Returns the number of selected boxes and fills iLifRbCnt. With none selected,
            // nothing runs except the final kit restore.
            int AplRBunitCnt = Serch_selected_RbNos(out iLifRbCnt);

            if (AplRBunitCnt > 0)
            {
                // The release is blocked in three cases. The box has no level (CurrentDan 0 or
                // below). The box has a nonzero RB_Mconnect and the two counts differ by exactly
                // 1. A joined master is found but IsIncludeRbMultiJoin_Slave returns a negative
                // count.
                bool CanReleaseRbMulti = true;

                if (g_RbUnit[g_AplFstIndrUnit.index].CurrentDan <= 0)
                {
                    bolRtn = false;
                    CanReleaseRbMulti = false;
                }
                else if (g_RbUnit[g_AplFstIndrUnit.index].RB_Mconnect > 0) //fake rb multi
                {
                    if (AplRBunitCnt - iLifRbCnt == 1)
                    {
                        bolRtn = false;
                        CanReleaseRbMulti = false;
                    }
                }
                else if (IsincludeRbMulti(g_AplFstIndrUnit.index, AplRBunitCnt) == true)
                {
                    // A negative master index means no joined master was found, so the release
                    // goes ahead.
                    int iTargetMaster = IsIncludeRbMultiJoin_Master(g_AplFstIndrUnit.index, AplRBunitCnt);
                    if (iTargetMaster >= 0)
                    {
                        int iTargetSlaveCnt = IsIncludeRbMultiJoin_Slave(g_AplFstIndrUnit.index, AplRBunitCnt, iTargetMaster);
                        if (iTargetSlaveCnt < 0)
                        {
                            bolRtn = false;
                            CanReleaseRbMulti = false;
                        }
                    }
                }

                if (CanReleaseRbMulti == true)
                {
                    // When IsMore2Dan_Rb reports true, the release is refused with code 587.
                    if (IsMore2Dan_Rb(0, g_AplFstIndrUnit, AplRBunitCnt) == false)
                    {
                        sAplFstIndrUnit = g_AplFstIndrUnit;

                        bool[] chkVal = new bool[2];
                        Hr_HasHeader(g_AplFstIndrUnit, AplRBunitCnt, out chkVal);

                        if (chkVal[0] == false)
                        {
                            // The group number and zero-based level are read before
                            // RemoveRbUpper1Dan changes the lists. The search below needs the
                            // values as they were before the removal.
                            int iLifIndexDanGrNo = g_AplFstIndrUnit.DanGrNo[g_RbUnit[g_AplFstIndrUnit.index].CurrentDan - 1];
                            int iLifPrvDan = g_RbUnit[g_AplFstIndrUnit.index].CurrentDan - 1;

                            // One box removes a level only at its own index. Several boxes remove
                            // one at every index from the first through g_AplLastIndrUnit.index,
                            // inclusive.
                            if (AplRBunitCnt == 1)
                            {
                                RemoveRbUpper1Dan(g_AplFstIndrUnit.index);

                                bolRtn = true;
                            }
                            else
                            {
                                for (int indrIndex = g_AplFstIndrUnit.index; indrIndex <= g_AplLastIndrUnit.index; indrIndex++)
                                {
                                    RemoveRbUpper1Dan(indrIndex);

                                    bolRtn = true;
                                }
                            }
                            // The group number minus 1 is, under the index + 1 numbering, the
                            // index of the group's first unit. Example: group 5 starts at index 4.
                            // Only a returned start above 0 counts as a block found.
                            int[] sBlkMinMaxRbMulti = Serch_OtherIndoorBlock(iLifIndexDanGrNo - 1, g_AplFstIndrUnit.index, iLifPrvDan);
                            if (sBlkMinMaxRbMulti[0] > 0)
                            {
                                //all header doesn't need to remove dan
                                if (!AllIndoor_Header(g_IndrUnit[sBlkMinMaxRbMulti[0]], sBlkMinMaxRbMulti[1] - sBlkMinMaxRbMulti[0] + 1))
                                {
                                    for (int indrIndex = sBlkMinMaxRbMulti[0]; indrIndex <= sBlkMinMaxRbMulti[1]; indrIndex++)
                                    {
                                        RemoveRbUpper1Dan(indrIndex);

                                        bolRtn = true;
                                    }
                                }

                            }

                        }
                        else
                        {
                            // In the header case, the group number at the box's level is released
                            // as a header instead.
                            int iDanNo = g_AplFstIndrUnit.DanGrNo[g_RbUnit[g_AplFstIndrUnit.index].CurrentDan - 1];

                            bolRtn = Release_Header_Hr(iDanNo);
                        }

                        // Unlike Engine_Release, success here reorders with tratRbDanUpper before
                        // restoring the kits and backing up.
                        if (bolRtn)
                        {
                            tratRbDanUpper();

                            Add_DXKitUnit();

                            BackUp2Prv(false);
                        }

                    }
                    else
                    {
                        Utils._errorIndex = 587;
                        //errmsg: 다단은 짜요청해주세요
                    }
                }
            }

            // Each path calls Add_DXKitUnit exactly once: here on failure, or in the success block
            // above.
            if (bolRtn == false)
            {
                Add_DXKitUnit();
            }

            Reset_Applicable_Indoor();

            return bolRtn;
        }

        /// <summary>
        /// Turns the selected boxes into single boxes, or marks each one independent when the
        /// selection has a header. Capacity and box-count limits from the database are checked
        /// first.
        /// </summary>
        public bool Engine_RbSingle()
        {
            // Set first, so g_Engine holds this value even when the method returns early.
            g_Engine = 20;

            bool bolRtn = false;

            // Cleared so that the later test for code 810 sees only what this call set.
            Utils._errorIndex = 0;

            int li_SelCnt = 0;

            if (!IsContinuasClicked_Rb(out li_SelCnt))
            {
                Reset_Applicable_Indoor();
                return false;
            }

            //cooling only check
            if (HowMany_CoolingOnly() > 0)
            {
                // Any cooling-only unit in the selection refuses the change before the kits are
                // touched.
                Reset_Applicable_Indoor();
                return false;
            }

            Delete_DXKitUnit();

            // The maximum indoor count is looked up by series and outdoor type with selector 1.
            // The multi methods use 4 or the port count instead. A result of 0 refuses with code
            // 592.
            int iMaxIndrCnt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxIndoor(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 1);
            if (iMaxIndrCnt == 0)
            {
                Utils._errorIndex = 592;

                Add_DXKitUnit();

                Reset_Applicable_Indoor();

                return bolRtn;
            }

            int ActualIndrCnt = 0;

            // The gap between the two counts decides the case. A gap of exactly 1 returns false
            // with no code. A positive gap with the count within the maximum goes ahead. Anything
            // else sets code 619. Example: 5 applicable and 3 actual gives a gap of 2, which goes
            // ahead when the maximum is 5 or more.
            int AplRBunitCnt = Serch_Applicable_dittoRbNos(0, out ActualIndrCnt);

            if (AplRBunitCnt - ActualIndrCnt == 1)
            {
                bolRtn = false;
            }
            else if ((AplRBunitCnt - ActualIndrCnt) > 0 && AplRBunitCnt <= iMaxIndrCnt)
            {
                bool[] chkVal = new bool[2];
                // If the first header flag is clear, capacity is checked and Rbsingles2Single does
                // the change. If it is set, each box is only marked independent.
                Hr_HasHeader(g_IndrUnit[g_AplFstRbUnit.index], AplRBunitCnt, out chkVal);

                if (chkVal[0] == false)
                {
                    if (isSameRbDan(g_AplFstRbUnit, AplRBunitCnt) == true)
                    {
                        if (isSamePrevDan(g_IndrUnit[g_AplFstRbUnit.index], AplRBunitCnt, g_AplFstRbUnit.CurrentDan) == true)
                        {
                            // Both the sum and the limits are rounded by formatstdDegitDouble with
                            // the capacity preference, so the test uses the same precision on both
                            // sides. Only Allocated[0] is used here.
                            double dSelectedCapa = Calc_SumIndoorModelCD(g_AplFstRbUnit.index, AplRBunitCnt);
                            dSelectedCapa = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, dSelectedCapa);
                            double[] Allocated = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 1);
                            Allocated[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, Allocated[0]);
                            Allocated[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, Allocated[1]);

                            if (dSelectedCapa <= Allocated[0])
                            {
                                int li_SingleCnt, li_MultiCnt, li_NoneCnt;

                                // Counts all boxes by kind. With no multi box and not all future
                                // units, at least 2 boxes must remain. Example: 4 boxes with a gap
                                // of 3 gives 4 - 3 + 1 = 2 and passes; a gap of 4 gives 1 and sets
                                // code 810.
                                int li_BoxCnt = Count_each_RbNos(out li_SingleCnt, out li_MultiCnt, out li_NoneCnt);

                                //if old is multi rb then not single rb.
                                if (li_MultiCnt == 0 && Is_AllFutureUnit(g_AplFstRbUnit.index, AplRBunitCnt) == false)
                                {
                                    if (li_BoxCnt - (AplRBunitCnt - ActualIndrCnt) + 1 < 2)
                                    {
                                        Utils._errorIndex = 810;
                                    }
                                }

                                // Because the code was cleared at the start, only the 810 set just
                                // above can stop this.
                                if (Utils._errorIndex == 0)
                                {
                                    bolRtn = Rbsingles2Single(0, g_AplFstRbUnit.index, AplRBunitCnt);
                                }
                            }
                            else
                            {
                                Utils._errorIndex = 588;//용량초과
                            }

                        }
                        else
                        {
                            Utils._errorIndex = 587; //prv dan이 다름
                        }

                    }
                    else
                    {
                        Utils._errorIndex = 587;//prv dan이 다름
                    }
                }
                else if (isSameRbDan(g_AplFstRbUnit, AplRBunitCnt) == true)
                {
                    if (isSamePrevDan(g_IndrUnit[g_AplFstRbUnit.index], AplRBunitCnt, g_AplFstRbUnit.CurrentDan) == true)
                    {
                        // Each selected unit gets a single box of its own (stored as 0).
                        for (int iCnt = g_AplFstRbUnit.index; iCnt < g_AplFstRbUnit.index + AplRBunitCnt; iCnt++)
                        {
                            // bolRtn becomes true once the loop has marked a box.
                            g_RbUnit[iCnt].RBinfo = (int)RB_PIPE_INFO.B_F_INDEPENDENT;
                            bolRtn = true;
                        }
                    }
                    else
                    {
                        Utils._errorIndex = 585; //prv dan이 다름
                    }
                }
                else
                {
                    Utils._errorIndex = 585; //prv dan이 다름
                }
            }
            else
            {
                Utils._errorIndex = 619;
            }

            // On success the levels are reordered and delete_RbOption runs. The kits are then
            // restored and the backup is taken, in that order.
            if (bolRtn)
            {
                //다단을 위로~
                tratRbDanUpper();

                delete_RbOption();

                Add_DXKitUnit();

                BackUp2Prv(false);

            }
            else
            {
                Add_DXKitUnit();
            }

            Reset_Applicable_Indoor();

            return bolRtn;
        }

        /// <summary>
        /// Turns 3 or more selected boxes into one 4-port multi box. It checks the indoor count,
        /// the capacity, the vacant ports and whether allocation is possible. When it cannot decide
        /// the allocation itself, it opens the port setting dialog.
        /// </summary>
        public bool Engine_RbMulti()
        {
            // Shares its g_Engine value with Engine_RbMulti8.
            g_Engine = 21;
            bool bolRtn = false;

            Utils._errorIndex = 0;

            int li_SelCnt = 0;

            if (!IsContinuasClicked_Rb(out li_SelCnt))
            {
                Reset_Applicable_Indoor();
                return false;
            }

            // A multi box needs more than one selected row.
            if (li_SelCnt <= 1)
            {
                Reset_Applicable_Indoor();
                return false;
            }

            //cooling only check
            if (HowMany_CoolingOnly() > 0)
            {
                Reset_Applicable_Indoor();
                return false;
            }

            Delete_DXKitUnit();

            int iMaxIndrCnt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxIndoor(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 4);
            if (iMaxIndrCnt == 0)
            {
                Add_DXKitUnit();

                Reset_Applicable_Indoor();

                return bolRtn;
            }

            int ActualIndrCnt = 0;

            // An empty result returns false with no error code.
            int AplRBunitCnt = Serch_Applicable_RbNos(out ActualIndrCnt);

            if (AplRBunitCnt == 0)
            {
                Add_DXKitUnit();
                Reset_Applicable_Indoor();
                return false;
            }

            int li_ClickedCnt;
            // Whichever case applies, at least 3 are needed. With no real units, at least 3
            // applicable boxes must be selected; otherwise at least 3 real units. Example: 2 real
            // units are refused even with 4 applicable.
            int li_RealCnt = Serch_RealIndr_dittoRbNos(out li_ClickedCnt);

            if (li_RealCnt == 0)             //futrureunit만 있으면 0
            {
                if (AplRBunitCnt < 3)
                {
                    Add_DXKitUnit();

                    Reset_Applicable_Indoor();

                    return false;
                }
            }
            else if (li_RealCnt < 3)//realUnit이 1대 이상
            {
                Add_DXKitUnit();

                Reset_Applicable_Indoor();

                return false;
            }

            // Allocated[0] is the total capacity limit tested below. Allocated[1] goes to
            // CheckExist_OverOneNozzleCapa and Rbsingles2multi. Both are rounded like the selected
            // sum.
            double[] Allocated = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 4);

            Allocated[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, Allocated[0]);
            Allocated[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, Allocated[1]);

            // If CheckExist_OverOneNozzleCapa reports true, the whole change is refused with code
            // 588.
            if (CheckExist_OverOneNozzleCapa(g_AplFstRbUnit.index, AplRBunitCnt, Allocated[1]) == false)
            {

                // The largest allowed count is the total limit divided by the value from
                // Get_MinMaxIndoorModelCD, truncated, and capped at four times the maximum indoor
                // count. Example: 40 / 5.6 = 7.1 gives 7; with a maximum of 1 the cap makes it 4.
                double dnoz = Get_MinMaxIndoorModelCD(0, g_AplFstRbUnit.index, AplRBunitCnt);

                int iMaxJConcurCnt = (int)(Allocated[0] / dnoz);

                if (iMaxJConcurCnt > iMaxIndrCnt * 4)
                {
                    iMaxJConcurCnt = iMaxIndrCnt * 4;
                }

                // The selected count must be between 3 and that cap, inclusive; otherwise code 620
                // is set.
                if (AplRBunitCnt >= 3 && AplRBunitCnt <= iMaxJConcurCnt)
                {
                    bool[] chkVal = new bool[2];
                    Hr_HasHeader(g_IndrUnit[g_AplFstRbUnit.index], AplRBunitCnt, out chkVal);

                    // Either header flag refuses with code 585.
                    if (chkVal[0] == false && chkVal[1] == false)
                    {
                        if (isSameRbDan(g_AplFstRbUnit, AplRBunitCnt) == true)
                        {
                            if (isSamePrevDan(g_IndrUnit[g_AplFstRbUnit.index], AplRBunitCnt, g_AplFstRbUnit.CurrentDan) == true)
                            {
                                double dSelectedCapa = Calc_SumIndoorModelCD(g_AplFstRbUnit.index, AplRBunitCnt);
                                dSelectedCapa = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, dSelectedCapa);

                                if (dSelectedCapa <= Allocated[0])
                                {
                                    //to check vrf total vacant port not more than '계통당 연결유량한계 포함 호수 제한'
                                    int[] iVctPorts;

                                    // Returns the vacant port count and fills iVctPorts. Both are
                                    // passed on to the dialog.
                                    int _AplIndoorCntInfo = HowMany_VacantPort_New(g_AplFstRbUnit.index, out iVctPorts);

                                    // Ports of the 4 not taken by the selection, never below 0.
                                    // Example: 3 selected gives 1, and 5 selected gives 0.
                                    int iFutureUnitNoz = 4 - AplRBunitCnt;
                                    if (iFutureUnitNoz < 0)
                                    {
                                        iFutureUnitNoz = 0;
                                    }

                                    // The limit is stored in Utils._RbvcntPortLimit, looked up by
                                    // outdoor type.
                                    Utils._RbvcntPortLimit = DA.get_Rb_VcntPort_Nos_MaxLimit(Utils._dtRowOutdoor["OutDR_Type"].ToString());
                                    // With real units, vacant ports plus free ports must not
                                    // exceed the limit. With only future units, 3 boxes are
                                    // refused when iVctPorts[1] is above 1.
                                    // Check_Connect2JoinnedRBMulti must then pass, or code 588 is
                                    // set.
                                    if (li_RealCnt > 0 && _AplIndoorCntInfo + iFutureUnitNoz > Utils._RbvcntPortLimit)
                                    {
                                        Utils._errorIndex = 594;
                                        bolRtn = false;
                                    }
                                    else if (li_RealCnt == 0 && iVctPorts[1] > 1 && AplRBunitCnt == 3)
                                    {
                                        Utils._errorIndex = 594;
                                        bolRtn = false;
                                    }
                                    else if (Check_Connect2JoinnedRBMulti(g_AplFstRbUnit.index, AplRBunitCnt))
                                    {

                                        DataTable ListToSpace;

                                        int iListToSpase;

                                        // Builds the capacity list, the table in ListToSpace and a
                                        // count. Since && binds tighter than ||, the direct path
                                        // runs when the count is 0, or when it is 1 and no real
                                        // unit is selected. Anything else takes the future-unit
                                        // path.
                                        List<double> ListIndorCD = Make_IndoorCapacity_List(g_AplFstRbUnit.index, AplRBunitCnt, out ListToSpace, out iListToSpase);

                                        if (iListToSpase == 0 || li_RealCnt == 0 && iListToSpase == 1)
                                        {
                                            if (CM.Can_Allocate_Indoors2MultiRb(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), ListIndorCD, ListToSpace))
                                            {

                                                // The joined master and its child index are found
                                                // before Rbsingles2multi changes the boxes.
                                                // Change_RbMulti_SlaveInfo uses them afterwards.
                                                int iTargetMaster = IsIncludeRbMultiJoin_Master(g_AplFstRbUnit.index, AplRBunitCnt);
                                                int iTargetChildIdx = serch_ChildIndexOfRbMulchJoin(iTargetMaster);

                                                // 0 means the assignment is complete. 1 means the
                                                // user must place the units in the dialog. -1 sets
                                                // code 591. Any other value leaves bolRtn false with
                                                // no code.
                                                int li_AsgResult = Rbsingles2multi(g_AplFstRbUnit.index, AplRBunitCnt, Allocated[1], iMaxIndrCnt);

                                                if (li_AsgResult == 0)
                                                {

                                                    Change_RbMulti_SlaveInfo(g_AplFstRbUnit.index, AplRBunitCnt, iTargetChildIdx);

                                                    bolRtn = true;

                                                }
                                                else if (li_AsgResult == 1)
                                                {

                                                    RBPipeUnit aplRBPipeUnit = g_RbUnit[g_AplFstRbUnit.index];
                                                    // The dialog opens in mode 1 with the global arrays
                                                    // and the vacant port data. On OK the view order is
                                                    // rebuilt and the slave info updated; on cancel the
                                                    // change is dropped.
                                                    NewVRF.Forms.RB_PipingSetting_Form RbAsg = new NewVRF.Forms.RB_PipingSetting_Form(1, aplRBPipeUnit, AplRBunitCnt);
                                                    RbAsg.IndoorUnits = g_IndrUnit;
                                                    RbAsg.RbUnits = g_RbUnit;
                                                    RbAsg.VcntPort = _AplIndoorCntInfo;
                                                    RbAsg.VctPorts = iVctPorts;
                                                    if (DialogResult.OK == RbAsg.ShowDialog())
                                                    {
                                                        changeViewOrder_Hr();

                                                        Change_RbMulti_SlaveInfo(g_AplFstRbUnit.index, AplRBunitCnt, iTargetChildIdx);

                                                        bolRtn = true;

                                                    }
                                                    else
                                                    {
                                                        bolRtn = false;
                                                    }

                                                }
                                                else if (li_AsgResult == -1)
                                                {
                                                    Utils._errorIndex = 591;

                                                    bolRtn = false;
                                                }
                                            }
                                            else
                                            {
                                                Utils._errorIndex = 593;

                                                bolRtn = false;
                                            }
                                        }
                                        else//includ futrue unit
                                        {
                                            #region "future unit supply"

                                            // Four nozzles are used when the vacant count reaches
                                            // the limit, otherwise three. Example: with a limit of
                                            // 10, 10 vacant gives 4 and 9 gives 3.
                                            int qnnoz = 3;
                                            int maxqn = DA.get_Rb_VcntPort_Nos_MaxLimit(Utils._dtRowOutdoor["OutDR_Type"].ToString());
                                            if (_AplIndoorCntInfo > maxqn - 1)
                                            {
                                                qnnoz = 4;
                                            }
                                            // ListToSpace is passed by ref together with the
                                            // nozzle count, and the table of real units that comes
                                            // back is what the allocation check below uses.
                                            DataTable RealListToSpace = Make_SupplyRealIndoor(ref ListToSpace, qnnoz);

                                            if (CM.Can_Allocate_FutureUnit2MultiRb(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), RealListToSpace, ListToSpace, qnnoz))
                                            {

                                                int iTargetMaster = IsIncludeRbMultiJoin_Master(g_AplFstRbUnit.index, AplRBunitCnt);
                                                int iTargetChildIdx = serch_ChildIndexOfRbMulchJoin(iTargetMaster);

                                                RBPipeUnit aplRBPipeUnit = g_RbUnit[g_AplFstRbUnit.index];
                                                NewVRF.Forms.RB_PipingSetting_Form RbAsg = new NewVRF.Forms.RB_PipingSetting_Form(1, aplRBPipeUnit, AplRBunitCnt);
                                                RbAsg.IndoorUnits = g_IndrUnit;
                                                RbAsg.RbUnits = g_RbUnit;
                                                RbAsg.VcntPort = _AplIndoorCntInfo;
                                                RbAsg.VctPorts = iVctPorts;

                                                if (DialogResult.OK == RbAsg.ShowDialog())
                                                {
                                                    changeViewOrder_Hr();

                                                    Change_RbMulti_SlaveInfo(g_AplFstRbUnit.index, AplRBunitCnt, iTargetChildIdx);

                                                    bolRtn = true;

                                                }
                                                else
                                                {
                                                    bolRtn = false;
                                                }

                                            }
                                            else if (qnnoz == 4)
                                            {
                                                // The retry with three nozzles only chooses the
                                                // message: 1168 if three would fit, 593 if not. Both
                                                // leave bolRtn false.
                                                qnnoz = 3;
                                                RealListToSpace = Make_SupplyRealIndoor(ref ListToSpace, qnnoz);
                                                if (CM.Can_Allocate_FutureUnit2MultiRb(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), RealListToSpace, ListToSpace, qnnoz))
                                                {
                                                    Utils._errorIndex = 1168;

                                                    bolRtn = false;

                                                }
                                                else
                                                {
                                                    Utils._errorIndex = 593;
                                                    bolRtn = false;
                                                }
                                            }
                                            else
                                            {
                                                Utils._errorIndex = 593;
                                                bolRtn = false;
                                            }
                                            #endregion
                                        }
                                    }
                                    else
                                    {
                                        Utils._errorIndex = 588;
                                        bolRtn = false;
                                    }
                                }
                                else
                                {
                                    Utils._errorIndex = 588;//용량초과
                                    bolRtn = false;
                                }

                            }
                            else
                            {
                                Utils._errorIndex = 587;//prv dan이 다름
                                bolRtn = false;
                            }

                        }
                        else
                        {
                            Utils._errorIndex = 587;//prv dan이 다름
                            bolRtn = false;
                        }
                    }
                    else
                    {
                        Utils._errorIndex = 585; //prv dan이 다름
                        bolRtn = false;
                    }
                }
                else
                {
                    Utils._errorIndex = 620;
                    bolRtn = false;
                }
            }
            else
            {
                Utils._errorIndex = 588;
                bolRtn = false;
            }

            // RbMultiJoin_Only runs over every box, index 0 through the last, before the levels
            // are reordered and delete_RbOption runs, as in Engine_RbSingle.
            if (bolRtn)
            {
                RbMultiJoin_Only(0, g_RbUnit.Length - 1, false);

                //다단을 위로~
                tratRbDanUpper();

                delete_RbOption();

                Add_DXKitUnit();

                BackUp2Prv(false);
            }
            else
            {
                Add_DXKitUnit();
            }

            Reset_Applicable_Indoor();

            return bolRtn;

        }

        /// <summary>
        /// Like Engine_RbMulti but for a box with pi_PortNos ports. The port count drives the
        /// database limits, the free-port count and the dialog. Real units have no minimum count,
        /// and each limit failure restores the kits and returns at once.
        /// </summary>
        public bool Engine_RbMulti8(int pi_PortNos)
        {
            g_Engine = 21;
            bool bolRtn = false;

            Utils._errorIndex = 0;

            int li_SelCnt = 0;

            if (!IsContinuasClicked_Rb(out li_SelCnt))
            {
                Reset_Applicable_Indoor();
                return false;
            }

            // At least two rows must be selected.
            if (li_SelCnt <= 1)
            {
                Reset_Applicable_Indoor();
                return false;
            }

            //cooling only check
            if (HowMany_CoolingOnly() > 0)
            {
                Reset_Applicable_Indoor();
                return false;
            }

            Delete_DXKitUnit();

            int iMaxIndrCnt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxIndoor(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), pi_PortNos);
            if (iMaxIndrCnt == 0)
            {
                Add_DXKitUnit();

                Reset_Applicable_Indoor();

                return bolRtn;
            }

            int ActualIndrCnt = 0;

            int AplRBunitCnt = Serch_Applicable_RbNos(out ActualIndrCnt);

            if (AplRBunitCnt == 0)
            {
                Add_DXKitUnit();
                Reset_Applicable_Indoor();
                return false;
            }

            int li_ClickedCnt;
            int li_RealCnt = Serch_RealIndr_dittoRbNos(out li_ClickedCnt);

            // With only future units, at least 2 applicable boxes are needed. A selection with
            // real units has no minimum here.
            if (li_RealCnt == 0) //future unit만 선택되면 여기가 0이됨.
            {
                if (AplRBunitCnt < 2)
                {
                    Add_DXKitUnit();

                    Reset_Applicable_Indoor();

                    return false;
                }
            }

            // Limits come from Get_RBMulti_Limit for this port count. [0] is tested against the
            // selected sum, and [1] goes to Rbsingles2multi8.
            double[] Allocated = DA.Get_RBMulti_Limit(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), pi_PortNos);
            bool[] chkVal = new bool[2];
            Hr_HasHeader(g_IndrUnit[g_AplFstRbUnit.index], AplRBunitCnt, out chkVal);

            if (chkVal[0] == false && chkVal[1] == false)
            {

                if (isSameRbDan(g_AplFstRbUnit, AplRBunitCnt) == true)
                {
                    if (isSamePrevDan(g_IndrUnit[g_AplFstRbUnit.index], AplRBunitCnt, g_AplFstRbUnit.CurrentDan) == true)
                    {

                        double dSelectedCapa = Calc_SumIndoorModelCD(g_AplFstRbUnit.index, AplRBunitCnt);
                        dSelectedCapa = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, dSelectedCapa);

                        // The summed capacity must keep within the box's total limit.
                        if (dSelectedCapa > Allocated[0])
                        {
                            Add_DXKitUnit();

                            Reset_Applicable_Indoor();

                            Utils._errorIndex = 588;

                            return bolRtn;
                        }

                        // Vacant ports are counted from the clicked multi box when
                        // Get_RbMulti_Idx_Clicked finds one (0 or more), otherwise from the first
                        // selected box.
                        int isetBlockMustPort = g_AplFstRbUnit.index;

                        int li_ClickedMultiIdx = Get_RbMulti_Idx_Clicked();
                        if (li_ClickedMultiIdx >= 0)
                        {
                            isetBlockMustPort = li_ClickedMultiIdx;
                        }

                        int[] iVctPorts;
                        int _AplIndoorCntInfo = HowMany_VacantPort_New(isetBlockMustPort, out iVctPorts);

                        // Ports not taken by the selected rows are treated as future-unit ports. Example:
                        // 8 ports with 5 used gives 3. The count is forced to 0 for a negative
                        // count, for a future-only selection, or for a negative result.
                        int iFutureUnitNoz = pi_PortNos - li_ClickedCnt;
                        if (li_ClickedCnt < 0)
                        {
                            iFutureUnitNoz = 0;
                        }
                        if (li_RealCnt == 0)
                        {
                            iFutureUnitNoz = 0;
                        }
                        if (iFutureUnitNoz < 0)
                        {
                            iFutureUnitNoz = 0;
                        }

                        Utils._RbvcntPortLimit = DA.get_Rb_VcntPort_Nos_MaxLimit(Utils._dtRowOutdoor["OutDR_Type"].ToString());

                        // Example: 7 vacant plus 3 free against a limit of 10 gives 10, which
                        // passes; 11 would set code 594.
                        if (_AplIndoorCntInfo + iFutureUnitNoz > Utils._RbvcntPortLimit)
                        {
                            Add_DXKitUnit();

                            Reset_Applicable_Indoor();

                            Utils._errorIndex = 594;

                            return bolRtn;
                        }

                        DataTable ListToSpace;

                        int iListToSpase;

                        Make_IndoorCapacity_List(g_AplFstRbUnit.index, AplRBunitCnt, out ListToSpace, out iListToSpase);

                        // 0 means the assignment is complete and 1 opens the dialog. Any other
                        // value leaves bolRtn false with no error code.
                        int li_AsgResult = Rbsingles2multi8(g_AplFstRbUnit.index, AplRBunitCnt, Allocated[1], iMaxIndrCnt, pi_PortNos, _AplIndoorCntInfo);

                        if (li_AsgResult == 0)
                        {
                            bolRtn = true;
                        }
                        else if (li_AsgResult == 1)
                        {
                            RBPipeUnit aplRBPipeUnit = g_RbUnit[g_AplFstRbUnit.index];

                            // The 8-port form is opened in mode 1 with the port count, the first
                            // box, the arrays and the vacant port data.
                            NewVRF.Forms.RB_PipingSetting8_Form RbAsg8 = new NewVRF.Forms.RB_PipingSetting8_Form(1, pi_PortNos, aplRBPipeUnit, AplRBunitCnt);
                            RbAsg8.IndoorUnits = g_IndrUnit;
                            RbAsg8.RbUnits = g_RbUnit;

                            RbAsg8.VcntPort = _AplIndoorCntInfo;
                            RbAsg8.VctPorts = iVctPorts;

                            if (DialogResult.OK == RbAsg8.ShowDialog())
                            {

                                changeViewOrder_Hr();

                                // After OK, the level is removed when the selection exactly fills
                                // its group.
                                Delete_DittoOneDan(g_AplFstRbUnit.index, AplRBunitCnt);

                                bolRtn = true;

                            }
                            else
                            {
                                bolRtn = false;
                            }

                        }

                        if (bolRtn)
                        {
                            // Only a successful assignment clears the link value that the selected
                            // boxes share, before the levels are reordered.
                            treat_RbConnect(g_AplFstRbUnit.index, AplRBunitCnt);
                        }
                    }
                    else
                    {
                        Utils._errorIndex = 587;//prv dan이 다름
                        bolRtn = false;
                    }

                }
                else
                {
                    Utils._errorIndex = 587;//prv dan이 다름
                    bolRtn = false;
                }
            }
            else
            {
                Utils._errorIndex = 585; //prv dan이 다름
                bolRtn = false;
            }


            if (bolRtn)
            {
                //다단을 위로~
                tratRbDanUpper();

                delete_RbOption();

                Add_DXKitUnit();

                BackUp2Prv(false);
            }
            else
            {
                Add_DXKitUnit();
            }

            Reset_Applicable_Indoor();

            return bolRtn;

        }

        /// <summary>
        /// Finds the first box in the range with a positive RB_Mconnect and sets every box in the
        /// whole array with that same value to 0, including boxes outside the range. Example: boxes
        /// 3 to 5 selected and box 4 holds 7, so all boxes holding 7 drop to 0. With none found,
        /// nothing changes.
        /// </summary>
        private void treat_RbConnect(int pi_idx, int pi_Nos)
        {
            int li_Connect = -1;
            //try find.....
            for (int i = pi_idx; i < pi_idx + pi_Nos; i++)
            {
                if (g_RbUnit[i].RB_Mconnect > 0)
                {
                    li_Connect = g_RbUnit[i].RB_Mconnect;
                    break;
                }
            }

            if (li_Connect > 0)
            {
                for (int ini = 0; ini < g_RbUnit.Length; ini++)
                {
                    if (g_RbUnit[ini].RB_Mconnect == li_Connect)
                    {
                        g_RbUnit[ini].RB_Mconnect = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the current level from units pi_sttIdx through pi_sttIdx + pi_nos - 1 when that
        /// run exactly matches one group at the box's level. Each box's CurrentDan drops by one.
        /// Example: a group covering 3 to 6 with start 3 and count 4 is removed, while count 3
        /// leaves it.
        /// </summary>
        private void Delete_DittoOneDan(int pi_sttIdx, int pi_nos)
        {
            int iLifCurrDan = g_RbUnit[pi_sttIdx].CurrentDan - 1;
            int iLifCurrDanNo = g_IndrUnit[pi_sttIdx].DanGrNo[iLifCurrDan];

            IndoorPipeUnit FirstIndrDan = Get_FstIndoor(iLifCurrDanNo, iLifCurrDan);
            IndoorPipeUnit LastIndrDan = Get_GrLastIndoor(iLifCurrDanNo, iLifCurrDan);

            if ((FirstIndrDan.index == pi_sttIdx) && (LastIndrDan.index == pi_sttIdx + pi_nos - 1))
            {
                for (int icnt = pi_sttIdx; icnt < pi_nos + pi_sttIdx; icnt++)
                {
                    g_IndrUnit[icnt].removeDanGrNo(iLifCurrDan);
                    g_RbUnit[icnt].CurrentDan -= 1;
                }
            }

        }

        /// <summary>
        /// Reopens the port setting dialog for one existing multi box so the user can reassign its
        /// ports. When the dialog returns OK, its arrays replace the global ones.
        /// </summary>
        public bool Engine_EditRbMulti()
        {
            g_Engine = 22;
            bool bolRtn = false;

            int li_SelCnt = 0;

            if (!IsContinuasClicked_Rb(out li_SelCnt))
            {
                Reset_Applicable_Indoor();
                return false;
            }

            Delete_DXKitUnit();

            int countNos = 0;
            // Returns an index pair and the count of selected units. Editing goes ahead only when
            // the first entry is 0 or more and the second is -1.
            int[] index = Selected_Rbmulti_Nos(out countNos);

            if (index != null && index[0] >= 0 && index[1] == -1)
            {
                RBPipeUnit rulTarget = g_RbUnit[index[0]];
                // A D_2 box opens RB_PipingSetting_Form in mode 0. Any other box opens the 8-port
                // form in mode 0, with its port count from CM.Get_RbMulti_PortNos.
                if (rulTarget.RBinfo == (int)RB_PIPE_INFO.D_2)
                {
                    RB_PipingSetting_Form RbAsg4 = new RB_PipingSetting_Form(0, rulTarget, countNos);
                    RbAsg4.IndoorUnits = g_IndrUnit;
                    RbAsg4.RbUnits = g_RbUnit;

                    int[] VctPorts;
                    // Vacant ports are counted from the first selected box, not from index[0].
                    RbAsg4.VcntPort = HowMany_VacantPort_New(g_AplFstRbUnit.index, out VctPorts);
                    RbAsg4.VctPorts = VctPorts;

                    if (DialogResult.OK == RbAsg4.ShowDialog())
                    {
                        bolRtn = true;

                        changeViewOrder_Hr();

                        // changeViewOrder_Hr runs first; the global arrays are then replaced with
                        // the form's IndoorUnits and RbUnits.
                        g_IndrUnit = RbAsg4.IndoorUnits;

                        g_RbUnit = RbAsg4.RbUnits;
                    }
                }
                else
                {
                    int RbPortNo = CM.Get_RbMulti_PortNos(rulTarget.RBinfo);
                    RB_PipingSetting8_Form RbAsg4 = new RB_PipingSetting8_Form(0, RbPortNo, rulTarget, countNos);
                    RbAsg4.IndoorUnits = g_IndrUnit;
                    RbAsg4.RbUnits = g_RbUnit;

                    int[] VctPorts;
                    RbAsg4.VcntPort = HowMany_VacantPort_New(g_AplFstRbUnit.index, out VctPorts);
                    RbAsg4.VctPorts = VctPorts;

                    if (DialogResult.OK == RbAsg4.ShowDialog())
                    {
                        bolRtn = true;

                        changeViewOrder_Hr();

                        g_IndrUnit = RbAsg4.IndoorUnits;

                        g_RbUnit = RbAsg4.RbUnits;
                    }
                }
            }

            // Kits are put back whatever the outcome, but only a confirmed edit is backed up.
            Add_DXKitUnit();

            if (bolRtn)
            {
                BackUp2Prv(false);
            }

            Reset_Applicable_Indoor();

            return bolRtn;
        }
    }
}

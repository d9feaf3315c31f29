/*
 * Validates the header and heat-recovery branch groupings of the indoor piping, and supplies the
 * reset, mode-adjustment, drawing and minimum-length helpers around them. Check_Header_RB clears
 * the unit-error table first. It then checks each header group, then each RB group when gi_HrFlag
 * is 1, then the vacant-port total, and records every failure through Ins_T_UnitErr with a code, a
 * kind and a unit index. The helpers read g_IndrUnit and g_RbUnit in parallel by index. A group at
 * a given level is the set of units whose DanGrNo at that level equals the first member's index
 * plus one. The ForcedReset methods set IsClicked flags before calling an Engine method, and
 * Add_PPAblTable and Is_AvailablePipe share the keyed table gdt_PPAblTbl.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace NewVRF.Modure
{
    using NewVRF.CustomTool;

    public partial class DrawPiping
    {
        #region Heat Recovery Piping Check Functions.

        #region Header Necessity Check
        /// <summary>
        /// Returns 0 when nothing was recorded and -1 after any header or RB failure. It returns 1
        /// when the vacant-port limit is exceeded and at least one D_2 to D_4 unit exists, because
        /// that final assignment replaces any earlier -1. Each failure also adds one row to the
        /// unit-error table, so one unit can get several rows.
        /// </summary>
        public int Check_Header_RB()
        {
            int ret = 0;
            int _code;

            // The table is emptied before any check, so after the call it holds only this run's
            // rows. Every later Ins_T_UnitErr call appends to it.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_UnitErr();

            int i_ErrCode = 0;
            int i_ErrKind = 0;
            int[] _portNos;

            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                // A group is checked only from the unit that has a non-zero HdrInfo, a
                // non-negative HeaderDan and a getOrderofGroup result of 0 at that level. The
                // helpers below then take index i as the group's first index and match members
                // whose DanGrNo at HeaderDan equals i + 1.
                if (g_IndrUnit[i].HdrInfo != 0 && g_IndrUnit[i].HeaderDan >= 0 &&
                    getOrderofGroup(g_IndrUnit[i], g_IndrUnit[i].HeaderDan) == 0)
                {
                    int notCool, cool, lastMode, indorCount, fLastFuture;

                    // The result is negative once two members have different modes, with heat-cool
                    // counted as heating. The out values give the last member's mode, the number
                    // of REAL members and the last member's FutureFlag in index order.
                    _code = CoolingHeatingIndoor_Headr(i, g_IndrUnit[i].HeaderDan, out notCool, out cool, out lastMode,
                        out indorCount, out fLastFuture);

                    if (_code < 0)
                    {
                        // lastMode is the mode of the last member, not a future flag. Cooling
                        // reports code 1087 in place of 615; any other mode reports 615.
                        if (lastMode == (int)COOL_HEAT_MODE.Mode_C)
                        {
                            i_ErrCode = 1087;
                            i_ErrKind = 1;
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);
                            ret = -1;
                        }
                        else
                        {
                            // Produce an Error. Indoor Unit matched a Cooling mode Correct exist (Error Code-615, kind-1).
                            i_ErrCode = 615;
                            i_ErrKind = 1;
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);
                            ret = -1;
                        }
                    }

                    // Only the FutureFlag of the last member in index order is tested here. When
                    // it is 1, code 1110 is recorded and the REAL-count test is skipped. Otherwise
                    // a group with no REAL member records 1107.
                    if (fLastFuture == 1)
                    {
                        i_ErrCode = 1110; // Message Code that future unit can't adjust piping length.
                        i_ErrKind = 1;
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);
                        ret = -1;
                    }
                    else if (indorCount < 1)
                    {
                        i_ErrCode = 1107;
                        i_ErrKind = 1;
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);
                        ret = -1;
                    }

                    // A Big DX member records 1088. The continue skips the header model lookup for
                    // that group, so it cannot also record 588.
                    if (Has_BigDX_Header(i, g_IndrUnit[i].HeaderDan))
                    {
                        // Produce an Error. choice section include Big DX Coil. (Error Code-1088, kind-1.
                        i_ErrCode = 1088;
                        i_ErrKind = 1;
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);
                        ret = -1;
                        continue;
                    }

                    // The summed model capacity of the group and the first unit's HdrInfo select a
                    // header model. The marker "@@@" from get_HeaderModel is the no-model result
                    // that records 588.
                    double d_headerCapa = Calc_SumModelCD_Header(i, g_IndrUnit[i].HeaderDan);
                    string str_Model = CM.get_HeaderModel(g_IndrUnit[i].HdrInfo, d_headerCapa);
                    // Produce an Error. no suitable header Model.
                    if (str_Model == "@@@")
                    {
                        i_ErrCode = 588;
                        i_ErrKind = 1;

                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                        ret = -1;
                    }
                }
            }

            // RB checks run only in heat-recovery mode. Outside it, only the header and
            // vacant-port results reach the return value.
            if (gi_HrFlag == 1)
            {
                // ret holds only the current unit's result inside the loop, so each unit is
                // checked whatever failed before it; li_Ret keeps the earlier failures.
                int li_Ret = ret;
                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    // Example: unit 0 fails, so ret is -1. At unit 1, li_Ret becomes -1 and ret is
                    // reset to 0. If units 1 and 2 pass, li_Ret stays -1, and the restore after
                    // the loop returns -1.
                    if (ret != 0) li_Ret = ret;
                    ret = 0;

                    // The switch uses RBinfo. Any kind other than independent, D_2, D_3 or D_4
                    // falls to default and is skipped.
                    switch (g_RbUnit[i].RBinfo)
                    {
                        case (int)RB_PIPE_INFO.B_F_INDEPENDENT: // independent unit.
                            // An independent branch that Is_Independent_Rb accepts needs no
                            // further check and is skipped entirely.
                            if (Is_Independent_Rb(i))
                            {
                                continue;
                            }

                            // Any cooling-mode member in an independent branch's group records
                            // 1089 with kind 2, and that unit's capacity check is skipped.
                            if (Is_MixedRb_CoolingOnly(i))
                            {
                                // Produce an Error(Error code : 1089, kind : 2)
                                i_ErrCode = 1089;
                                i_ErrKind = 2;

                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                ret = -1;
                                continue;
                            }

                            // Both the summed group capacity and the limit are rounded with
                            // formatstdDegitDouble under the capacity preference, so the
                            // comparison is made at the same precision. Only the first value
                            // returned by get_RbMaxCapa with kind argument 1 is used.
                            double d_moCapa_Sgl = Calc_SumIndoorModelCD_Single(i);
                            d_moCapa_Sgl = uc.formatstdDegitDouble(
                                enm_Preference.enm_Capacity, d_moCapa_Sgl);

                            double[] _rbMaxCapa_Sg = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(
                                Utils._Series, gi_OutDR_Type.ToString(), 1);
                            _rbMaxCapa_Sg[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity,
                                _rbMaxCapa_Sg[0]);

                            if (d_moCapa_Sgl > _rbMaxCapa_Sg[0])
                            {
                                i_ErrCode = 588;
                                i_ErrKind = 2;

                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                ret = -1;
                                continue;
                            }

                            break;

                        // The D_2 case splits on RB_Mconnect. A value of 0 is a stand-alone unit
                        // and i + 1 marks the unit that heads a joined pair. Any other value
                        // reaches the continue in the final else and is not checked from this
                        // index.
                        case (int)RB_PIPE_INFO.D_2 : // 2 nozzle Recovery.
                            // The group capacity is computed once and reused for the total-limit
                            // test on both the stand-alone path and the joined path.
                            double d_moCapa = Sum_RbModelCD(i);
                            d_moCapa = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, d_moCapa);

                            int _cntVcntCnect = 0;
                            int _cntRcntCnect = 0;

                            if (g_RbUnit[i].RB_Mconnect == 0) // Indivisual Recovery Unit.
                            {
                                // The two counts cover members with FutureFlag 1 and FutureFlag 0.
                                // allFuture decides which count must reach 3.
                                _cntVcntCnect = Count_SameRbConnect_RealIndoorNos(1, i);
                                _cntRcntCnect = Count_SameRbConnect_RealIndoorNos(0, i);

                                bool allFuture = Is_AllFutureUnit_RbMulch(i);

                                // Example: when allFuture is false and the group has two flag-0
                                // members and four flag-1 members, the flag-0 count is 2, which is
                                // below 3, so 1116 is recorded with kind 3.
                                if (allFuture)
                                {
                                    if (_cntVcntCnect < 3)
                                    {
                                        // Error Msg : " Indoor unit connected to Select Branch must be more than 3. "
                                        i_ErrCode = 1116;
                                        i_ErrKind = 3;

                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);
                                        ret = -1;
                                    }
                                }
                                else // 실유닛이 하나 이상 존재하므로
                                {
                                    if (_cntRcntCnect < 3)
                                    {
                                        // Error Msg : " Indoor unit connected to Select Branch must be more than 3. "
                                        i_ErrCode = 1116;
                                        i_ErrKind = 3;

                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);
                                        ret = -1;
                                    }
                                    else
                                    {
                                        if (Is_MixedRb_CoolingOnly(i))
                                        {
                                            // Produce an Error(Error code : 1089, kind : 3)
                                            i_ErrCode = 1089;
                                            i_ErrKind = 3;

                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                            ret = -1;
                                        }
                                    }
                                }

                                // A failure of this unit above skips its capacity checks.
                                if (ret != 0)
                                {
                                    continue;
                                }

                                // Kind argument 4 returns two limits. Index 0 is the group total
                                // and index 1 is the per-port limit passed to the nozzle capacity
                                // checks.
                                double[] _rbMaxCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(
                                    Utils._Series, gi_OutDR_Type.ToString(), 4);

                                _rbMaxCapa[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity,
                                    _rbMaxCapa[0]);
                                _rbMaxCapa[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity,
                                    _rbMaxCapa[1]);

                                // 1. ObjectSelect 합계를 계산하여 범위 내에 있는지 확인.
                                if (d_moCapa > _rbMaxCapa[0])
                                {
                                    i_ErrCode = 588;
                                    i_ErrKind = 3;

                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                    ret = -1;
                                    continue;
                                }

                                // 2. 포트별 총합 용량이 Multi Branch 제한용량 범위 내에 있는지 확인.
                                int _lastResult = 0;
                                // If any member has FutureFlag 1, the _Future variant is used. It
                                // builds a supply table before asking whether an allocation fits.
                                if (_cntVcntCnect > 0)
                                {
                                    _lastResult = Check_Rb4NozzleCapa_Future(i, _rbMaxCapa[1]);
                                }
                                else
                                {
                                    _lastResult = Check_Rb4NozzleCapa(i, _rbMaxCapa[1]);
                                }

                                // A result of -1 means a port is over its limit and no allocation
                                // fits, so 588 is recorded. A result of 1 means a port is over its
                                // limit but CM reports that the units can be re-allocated, so 1090
                                // is recorded with kind 5.
                                if (_lastResult < 0)
                                {
                                    i_ErrCode = 588;
                                    i_ErrKind = 3;

                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                    ret = -1;
                                    continue;
                                }
                                else if (_lastResult > 0)
                                {
                                    i_ErrCode = 1090;
                                    i_ErrKind = 5;
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                    ret = -1;
                                    continue;
                                }


                                // An all-future group ends here and skips the port-count test.
                                if (allFuture)
                                {
                                    continue;
                                }


                                // 3. 선택 유닛 갯수가 Port 갯수를 넘는지 확인.
                                int cntRealIndoorNos = Count_SameRbConnect_IndoorNos(i);
                                if (check_RealNozzleNos(i, cntRealIndoorNos) == 1)
                                {
                                    i_ErrCode = 1090;
                                    i_ErrKind = 5;
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                    ret = -1;
                                    continue;
                                }
                            }
                            else if (g_RbUnit[i].RB_Mconnect == i + 1)
                            {
                                // On the joined path, the head unit i is checked first and then
                                // its partner from serch_ChildIndexOfRbMulchJoin. Errors for the
                                // partner are recorded against otherIndex, not against i.
                                int futureCnt = Count_SameRbConnect_RealIndoorNos(1, i);
                                int cntRcnt = Count_SameRbConnect_RealIndoorNos(0, i);
                                if (cntRcnt < 3)
                                {
                                    // Error Msg : " Indoor unit connected to Select Branch must be more than 3. "
                                    i_ErrCode = 1116;
                                    i_ErrKind = 4;

                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);
                                    ret = -1;
                                    continue;
                                }
                                else
                                {
                                    // The cooling test covers both halves of the pair, so a
                                    // cooling unit on either side records 1089 with kind 4 against
                                    // the head.
                                    if (Is_MixedRbComposition_CoolingOnly(i))
                                    {
                                        // Produce an Error(Error code : 1089, kind : 4)
                                        i_ErrCode = 1089;
                                        i_ErrKind = 4;

                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                        ret = -1;
                                        continue;
                                    }
                                }

                                // The head's limits are reused for the partner. The group-total
                                // test against index 0 runs only once, with d_moCapa of the head
                                // group.
                                double[] _rbMaxCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(
                                    Utils._Series, gi_OutDR_Type.ToString(), 4);
                                _rbMaxCapa[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity,
                                    _rbMaxCapa[0]);
                                _rbMaxCapa[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity,
                                    _rbMaxCapa[1]);

                                // 1. ObjectSelect 합계를 계산하여 범위 내에 있는지 확인.
                                if (d_moCapa > _rbMaxCapa[0])
                                {
                                    i_ErrCode = 588;
                                    i_ErrKind = 4;

                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                    ret = -1;
                                    continue;
                                }

                                // 2. 포트별 총합 용량이 Multi Branch 제한용량 범위 내에 있는지 확인.
                                int _lastResult = 0;
                                if (futureCnt > 0)
                                {
                                    _lastResult = Check_Rb4NozzleCapa_Future(i, _rbMaxCapa[1]);
                                }
                                else
                                {
                                    _lastResult = Check_Rb4NozzleCapa(i, _rbMaxCapa[1]);
                                }
                                // Unlike the stand-alone path, a failure in the head's port tests
                                // sets ret but does not continue, so the partner below is still
                                // checked in the same pass.
                                if (_lastResult < 0)
                                {
                                    i_ErrCode = 588;
                                    i_ErrKind = 3;

                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                    ret = -1;
                                }
                                else if (_lastResult > 0)
                                {
                                    i_ErrCode = 1090;
                                    i_ErrKind = 5;
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                    ret = -1;
                                }
                                else
                                {
                                    // 3. 선택 유닛 갯수가 Port 갯수를 넘는지 확인.
                                    int cntRealIndoorNos = Count_SameRbConnect_IndoorNos(i);
                                    if (check_RealNozzleNos(i, cntRealIndoorNos) == 1)
                                    {
                                        i_ErrCode = 1090;
                                        i_ErrKind = 5;
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                        ret = -1;
                                    }
                                }

                                // The partner's flag counts are taken again, and it must also have
                                // at least 3 flag-0 members. A shortfall records 1116 against the
                                // partner and skips its remaining tests.
                                int otherIndex = serch_ChildIndexOfRbMulchJoin(i);

                                futureCnt = Count_SameRbConnect_RealIndoorNos(1, otherIndex);
                                cntRcnt = Count_SameRbConnect_RealIndoorNos(0, otherIndex);
                                if (cntRcnt < 3)
                                {
                                    // Error Msg : " Indoor unit connected to Select Branch must be more than 3. "
                                    i_ErrCode = 1116;
                                    i_ErrKind = 4;

                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, otherIndex);
                                    ret = -1;
                                    continue;
                                }
                                else
                                {
                                    // 1. 포트별 총합 용량이 Multi Branch 제한용량 범위 내에 있는지 확인.
                                    if (futureCnt > 0)
                                    {
                                        _lastResult = Check_Rb4NozzleCapa_Future(otherIndex, _rbMaxCapa[1]);
                                    }
                                    else
                                    {
                                        _lastResult = Check_Rb4NozzleCapa(otherIndex, _rbMaxCapa[1]);
                                    }
                                    if (_lastResult < 0)
                                    {
                                        i_ErrCode = 588;
                                        i_ErrKind = 3;

                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, otherIndex);

                                        ret = -1;
                                        continue;
                                    }
                                    else if (_lastResult > 0)
                                    {
                                        i_ErrCode = 1090;
                                        i_ErrKind = 5;
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, otherIndex);

                                        ret = -1;
                                        continue;
                                    }
                                }

                                // 2. 선택 유닛 갯수가 Port 갯수를 넘는지 확인.
                                int otherCountIndoor = Count_SameRbConnect_IndoorNos(otherIndex);
                                if (check_RealNozzleNos(otherIndex, otherCountIndoor) == 1)
                                {
                                    i_ErrCode = 1090;
                                    i_ErrKind = 5;
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, otherIndex);

                                    ret = -1;
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }
                            break;

                        // The D_3 flow runs the cooling test, then port occupancy, then last-port
                        // use, then the total limit and the per-port limit. Each stage runs only
                        // while ret is still 0.
                        case (int)RB_PIPE_INFO.D_3 : // 3 nozzle Recovery.
                            d_moCapa = Sum_RbModelCD(i);
                            d_moCapa = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, d_moCapa);

                            if (Is_MixedRb_CoolingOnly(i))
                            {
                                // Produce an Error(Error code : 1089, kind : 3)
                                i_ErrCode = 1089;
                                i_ErrKind = 3;

                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                ret = -1;
                            }

                            // ret was reset to 0 at the top of the loop, so here it reflects only
                            // this unit's cooling test.
                            if (ret == 0)
                            {
                                int realRbNos = 0;
                                double[] _equalNozzleCapa;
                                int _portNos3 = 8;
                                // Inside the D_3 case, RBinfo is never D_4, so 8 ports are used.
                                if (g_RbUnit[i].RBinfo == (int)RB_PIPE_INFO.D_4)
                                {
                                    _portNos3 = 12;
                                }

                                // _portConnectNos holds the unit count per port. realRbNos
                                // gets the number of non-future units in the group.
                                // _equalNozzleCapa holds the summed capacity per port, or 0 where
                                // a unit spans several ports.
                                int[] _portConnectNos = Get_EachNozzle_ConnectNos(_portNos3, i,
                                    out realRbNos, out _equalNozzleCapa);

                                int[] _futurePort;
                                // The -1 branch is the overlap result and records 2480. The 0
                                // branch continues to the last-port and capacity tests. ret is
                                // reused, so its value from this call decides whether those later
                                // stages run.
                                ret = Check_Occupied_Port(_portNos3, i, _portConnectNos, out _futurePort);
                                if (ret == -1)
                                {
                                    // Produce an Error. nozzle port duplicated.
                                    i_ErrCode = 2480;
                                    i_ErrKind = 3;

                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                    ret = -1;

                                }
                                else if (ret == 0)
                                {
                                    // _futurePort holds -1 for a port no member's range covers;
                                    // otherwise it holds the FutureFlag that marked it. Example
                                    // with 8 ports and members only on ports 1 to 7: index 7 stays
                                    // -1, so 1090 is recorded with kind 3. With at least one
                                    // non-future member, a last-port flag of 1 also fails.
                                    if (realRbNos == 0)
                                    {
                                        if (_futurePort[_portNos3 - 1] == -1)
                                        {
                                            i_ErrCode = 1090;
                                            i_ErrKind = 3;
                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                            ret = -1;
                                        }
                                    }
                                    else
                                    {
                                        if (_futurePort[_portNos3 - 1] == -1 ||
                                            _futurePort[_portNos3 - 1] == 1)
                                        {
                                            i_ErrCode = 1090;
                                            i_ErrKind = 3;
                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                            ret = -1;
                                        }
                                    }

                                    if (ret == 0)
                                    {
                                        // The limits come from DA.Get_RBMulti_Limit keyed by the
                                        // port count. Index 0 is the group total and index 1 is
                                        // the per-port limit.
                                        double[] _rbMaxCapa = DA.Get_RBMulti_Limit(Utils._Series,
                                            Utils._dtRowOutdoor["OutDR_Type"].ToString(), _portNos3);


                                        // 1. 합계를 구하여 범위에 있는지 확인.
                                        if (d_moCapa > _rbMaxCapa[0])
                                        {
                                            i_ErrCode = 588;
                                            i_ErrKind = 3;

                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                            ret = -1;
                                        }
                                        else
                                        {
                                            // 2. 각각 Nozzle에서 Capa를 구해서 Bypass Limit에 들어가는지 확인.
                                            for (int _jj = 0; _jj < _portNos3; _jj++)
                                            {
                                                if(_equalNozzleCapa[_jj] > 0)
                                                {
                                                    if (_equalNozzleCapa[_jj] > _rbMaxCapa[1])
                                                    {
                                                        i_ErrCode = 588;
                                                        i_ErrKind = 3;

                                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                                        ret = -1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        // The D_4 case follows the same stages as D_3. Here the RBinfo test sets
                        // 12 ports, so the occupancy, last-port and limit lookups all use 12.
                        case (int)RB_PIPE_INFO.D_4: // 4 nozzle Recovery.
                            d_moCapa = Sum_RbModelCD(i);
                            d_moCapa = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, d_moCapa);

                            if (Is_MixedRb_CoolingOnly(i))
                            {
                                // Produce an Error(Error code : 1089, kind : 3)
                                i_ErrCode = 1089;
                                i_ErrKind = 3;

                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                ret = -1;
                            }

                            if (ret == 0)
                            {
                                int realRbNos = 0;
                                double[] _equalNozzleCapa;
                                int _portNos3 = 8;
                                if (g_RbUnit[i].RBinfo == (int)RB_PIPE_INFO.D_4)
                                {
                                    _portNos3 = 12;
                                }

                                int[] _portConnectNos = Get_EachNozzle_ConnectNos(_portNos3, i,
                                    out realRbNos, out _equalNozzleCapa);

                                int[] _futurePort;
                                ret = Check_Occupied_Port(_portNos3, i, _portConnectNos, out _futurePort);
                                if (ret == -1)
                                {
                                    // Produce an Error. nozzle port duplicated.
                                    i_ErrCode = 2480;
                                    i_ErrKind = 3;

                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                    ret = -1;

                                }
                                else if (ret == 0)
                                {
                                    if (realRbNos == 0)
                                    {
                                        if (_futurePort[_portNos3 - 1] == -1)
                                        {
                                            i_ErrCode = 1090;
                                            i_ErrKind = 3;
                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                            ret = -1;
                                        }
                                    }
                                    else
                                    {
                                        if (_futurePort[_portNos3 - 1] == -1 ||
                                            _futurePort[_portNos3 - 1] == 1)
                                        {
                                            i_ErrCode = 1090;
                                            i_ErrKind = 3;
                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                            ret = -1;
                                        }
                                    }

                                    if (ret == 0)
                                    {
                                        double[] _rbMaxCapa = DA.Get_RBMulti_Limit(Utils._Series,
                                            Utils._dtRowOutdoor["OutDR_Type"].ToString(), _portNos3);


                                        // 1. 합계를 구하여 범위에 있는지 확인.
                                        if (d_moCapa > _rbMaxCapa[0])
                                        {
                                            i_ErrCode = 588;
                                            i_ErrKind = 3;

                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                            ret = -1;
                                        }
                                        else
                                        {
                                            // 2. 각각 Nozzle에서 Capa를 구해서 Bypass Limit에 들어가는지 확인.
                                            for (int _jj = 0; _jj < _portNos3; _jj++)
                                            {
                                                if(_equalNozzleCapa[_jj] > 0)
                                                {
                                                    if (_equalNozzleCapa[_jj] > _rbMaxCapa[1])
                                                    {
                                                        i_ErrCode = 588;
                                                        i_ErrKind = 3;

                                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, i);

                                                        ret = -1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            continue;
                    }
                }
                if (ret != 0) li_Ret = ret;
                ret = li_Ret;
            }

            // HowMany_VacantPort_New counts vacant ports across all RB units when given -1. The
            // limit is stored in Utils._RbvcntPortLimit, which other code can read after this
            // call.
            int _chkNos = HowMany_VacantPort_New(-1, out _portNos); // 빈포트 계산하여 결과를 리턴.
            Utils._RbvcntPortLimit = DA.get_Rb_VcntPort_Nos_MaxLimit(Utils._dtRowOutdoor["OutDR_Type"].ToString());
            if (_chkNos > Utils._RbvcntPortLimit)
            {
                // When the limit is exceeded, every D_2, D_3 or D_4 unit gets a 594 row with kind
                // 6. Example: three such units give three rows.
                for (int ii = 0; ii < g_RbUnit.Length; ii++)
                {
                    if (g_RbUnit[ii].RBinfo >= (int)RB_PIPE_INFO.D_2 && g_RbUnit[ii].RBinfo <= (int)RB_PIPE_INFO.D_4)
                    {
                        i_ErrCode = 594;
                        i_ErrKind = 6;

                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(i_ErrCode, i_ErrKind, ii);
                        ret = 1;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds a per-port FutureFlag map and detects overlapping ports for the group that starts
        /// at pi_fstIdx. It returns O_A_DUPLIATED when a unit spanning several ports covers a port
        /// that holds another unit; otherwise it returns O_A_AVAILABLE. pi_OccupNos must be the
        /// per-port unit counts from Get_EachNozzle_ConnectNos for the same port count.
        /// </summary>
        private int Check_Occupied_Port(int pi_PortNos, int pi_fstIdx, int[] pi_OccupNos, out int[] pi_FuturePort)
        {
            int ret = (int)OCCU_PORT_RET.O_A_AVAILABLE;
            pi_FuturePort = new int[pi_PortNos];

            for (int ii = 0; ii < pi_PortNos; ii++)
            {
                // Every slot starts at -1, which callers read as a port no member covers.
                pi_FuturePort[ii] = -1;
            }

            int calcDan = g_RbUnit[pi_fstIdx].CurrentDan;
            int calcGroup = pi_fstIdx + 1;

            // The walk stops at the first index that is not a member at CurrentDan or whose RBinfo
            // is neither NORMAL nor D_2 to D_4. Members after a gap are not seen, so the group is
            // taken to occupy consecutive indices starting at pi_fstIdx.
            for (int ii = pi_fstIdx; ii < g_IndrUnit.Length; ii++)
            {
                if (g_IndrUnit[ii].DanGrNo.Count <= calcDan ||
                    (g_RbUnit[ii].RBinfo != (int)RB_PIPE_INFO.NORMAL &&
                    (g_RbUnit[ii].RBinfo < (int)RB_PIPE_INFO.D_2 || g_RbUnit[ii].RBinfo > (int)RB_PIPE_INFO.D_4)) ||
                    g_IndrUnit[ii].DanGrNo[calcDan] != calcGroup)
                {
                    break;
                }

                // A NozzleNo outside 1 to pi_PortNos, such as 0 for an unassigned unit, marks no
                // port and is never tested for overlap.
                if (g_RbUnit[ii].NozzleNo > 0 && g_RbUnit[ii].NozzleNo <= pi_PortNos)
                {
                    int _nzlIdx = g_RbUnit[ii].NozzleNo - 1;
                    // Get_Occupacy_Ports returns an inclusive start and end port index for this
                    // model placed at _nzlIdx. Equal ends mean the unit uses one port.
                    int[] _exstPort = CM.Get_Occupacy_Ports(pi_PortNos, _nzlIdx, g_IndrUnit[ii].INDR_ModelCD,
                        Utils._dtRowOutdoor["OutDR_Type"].ToString());

                    for (int _jj = _exstPort[0]; _jj <= _exstPort[1]; _jj++)
                    {

                        // A slot is overwritten only while it holds -1 or 1. Example: if one unit
                        // marks a port 0 and a later unit marks it 1, the slot stays 0; in the
                        // reverse order, the 1 is replaced by 0.
                        if (pi_FuturePort[_jj] == -1 || pi_FuturePort[_jj] == 1)
                        {
                            pi_FuturePort[_jj] = g_IndrUnit[ii].FutureFlag;
                        }

                        // Overlap is tested only for units spanning several ports. Example: a unit
                        // on nozzle 3 spanning indices 2 to 3 may share index 2 only with itself,
                        // so a count of 1 is allowed there. Any unit counted at index 3 exceeds 0
                        // and sets the duplicated result.
                        if (_exstPort[0] != _exstPort[1])
                        {
                            int allowedNos = 0;
                            if (_nzlIdx == _jj)
                            {
                                allowedNos = 1;
                            }

                            if (pi_OccupNos[_jj] > allowedNos)
                            {
                                ret = (int)OCCU_PORT_RET.O_A_DUPLIATED;
                                // The break leaves only the range loop. The outer walk still
                                // continues, and the duplicated result is kept because ret is
                                // never reset.
                                break;
                            }
                        }
                    }
                }
            }

            return ret;
        }


        /// <summary>
        /// Counts the units on each nozzle and sums model capacity per nozzle for one group. It
        /// starts at group number minus one, which is the first index given the group-number
        /// convention, and stops with the same rule as Check_Occupied_Port. pi_realRbNos counts
        /// every member whose FutureFlag is not FUTURE, including members without a valid NozzleNo.
        /// </summary>
        private int[] Get_EachNozzle_ConnectNos(int pi_PortNos, int pi_idx, out int pi_realRbNos, out double[] pd_Capa)
        {
            pi_realRbNos = 0;
            int[] connectNos = new int[pi_PortNos];
            pd_Capa = new double[pi_PortNos];
            for (int ii = 0; ii < pi_PortNos; ii++)
            {
                pd_Capa[ii] = 0.0;
            }

            int calcDan = g_RbUnit[pi_idx].CurrentDan;
            // DanGrNo of pi_idx is read at CurrentDan before any length check, so that list must
            // be long enough for the starting unit.
            int calcGroup = g_IndrUnit[pi_idx].DanGrNo[calcDan];

            for (int ii = calcGroup - 1; ii < g_IndrUnit.Length; ii++)
            {
                if (g_IndrUnit[ii].DanGrNo.Count <= calcDan ||
                    (g_RbUnit[ii].RBinfo != (int)RB_PIPE_INFO.NORMAL &&
                    (g_RbUnit[ii].RBinfo < (int)RB_PIPE_INFO.D_2 || g_RbUnit[ii].RBinfo > (int)RB_PIPE_INFO.D_4)) ||
                    g_IndrUnit[ii].DanGrNo[calcDan] != calcGroup)
                {
                    break;
                }

                if (g_RbUnit[ii].NozzleNo > 0 && g_RbUnit[ii].NozzleNo <= pi_PortNos)
                {
                    int _nzlIdx = g_RbUnit[ii].NozzleNo - 1;
                    connectNos[_nzlIdx] = connectNos[_nzlIdx] + 1;
                    pd_Capa[_nzlIdx] = pd_Capa[_nzlIdx] + g_IndrUnit[ii].INDR_ModelCD;
                    int[] _exstPort = CM.Get_Occupacy_Ports(pi_PortNos, _nzlIdx, g_IndrUnit[ii].INDR_ModelCD,
                        Utils._dtRowOutdoor["OutDR_Type"].ToString());
                    // Zeroing clears the whole nozzle total, including units added earlier to that
                    // nozzle. The D_3 and D_4 per-port tests then skip it. Example: 2.8 already on
                    // nozzle 1, then a spanning unit adds 5.6 and the total becomes 0.
                    if (_exstPort[0] != _exstPort[1])
                    {
                        pd_Capa[_nzlIdx] = 0.0;
                    }
                }

                if (g_IndrUnit[ii].FutureFlag != (int)IND_FUTURE.FUTURE)
                {
                    pi_realRbNos = pi_realRbNos + 1;
                }

            }
            return connectNos;
        }

        /// <summary>
        /// Returns 0 when every per-nozzle capacity from get_RbMulti_eachNozzleCapa is within
        /// pd_NzlMaxCapa. Returns -1 when one is over and CM.Can_Allocate_Indoors2MultiRb rejects
        /// the used capacities and model table. Returns 1 when one is over but that allocation
        /// succeeds. Example with a limit of 7.1: nozzles of 5.6 and 8.0 fail the scan, so the
        /// allocation decides between -1 and 1.
        /// </summary>
        private int Check_Rb4NozzleCapa(int pi_idx, double pd_NzlMaxCapa)
        {
            int ret = 0;

            List<double> _usedCapa;
            DataTable _dtIndoorModelCD;

            double[] _eachNozzleCapa = get_RbMulti_eachNozzleCapa(pi_idx, out _usedCapa, out _dtIndoorModelCD);
            foreach (double _cd in _eachNozzleCapa)
            {
                if (_cd > pd_NzlMaxCapa)
                {
                    ret = -1;
                    break;
                }
            }

            if (ret < 0)
            {
                if (CM.Can_Allocate_Indoors2MultiRb(Utils._Series, gi_OutDR_Type.ToString(), _usedCapa, _dtIndoorModelCD))
                {
                    ret = 1;
                }
            }

            return ret;
        }

        /// <summary>
        /// Follows the same scan and result values as Check_Rb4NozzleCapa. On overflow, the
        /// allocation test uses a supply table from Make_SupplyRealIndoor and
        /// CM.Can_Allocate_FutureUnit2MultiRb.
        /// </summary>
        private int Check_Rb4NozzleCapa_Future(int pi_idx, double pd_NzlMaxCapa)
        {
            int ret = 0;

            List<double> _usedCapa;
            DataTable _dtIndoorModelCD;

            double[] _eachNozzleCapa = get_RbMulti_eachNozzleCapa(pi_idx, out _usedCapa, out _dtIndoorModelCD);
            foreach (double _cd in _eachNozzleCapa)
            {
                if (_cd > pd_NzlMaxCapa)
                {
                    ret = -1;
                    break;
                }
            }

            if (ret < 0)
            {
                // The future allocation is tried with a fixed port count of 3.
                int _portCnt = 3; // default Port Count.
                // The model table is passed by ref, so Make_SupplyRealIndoor can replace it. The
                // allocation test then receives that possibly new table.
                DataTable _dtFutureCapa = Make_SupplyRealIndoor(ref _dtIndoorModelCD, _portCnt);

                if (CM.Can_Allocate_FutureUnit2MultiRb(Utils._Series, gi_OutDR_Type.ToString(),
                    _dtFutureCapa, _dtIndoorModelCD, _portCnt))
                {
                    ret = 1;
                }
            }

            return ret;
        }

        /// <summary>
        /// Sums INDR_ModelCD over every unit from pi_fstIdx to the end that has a header at
        /// pi_HeaderDan and a group number at that level equal to pi_fstIdx + 1. Unlike the port
        /// helpers, it scans to the end, so members after a gap are still counted.
        /// </summary>
        private double Calc_SumModelCD_Header(int pi_fstIdx, int pi_HeaderDan)
        {
            double ret = 0;
            int fstDan;

            for (int i = pi_fstIdx; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].HdrInfo != (int)HEADER_INFO.NORMAL &&
                    g_IndrUnit[i].HeaderDan == pi_HeaderDan)
                {
                    fstDan = g_IndrUnit[i].DanGrNo[g_IndrUnit[i].HeaderDan];
                    if (fstDan == pi_fstIdx + 1)
                    {
                        ret = ret + g_IndrUnit[i].INDR_ModelCD;
                    }
                }
            }
            return ret;
        }


        /// <summary>
        /// The result starts as the first unit's mode, with heat-cool folded into heating. It
        /// becomes -1 at the first member whose folded mode differs and stays -1, because no folded
        /// mode equals -1 later. Example: modes cooling, then heat-cool, give -1. Modes heating,
        /// then heat-cool, keep heating. The out values hold cooling and non-cooling counts, the
        /// last member's folded mode and FutureFlag, and the REAL count.
        /// </summary>
        private int CoolingHeatingIndoor_Headr(int pi_fstIdx, int pi_HeaderDan, out int pi_NotCoolNos,
            out int pi_CoolNos, out int pi_LstCHFlg, out int pi_RealIndrNos, out int pi_LstFuture)
        {
            pi_NotCoolNos = 0; pi_CoolNos = 0; pi_RealIndrNos = 0; pi_LstFuture = 0;

            int ret = g_IndrUnit[pi_fstIdx].CoolingHeating;
            if (ret == (int)COOL_HEAT_MODE.Mode_CH)
            {
                ret = (int)COOL_HEAT_MODE.Mode_H;
            }

            pi_LstCHFlg = ret;

            int fstDan;
            for (int i = pi_fstIdx; i < g_IndrUnit.Length; i++)
            {
                // Not Indepentdent Group;
                if (g_IndrUnit[i].HdrInfo != (int)HEADER_INFO.NORMAL && g_IndrUnit[i].HeaderDan == pi_HeaderDan)
                {
                    fstDan = g_IndrUnit[i].DanGrNo[g_IndrUnit[i].HeaderDan];

                    if (fstDan == pi_fstIdx + 1)
                    {
                        pi_LstCHFlg = g_IndrUnit[i].CoolingHeating;
                        if (pi_LstCHFlg == (int) COOL_HEAT_MODE.Mode_CH)
                        {
                            pi_LstCHFlg = (int) COOL_HEAT_MODE.Mode_H;
                        }

                        if (pi_LstCHFlg == (int) COOL_HEAT_MODE.Mode_C)
                        {
                            pi_CoolNos = pi_CoolNos + 1;
                        }
                        else
                        {
                            pi_NotCoolNos = pi_NotCoolNos + 1;
                        }

                        if (ret != pi_LstCHFlg)
                        {
                            ret = -1; // 냉난혼합이기때문에 Return을 -1로
                        }

                        pi_LstFuture = g_IndrUnit[i].FutureFlag;
                        if (g_IndrUnit[i].FutureFlag == (int) IND_FUTURE.REAL)
                        {
                            pi_RealIndrNos = pi_RealIndrNos + 1;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns true at the first member, in index order, whose model DA.Get_DXKitKind reports
        /// as KIT_BIG; otherwise returns false. It uses the same member test as the other header
        /// helpers.
        /// </summary>
        private bool Has_BigDX_Header(int pi_fstIdx, int pi_HeaderDan)
        {
            bool ret = false;

            for (int i = pi_fstIdx; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].HdrInfo != (int)HEADER_INFO.NORMAL && g_IndrUnit[i].HeaderDan == pi_HeaderDan)
                {
                    int fstDan = g_IndrUnit[i].DanGrNo[g_IndrUnit[i].HeaderDan];
                    if (fstDan == pi_fstIdx + 1)
                    {
                        if (DA.Get_DXKitKind(g_IndrUnit[i].INDR_Model) == (int)DXKIT_KIND.KIT_BIG)
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns true when any unit from pi_sttIdx on is in cooling mode and has a group number,
        /// read at that unit's own CurrentDan, equal to the starting unit's group. Always returns
        /// false when gi_HrFlag is not 1. The scan runs to the end of the array, so members after a
        /// gap are included.
        /// </summary>
        private bool Is_MixedRb_CoolingOnly(int pi_sttIdx)
        {
            bool ret = false;
            if (gi_HrFlag == 1)
            {
                int _group = g_IndrUnit[pi_sttIdx].DanGrNo[g_RbUnit[pi_sttIdx].CurrentDan];
                for (int i = pi_sttIdx; i < g_IndrUnit.Length; i++)
                {
                    if (_group == g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan])
                    {
                        if (g_IndrUnit[i].CoolingHeating == (int) COOL_HEAT_MODE.Mode_C)
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Checks the pair's head and, only if it has no cooling member, the partner from
        /// serch_ChildIndexOfRbMulchJoin. A true result does not say which half matched.
        /// </summary>
        private bool Is_MixedRbComposition_CoolingOnly(int pi_sttIdx)
        {
            bool ret = false;
            if (gi_HrFlag == 1)
            {
                ret = Is_MixedRb_CoolingOnly(pi_sttIdx);
                if (!ret)
                {
                    int _otherIdx = serch_ChildIndexOfRbMulchJoin(pi_sttIdx);
                    ret = Is_MixedRb_CoolingOnly(_otherIdx);
                }
            }

            return ret;
        }

        /// <summary>
        /// Sums INDR_ModelCD over the same membership as Is_MixedRb_CoolingOnly. Returns 0.0
        /// outside heat-recovery mode, which would pass any positive limit.
        /// </summary>
        private double Calc_SumIndoorModelCD_Single(int pi_sttIdx)
        {
            double nRet = 0.0;

            if (gi_HrFlag == 1)
            {
                int _group = g_IndrUnit[pi_sttIdx].DanGrNo[g_RbUnit[pi_sttIdx].CurrentDan];
                for (int i = pi_sttIdx; i < g_IndrUnit.Length; i++)
                {
                    if (_group == g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan])
                    {
                        nRet = nRet + g_IndrUnit[i].INDR_ModelCD;
                    }
                }
            }

            return nRet;
        }

        /// <summary>
        /// Counts the group members from pi_sttIdx to the end, using each unit's own CurrentDan for
        /// the group lookup. Returns 0 when gi_HrFlag is not 1.
        /// </summary>
        public int Count_SameRbConnect_IndoorNos(int pi_sttIdx)
        {
            int nRet = 0;

            if (gi_HrFlag == 1)
            {

                int _group = g_IndrUnit[pi_sttIdx].DanGrNo[g_RbUnit[pi_sttIdx].CurrentDan];
                for (int i = pi_sttIdx; i < g_IndrUnit.Length; i++)
                {
                    if (_group == g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan])
                    {
                        nRet = nRet + 1;
                    }
                }
            }

            return nRet;
        }

        /// <summary>
        /// Counts only the members whose FutureFlag equals pi_Kind. Callers pass 1 and 0 and
        /// compare the kind-0 count with 3.
        /// </summary>
        public int Count_SameRbConnect_RealIndoorNos(int pi_Kind, int pi_sttIdx)
        {
            int nRet = 0;

            if (gi_HrFlag == 1)
            {

                int _group = g_IndrUnit[pi_sttIdx].DanGrNo[g_RbUnit[pi_sttIdx].CurrentDan];
                for (int i = pi_sttIdx; i < g_IndrUnit.Length; i++)
                {
                    if (_group == g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan])
                    {
                        if (g_IndrUnit[i].FutureFlag == pi_Kind)
                        {
                            nRet = nRet + 1;
                        }
                    }
                }
            }

            return nRet;
        }

        /// <summary>
        /// Does nothing unless the starting unit has a header. It then sets IsClicked on every unit
        /// with the same HeaderDan whose group number at that level is pi_fstIdx + 1, and calls
        /// Engine_Release once after all the flags are set.
        /// </summary>
        public void ForcedReset_Header(int pi_fstIdx)
        {
            if (g_IndrUnit[pi_fstIdx].HdrInfo != (int)HEADER_INFO.NORMAL)
            {
                int _defDan = g_IndrUnit[pi_fstIdx].HeaderDan;

                for (int i = pi_fstIdx; i < g_IndrUnit.Length; i++)
                {
                    if (g_IndrUnit[i].HdrInfo != (int)HEADER_INFO.NORMAL && g_IndrUnit[i].HeaderDan == _defDan)
                    {
                        int _group = g_IndrUnit[i].DanGrNo[g_IndrUnit[i].HeaderDan];
                        if (_group == pi_fstIdx + 1)
                        {
                            g_IndrUnit[i].IsClicked = true;
                        }
                    }

                }

                Engine_Release();
            }
        }

        /// <summary>
        /// Only an independent RB unit or a D_2 to D_4 unit is flagged, followed by
        /// Engine_Release_Rb. Other kinds are left untouched.
        /// </summary>
        public void ForcedReset_Rb(int pi_fstIdx)
        {
            if (g_RbUnit[pi_fstIdx].RBinfo == (int)RB_PIPE_INFO.B_F_INDEPENDENT ||
                (g_RbUnit[pi_fstIdx].RBinfo >= (int)RB_PIPE_INFO.D_2 &&
                g_RbUnit[pi_fstIdx].RBinfo <= (int)RB_PIPE_INFO.D_4))
            {
                g_RbUnit[pi_fstIdx].IsClicked = true;
                Engine_Release_Rb();
            }
        }

        /// <summary>
        /// Applies to D_2 units only. When the unit heads a joined pair, both the head and its
        /// partner are flagged before Engine_JoinRbMulti.
        /// </summary>
        public void ForcedReset_RbConnect(int pi_fstIdx)
        {
            if (g_RbUnit[pi_fstIdx].RBinfo == (int)RB_PIPE_INFO.D_2)
            {
                if (g_RbUnit[pi_fstIdx].RB_Mconnect == pi_fstIdx + 1)
                {
                    int _otherIdx = serch_ChildIndexOfRbMulchJoin(pi_fstIdx);
                    g_RbUnit[pi_fstIdx].IsClicked = true;
                    g_RbUnit[_otherIdx].IsClicked = true;
                    Engine_JoinRbMulti();
                }

                if (g_RbUnit[pi_fstIdx].RB_Mconnect > 0)
                {
                    g_RbUnit[pi_fstIdx].IsClicked = true;
                    g_RbUnit[pi_fstIdx].IsClicked = true;
                    Engine_JoinRbMulti();
                }
            }
        }

        /// <summary>
        /// BranchKit 개념으로 작동하는 Independent에 대해 Interface에서 처리가 힘들기 때문에, 이곳에서 수행.
        /// </summary>
        public void Adjustment_Rb()
        {
            // In heat-recovery mode, each unit switches between B_F_INDEPENDENT and B_F_COOLING to
            // follow its own mode. Example: an independent branch accepted by Is_Independent_Rb
            // whose unit is in cooling becomes B_F_COOLING. A B_F_COOLING unit moved to heating
            // returns to B_F_INDEPENDENT.
            if (gi_HrFlag == 1)
            {
                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    if (g_RbUnit[i].RBinfo == (int)RB_PIPE_INFO.B_F_INDEPENDENT)
                    {
                        if (Is_Independent_Rb(i))
                        {
                            if (g_IndrUnit[i].CoolingHeating == (int)COOL_HEAT_MODE.Mode_C)
                            {
                                g_RbUnit[i].RBinfo = (int)RB_PIPE_INFO.B_F_COOLING;
                            }
                        }
                    }
                    else if (g_RbUnit[i].RBinfo == (int)RB_PIPE_INFO.B_F_COOLING)
                    {
                        if (g_IndrUnit[i].CoolingHeating != (int)COOL_HEAT_MODE.Mode_C)
                        {
                            g_RbUnit[i].RBinfo = (int)RB_PIPE_INFO.B_F_INDEPENDENT;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when cooling capacity is more than half of total capacity. The share is
        /// computed first without future units and then, only if that passes, including them.
        /// Example: 30 cooling out of 50 without future units is 60%, so the result is false.
        /// </summary>
        public bool Check_CoolingOnly()
        {
            bool ret = true;

            double _sumTotal = Sum_TotalModelCD_ExcFuture();

            double _rate = Sum_CoolingModelCD_ExcFuture() / _sumTotal * 100.0;
            if (_rate > 50.0)
            {
                ret = false;
            }
            else
            {
                _sumTotal = Sum_TotalModelCD();
                _rate = Sum_CoolingModelCD() / _sumTotal * 100.0;
                if (_rate > 50.0)
                {
                    ret = false;
                }
            }


            return ret;
        }

        /// <summary>
        /// Moves every cooling unit to heating, except types AC_EM and AC_SMDC, and flags its RB
        /// entry. Engine_CoolingOnly runs once, and only if at least one unit changed.
        /// </summary>
        public void Reset_AllCoolingRb()
        {
            bool _needCalc = false;
            int _realMCCD;

            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                // INDR_Type is converted with Cnvrt_int before it is compared with the two
                // excluded kinds.
                _realMCCD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type);
                if (g_IndrUnit[i].CoolingHeating == (int) COOL_HEAT_MODE.Mode_C && 
                    _realMCCD != (int)INDOOR_VRF_KIND.AC_EM && _realMCCD != (int) INDOOR_VRF_KIND.AC_SMDC)
                {
                    g_IndrUnit[i].CoolingHeating = (int) COOL_HEAT_MODE.Mode_H;
                    g_RbUnit[i].IsClicked = true;
                    _needCalc = true;
                }
            }
            if (_needCalc)
            {
                Engine_CoolingOnly();
            }
        }

        /// <summary>
        /// The lookup is by the composite key of index and level, so a pair already present is not
        /// added again. DataRowCollection.Find needs the table to have a primary key on these
        /// columns.
        /// </summary>
        private void Add_PPAblTable(int pi_Cnect_Index, int pi_Dan)
        {
            if (gdt_PPAblTbl.Rows.Find(new object[] { pi_Cnect_Index, pi_Dan }) == null)
            {
                DataRow _newRow = gdt_PPAblTbl.NewRow();
                _newRow["Cnect_Index"] = pi_Cnect_Index;
                _newRow["Dan"] = pi_Dan;

                gdt_PPAblTbl.Rows.Add(_newRow);
            }
        }

        /// <summary>
        /// Returns true only when Add_PPAblTable has stored this index and level pair.
        /// </summary>
        public bool Is_AvailablePipe(int pi_Cnect_Index, int pi_Dan)
        {
            bool ret = false;
            if (gdt_PPAblTbl.Rows.Find(new object[] { pi_Cnect_Index, pi_Dan }) != null)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Returns false when pi_dan is beyond PipeDiameter. The HR or V2 helper is chosen by
        /// gi_HrFlag. The non-short-circuit | runs both the MANAGED and REAL lookups, and either
        /// match gives true. Without a match, the future-unit preference decides.
        /// </summary>
        private bool doDrawSP(int pi_idx, int pi_dan)
        {
            bool ret = true;

            // ID : 20630, 각 실내측 배관별로, 배관 분기 영역 중, 히더W과 히더N 실내유닛이 모두 존재하지 않는 경우, 'Reduced Pipes' On/Off 상태에 따라 출력 여부 결정
            if (g_IndrUnit[pi_idx].PipeDiameter.Count > pi_dan)
            {
                if (gi_HrFlag == 1)
                {
                    if (HasRealIndoorUnit_HR(pi_idx, pi_dan, (int)IND_FUTURE.MANAGED) | HasRealIndoorUnit_HR(pi_idx, pi_dan, (int)IND_FUTURE.REAL))
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = CM.Preference_Future(gb_ReportVRF);
                    }
                }
                else
                {
                    if (HasRealIndoorUnit_V2(pi_idx, pi_dan, (int)IND_FUTURE.MANAGED) | HasRealIndoorUnit_V2(pi_idx, pi_dan, (int)IND_FUTURE.REAL))
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = CM.Preference_Future(gb_ReportVRF);
                    }
                }
            }
            else
            {
                ret = false;
            }
            

            return ret;
        }

        /// <summary>
        /// Only independent RB units can return false. A null SP_Model gives false, an empty
        /// SP_Model follows the future-unit preference, and any other value or RB kind gives true.
        /// </summary>
        private bool doDrawRb(int pi_idx)
        {
            bool ret = true;

            if (g_RbUnit[pi_idx].RBinfo == (int)RB_PIPE_INFO.B_F_INDEPENDENT)
            {
                if (g_RbUnit[pi_idx].PipeDiameter.SP_Model != null)
                {
                    if (g_RbUnit[pi_idx].PipeDiameter.SP_Model == "")
                    {
                        ret = CM.Preference_Future(gb_ReportVRF);
                    }
                }
                else
                {
                    ret = false;
                }
            }

            return ret;
        }


        /// <summary>
        /// Returns the language text with id 1122 when the view contains a future unit and the
        /// future preference is off. Otherwise it returns an empty string.
        /// </summary>
        public string Future_Unit_Message(DataView pdtVew_Indoors)
        {
            string strRet = "";

            if (CM.IsInclude_FutureUnit(pdtVew_Indoors))
            {
                if (!CM.Preference_Future(gb_ReportVRF))
                {
                    strRet = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1122);
                }
            }

            return strRet;
        }

        /// <summary>
        /// pi_Dan of -1 selects the current-pipe rule; any other level selects the area rule. When
        /// the chosen rule does not apply, the result is true and pd_Val is not checked.
        /// </summary>
        public bool Check_LowLimit_PipingLength(int pi_idx, int pi_Dan, double pd_Val)
        {
            bool ret = true;

            if (pi_Dan == -1)
            {
                if (Judge_LowLimt_CurrentPipe(pi_idx))
                {
                    ret = Check_LowLimit_PipingLength_Value(pd_Val);
                }
            }
            else
            {
                if (Judge_LowLimit_PipingArea(pi_idx, pi_Dan))
                {
                    ret = Check_LowLimit_PipingLength_Value(pd_Val);
                }
            }
            return ret;
        }

        /// <summary>
        /// The minimum is 0.5, or 2.0 when the preference column at _strPref[5] in the first row of
        /// _dtStdUnit converts to 1. Example: 1.0 passes with the 0.5 minimum and fails with 2.0. A
        /// value equal to the minimum passes.
        /// </summary>
        public bool Check_LowLimit_PipingLength_Value(double pd_Val)
        {
            bool ret = true;

            double _liq_limit = 0.5;

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString()) == 1)
            {
                _liq_limit = 2.0;
            }

            if (pd_Val < _liq_limit)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Applies only when the SPInfo entry at the unit's CurrentDan is D_2_BRANCH and the model
        /// is a Big DX kit.
        /// </summary>
        private bool Judge_LowLimt_CurrentPipe(int pi_idx)
        {
            bool ret = false;

            if (g_IndrUnit[pi_idx].SPInfo[g_IndrUnit[pi_idx].CurrentDan] == (int)SP_INFO.D_2_BRANCH &&
                DA.Get_DXKitKind(g_IndrUnit[pi_idx].INDR_Model) == (int)DXKIT_KIND.KIT_BIG)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Returns false when pi_Dan is beyond SPInfo. With a positive SPInfo, it applies to the
        /// first unit's first level, to NORMAL, or to D_2_BRANCH with a Big DX kit above level 0.
        /// Otherwise it applies to a D_2 RB or a header at this level whose group starts at pi_idx.
        /// </summary>
        private bool Judge_LowLimit_PipingArea(int pi_idx, int pi_Dan)
        {
            bool ret = false;

            if (g_IndrUnit[pi_idx].SPInfo.Count > pi_Dan)
            {
                int i_SPINFO = g_IndrUnit[pi_idx].SPInfo[pi_Dan];

                if (i_SPINFO > 0)
                {
                    if (pi_idx == 0 && pi_Dan == 0)
                    {
                        ret = true;
                    }
                    else if (i_SPINFO == (int)SP_INFO.NORMAL) // EndKit.
                    {
                        ret = true;
                    }
                    else if (i_SPINFO == (int)SP_INFO.D_2_BRANCH &&
                        DA.Get_DXKitKind(g_IndrUnit[pi_idx].INDR_Model) == (int)DXKIT_KIND.KIT_BIG && pi_Dan > 0)
                    {
                        ret = true;
                    }
                }
                else
                {
                    if (gi_HrFlag == 1)
                    {
                        // The RB test needs heat-recovery mode, an RB level equal to pi_Dan,
                        // RBinfo D_2, and a group number equal to pi_idx + 1, so only the group's
                        // first unit qualifies.
                        if (g_RbUnit[pi_idx].CurrentDan == pi_Dan && g_RbUnit[pi_idx].RBinfo == (int)RB_PIPE_INFO.D_2 &&
                            g_IndrUnit[pi_idx].DanGrNo[pi_Dan] == pi_idx + 1)
                        {
                            if (g_RbUnit[pi_idx].RB_Mconnect == 0) // No - Joint. => Independent.
                            {
                                ret = true;
                            }
                            else // Joint.
                            {
                                if (g_RbUnit[pi_idx].RB_Mconnect == pi_idx + 1) // Master.
                                {
                                    ret = true;
                                }
                                else
                                {
                                    ret = true;
                                }
                            }
                        }
                    }
                    // The header test runs even when the RB test already matched, and its
                    // condition is the same kind of first-member check at HeaderDan.
                    if (g_IndrUnit[pi_idx].HdrInfo != (int)HEADER_INFO.NORMAL &&
                        g_IndrUnit[pi_idx].HeaderDan == pi_Dan && g_IndrUnit[pi_idx].DanGrNo[pi_Dan] == pi_idx + 1)
                    {
                        ret = true;
                    }
                }
            }


            return ret;
        }

        private bool Judge_LowLimit_OutdoorArea()
        {
            return false;
        }
        #endregion

        #endregion
    }
}

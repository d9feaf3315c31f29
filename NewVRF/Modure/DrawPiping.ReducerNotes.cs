/*
 * Draws the reducer notes that go beside the piping diagram, both on the screen Graphics and as
 * DXF multiline text, and keeps the reducer and reducer kit counts those notes are built from. The
 * Set_ReducerData overloads and IsChange_ReducerKit fill the shared tables gdt_Reducer and
 * gdt_ReducerKit while pipe marks are drawn. Disp_ReducerComment later reads those counts through
 * Get_Total_ReducerNos, Make_ReduserComment and Make_ReduserKitComment, so the marks must be drawn
 * before the notes. The note writers are chained: each takes the running Y position and returns
 * the Y just below its own text. The rest of the file holds checks on refnet (RB) units and indoor
 * units, such as the pressure sensor kit flag, 8-port multi availability, port occupancy and EV
 * kit connections.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using NewVRF.CustomTool;
using System.Runtime.CompilerServices;


namespace NewVRF.Modure
{
    // 기존 CL 따라가다가 중복된 부분부터 수정
    public partial class DrawPiping {

        #region -- Disp_ReducerComment (다이어그램 코멘트)
        /// <summary>
        /// Draws every note block down one column at X = gi_OutDrBiasX + 250: the indoor reducer
        /// list, the R32 shut valve note, the minimum-number note, the EV kit note, the riser note
        /// and the outdoor reducer note. A final port SP line goes at the top left. The local
        /// _poscmtY carries the next free Y from block to block. Because the counts are read from
        /// gdt_Reducer and gdt_ReducerKit, this should run after the pipe marks that increment them
        /// have been drawn.
        /// </summary>
        public void Disp_ReducerComment() {
            // The value is held at 70 only while this method runs and is put back to 0 on its last
            // line.
            gi_Comment = 70;    // 출력 X 보정값.
            // Starting Y sits half a row above the bottom of the indoor rows, plus 10. For
            // example, with gi_BiasY 50, gi_PHeight 40 and 5 indoor units it is 50 + 200 - 20 + 10
            // = 240. The same value is used again for the first block, and it stays the start for
            // the later blocks when no reducer block is drawn.
            int _poscmtY = gi_BiasY + gi_PHeight * g_IndrUnit.Length - (gi_PHeight / 2) + 10;
            int _OutDrposCmtX = 250;

            // Reducer and shut valve notes are written only in draw mode 0; the blocks from the
            // minimum-number note onward run in every mode.
            if (g_DrawMode == 0) {
                // Indoor reducers are the rows with a positive xIndex (kind 0). The block is shown
                // when those reducers or any counted reducer kits exist.
                if (gdt_Reducer.Rows.Count > 0 && Get_Total_ReducerNos(0) + Get_Total_ReducerKitNos() > 0) {
                    int _posCmtX = gi_OutDrBiasX + _OutDrposCmtX;
                    int _posCmtY = gi_BiasY + gi_PHeight * g_IndrUnit.Length - (gi_PHeight / 2) + 10;
                    string _strComment = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2447);   // "Must apply Reducer"
                    _g.DrawString(_strComment, g_fntX1, g_RedBrush, _posCmtX-5, _posCmtY);
                    DXF_MLTEXT(_strComment, g_fntPP, g_RedBrush, _posCmtX - 5, _posCmtY, 1);

                    // The header's measured height is the line step for the whole reducer block,
                    // including the later lines drawn under it.
                    SizeF _sizeHeight = _g.MeasureString(_strComment, g_fntX1);
                    _posCmtY += Convert.ToInt32(_sizeHeight.Height);

                    // Kind 1 collects main pipe reducers and Reducer_A kits; kind 2 below collects
                    // the low capacity branch entries.
                    string _strMainRdcr = Make_ReduserComment(1);
                    string _strMainRdcrKit = Make_ReduserKitComment(1);

                    // The main pipe title is written only if there is a reducer or a kit line to
                    // put under it.
                    if (_strMainRdcr != "" || _strMainRdcrKit != "") {
                        _strComment = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1387);    //[Main Pipe.]
                        _g.DrawString(_strComment, g_fntX1, g_RedBrush, _posCmtX, _posCmtY);
                        DXF_MLTEXT(_strComment, g_fntX1, g_RedBrush, _posCmtX, _posCmtY, 1);

                        _posCmtY += Convert.ToInt32( _sizeHeight.Height);

                        if (_strMainRdcr != "") {
                            // List lines are indented 4 units to the right of their title.
                            _g.DrawString(_strMainRdcr, g_fntX1, g_RedBrush, _posCmtX + 4, _posCmtY);
                            DXF_MLTEXT(_strMainRdcr, g_fntX1, g_RedBrush, _posCmtX + 4, _posCmtY, 1);

                            // Make_ReduserComment breaks its list with "\r\n" before the seventh
                            // entry, so a line feed means the list took two lines and Y moves down
                            // by two steps.
                            if (_strMainRdcr.IndexOf("\x0a") > 0) {   // chr(10)
                                _posCmtY += Convert.ToInt32(_sizeHeight.Height * 2);
                            }
                            else {
                                _posCmtY += Convert.ToInt32(_sizeHeight.Height);
                            }
                        }
                        if (_strMainRdcrKit != "") {
                            // Kit lines are drawn in green, while reducer lines are drawn in red.
                            _g.DrawString(_strMainRdcrKit, g_fntX1, g_GreenBrush, _posCmtX + 4, _posCmtY);
                            DXF_MLTEXT(_strMainRdcrKit, g_fntX1, g_GreenBrush, _posCmtX + 4, _posCmtY, 1);
                            
                            _posCmtY += Convert.ToInt32(_sizeHeight.Height);
                        }
                    }


                    string _strBranchRdcr = Make_ReduserComment(2);
                    string _strBranchRdcrKit = Make_ReduserKitComment(2);

                    // Same layout as the main pipe block, using kind 2.
                    if (_strBranchRdcr != "" || _strBranchRdcrKit != "") {
                        _strComment = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1388);    //[Low Capacity Branch.]
                        _g.DrawString(_strComment, g_fntX1, g_RedBrush, _posCmtX, _posCmtY);
                        DXF_MLTEXT(_strComment, g_fntX1, g_RedBrush, _posCmtX, _posCmtY, 1);

                        _posCmtY += Convert.ToInt32(_sizeHeight.Height);

                        if (_strBranchRdcr != "") {
                            _g.DrawString(_strBranchRdcr, g_fntX1, g_RedBrush, _posCmtX + 4, _posCmtY);
                            DXF_MLTEXT(_strBranchRdcr, g_fntX1, g_RedBrush, _posCmtX + 4, _posCmtY, 1);
                        }
                        if (_strBranchRdcrKit != "") {
                            // The step past the branch reducer line is taken only here, before the
                            // kit line. It is two steps when that reducer list wrapped.
                            if (_strBranchRdcr.IndexOf("\x0a") > 0) {   // chr(10)
                                _posCmtY += Convert.ToInt32(_sizeHeight.Height * 2);
                            }
                            else {
                                _posCmtY += Convert.ToInt32(_sizeHeight.Height);
                            }
                            _g.DrawString(_strBranchRdcrKit, g_fntX1, g_GreenBrush, _posCmtX + 4, _posCmtY);
                            DXF_MLTEXT(_strBranchRdcrKit, g_fntX1, g_GreenBrush, _posCmtX + 4, _posCmtY, 1);
                        }
                    }

                    // Leaves a 20 unit gap between the reducer block and the next note.
                    _poscmtY = _posCmtY + 20;
                }
                // R32 Lodking Kit 설명
                if (Utils._Series == enm_Series.V2.ToString() && !gb_PlngthMode &&
                    CM.SystemRef(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutdrIdx)) == "R32" && 
                    ExistShutValve(gs_OutdrIdx)) {
                    // The shut valve note is added only for the V2 series, outside pipe length
                    // mode, for an R32 system whose indoor options include a shut valve. It
                    // returns the Y below its own lines.
                    _poscmtY = noteShutValve(_OutDrposCmtX + gi_OutDrBiasX, _poscmtY);
                }
            }

            // The minimum-number note is built from the current outdoor row and a table copy of
            // the indoor view.
            string _strMinNos = CM.get_MinNosComment(Utils._dtRowOutdoor, g_dtViwIndr.ToTable());
            if (_strMinNos != "") {
                int _posCmtX = gi_OutDrBiasX + _OutDrposCmtX;
                int _posCmtY = _poscmtY;
                _g.DrawString(_strMinNos, g_fntX1, g_RedBrush, _posCmtX, _posCmtY);
                DXF_MLTEXT(_strMinNos, g_fntX1, g_RedBrush, _posCmtX, _posCmtY, 1);
                // Line count drives the step: 20 per counted line, plus 5 only when the count is 0
                // or 1. For example, 3 lines move Y by 60, 1 line by 25 and 0 lines by 5.
                int _intLines = CM.Count_String(_strMinNos, "\n\r");
                int _intExtraY = 5;
                if (_intLines > 1) {
                    _intExtraY = 0;
                }
                _poscmtY = _posCmtY + (20 * _intLines) + _intExtraY;
            }
            
            // 1SIU 세트에 EV kit 붙일 수 있게 방침 변경
            if (HasEVKit(0, g_IndrUnit.Length)) {
                string _strEVKitComment = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1526);
                if (_strEVKitComment != "") {
                    int _posCmtX = gi_OutDrBiasX + _OutDrposCmtX;
                    int _posCmtY = _poscmtY;
                    _g.DrawString(_strEVKitComment, g_fntX1, g_RedBrush, _posCmtX, _posCmtY);
                    DXF_MLTEXT(_strEVKitComment, g_fntX1, g_RedBrush, _posCmtX, _posCmtY, 1);
                    _poscmtY = _posCmtY + 20;
                }
            }
            // The riser and outdoor reducer notes are chained, each starting at the Y the previous
            // block returned.
            _poscmtY = Disp_Rise_Message(_poscmtY, _OutDrposCmtX);

            _poscmtY = Disp_Outdoor_ReducerComment(_poscmtY, _OutDrposCmtX);

            // When gi_HrFlag is 1, a port SP line is written at a fixed spot at the top left
            // (gi_BiasX, 10), apart from the running note column.
            if (gi_HrFlag == 1) {
                string _strRbSpComment = "";
                // Both model names come from the same lookup with fixed arguments 8 and 2, and 8
                // and 4; the second is used as the extra item for port 1.
                string _strRbSPProductName = DA.Get_RbMulti_OccPort_SPModel(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 8, 2);
                string _strMRAC4p = DA.Get_RbMulti_OccPort_SPModel(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 8, 4);
                // 한케이스  통합 5개 SP 01,101,102,103,104
                if (gs_PortSP[0] != "") {
                    // Port 0 takes one SP product, and port 1 takes two SP products plus one of
                    // the second model. When both are set, their texts are joined by three spaces.
                    _strRbSpComment = gs_PortSP[0] + ":" + _strRbSPProductName + " x 1";
                }
                if (gs_PortSP[1] != "") {
                    if (_strRbSpComment != "") {
                        _strRbSpComment += "   ";
                    }
                    _strRbSpComment += gs_PortSP[1] + ":" + _strRbSPProductName + " x 2, " + _strMRAC4p + " x 1";
                }
                if (_strRbSpComment != "") {
                    int x = gi_BiasX;
                    int y = 10;
                    _g.DrawString(_strRbSpComment, g_fntX1, g_GreenBrush, x, y);
                    DXF_MLTEXT(_strRbSpComment, g_fntX1, g_GreenBrush, x, y, 1);

                }
            }

            gi_Comment = 0;
        }
        #endregion
        // 고압 차단 밸브 안내
        private int noteShutValve(int pi_posX, int pi_posY) {
            // Writes the two shut valve note texts in order and skips any text that is empty.
            int[] _intComment = new int[] { 3177, 3178 };
            foreach (int _idx in _intComment) {
                string _strComment = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(_idx);
                // KC 케이스는 공백임.
                if (_strComment != string.Empty) {
                    _g.DrawString(_strComment, g_fntX1, g_RedBrush, pi_posX, pi_posY);
                    DXF_MLTEXT(_strComment, g_fntPP, g_RedBrush, pi_posX, pi_posY, 1);
                    SizeF _sizeHeight = _g.MeasureString(_strComment, g_fntX1);
                    // Each line moves Y by its own measured height; the method returns that Y plus
                    // a gap of 5.
                    pi_posY = pi_posY + Convert.ToInt32(_sizeHeight.Height);
                }
            }
            return pi_posY + 5;
        }
        // 차단밸브 옵션 이상에 필요한지. true: 필요하다.
        private bool ExistShutValve(string ws_Outdr_Index) {
            // Returns true when any indoor unit option under the given outdoor index maps to
            // enm_R32Safe.ShutValve. The loop keeps going after a match, which does not change the
            // result.
            bool _bValue = false;
            DataView _dtView = CM.MakeDtView_Indoor(ws_Outdr_Index);
            DataTable _dtOption = DA.Make_IndoorOptionTable();
            // 실내기 옵션 중에 차단 밸브가 있는가?
            DA.Make_IndoorOptions(_dtView.ToTable(), _dtOption);
            foreach (DataRow _row in _dtOption.Rows) {
                if (DA.get_R32OptionKind(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _row["Optn_Kind"].ToString())) == enm_R32Safe.ShutValve) {
                    _bValue = true;
                }
            }
            return _bValue;
        }


        /// <summary>
        /// Writes the riser notes only when the outdoor model has at least one rising pipe;
        /// otherwise it returns the given Y unchanged.
        /// </summary>
        private int Disp_Rise_Message(int poscmtY, int pi_XBias) {
            int x = gi_OutDrBiasX + pi_XBias;
            int _posY = poscmtY;
            if (DA.NumberOfRisingPipe(gs_OutDR_Model) > 0) {
                string _strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1491); //[Risering Max Length 50 m ...(1491~1492)]
                SizeF _sizeHeight = _g.MeasureString(_strMsg, g_fntX1);
                _g.DrawString(_strMsg, g_fntX1, g_RedBrush, x, _posY);
                DXF_MLTEXT(_strMsg, g_fntX1, g_RedBrush, x, _posY, 1);
                // The first message's height is also used as the step for the second message.
                _posY = _posY + Convert.ToInt32(_sizeHeight.Height);

                _strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1492);
                if (_strMsg != "") {
                    _g.DrawString(_strMsg, g_fntX1, g_RedBrush, x, _posY);
                    DXF_MLTEXT(_strMsg, g_fntX1, g_RedBrush, x, _posY, 1);
                    _posY = _posY + Convert.ToInt32(_sizeHeight.Height);
                }
                // Adds a gap of 10 after the riser block.
                _posY += 10;
            }
            return _posY;
        }

        #region -- Disp_Outdoor_ReducerComment (실외기 코멘트)
        // 1. 실내기 추가 사항인 Reducer는 실내기 다이어그램에서 표시한다. pi_posX 추가필요함.
        // 2. 실외기 추가 사항인 Reducer에 대한 코멘트를 실외기 다이어그램에 표기.
        private int Disp_Outdoor_ReducerComment(int poscmtY, int pi_XBias) {
            // Writes up to three consecutive language texts from key 1572, skipping empty ones.
            // This happens only in draw mode 0 and only when outdoor reducers (negative xIndex
            // rows) have a count above 0. It returns the Y below the block plus 10, or the given Y
            // when nothing is written.
            int x = gi_OutDrBiasX + pi_XBias;

            if (g_DrawMode == 0 && gdt_Reducer.Rows.Count > 0 && Get_Total_ReducerNos(-1) > 0) {
                int _Translatekey = 1572;    // "Must apply Reducer : Higher Capacity then Indoor Sum Capacity.."
                for (int i = 0; i < 3; i++) {
                    string _strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(_Translatekey + i);
                    if (_strMsg != "") {
                        SizeF _sizeHeight = _g.MeasureString(_strMsg, g_fntX1);
                        _g.DrawString(_strMsg, g_fntX1, g_RedBrush, x, poscmtY);
                        DXF_MLTEXT(_strMsg, g_fntX1, g_RedBrush, x, poscmtY, 1);
                        poscmtY = poscmtY + Convert.ToInt32(_sizeHeight.Height);
                    }
                }
                poscmtY += 10;
            }

            return poscmtY;
        }
        // Reducer의 사용 수량을 조사한다.
        // (본관로형이라는 전제에서 대외 관경, 실내기 삼방변경부품은 포함하지 않는다.)
        // 사용한 Reducer의 깊이에 대한 정보는 OUTSITE에 Table로 있으나, 
        // 그 깊이에 대한 코멘트는 표기가 필요함(정책).
        private int Get_Total_ReducerNos(int pi_Kind) {
            // Kind 0 sums Nos over rows with a positive xIndex, and kind -1 sums Nos over rows
            // with a negative one. Rows with xIndex 0, and any other kind value, add nothing, so
            // an unknown kind returns 0.
            int _iTtlRdcr = 0;
            for (int i = 0; i < gdt_Reducer.Rows.Count; i++) {
                if (pi_Kind == 0) {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Reducer.Rows[i]["xIndex"].ToString()) > 0)  // 실내기 리듀서(+)
                        _iTtlRdcr += ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Reducer.Rows[i]["Nos"].ToString());
                }
                else if (pi_Kind == -1) {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Reducer.Rows[i]["xIndex"].ToString()) < 0)  // 실외기 리듀서(-)
                        _iTtlRdcr += ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Reducer.Rows[i]["Nos"].ToString());
                }
            }
            return _iTtlRdcr;
        }
        // Reducer Kit의 사용이 필요한지 조사한다.
        // (본관로형이라는 전제에서 대외 관경, 실내기 삼방변경부품은 포함하지 않는다.)
        //Dia Chart의 5.6. 삼방변경 Option이 적용된 실내기는 Reducer Kit을 모두 적용가능하므로, 
        //Reducer Kit의 적용이 필요한 실내기 PIPE가 모두 Reducer KIT의 적용가능한 PIPE로 구성되었는지 검사하지 않는다.
        private int Get_Total_ReducerKitNos() {
            // Sums Nos over every reducer kit row, with no filter.
            int _iTtlRdcrKit = 0;
            for (int i = 0; i < gdt_ReducerKit.Rows.Count; i++) {
                _iTtlRdcrKit += ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_ReducerKit.Rows[i]["Nos"].ToString());
            }
            return _iTtlRdcrKit;
        }

        // Insert Reducer Information.
        private string Set_ReducerData(string ps_PPDia, string ps_UnitDia) {
            // Counts one more use of the reducer that matches a pipe diameter and a unit diameter,
            // and returns its display mark. It returns an empty string when no row matches.
            string _strRdcrDispChr = "";

            // The reducer table is created on first use, when it has no rows yet.
            if (gdt_Reducer.Rows.Count == 0) {
                DataAccess_Class dAccess = new DataAccess_Class();
                gdt_Reducer = dAccess.Make_ReducerDataTable();
            }

            var dtView = new DataView(gdt_Reducer);
            string _dispFilter = "Dia_PP = {0} And Dia_Unit = {1}";
            // Piping preference 1 switches the match to the _ft diameter columns; any other value
            // matches the metric columns.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                _dispFilter = "Dia_PP_ft = {0} And Dia_Unit_ft = {1}";
            dtView.RowFilter = string.Format(_dispFilter, 
                                            Utils.StringAdd(ps_PPDia), 
                                            Utils.StringAdd(ps_UnitDia));
            if (dtView.Count > 0) {
                // Only the first matching row is counted.
                dtView[0]["Nos"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtView[0]["Nos"].ToString()) + 1;
                _strRdcrDispChr = dtView[0]["Disp_Char"].ToString();
            }
            return _strRdcrDispChr;
        }
        // Insert Reducer Kit Information.
        private string Set_ReducerData(string ps_RdcrIdx) {
            // Counts one use of the reducer with the given xIndex. A positive index returns that
            // row's display mark. A negative index is an outdoor reducer and returns an empty
            // string, because it gets no mark on the pipe. An index of 0 changes nothing.
            string _strRdcrChr = "";
            if (gdt_Reducer.Rows.Count == 0) {
                DataAccess_Class dAccess = new DataAccess_Class();
                gdt_Reducer = dAccess.Make_ReducerDataTable();
            }
            var _iRdcrIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_RdcrIdx);
            if (_iRdcrIdx > 0) {
                DataRow[] _dr = gdt_Reducer.Select(string.Format("xIndex = {0}", _iRdcrIdx));

                if (_dr.Length > 0) {
                    _dr[0]["Nos"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dr[0]["Nos"].ToString()) + 1;
                    _strRdcrChr = _dr[0]["Disp_Char"].ToString();
                }
            }
            else if (_iRdcrIdx < 0) {
                DataRow[] _dr = gdt_Reducer.Select(string.Format("xIndex = {0}", _iRdcrIdx));

                if (_dr.Length > 0) {
                    _dr[0]["Nos"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dr[0]["Nos"].ToString()) + 1;
                    _strRdcrChr = "";
                }
                else {
                    // When no row has the negative index, a row with xIndex -1 and Nos 1 is added,
                    // so Get_Total_ReducerNos(-1) counts it.
                    DataRow _newRow = gdt_Reducer.NewRow();
                    _newRow["xIndex"] = -1;
                    _newRow["Nos"] = 1;
                    gdt_Reducer.Rows.Add(_newRow);
                }
            }
            return _strRdcrChr;
        }

        //  Make Reducer Comment.
        private string Make_ReduserComment(int pi_Kind)
        {
            // Builds a one-line list of the used reducers of one kind, entries as
            // "mark:pipe<-unit" sorted by xIndex. Only rows with a positive Nos are listed.
            string _strRdcrComment = "";
            var dtView = new DataView(gdt_Reducer);
            dtView.RowFilter = string.Format("Kind = {0} And Nos > 0", pi_Kind);
            dtView.Sort = "xIndex";

            for (int i = 0; i < dtView.Count; i++) {
                if (i == 0) {
                    // The first entry has no leading separator; in feet mode the feet columns are
                    // used as they are, and in metric mode each field gets the local decimal
                    // separator.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                        _strRdcrComment = dtView[i]["Disp_Char"].ToString() + ":" + dtView[i]["Dia_PP_ft"].ToString() + "<-" + dtView[i]["Dia_Unit_ft"].ToString();
                    else
                        _strRdcrComment = uc.ConvertLocalDecimalSeparator_PPDia(dtView[i]["Disp_Char"].ToString()) +
                            ":" + uc.ConvertLocalDecimalSeparator_PPDia(dtView[i]["Dia_PP"].ToString()) +
                                    "<-" + uc.ConvertLocalDecimalSeparator_PPDia(dtView[i]["Dia_Unit"].ToString());
                }
                else {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1) {
                        // A line break is put in before the seventh entry, so with 8 entries 6 go
                        // on the first line and 2 on the second, and the second line starts with
                        // the separator. Disp_ReducerComment detects this break by the line feed.
                        // The break is added only once, however long the list is.
                        if (i == 6)
                            _strRdcrComment += "\r\n";
                        // Entries after the first are prefixed by ", " passed through the local
                        // group separator conversion.
                        _strRdcrComment += Utils.ConvertLocalGroupSeparator(", ") + dtView[i]["Disp_Char"].ToString() + ":" +
                                    dtView[i]["Dia_PP_ft"].ToString() + "<-" + dtView[i]["Dia_Unit_ft"].ToString();
                    }
                    else {
                        if (i == 6)
                            _strRdcrComment += "\r\n";
                        _strRdcrComment += Utils.ConvertLocalGroupSeparator(", ") + uc.ConvertLocalDecimalSeparator_PPDia(dtView[i]["Disp_Char"].ToString()) +
                            ":" + uc.ConvertLocalDecimalSeparator_PPDia(dtView[i]["Dia_PP"].ToString()) + "<-" + 
                            uc.ConvertLocalDecimalSeparator_PPDia(dtView[i]["Dia_Unit"].ToString());
                    }
                }
            }
            return _strRdcrComment;
        }

        //  Make Reducer Kit Comment.
        private string Make_ReduserKitComment(int pi_Kind)
        {
            // Builds a list of the used reducer kits as "reducer : option name" pairs joined by ",
            // ", sorted by the chosen reducer column.
            string _strRdcrKitComment = "";
            // The kit list is built only when at least one kit is counted.
            if (Get_Total_ReducerKitNos() > 0)
            {
                DataView dtView = new DataView(gdt_ReducerKit);
                string _strField = "Reducer_A";
                // Kind 1 lists the Reducer_A column and any other kind lists Reducer_B; rows with
                // an empty column or no counted kit are skipped.
                if (pi_Kind == 2) {
                    _strField = "Reducer_B";
                }
                dtView.RowFilter = "Nos > 0";
                dtView.Sort = _strField;

                for (int i = 0; i < dtView.Count; i++)
                {
                    if (dtView[i][_strField].ToString() != "")
                    {
                        // Brand preference 1 takes the OPnName_G name; any other value takes
                        // OPnName_F.
                        string _strOPnNm = dtView[i]["OPnName_F"].ToString();
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                            _strOPnNm = dtView[i]["OPnName_G"].ToString();

                        if (_strRdcrKitComment == "")
                            _strRdcrKitComment = dtView[i][_strField].ToString() + " : " + _strOPnNm;
                        else
                            _strRdcrKitComment = _strRdcrKitComment + ", " + dtView[i][_strField].ToString() + " : " + _strOPnNm;
                    }
                }
            }
            return _strRdcrKitComment;
        }

        /// <summary>
        /// Returns green when the mark text can be replaced by a reducer kit and red otherwise.
        /// Through IsChange_ReducerKit, each green result also moves counts from the reducer table
        /// to the kit table, so calling it twice for one mark counts that kit twice.
        /// </summary>
        private Brush Change_Reducer_Brush(string ps_RdcrText)
        {
            Brush _RdcrBrush = g_RedBrush;
            if (IsChange_ReducerKit(ps_RdcrText))   // 감소 Reducer KIT를 적용가능하다.
                _RdcrBrush = g_GreenBrush;
            return _RdcrBrush;
        }

    
        private bool IsChange_ReducerKit(string ps_RdcrText)
        {
            // Decides whether the reducers named in a mark text such as "(A, B)" can be replaced
            // by one reducer kit. When they can, it takes one count off each listed reducer and
            // adds one to that kit.
            DataAccessIF_Class DA_IF = new DataAccessIF_Class();
            // The kit table is loaded on first use, when it has no rows.
            if (gdt_ReducerKit.Rows.Count == 0) {
                gdt_ReducerKit = DA_IF.Make_ReducerKitData();
            }

            bool _bIsReducerKit = false;
            string _strCondition;
            string[] _strDispArray = new string[]{"", ""};
            // Kits are considered only for the V2 series when the project's ReducerKit setting is
            // 1; otherwise the result is false and no count changes.
            if (Utils._Series == enm_Series.V2.ToString() && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["ReducerKit"].ToString()) == 1)  // V-II 옵션이 Apply인 실내기가 있다
            {
				// Parentheses are stripped so that DA.Convert_ReducerKit receives only the comma
				// separated marks.
				string _strTmp = ps_RdcrText.Replace("(", "");
				_strTmp = _strTmp.Replace(")", "");
				int _ix = _strTmp.IndexOf("x");
				if (_ix > 0) 
				    _ix = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _strTmp.Substring(_ix, 1));
				// A positive option id means a kit exists for this set of marks; 0 or less leaves
				// the counts untouched.
				int _iOpn_ID = DA.Convert_ReducerKit(_strTmp, out _strCondition);
				if (_iOpn_ID > 0) {
					_bIsReducerKit = true;
					// Each non-empty comma separated piece is looked up by its Disp_Char and taken
					// down by one.
					_strDispArray = _strTmp.Split(',');
					for (int i = 0; i < _strDispArray.Length; i++) {
						if (_strDispArray[i] != "")
							Decrement_ReducerData(_strDispArray[i]);
					}
					Increment_ReducerKit(_iOpn_ID);
				}
            }
            return _bIsReducerKit;
        }

        // Reducer의 수량을 낮춰 Reducer Kit을 적용한다
        private void Decrement_ReducerData(string ps_Disp_Char)
        {
            // Takes one use off the first reducer row whose display mark matches. The count never
            // drops below 0, and a mark with no row changes nothing.
            DataRow[] _dr = gdt_Reducer.Select(string.Format("Disp_Char = {0}", Utils.StringAdd(ps_Disp_Char)));
            if (_dr.Length > 0) {
                _dr[0]["Nos"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dr[0]["Nos"].ToString()) - 1;
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dr[0]["Nos"].ToString()) < 0)
                    _dr[0]["Nos"] = 0;
            }
        }

        // Reducer Kit의 수량을 증가한다.
        private void Increment_ReducerKit(int pi_Optn_ID)
        {
            // Adds one use to the first kit row with the given option id; an unknown id changes
            // nothing.
            DataRow[] _dr = gdt_ReducerKit.Select(string.Format("Optn_ID = {0}", pi_Optn_ID));
            if (_dr.Length > 0)
                _dr[0]["Nos"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dr[0]["Nos"].ToString()) + 1;
        }
        #endregion -- Disp_Outdoor_ReducerComment


        // 실외기 배관 관경으로 실내기 첫 배관의 관경을 바꾼다.
        private void ExChenge_PPDia_SN(int pi_idx) {
            // Gets the outdoor pipe diameters into a default _PipeDia, then copies only the liquid
            // and gas diameters into the first pipe segment of indoor unit pi_idx.
            _PipeDia _ppDia = default(_PipeDia);
            DA.Change_SimulOutrPP_Info(Utils._dtRowOutdoor, ref _ppDia);
            g_IndrUnit[pi_idx].PipeDiameter[0][0].Dia_Liquid = _ppDia.Dia_Liquid;
            g_IndrUnit[pi_idx].PipeDiameter[0][0].Dia_Gas = _ppDia.Dia_Gas;
        }

        /// <summary>
        /// Marks only indoor unit pi_idx as carrying the pressure sensor kit, after clearing the
        /// flag on every unit, so at most one unit keeps the flag.
        /// </summary>
        public void Set_PressSensorKit(int pi_idx) {
            for (int i = 0; i < g_IndrUnit.Length; i++) {
                g_IndrUnit[i].PressSensorKit = false;
            }
            g_IndrUnit[pi_idx].PressSensorKit = true;
        }

        public IndoorPipeUnit Search_PrssSensorKit_IndoorUnit() {
            // PressSensor KIT는 강제이므로, 다음과 같은 경우는 ERROR 이다
            // 데이터가 누락된 경우
            // 강제인데 옵션으로 강제가 아닌 경우
            // 강제이지만, 필드 사용 여부가 0인 경우
            // (사전 체크해서 에러 발생시키기 때문에 Error Msg는 불필요)
            IndoorPipeUnit _IndrInfo = null;
            // Returns the first unit flagged with the pressure sensor kit, but only when
            // gb_PSSneed is set. It returns null when the flag is not needed or no unit carries
            // it.
            if (gb_PSSneed) {
                for (int i = 0; i < g_IndrUnit.Length; i++) {
                    if (g_IndrUnit[i].PressSensorKit) {
                        _IndrInfo = g_IndrUnit[i];
                        break;
                    }
                }
            }
            return _IndrInfo;
        }


        #region -- 동바 체크
        /// 멀티형 RB가 설치되는 경우의 Refnet 동바 배치를 체크한다.
        /// 어떤 동바 라도 Indoor 의 Forced Option Code가 있으면 Return false
        /// RB타입이 본관로형이 아닌 경우 Return false
        /// 한번에 연결하는 Indoor수 중에 Cooling only가 섞여있는 경우 Return false
        /// <returns></returns>
        public bool Check_Continuous_Indoor() {
            // Returns true only when the clicked RB setting is continuous, more than one pack is
            // set, and no indoor unit is cooling only. The first check that fails returns false.
            bool _bResult = true;
            int _ipackNos;
            if (!IsContinuasClicked_Rb(out _ipackNos))     // not continuas RB settting
                return false;

            if (_ipackNos <= 1)     // RB가 한개이면 Repeat할 필요가 없음
                return false;

            // Cooling only는 Continuous이 안됨.
            if (HowMany_CoolingOnly() > 0)
                return false;

            return _bResult;
        }


        /// <summary>
        /// 분배기의 0단 접속이 있는지?
        /// 1. (실내기 0개 접속인 Unit 제외)
        /// 2. (Clicked가 true인)
        /// 3. 0단 Unit이 한개라도 있으면  (그냥 Return true)
        /// </summary>
        /// <returns></returns>
        public bool Include_0Dan_ClickedRb() {
            // Stops at the first RB unit that is connected (RBinfo 0 or more), clicked and at step
            // 0.
            bool _bIsRb0Dan = false;
            for (int i = 0; i < g_RbUnit.Length; i++) {
                if (g_RbUnit[i].RBinfo >= 0 && g_RbUnit[i].IsClicked) {
                    if (g_RbUnit[i].CurrentDan == 0) {
                        _bIsRb0Dan = true;
                        break;
                    }
                }
            }
            return _bIsRb0Dan;
        }

        /// <summary>
        /// Refnet의 메인쪽 M-Conntect 값이 전부 같은지
        /// 1. (실내기 0개 접속인 Unit 제외)
        /// 2. (Clicked가 true인)
        /// 3. 0단 Unit이 아닌것만 체크한다.
        /// </summary>
        /// <returns></returns>
        public bool diffarent_RbCnect() {
            // The first qualifying RB_Mconnect becomes the reference, and the method returns true
            // at the first value that differs from it. For example, 2, 2, 3 gives true, while 2, 2
            // or no qualifying unit gives false. Units with RB_Mconnect 0 or less are ignored.
            bool _bDiffer = false;
            int _MbrConnect = -1;
            for (int i = 0; i < g_RbUnit.Length; i++) {
                if (g_RbUnit[i].RBinfo >= 0 && g_RbUnit[i].IsClicked && g_RbUnit[i].RB_Mconnect > 0) {
                    if (_MbrConnect == -1) {
                        _MbrConnect = g_RbUnit[i].RB_Mconnect;
                    }
                    else if (_MbrConnect > 0 && _MbrConnect != g_RbUnit[i].RB_Mconnect) {
                        _bDiffer = true;
                        break;
                    }
                }
            }
            return _bDiffer;
        }
        #endregion



        #region - Group Flag 가용한지 여부 조사 (4포트,8포트 지원)
        /// <summary>
        /// 입력된 파라미터에 대해 가용한지 여부 리턴
        /// </summary>
        /// <param name="pi_PortNos"> 유니트 번호</param>
        /// <param name="pi_RbNos"></param>
        /// <returns></returns>
        public bool Avalable_Rb8Multi(int pi_PortNos, int pi_RbNos) {
            // Tells whether pi_RbNos indoor units, starting at the first RB unit being applied,
            // can share one multi RB with pi_PortNos ports. Each check must pass in order: no
            // header after them, no nozzle over limit [4], at most 64 units, and a total capacity
            // within limit [0]. After that comes a port check that depends on the port count. If
            // pi_RbNos is 0 or less, the result is false.
            bool _bPossible = false;
            if (pi_RbNos > 0) {
                bool[] _haHeader = new bool[2];
                Hr_HasHeader(g_IndrUnit[g_AplFstRbUnit.index], pi_RbNos, out _haHeader);
                if (!_haHeader[0] && !_haHeader[1]) {   // 뒷쪽에 헤드가 없는 경우만 가능
                    DataTable _dtSortedIndoor = new DataTable();
                    int _iSortIndex = 0;
                    List<double> _lstCapa = Make_IndoorCapacity_List(g_AplFstRbUnit.index, pi_RbNos, out _dtSortedIndoor, out _iSortIndex);

                    // The limit array is indexed 0 to 4. [0] is the total capacity limit, [1] is
                    // the maximum capacity of a one-step tree, and [2] to [4] are the band bounds
                    // passed to Count_Port4Indoor_Nos.
                    double[] _RBLimit = DA.Get_RBMulti_Limit(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), pi_PortNos);
                    if (!CheckExist_OverOneNozzleCapa(g_AplFstRbUnit.index, pi_RbNos, _RBLimit[4]) &&
                        _lstCapa.Count <= 64) {     // 실내기 수 체크는 004K 16KW 에서 체크되지만, 기존 로직 변경시 체크 추가
                        double _dTtlCapa = Calc_SumIndoorModelCD(g_AplFstRbUnit.index, pi_RbNos);
                        // The summed capacity is formatted to the capacity preference digits
                        // before it is compared, so the comparison uses the value as it is
                        // displayed.
                        _dTtlCapa = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, _dTtlCapa);

                        if (_dTtlCapa <= _RBLimit[0]) {
                            if (pi_PortNos == 4) {
                                // For 4 ports, two units or fewer leave the result false. With
                                // more units, every unit must be counted by Count_Port4Indoor_Nos
                                // between 0.1 and limit [4].
                                if (pi_RbNos <= 2) {
                                    // 2개이하는 계산하지 않는다.
                                }
                                else {
                                    int _P4Nos = Count_Port4Indoor_Nos(g_AplFstRbUnit.index, pi_RbNos, 0.1, _RBLimit[4]);
                                    if (_lstCapa.Count == _P4Nos) {
                                        _bPossible = true;
                                    }
                                }
                            }
                            else {
                                // P2Nos and P4Nos are counted with bounds [2] to [3] and [3] to
                                // [4]. Units in neither count are _iOtherNos.
                                int P2Nos = Count_Port4Indoor_Nos(g_AplFstRbUnit.index, pi_RbNos, _RBLimit[2], _RBLimit[3]);
                                int P4Nos = Count_Port4Indoor_Nos(g_AplFstRbUnit.index, pi_RbNos, _RBLimit[3], _RBLimit[4]);
                                int _iOtherNos = _lstCapa.Count - (P2Nos + P4Nos);
                                
                                
                                // 20150204 수정. 기존에는 2개 이상 접속하는 제품의 포트가 못갖추는 경우 등에 대해 체크가 완벽히 못하였음.
                                int NotPort = pi_PortNos - (P2Nos * 2 + P4Nos * 4);
                                if (NotPort > 0) {
                                    if (P2Nos == 0 && P4Nos == 0) { // 2~4에 해당하지 않는 경우를 찾고
                                        // When no unit falls in either band, the whole set fits
                                        // only if the total capacity is no more than limit [1]
                                        // times the port count.
                                        if (_dTtlCapa <= _RBLimit[1] * pi_PortNos)     // (1단 트리의 Max 용량) * (트리의 갯수) 보다 적으면 가능한 것으로
                                            _bPossible = true;
                                    }
                                    else
                                        _bPossible = true;
                                }
                                else if (NotPort == 0 && _iOtherNos == 0) {  // 포트수가 맞을 때에 하나라도 초과하는 경우는 impossible 
                                    _bPossible = true;
                                }
                            }
                        }
                    }
                }
            }
            return _bPossible;
        }
        #endregion


        // 분배기에 대한 4개 표시 체크 함수
        private int What_Number_Rbmulti8(int pi_idx, out int pi_Nos) {
           
            // Returns the 0-based position of RB unit pi_idx among the distinct nozzles of its
            // tree, and gives the number of distinct nozzles in pi_Nos. It returns -1 when the
            // tree type is not from D_3 to D_4 or when pi_idx is not a connected unit of the tree.
            int _FlgPoint = -1;
            pi_Nos = 0; // 갯수 0
            int _iPrvNozzle = -1; // 단수는 -1로
            int _iCurIdx = serch_FstIndxOfRb(pi_idx);       // 현재 트리의 시작 위치가 몇인지
            if (g_RbUnit[_iCurIdx].RBinfo >= (int)RB_PIPE_INFO.D_3 &&
                    g_RbUnit[_iCurIdx].RBinfo <= (int)RB_PIPE_INFO.D_4) {
                int _iCountSameConnect;
                _iCountSameConnect = Count_SameRbConnect_IndoorNos(_iCurIdx);
                int _iEndIdx = _iCurIdx + _iCountSameConnect;     // 트리의 시작 + 접속 수 = 트리의 끝값
                // Walks from the tree start over as many units as share its connection. Units with
                // NozzleNo 0 are skipped.
                for (int i = _iCurIdx; i < _iEndIdx; i++) {       // 실내기 갯수만큼 돌림.
                    // 0개 이상이 접속되어 있을 때만 체크
                    if (g_RbUnit[i].NozzleNo > 0) {
                        // A nozzle is counted only when it differs from the one before, so units
                        // sharing one nozzle count once. For example, nozzles 1, 1, 2, 3 give
                        // pi_Nos 3, and the third unit gets position 1.
                        if (_iPrvNozzle != g_RbUnit[i].NozzleNo) {
                            pi_Nos = pi_Nos + 1;// 현재 실내기 커넥트가 바로 윈의 실내기 커넥트와 같지 않다면 실내기수 +1.
                        }
                        if (i == pi_idx) {
                            _FlgPoint = pi_Nos - 1; // 같다면 Flag = 실내기수 -1
                        }
                        _iPrvNozzle = g_RbUnit[i].NozzleNo;   // 다음 루프의 _iPrvNozzle값 = 이번 루프의 Nozzle No.
                    }
                }
            }
            return _FlgPoint;
        }




        #region≪<Public Method>≫
        // Collect Occupacy of RbMUlti_Port from Product Name for Recommended.
        public int Get_RbMulti8_Occupacy() {
            // Combines, as bit flags, the port occupancy of indoor units on an 8-port multi RB. It
            // adds 1 for an occupancy above 1 other than 4, and 2 for an occupancy of 4. For
            // example, units with occupancy 2 and 4 give 1 | 2 = 3; no such unit gives 0.
            int _iOccupy = 0;
            for (int i = 0; i < g_dtViwIndr.Count; i++) {
                if (IsincludeRbMulti8(i, 1)) {
                    int _iRbIndex = serch_FstIndxOfRb(i);       // 현재 트리의 시작 index
                    // The port count comes from the RB type at the start of the unit's tree, not
                    // from the unit's own RB entry.
                    int _iPort = CM.Get_RbMulti_PortNos(g_RbUnit[_iRbIndex].RBinfo);
                    int _Occupy = CM.Get_Occupacy_Port(_iPort, g_IndrUnit[i].INDR_ModelCD, Utils._dtRowOutdoor["OutDR_Type"].ToString());
                    if (_Occupy > 1) {
                        int _RecommendCode = 1;
                        if (_Occupy == 4) {
                            _RecommendCode = 2;
                        }
                        if (_iOccupy == 0) {
                            _iOccupy = _RecommendCode;
                        }
                        else {
                            _iOccupy = _iOccupy | _RecommendCode;
                        }
                    }
                }
            }
            return _iOccupy;
        }
        #endregion

        #region -- <Eveporater Kit.> --2016-08-09
        public bool HasEVKit(int pi_idx, int pi_Nos) {// 실내기 옵션 Kit과, 승인도에 표시가 되는지 조사한다. (실내기 Catalog)
            // Checks indoor units pi_idx to pi_idx + pi_Nos - 1 and stops at the first model that
            // connects to an EV kit. A count of 0 returns false.
            bool _bCondition = false;
            for (int i = pi_idx; i < pi_idx + pi_Nos; i++) {
                if (DA.Is_Connect_EVKit(g_IndrUnit[i].INDR_Model)) {
                    _bCondition = true;
                    break;
                }
            }
            return _bCondition;
        }
        #endregion

        #region - Send Coil 추가  (Refnet앞으로 Reducer가 추가되는 경우에 수정)
        /// <summary>
        /// Reducer SP 코드를 산정한다. 
        /// </summary>
        /// <param name="pdtR_Outdr"></param>
        /// <param name="ps_SPModel"></param>
        /// <param name="p_IndrMCode"></param>
        /// <returns>Reducer SP 코드 (-00).</returns>
        private string Draw_SP_Reducer(DataRow pdtR_Outdr, string ps_SPModel, _TtlIndrModelCD p_IndrMCode)
        {
            // Returns the reducer mark in parentheses, for example "(A)", only when an SP reducer
            // exists for both the horizontal count and the vertical count of the indoor model
            // codes. Otherwise it returns an empty string.
            DataAccessIF_Class dao = new DataAccessIF_Class();
            string _RdcrSP = "";
            DataTable dtRs;
            dtRs = dao.get_SP_Reducer(Utils._dtRowOutdoor["Outdr_Type"].ToString(), ps_SPModel, Utils._dtRowOutdoor["Rer_TC"].ToString(), p_IndrMCode.NosRH, p_IndrMCode.Hol);
            if (dtRs.Rows.Count > 0) {
                dtRs = dao.get_SP_Reducer(Utils._dtRowOutdoor["Outdr_Type"].ToString(), ps_SPModel, Utils._dtRowOutdoor["Rer_TC"].ToString(), p_IndrMCode.NosRV, p_IndrMCode.Ver);
                if (dtRs.Rows.Count > 0) {
                    // The mark is taken from the vertical lookup's first row, and Set_ReducerData
                    // also counts one use of that reducer.
                    _RdcrSP = "(" + Set_ReducerData(dtRs.Rows[0]["Reducer_ID"].ToString()) + ")";
                }
            }
            return _RdcrSP;
        }

        // Ref. BHM DA.Get_SP_Reducer2
        private string Draw_SPReducer2(string ps_SPModel, _PipeDia[] p_PipeDia)
        {
            // Compares the standard diameters (index 0) with the changed diameters (index 1) for
            // gas, liquid and discharge in that order, so p_PipeDia needs at least two items. Each
            // SP reducer found adds its mark and counts one use, for example "(A, C)" when gas and
            // discharge match. It returns an empty string when nothing matches.
            DataAccessIF_Class dao = new DataAccessIF_Class();
            string _RdcrSP = "";

            string _StdPipeDia = "";
            string _ChgPipeDia = "";
            for (int ki = 0; ki < 3; ki++) {
                switch (ki) {
                    case 0:
                        _StdPipeDia = p_PipeDia[0].Dia_Gas;
                        _ChgPipeDia = p_PipeDia[1].Dia_Gas;
                        break;
                    case 1:
                        _StdPipeDia = p_PipeDia[0].Dia_Liquid;
                        _ChgPipeDia = p_PipeDia[1].Dia_Liquid;
                        break;
                    case 2:
                        _StdPipeDia = p_PipeDia[0].Dia_Discharge;
                        _ChgPipeDia = p_PipeDia[1].Dia_Discharge;
                        break;
                }
                DataTable dtRs = dao.get_SP_Reducer2(ki, ps_SPModel, _StdPipeDia, _ChgPipeDia);
                if (dtRs.Rows.Count > 0) {
                    if (_RdcrSP == "")
                        _RdcrSP = "(" + Set_ReducerData(dtRs.Rows[0]["Reducer_ID"].ToString());
                    else
                        _RdcrSP = _RdcrSP + ", " + Set_ReducerData(dtRs.Rows[0]["Reducer_ID"].ToString());
                }
            }
            if (_RdcrSP != "")
                _RdcrSP = _RdcrSP + ")";
            return _RdcrSP;
        }

        /// <summary>
        /// 입력된 파라미터 Chara에 대한 SP Reducer Brush 색을 쓰기(SPMode)
        /// </summary>
        /// <param name="ps_Chara"></param>
        /// <param name="pi_PosX"></param>
        /// <param name="pi_PosY"></param>
        /// <param name="ps_SP"></param>
        private void Draw_SP_Reducer_Chara(string ps_Chara, int pi_PosX, int pi_PosY, string ps_SP) {
            // Draws the reducer mark only when it is not empty, in green when the SP text can take
            // a reducer kit and in red otherwise. Choosing the brush can move reducer counts to
            // the kit table.
            if (ps_Chara != "") {
                Brush _br = Change_Reducer_Brush(ps_SP);
                SizeF _size = _g.MeasureString(ps_SP, g_fntX);
                // On screen the mark goes one SP text height below pi_PosY; the DXF copy uses a
                // fixed offset of 3 right and 12 down.
                int posY = pi_PosY + (int)_size.Height;
                _g.DrawString(ps_Chara, g_fntPP, _br, pi_PosX, posY);
                DXF_MLTEXT(ps_Chara, g_fntPP, _br, pi_PosX + 3, pi_PosY + 12, 1);
            }
        }
        #endregion



         /// <summary>
        ///  RbMulti Reducer SP Display
        /// </summary>
        /// <param name="pi_1stIdx"></param>
        /// <param name="pi_RbMaxDan"></param>
        private void Disp_RBMulti_Reducer(int pi_1stIdx, int pi_RbMaxDan) {
            // This local DA shadows the class member of the same name within this method.
            DataAccessIF_Class DA = new DataAccessIF_Class();
                string _Filter = "Pipe_Kind = {0} And PipeDia = {1}";
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                    _Filter = "Pipe_Kind = {0} And PipeDia_ft = {1}";

            // Gets the reducers that apply to this RB model, port count, series and outdoor type,
            // and then marks them for the tree's indoor units.
            int _portNos = CM.Get_RbMulti_PortNos(g_RbUnit[pi_1stIdx].RBinfo);
            DataTable _dtRdcr = DA.Get_RbUnit_Reducer(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), _portNos, g_RbUnit[pi_1stIdx].RbModel);
            if (_dtRdcr.Rows.Count > 0) {
                // Walks from the tree start while each unit's group number at its current step
                // equals pi_1stIdx + 1, and stops at the first unit of another group. Units with
                // no group numbers are passed over without stopping.
                for (int _i1stIdx = pi_1stIdx; _i1stIdx < g_RbUnit.Length; _i1stIdx++) {
                    int _iCurDan = g_RbUnit[_i1stIdx].CurrentDan;
                    if(g_IndrUnit[_i1stIdx].DanGrNo.Count > 0) {
                        if (g_IndrUnit[_i1stIdx].DanGrNo[_iCurDan] != (pi_1stIdx + 1)) {
                            break;
                        }
                            // Reducers are marked only for indoor units that take 4 ports.
                            if (CM.Get_Occupacy_Port(_portNos, g_IndrUnit[_i1stIdx].INDR_ModelCD, Utils._dtRowOutdoor["OutDR_Type"].ToString()) == 4) {
                                string[] _strRdcr = new string[] { "", "" };
                                _PipeDia _dtPpDia = g_IndrUnit[_i1stIdx].PipeDiameter[_iCurDan][0];
                                // Pass 0 looks up the gas pipe (kind 1) and stores it in slot 1;
                                // pass 1 looks up the liquid pipe (kind 2) and stores it in slot
                                // 0. In metric mode the diameter is converted to the decimal
                                // separator the table uses.
                                for (int _idx = 0; _idx < 2; _idx++) {
                                    int _iSlot = 0;
                                    if (_idx == 0) _iSlot = 1;

                                    int _iPipeKind = _idx + 1;
                                    string _strPipeDia = _dtPpDia.Dia_Gas;
                                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                                        _strPipeDia = uc.ConvertDecimalSeparator_PPDia(_dtPpDia.Dia_Gas);
                                    string _filter = string.Format(_Filter, _iPipeKind, Utils.StringAdd(_strPipeDia));
                                    if (_iPipeKind == 2) {
                                        _strPipeDia = _dtPpDia.Dia_Liquid;
                                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                                            _strPipeDia = uc.ConvertDecimalSeparator_PPDia(_dtPpDia.Dia_Liquid);
                                        _filter = string.Format(_Filter, _iPipeKind, Utils.StringAdd(_strPipeDia));
                                    }
                                    DataRow[] _dr = _dtRdcr.Select(_filter);
                                    if (_dr.Length > 0) {
                                        // Set_ReducerData counts one use of the matched reducer
                                        // and returns its mark.
                                        _strRdcr[_iSlot] = Set_ReducerData(_dr[0]["xIndex"].ToString());
                                    }
                                }
                                string _strMkRdcr = make_Reducer_Mark(_strRdcr);
                                if (_strMkRdcr != "") {
                                    int _Xbias = gi_BiasX + gi_Pwidth * pi_RbMaxDan + gi_Rbwidth;
                                    int _Ybias = gi_BiasY + gi_PHeight * _i1stIdx;
                                    int _RbNos = 0;
                                    // The mark number is the unit's 1-based nozzle position in the
                                    // tree.
                                    int _iMarkNo = What_Number_Rbmulti8(_i1stIdx, out _RbNos) + 1;
                                    int _RbWidth = _Xbias - 35;
                                    if (_iMarkNo != 1)
                                        _RbWidth = _Xbias - ((gi_Rbwidth - 20 - g_RbUnit[pi_1stIdx].Size.Width) / (_RbNos - 1)) * (_iMarkNo - 1) - 10;
                                    _RbWidth = _RbWidth + 5;    // View Discharge 표시 위치로 인한 보정값.
                                    int _PosMk = _Ybias + 4;    // 출력 Y 보정값.
                                    _g.DrawString(_strMkRdcr, g_fntPP, g_RedBrush, _RbWidth, _PosMk);
                                    DXF_MLTEXT(_strMkRdcr, g_fntPP, g_RedBrush, _RbWidth, _PosMk, 1);
                                }
                            }
                    }
                }
            }
        }
    }
}

/*
 * Draws the transmission (signal) wiring of the system diagram on the shared Graphics `_g` and
 * mirrors every segment and label into DXF through DXF_SignalLine and DXF_MLTEXT, each call tagged
 * with a four-int array. draw_Wiring_transmission runs a trunk from the outdoor unit down the Rb
 * column, walking the rows of dtViwIndoor. It dispatches each row to the single, four-port or
 * multi-port routine by its RBinfo value. It then checks every wired group and every ungrouped
 * indoor unit, drawing failing wiring with the red pen and leaving an error code in gi_WrngErr.
 * g_RbUnit and g_IndrUnit are read as arrays parallel to the dtViwIndoor rows.
 * get_EachNozzle_Indoor and IsEnableLastRb are lookahead helpers over those same arrays.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using NewVRF;
using NewVRF.CustomTool;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
    public partial class DrawWiring
    {
        public void draw_Wiring_transmission()
        {
            // Nothing is drawn unless g_RbUnit exists and has exactly one entry per dtViwIndoor
            // row, because every index below reads g_RbUnit, g_IndrUnit and dtViwIndoor with the
            // same row number.
            if (g_RbUnit == null)
            {
                return;
            }
            if (g_RbUnit.Length != this.dtViwIndoor.Count)
            {
                return;
            }
            // _arrcutdxf is the tag passed with each line: [0] is the line kind (3 on the trunk, 4
            // on the rows after a single box), [1] a segment code (0, 100, 200, 400 or 500 plus a
            // row index), and [2] the row index. _arrDXF is handed to DXF_MLTEXT without being
            // changed here.
            int[] _arrDXF = new int[4];
            int[] _arrcutdxf = new int[4];
            Pen pen = Bluepen[1];
            int _x;
            int _y;
            int _nx;
            int _ny;
            int line_x0;
            int line_x1;
            string str;
            int idxcount;
            int nextcount;
            int addr;
            int wiredan;
            int refr;
            int box;
            int cn;
            int dan;
            int rckind;
            int rc;
            int cnrs;
            int ind;
            int rcn;
            int nonrcn;
            int forsp;
            int emp;
            int brano;
            int ridx;
            SizeF sz;
            int ix;
            int id;
            int nx;
            int ny;
            int i;
            int dnos;
            // The first segment is vertical, at the outdoor unit's right edge shifted by
            // gi_AutoPosx, from three quarters of the unit's height down to gi_OutDrBiasY + 500.
            _x = gi_OutDrBiasX + gi_OutdrWidth + gi_AutoPosx;
            _nx = _x;
            _y = gi_OutDrBiasY + (gi_Outdrheight * 3 / 4);
            _ny = gi_OutDrBiasY + 500;
            _g.DrawLine(Greenpen[1], _x, _y, _nx, _ny);
            DXF_SignalLine(_x, _y, _nx, _ny, _arrcutdxf);
            // WiredAuto is read from the current outdoor row, with Cnvrt_int falling back to 0,
            // and is kept in gi_WiredAuto before the auto-address line is drawn from it.
            gi_WiredAuto = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["WiredAuto"].ToString());
            drawAutoAdressLine(gi_WiredAuto);
            _x = gi_OutDrBiasX - gi_LnBiasX;
            i = 0;
            // The number of rows for the outdoor combination name sets how many outdoor modules
            // are walked. Every module after the first gets a power link, and the H1/H2 link is
            // drawn only when there is more than one module.
            int rcrcnt = STC_GLB.mgo_Dba.Get_OutdoorCombineName(gs_OutDR_Model).Rows.Count;
            for (i = 0; i < rcrcnt; i++)
            {
                if (i != 0)
                {
                    draw_eachOntdr_PwLine(i, _x, Greenpen[1]);
                }
                if (rcrcnt != 1)
                {
                    draw_Outdr_H1H2(i, _x);
                }
            }
            _arrcutdxf[0] = 3;
            // line_x0 is the x of the Rb box column, ten units left of its width, and line_x1 is
            // the x of the indoor unit column; every horizontal trunk run below ends at one of
            // these two.
            line_x0 = gi_BiasX - gi_Rbwidth - 10;
            line_x1 = gi_BiasX + gi_BiasIndrX;
            _x = gi_OutDrBiasX + gi_OutdrWidth;
            _y = gi_OutDrBiasY + (gi_Outdrheight / 2);
            _ny = _y;
            _arrcutdxf[2] = 0;
            // The trunk leaves the outdoor unit at half its height. If row 0's box has a real
            // indoor unit it reaches line_x0 (code 200); otherwise it stops one gi_LnBiasX short
            // of that, to the left (code 100).
            if (HasRealIndoor_SameRb(0))
            {
                _nx = line_x0;
                _g.DrawLine(Greenpen[1], _x, _y, _nx, _ny);
                _arrcutdxf[1] = 200;
                DXF_SignalLine(_x, _y, _nx, _y, _arrcutdxf);
            }
            else
            {
                _nx = line_x0 - gi_LnBiasX;
                _g.DrawLine(Greenpen[1], _x, _y, _nx, _ny);
                _arrcutdxf[1] = 100;
                DXF_SignalLine(_x, _y, _nx, _y, _arrcutdxf);
            }
            str = gs_LN;
            sz = _g.MeasureString(str, g_fntX);
            // The gs_LN label is lifted by its own measured height so it sits on top of the trunk;
            // its DXF copy is placed 4 units lower.
            ny = _y - (((int)sz.Height));
            _g.DrawString(str, g_fntX, g_Brush, _x + 2, ny);
            DXF_MLTEXT(str, g_fntX, g_Brush, _x + 2, ny + 4, _arrDXF);
            // From here on, _x/_y hold the current end of the trunk polyline and each step starts
            // from them.
            _x = _nx;
            _y = _ny;

            // ridx keeps the previous row's RBinfo. idxcount keeps the last RBinfo seen that was 0
            // or 2 to 4, and stays -1 until such a row appears.
            ridx = 0; ;
            idxcount = -1;
            ix=0;
            id=0;
            nx = 0;
            ny = 0;
            for (i = 0; i < this.dtViwIndoor.Count; i++)
            {
                // dan = 0 asks for the trunk to run across to the indoor column. This happens on
                // the first row of an RBinfo 1 run, or on an RBinfo 1 row after a future unit.
                // Example: RBinfo [0,1,1] sets it on row 1 because ridx is 0; on row 2 ridx is 1,
                // so only the future-unit test can set it.
                dan = -1;
                _arrcutdxf[0] = 3;
                _arrcutdxf[2] = i;
                if (ridx != 1 && g_RbUnit[i].RBinfo == 1)
                {
                    dan = 0;
                }
                else if (i > 0 && g_IndrUnit[i-1].FutureFlag == 1 && g_RbUnit[i].RBinfo == 1)
                {
                    dan = 0;
                }
                // The horizontal run to line_x1 is skipped for future units and is tagged 400.
                if (dan == 0 && g_IndrUnit[i].FutureFlag == 0)
                {
                    _nx = line_x1;
                    _g.DrawLine(Greenpen[1], _x, _y, _nx, _ny);
                    _arrcutdxf[1] = 400;
                    DXF_SignalLine(_x, _y, _nx, _y, _arrcutdxf);
                    _x = _nx;
                    _y = _ny;
                }
                // IsEnableLastRb returns false only when some later row exists, so the reads of
                // g_RbUnit[i + 1] and g_IndrUnit[i + 1] inside this branch stay in range. dan
                // becomes 2, which draws nothing, when no later box has a real indoor unit; row 0
                // always continues.
                if (IsEnableLastRb(i) == false)
                {
                    dan = 1;
                    if (i > 0)
                    {
                        dan = (HasRealIndoorRb_AfterMe(i) == true) ? 1 : 2;
                    }
                    if (dan == 1)
                    {
                        _arrcutdxf[1] = 0;
                        // The first drop is one gi_LnBiasX long. It goes straight down for RBinfo
                        // -1, diagonally down-left when this row's box has a real indoor unit, and
                        // otherwise straight down from _nx after _x is moved onto it.
                        if (g_RbUnit[i].RBinfo == -1)
                        {
                            _ny = _y + gi_LnBiasX;
                            _nx = _x;
                        }
                        else if (HasRealIndoor_SameRb(i) == true)
                        {
                            _ny = _y + gi_LnBiasX;
                            _nx = _x - gi_LnBiasX;
                        }
                        else
                        {
                            _x = _nx;
                            _ny = _y + gi_LnBiasX;
                        }
                        _g.DrawLine(Greenpen[1], _nx, _ny, _x, _y);
                        DXF_SignalLine(_nx, _ny, _x, _y, _arrcutdxf);
                        _x = _nx;
                        _y = _ny;
                        // After an RBinfo 1 row, if the next box kind is 0 or 2 to 4, the trunk
                        // has to return to the box column. A non-future unit goes left to line_x0
                        // (code 200) and then diagonally down-left. A future unit gets only a
                        // short vertical stub, and _x/_y are not advanced for it.
                        nextcount = (What_RealUnit_NextRb(i));
                        if (g_RbUnit[i].RBinfo == 1)
                        {
                            if (nextcount == 0 || (nextcount >= 2 && nextcount <= 4))
                            {
                                if (g_IndrUnit[i].FutureFlag != 0)
                                {
                                    _x = _nx;
                                    _ny = _y + gi_LnBiasX;
                                    _g.DrawLine(Greenpen[1], _x, _y, _nx, _ny);
                                    _arrcutdxf[1] = 0;
                                    DXF_SignalLine(_x, _y, _nx, _ny, _arrcutdxf);
                                }
                                else
                                {
                                    _nx = line_x0;
                                    _g.DrawLine(Greenpen[1], _x, _y, _nx, _ny);
                                    _arrcutdxf[1] = 200;
                                    DXF_SignalLine(_x, _y, _nx, _y, _arrcutdxf);
                                    _x = _nx;
                                    _y = _ny;
                                    _ny = _y + gi_LnBiasX;
                                    _nx = _x - gi_LnBiasX;
                                    _g.DrawLine(Greenpen[1], _nx, _ny, _x, _y);
                                    _arrcutdxf[1] = 0;
                                    DXF_SignalLine(_nx, _ny, _x, _y, _arrcutdxf);
                                    _x = _nx;
                                    _y = _ny;
                                }
                            }

                        }
                        // The long drop ends two gi_LnBiasX above where the next row needs it. By
                        // default that is one row pitch down; for an RBinfo 1 row it is that
                        // indoor unit's bottom. For a box row it is the box top: e.g. gi_BiasY
                        // 100, gi_PHeight 80, i 0, gi_Rbheight 40, gi_LnBiasX 10 gives
                        // 100+80+5+40-20 = 205.
                        _nx = _x;
                        _ny = _y + gi_PHeight - (gi_LnBiasX * 2);
                        if (g_RbUnit[i + 1].RBinfo == 1)
                        {
                            _ny = g_IndrUnit[i + 1].Location.Y + g_IndrUnit[i + 1].Height - (gi_LnBiasX * 2);
                        }
                        else if (g_RbUnit[i + 1].RBinfo == 0 || (g_RbUnit[i + 1].RBinfo >= 2 && g_RbUnit[i + 1].RBinfo <= 4))
                        {
                            _ny = (gi_BiasY + gi_PHeight * (i + 1)) + 5 + gi_Rbheight - (gi_LnBiasX * 2);
                        }

                        _g.DrawLine(Greenpen[1], _x, _y, _nx, _ny);
                        // The drop is tagged 500 plus the index of the row it leads to.
                        _arrcutdxf[1] = 500 + i + 1;
                        DXF_SignalLine(_x, _y, _nx, _ny, _arrcutdxf);
                        _x = _nx;
                        _y = _ny;
                        // The last step brings the trunk one gi_LnBiasX lower, to the same target
                        // as above. It goes straight down when the next row has RBinfo -1 or no
                        // real indoor unit on its box, and diagonally right when it has one.
                        if (g_RbUnit[i + 1].RBinfo == -1)
                        {
                            _ny = _y + gi_LnBiasX;
                            _nx = _x;
                        }
                        else
                        {
                            _ny = (gi_BiasY + gi_PHeight * (i + 1)) + 5 + gi_Rbheight - gi_LnBiasX;
                            if (g_RbUnit[i + 1].RBinfo == 1)
                            {
                                _ny = g_IndrUnit[i + 1].Location.Y + g_IndrUnit[i + 1].Height - gi_LnBiasX;
                            }
                            if (HasRealIndoor_SameRb(i + 1))
                            {
                                _nx = _x + gi_LnBiasX;
                            }
                            else
                            {
                                _nx = _x;
                            }
                        }
                        _g.DrawLine(Greenpen[1], _x, _y, _nx, _ny);
                        _arrcutdxf[1] = 0;
                        DXF_SignalLine(_x, _y, _nx, _ny, _arrcutdxf);
                        _x = _nx;
                        _y = _ny;
                    }
                }


                // An RBinfo -1 row after a single box (idxcount 0) chains from the previous indoor
                // unit to this one. Because idxcount is 0 only after an earlier box row, i is at
                // least 1 here and g_IndrUnit[i - 1] exists.
                if (g_RbUnit[i].RBinfo == -1)
                {
                    if (idxcount == 0 && this.HasRealIndoor_SameRb(i))
                    {
                        _arrcutdxf[0] = 4;
                        ix = line_x1;
                        id = g_IndrUnit[i - 1].Location.Y + g_IndrUnit[i - 1].Height - (gi_LnBiasX);
                        // When the previous row is row 0, the chain starts at the outdoor
                        // half-height, the y that row 0's single-box link uses.
                        if (i - 1 == 0)
                        {
                            id = gi_OutDrBiasY + (gi_Outdrheight / 2) ;
                        }
                        nx = ix - gi_LnBiasX;
                        ny = id + gi_LnBiasX;
                        // For a future unit the start moves one gi_LnBiasX left of line_x1, so the
                        // diagonal step becomes a vertical one; the same shift is used at 277 for
                        // this row's own end.
                        if (g_IndrUnit[i - 1].FutureFlag == 1)
                        {
                            ix = line_x1 - gi_LnBiasX;
                            nx = ix;
                        }
                        _g.DrawLine(Greenpen[1], ix, id, nx, ny);
                        _arrcutdxf[1] = 0;
                        DXF_SignalLine(ix, id, nx, ny, _arrcutdxf);
                        ix = nx;
                        id = ny;
                        nx = ix;
                        // The vertical part ends two gi_LnBiasX above this unit's bottom and is
                        // tagged 500 plus this row index; the closing step then rises back to
                        // line_x1 one gi_LnBiasX lower.
                        ny = g_IndrUnit[i].Location.Y + g_IndrUnit[i].Height - (gi_LnBiasX * 2);
                        _g.DrawLine(Greenpen[1], ix, id, nx, ny);
                        _arrcutdxf[1] = 500 + i;
                        DXF_SignalLine(ix, id, nx, ny, _arrcutdxf);
                        ix = nx;
                        id = ny;
                        nx = line_x1;
                        ny = id + gi_LnBiasX;
                        if (g_IndrUnit[i].FutureFlag == 1)
                        {
                            ix = line_x1 - gi_LnBiasX;
                            nx = ix;
                        }
                        _g.DrawLine(Greenpen[1], ix, id, nx, ny);
                        _arrcutdxf[1] = 0;
                        DXF_SignalLine(ix, id, nx, ny, _arrcutdxf);
                    }
                }
                else if (g_RbUnit[i].RBinfo == 0)
                {
                    draw_RbSingle_Transmission_Line(i);
                }
                else if (g_RbUnit[i].RBinfo == 2)
                {
                    draw_RbMurti_Transmission_Line(i);
                }
                else if(g_RbUnit[i].RBinfo == 3 || g_RbUnit[i].RBinfo == 4)
                {
                    draw_RbMurti8_Transmission_Line(i);
                }
                // ridx and idxcount are updated after the row is drawn, so the tests above always
                // see the previous rows' values.
                ridx = (g_RbUnit[i].RBinfo);
                if (g_RbUnit[i].RBinfo == 0 || (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4))
                {
                    idxcount = (g_RbUnit[i].RBinfo);
                }

            }

            Calc_DaishiWidth();
            Make_WiringRcInfo_Datatable();

            // gi_WrngErr starts at -1 and every failing check below overwrites it, so afterwards
            // it holds the code from the last failure found across both loops.
            gi_WrngErr = -1;
            refr = 0;
            gs_WifiADPName = "";
            // Only groups with a positive WireDan are checked. Each starts with the blue pen, and
            // cnrs is the span from the group's first to last index.
            foreach (WireGroup v in g_WiredGroup)
            {
                if (v.WireDan <= 0)
                {
                    continue;
                }
                box = -99;

                cn = 0;
                wiredan = 0;
                pen = Bluepen[1];
                dan = 0;
                rcn = 0;
                rckind = 0;
                rc = 0;
                forsp = 0;
                emp = 0;
                brano = 0;
                cnrs = (v.LstIdx - v.FstIdx);
                ind = 0;
                rc = get_RCGrRCNos(v.RCGr, out dan, out rcn, out rckind, out nonrcn, out forsp, out emp, out brano, cnrs, out ind);

                // This chain stops at the first matching rule, in order: rcn, brano, rckind above
                // one, a single rckind with dan beyond nonrcn, forsp above one, then no remote
                // count without DXK-one or gb_NoRc_Permit. The checks after it can still overwrite
                // pen and code.
                if (rcn > 0)
                {
                    pen = Redepen[1];
                    gi_WrngErr = -1494;
                }
                else if (brano > 0)
                {
                    pen = Redepen[1];
                    gi_WrngErr = -1278;
                }
                else if (rckind > 1)
                {
                    pen = Redepen[1];
                    gi_WrngErr = -1495;
                }
                else if (rckind == 1 && (dan - nonrcn) > 0)
                {
                    pen = Redepen[1];
                    gi_WrngErr = -1495;
                }
                else if (forsp > 1)
                {
                    pen = Redepen[1];
                    gi_WrngErr = -1496;
                }
                else if (rc == 0 && Is_RCGrDXKOne(v) == false && gb_NoRc_Permit == false)
                {
                    pen = Redepen[1];
                    gi_WrngErr = -611;
                }
                // When Is_SeveralRbMixtured reports a mixture, only refr -1 or -2 turn the pen
                // red, and the capacity checks below are skipped for that group.
                if (Is_SeveralRbMixtured(v.RCGr, out refr, out cn, out box))
                {
                    if (refr == -1)
                    {
                        pen = Redepen[1];
                        gi_WrngErr = -781;
                    }
                    else if (refr == -2)
                    {
                        pen = Redepen[1];
                        gi_WrngErr = -780;
                    }
                }
                else if (Is_RCGr_MultipleKind(v.RCGr, out wiredan))
                {
                    pen = Redepen[1];
                    gi_WrngErr = -610;
                }
                else
                {
                    // The limit is 2, or 4 when Is_RCGr_MultipleKind returned wiredan 2. dan plus
                    // the option count i0 is checked against it first, then against tSp, which is
                    // 4 when ind is 0 and 2 otherwise. Example: dan 2, i0 1, wiredan 2, ind 1
                    // gives 3 within 4 but above 2, so the code is -1553.
                    gi_RCMaxNos = 2;
                    if (wiredan == 2)
                    {
                        gi_RCMaxNos = 4;
                    }
                    int tSp = 2;
                    if (ind == 0)
                    {
                        tSp = 4;
                    }
                    int bTag = 0;
                    int i0 = this.get_WiredOptionGrRCNos(0, v.RCGr, out bTag);
                    if (dan + i0 > gi_RCMaxNos)
                    {
                        pen = Redepen[1];
                        // A failure against gi_RCMaxNos stores the group number itself, positive,
                        // in gi_WrngErr, and keeps the limit and wiredan in gi_errRCMaxNos for the
                        // caller.
                        gi_WrngErr = v.RCGr;
                        gi_errRCMaxNos[0] = gi_RCMaxNos;
                        gi_errRCMaxNos[1] = wiredan;
                    }
                    else if (dan + i0 > tSp)
                    {
                        pen = Redepen[1];
                        gi_WrngErr = -1553;
                        gi_errRCMaxNos[0] = tSp;
                        gi_errRCMaxNos[1] = 0;
                    }
                    else if (cn > 1)
                    {
                        // box comes from Is_SeveralRbMixtured's out value, and this test runs only
                        // when that call reported cn above one.
                        if (g_RbUnit[box].RBMultiInfo > 0 && this.Is_RCGr_Connect_DifferentMultipleRb(v.RCGr) == true)
                        {
                            pen = Redepen[1];
                            gi_WrngErr = -782;
                        }
                        // The OAU mixture check runs only when nothing earlier in this group set
                        // an error (its pen is still blue).
                        if (pen == Bluepen[1])
                        {
                            //DX鍵　OAUとその他の混在は不可
                            if(Is_Mixed_OAU(v.RCGr) == false)
                            {
                                pen = Redepen[1];
                                gi_WrngErr = -898;
                            }
                        }
                    }


                }

                // Group numbers are 1-based: group n is drawn through indoor row n - 1, using that
                // row's WireDan.
                addr = v.RCGr - 1;
                draw_eachWiring(addr, pen, g_IndrUnit[addr].WireDan, true);
            }
            // Indoor units with RCGr 0 belong to no wired group. Each is checked on its own with a
            // fresh blue pen and drawn through draw_eachRCWire.
            for (i = 0; i < this.dtViwIndoor.Count; i++)
            {
                pen = Bluepen[1];
                if (g_IndrUnit[i].RCGr != 0) { continue; }
                rc = 0;
                dan = 0;
                dnos = 0;
                rcn = 0;
                rckind = 0;
                nonrcn = 0;
                this.get_onlyRCGrRCNos(i, out rc, out dan, out dnos, out rcn, out rckind, out nonrcn);
                // Same first-match order as the group chain: dan above one, a single dan with rc
                // beyond dnos, then rcn above one.
                if (dan > 1)
                {
                    pen = Redepen[1];
                    gi_WrngErr = -1495;
                }
                 else if (dan == 1 && (rc - dnos) > 0)
                {
                    pen = Redepen[1];
                    gi_WrngErr = -1495;
                }
                else if (rcn > 1)
                {
                    pen = Redepen[1];
                    gi_WrngErr = -1496;
                }
                // A unit with no remote type in either slot is an error (-611) unless its
                // INDR_Type is 30001 or 30002, it is a future unit, or gb_NoRc_Permit is set.
                if (g_IndrUnit[i].RcType[0] == 0 && g_IndrUnit[i].RcType[1] == 0)
                {
                    if (STC_GLB.Cnvrt_int(0,this.dtViwIndoor[i]["INDR_Type"].ToString()) != 30001
                        && STC_GLB.Cnvrt_int(0, this.dtViwIndoor[i]["INDR_Type"].ToString()) != 30002
                        && g_IndrUnit[i].FutureFlag == 0
                        && this.gb_NoRc_Permit == false)
                    {
                        pen = Redepen[1];
                        gi_WrngErr = -611;
                    }
                    
                }
                else
                {
                    int bTag = 0;
                    // A bTag of 0 is treated as 2, so the limit is 4 unless the option lookup
                    // returns some other tag. Example: bTag 1, rc 1, op 2 gives 3 above 2, so
                    // gi_WrngErr becomes the unit's INDR_Index and gi_errRCMaxNos holds {2,1}.
                    int op = get_WiredOptionGrRCNos(STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index), 0, out bTag);
                    if (bTag == 0)
                    {
                        bTag = 2;
                    }
                    gi_RCMaxNos = 2;
                    if (bTag == 2)
                    {
                        gi_RCMaxNos = 4;
                    }
                    int tSp = 2;
                    if (nonrcn == 0)
                    {
                        tSp = 4;
                    }
                    if (rc + op > gi_RCMaxNos)
                    {
                        pen = Redepen[1];
                        gi_WrngErr = STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index);
                        gi_errRCMaxNos[0] = gi_RCMaxNos;
                        gi_errRCMaxNos[1] = bTag;
                    }
                    else if (rc + op > tSp)
                    {
                        pen = Redepen[1];
                        gi_WrngErr = -1553;
                        gi_errRCMaxNos[0] = tSp;
                        gi_errRCMaxNos[1] = 0;
                    }
                }

                    wiredan = 0;
                    // The multiple-kind test runs whatever the checks above decided, and can
                    // overwrite their error code.
                    if (Is_RCGr_MultipleKind_Dttbl(i, out wiredan))
                    {
                        pen = Redepen[1];
                        gi_WrngErr = -610;
                    }
                int tt = Get_Option_OnlyOne_Nos(STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index));
                if (rckind > 0 && tt>0)
                {
                    //OnlyOne室内機と自動アドレス有りの混在はNG
                    pen = Redepen[1];
                    gi_WrngErr = -1495;
                }

                // The unit's wire is drawn in whichever pen the last failing check left, or blue
                // if none failed.
                draw_eachRCWire(i, pen);
            }

            this.Draw_Transmission_Trend();
        }
        /// <summary>
        /// Draws nothing unless the row's box has a real indoor unit. The link is tagged 400, or
        /// 300 for a future unit, and it stops one gi_LnBiasX short of the indoor column in that
        /// case. The two text tags use 2 for the right label and 1 for the left one.
        /// </summary>
        private void draw_RbSingle_Transmission_Line(int pi_idx)
        {
            if (HasRealIndoor_SameRb(pi_idx))
            {
                int[] _ipDXF = new int[] { 4, 0, pi_idx, 0 };
                int[] _ipDXF2 = new int[] { 4, 400, pi_idx, 0 };
                // The link is a horizontal line at base_y from the box's right edge to the indoor
                // column indr_x.
                int x0 = gi_BiasX - gi_Rbwidth - 10;//x
                int indr_x = gi_BiasX + gi_BiasIndrX;//x1
                int x1 = x0 + gi_Rbwidth;
                int end_x = indr_x;
                int base_y = g_IndrUnit[pi_idx].Location.Y + g_IndrUnit[pi_idx].Height - gi_LnBiasX;
                // Row 0's link uses the outdoor half-height, the same y as the trunk leaving the
                // outdoor unit.
                if (pi_idx == 0)
                {
                    base_y = gi_OutDrBiasY + (gi_Outdrheight / 2);
                }
                if (g_IndrUnit[pi_idx].FutureFlag == 1)
                {
                    _ipDXF2[1] = 300;
                    end_x = indr_x - gi_LnBiasX;
                }
                _g.DrawLine(this.Greenpen[1], x1, base_y, end_x, base_y);
                this.DXF_SignalLine(x1, base_y, end_x, base_y, _ipDXF2);
                string _s = "X1,X2";
                SizeF sz = _g.MeasureString(_s, g_fntX);
                // The first "X1,X2" is right-aligned against the box's right edge by subtracting
                // its measured width; the second sits 2 units inside the left edge.
                _g.DrawString(_s, g_fntX, g_Brush, x0 + gi_Rbwidth - (int)sz.Width, base_y);
                _ipDXF[1] = 2;
                this.DXF_MLTEXT(_s, this.g_fntX, this.g_Brush, x0 + gi_Rbwidth - ((int)sz.Width), base_y, _ipDXF);
                _s = "X1,X2";
                sz = _g.MeasureString(_s, g_fntX);
                _g.DrawString(_s, g_fntX, g_Brush, x0 + 2, base_y);
                _ipDXF[1] = 1;
                this.DXF_MLTEXT(_s, this.g_fntX, this.g_Brush, x0 + 2, base_y, _ipDXF);
            }
        }
        /// <summary>
        /// Draws a four-port box. It returns at once when RbModel is -1. Text uses tag kind 4 and
        /// lines kind 5, with [3] carrying the port row.
        /// </summary>
        private void draw_RbMurti_Transmission_Line(int pi_idx)
        {
            int[] _ipDXF = new int[] { 5,0,pi_idx,0};
            if(g_RbUnit[pi_idx].RbModel == -1)
            {
                return;
            }
            
            int[] _ipDXF2 = new int[] { 4, 0, pi_idx, 0 };
            // Port numbers are listed high to low, so the top row shows "4" and the bottom row
            // "1".
            string[] s = new string[] { "4", "3", "2", "1" };
            string _s = "X1,X2";
            SizeF sz;
            int x0 = gi_BiasX - 10;//x
            int indr_x = gi_BiasX + gi_BiasIndrX;//x1
            int[] base_y = new int[4]; 
            // Rows are spaced by the extra height of a kind-2 box over a plain box, divided by
            // four. Example: get_RbHeight 200 and gi_Rbheight 40 give 40 between rows.
            int yy=(get_RbHeight(0,2) - gi_Rbheight)/4;
            base_y[0] = g_IndrUnit[pi_idx].Location.Y + g_IndrUnit[pi_idx].Height - gi_LnBiasX;
            for (int i = 0; i < 4; i++)
            {
                if (i > 0)
                {
                    base_y[i] = base_y[i-1] + yy;
                }
                _s = "X1,X2";
                sz = _g.MeasureString(_s, g_fntX);
                _g.DrawString(_s, g_fntX, g_Brush, x0 - (int)sz.Width, base_y[i]);
                _ipDXF2[1] = 2;_ipDXF2[3] = i;
                this.DXF_MLTEXT(_s, this.g_fntX, this.g_Brush, x0 - ((int)sz.Width), base_y[i], _ipDXF2);
                _s = s[i];
                sz = _g.MeasureString(_s, g_fntX);
                // Each port number sits left of its "X1,X2" label by twice its own width and is
                // raised by its own height.
                _g.DrawString(_s, g_fntX, g_Brush, x0 - ((int)sz.Width * 2), base_y[i] - (int)sz.Height);
                _ipDXF2[1] = 3; _ipDXF2[3] = i;
                this.DXF_MLTEXT(_s, this.g_fntX, this.g_Brush, x0 - ((int)sz.Width * 2), base_y[i] - ((int)sz.Height), _ipDXF2);
            }
            _s = "X1,X2";
            sz = _g.MeasureString(_s, g_fntX);
            _g.DrawString(_s, g_fntX, g_Brush, x0 - gi_Rbwidth + 2, base_y[0]);
            _ipDXF2[1] = 1; _ipDXF2[3] = 0;
            this.DXF_MLTEXT(_s, this.g_fntX, this.g_Brush, x0 - gi_Rbwidth + 2, base_y[0], _ipDXF2);

            _ipDXF2[1] = 0;
            int x1 = 0;
            int x2 = 0;
            int y1 = 0;
            int y2 = 0;
            // _stEd has one entry per port, giving the first and last row wired to it, or -1 when
            // none.
            _StEdIndx[] _stEd = this.get_EachNozzle_Indoor(pi_idx);


            for (int i = 0; i < _stEd.Length; i++)
            {
                if (_stEd[i].strtIdx >= 0)
                {
                    if (this.HasRealIndoor_SameRb4Nozzle(_stEd[i].strtIdx))
                    {
                        if(g_IndrUnit[_stEd[i].strtIdx].FutureFlag == 0)
                        {
                           
                            x1 = x0;
                            y1 = base_y[i];
                            // Each port's horizontal stub is gi_LnBiasX times (4 - port), so every
                            // port drops at its own x. With gi_LnBiasX 10, port 0 runs 40 and port
                            // 3 runs 10.
                            x2 = x1 + (gi_LnBiasX * (4 - i));
                            y2 = y1;
                            _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                            _ipDXF[1] = -1;_ipDXF[3] = i;
                            this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF);
                            x1 = x2;
                            y1 = y2;
                            x2 = x1;
                            y2 = g_IndrUnit[_stEd[i].strtIdx].Location.Y + g_IndrUnit[_stEd[i].strtIdx].Height - gi_LnBiasX;
                            _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                            // The drop reaches one gi_LnBiasX above the first unit's bottom and is
                            // tagged 500 plus that row. It then runs to the indoor column (400),
                            // or stops one gi_LnBiasX short for a future unit (300).
                            _ipDXF[1] = 500 + _stEd[i].strtIdx;
                            this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF);
                            x1 = x2;
                            y1 = y2;
                            x2 = indr_x;
                            y2 = y1;
                            _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                            _ipDXF[1] = 400;
                            this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF);
                            x1 = x2;
                            y1 = y2;
                        }
                        else
                        {
                            x1 = x0;
                            y1 = base_y[i];
                            x2 = x1 + (gi_LnBiasX * (4 - i));
                            y2 = y1;
                            _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                            _ipDXF[1] = -1;_ipDXF[3] = i;
                            this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF);
                            x1 = x2;
                            y1 = y2;
                            x2 = x1;
                            y2 = g_IndrUnit[_stEd[i].strtIdx].Location.Y + g_IndrUnit[_stEd[i].strtIdx].Height - gi_LnBiasX;
                            _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                            _ipDXF[1] = 500 + _stEd[i].strtIdx;
                            this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF);
                            x1 = x2;
                            y1 = y2;
                            x2 = indr_x - gi_LnBiasX;
                            y2 = y1;
                            _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                            _ipDXF[1] = 300;
                            this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF);
                            x1 = x2;
                            y1 = y2;
                        }
                        // Rows of the same port are chained one after another. Each step runs from
                        // the current unit's bottom, diagonally left, or straight down for a
                        // future unit. It then drops two gi_LnBiasX above the next unit's bottom
                        // (500 plus that row) and steps back right to the indoor column, or
                        // straight down when the next unit is a future one.
                        for (int x = _stEd[i].strtIdx; x < _stEd[i].endIdx; x++)
                        {
                            if (this.HasRealIndoor_SameRb4Nozzle(x + 1))
                            {
                                if (g_IndrUnit[x].FutureFlag == 0)
                                {
                                    x1 = indr_x;
                                    y1 = g_IndrUnit[x].Location.Y + g_IndrUnit[x].Height - gi_LnBiasX;
                                    x2 = x1 - gi_LnBiasX ;
                                    y2 = y1 + gi_LnBiasX;
                                }
                                else
                                {
                                    x1 = indr_x - gi_LnBiasX;
                                    y1 = g_IndrUnit[x].Location.Y + g_IndrUnit[x].Height - gi_LnBiasX;
                                    x2 = x1;
                                    y2 = y1 + gi_LnBiasX;
                                }
                                _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                                _ipDXF[1] = 0;
                                this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF);
                                x1 = x2;
                                y1 = y2;
                                x2 = x1;
                                y2 = g_IndrUnit[x + 1].Location.Y + g_IndrUnit[x + 1].Height - (gi_LnBiasX * 2);
                                _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                                _ipDXF[1] = 500 + (x + 1);
                                this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF);
                                x1 = x2;
                                y1 = y2;
                                if (g_IndrUnit[x + 1].FutureFlag == 0)
                                {
                                    x2 = indr_x;
                                    y2 = y1 + gi_LnBiasX;
                                }
                                else
                                {
                                    x2 = x1 ;
                                    y2 = y1 + gi_LnBiasX;
                                }
                                _ipDXF[1] = 0;
                                _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                                this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF);
                            }
                        }
                    }
                }
            }
           
        }
        /// <summary>
        /// Draws a box with a variable port count. It returns when RbModel is -1. Only ports that
        /// have rows get a label row, and _i counts those rows.
        /// </summary>
        private void draw_RbMurti8_Transmission_Line(int pi_idx)
        {
            if(g_RbUnit[pi_idx].RbModel == -1)
            {
                return;
            }
            int[] _ipDXF = new int[] { 4, 0, pi_idx, 0 };
            int[] _ipDXF2 = new int[] { 5, 0, pi_idx, 0 };
            _StEdIndx[] _stEd = this.get_EachNozzle_Indoor(pi_idx);
            // refNos is the port count that get_EachNozzle_Indoor took from
            // CM.Get_RbMulti_PortNos. xdImg sizes base_y and divides the spacing, so it must be at
            // least 1 and at least the number of ports with rows; 0 would divide by zero.
            int refNos = _stEd.Length;
            int xdImg = this.get_WhatNumbers_RB8Line(_stEd);
            string _s = "X1,X2";
            SizeF sz;
            int x0 = gi_BiasX - 10;//x
            int indr_x = gi_BiasX + gi_BiasIndrX;//x1
            int[] base_y = new int[xdImg];
            int yy = (get_RbHeight(pi_idx, g_RbUnit[pi_idx].RBinfo) - gi_Rbheight) / xdImg;
            base_y[0] = g_IndrUnit[pi_idx].Location.Y + g_IndrUnit[pi_idx].Height - gi_LnBiasX;
            int _i=0;
            for (int i = 0; i < refNos; i++)
            {
                if(_stEd[i].strtIdx >= 0)
                {
                    if (_i > 0)
                    {
                        base_y[_i] = base_y[_i - 1] + yy;
                    }
                    _s = "X1,X2";
                    sz = _g.MeasureString(_s, g_fntX);
                    _g.DrawString(_s, g_fntX, g_Brush, x0 - (int)sz.Width, base_y[_i]);
                    _ipDXF[1] = 2; _ipDXF[3] = i;
                    this.DXF_MLTEXT(_s, this.g_fntX, this.g_Brush, x0 - ((int)sz.Width), base_y[_i], _ipDXF);
                    // Port labels count down: with 8 ports, NozzleNo 1 shows "8". When the unit
                    // occupies a range of ports, the label becomes "first-last *" from the
                    // zero-based port pair, e.g. {0,1} gives "8-7 *", and gb_multiPort_Indr is
                    // set; it is not cleared here.
                    _s = ((refNos - g_RbUnit[_stEd[i].strtIdx].NozzleNo+1)).ToString();
                    double iMdlCD = DA.Get_INDR_ModelCD(g_IndrUnit[_stEd[i].strtIdx].INDR_Model);
                    int[] iPort = CM.Get_Occupacy_Ports(refNos, (g_RbUnit[_stEd[i].strtIdx].NozzleNo - 1), iMdlCD, Utils._dtRowOutdoor["OutDR_Type"].ToString());
                    if(iPort[0] != iPort[1])
                    {
                        _s = (refNos - iPort[0]).ToString() + "-" + (refNos - iPort[1]).ToString() + " *";
                        gb_multiPort_Indr = true;
                    }
                    sz = _g.MeasureString(_s, g_fntX);

                    _g.DrawString(_s, g_fntX, g_Brush, x0 - ((int)sz.Width) - 5, base_y[_i] - ((int)sz.Height));
                    _ipDXF[1] = 3; _ipDXF[3] = _i;
                    this.DXF_MLTEXT(_s, this.g_fntX, this.g_Brush, x0 - ((int)sz.Width )- 5, base_y[_i] - ((int)sz.Height), _ipDXF);
                    _i++;
                }
            }
            _s = "X1,X2";
            sz = _g.MeasureString(_s, g_fntX);
            _g.DrawString(_s, g_fntX, g_Brush, x0 - gi_Rbwidth + 2, base_y[0]);
            _ipDXF[1] = 1; _ipDXF[3] = 0;
            this.DXF_MLTEXT(_s, this.g_fntX, this.g_Brush, x0 - gi_Rbwidth + 2, base_y[0], _ipDXF);

            int x1 = 0;
            int y1 = 0;
            int x2 = 0;
            int y2 = 0;
            // The stub step is one less than gi_LnBiasX so that more ports fit. Example:
            // gi_LnBiasX 10 and xdImg 5 give stubs from 45 down to 9.
            int lnStep = gi_LnBiasX - 1;
            _i = 0;
            for (int i = 0; i < _stEd.Length; i++)
            {
                if (_stEd[i].strtIdx >= 0)
                {
                    if (this.HasRealIndoor_SameRb4Nozzle(_stEd[i].strtIdx))
                    {
                        if (g_IndrUnit[_stEd[i].strtIdx].FutureFlag == 0)
                        {
                            x1 = x0;
                            y1 = base_y[_i];
                            x2 = x1 + (lnStep * (xdImg - _i));
                            y2 = y1;
                            _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                            // Line tags carry the port index i in [3], while the port-number text
                            // carries the label row _i.
                            _ipDXF2[1] = -1; _ipDXF2[3] = i;
                            this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF2);
                            x1 = x2;
                            y1 = y2;
                            x2 = x1;
                            y2 = g_IndrUnit[_stEd[i].strtIdx].Location.Y + g_IndrUnit[_stEd[i].strtIdx].Height - gi_LnBiasX;
                            _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                            _ipDXF2[1] = 500 + _stEd[i].strtIdx;
                            this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF2);
                            x1 = x2;
                            y1 = y2;
                            x2 = indr_x;
                            y2 = y1;
                            _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                            _ipDXF2[1] = 400;
                            this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF2);
                            x1 = x2;
                            y1 = y2;
                        }
                        else
                        {
                            x1 = x0;
                            y1 = base_y[_i];
                            x2 = x1 + (lnStep * (xdImg - _i));
                            y2 = y1;
                            _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                            _ipDXF2[1] = -1; _ipDXF2[3] = i;
                            this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF2);
                            x1 = x2;
                            y1 = y2;
                            x2 = x1;
                            y2 = g_IndrUnit[_stEd[i].strtIdx].Location.Y + g_IndrUnit[_stEd[i].strtIdx].Height - gi_LnBiasX;
                            _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                            _ipDXF2[1] = 500 + _stEd[i].strtIdx;
                            this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF2);
                            x1 = x2;
                            y1 = y2;
                            x2 = indr_x - gi_LnBiasX;
                            y2 = y1;
                            _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                            _ipDXF2[1] = 300;
                            this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF2);
                            x1 = x2;
                            y1 = y2;
                        }
                        for (int x = _stEd[i].strtIdx; x < _stEd[i].endIdx; x++)
                        {
                            if (this.HasRealIndoor_SameRb4Nozzle(x + 1))
                            {
                                if (g_IndrUnit[x].FutureFlag == 0)
                                {
                                    x1 = indr_x;
                                    y1 = g_IndrUnit[x].Location.Y + g_IndrUnit[x].Height - gi_LnBiasX;
                                    x2 = x1 - gi_LnBiasX;
                                    y2 = y1 + gi_LnBiasX;
                                }
                                else
                                {
                                    x1 = indr_x - gi_LnBiasX;
                                    y1 = g_IndrUnit[x].Location.Y + g_IndrUnit[x].Height - gi_LnBiasX;
                                    x2 = x1;
                                    y2 = y1 + gi_LnBiasX;
                                }
                                _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                                _ipDXF2[1] = 0;
                                this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF2);
                                x1 = x2;
                                y1 = y2;
                                x2 = x1;
                                y2 = g_IndrUnit[x + 1].Location.Y + g_IndrUnit[x + 1].Height - (gi_LnBiasX * 2);
                                _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                                _ipDXF2[1] = 500 + (x + 1);
                                this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF2);
                                x1 = x2;
                                y1 = y2;
                                if (g_IndrUnit[x + 1].FutureFlag == 0)
                                {
                                    x2 = indr_x;
                                    y2 = y1 + gi_LnBiasX;
                                }
                                else
                                {
                                    x2 = x1;
                                    y2 = y1 + gi_LnBiasX;
                                }
                                _g.DrawLine(this.Greenpen[1], x1, y1, x2, y2);
                                _ipDXF2[1] = 0;
                                this.DXF_SignalLine(x1, y1, x2, y2, _ipDXF2);
                            }
                        }
                    }
                    // _i advances for every port that has rows, even without a real indoor unit,
                    // so later ports stay on the same row as their labels.
                    _i++;
                }
            }

        }
        /// <summary>
        /// Builds one start/end pair per port from CM.Get_RbMulti_PortNos, all starting at -1. It
        /// scans rows from pi_idx while gi_RbCnnctIdx still points at pi_idx. Each row with
        /// NozzleNo n in range sets the first index once and the last index every time. Example:
        /// rows 5,6,7 with NozzleNo 1,1,3 give [0]={5,6} and [2]={7,7}.
        /// </summary>
        private _StEdIndx[] get_EachNozzle_Indoor(int pi_idx)
        {
            _StEdIndx[] ste;
            ste = new _StEdIndx[this.CM.Get_RbMulti_PortNos(g_RbUnit[pi_idx].RBinfo)];
            for (int i = 0; i < ste.Length; i++)
            {
                ste[i].strtIdx = -1;
                ste[i].endIdx = -1;
            }
            int _dan = g_RbUnit[pi_idx].CurrentDan;
            for (int i = pi_idx; i < g_IndrUnit.Length; i++)
            {
                if (this.gi_RbCnnctIdx[i] != pi_idx)
                {
                    break;
                }
                for (int x = 0; x < ste.Length; x++)
                {
                    if (g_RbUnit[i].NozzleNo == x + 1)
                    {
                        if (ste[x].strtIdx == -1)
                        {
                            ste[x].strtIdx = i;
                        }
                        ste[x].endIdx = i;
                    }
                }
            }
            return ste;
        }
        /// <summary>
        /// Returns true when no later row has RBinfo of 1 or more, or RBinfo 0 with a real indoor
        /// unit on its box. Negative RBinfo rows are ignored. A false result therefore always means
        /// a later row exists.
        /// </summary>
        private bool IsEnableLastRb(int pi_idx)
        {
            bool re = true;
            for (int i = pi_idx + 1; i < this.dtViwIndoor.Count; i++)
            {
                // The length test stops reads past g_RbUnit when it is shorter than dtViwIndoor.
                if (g_RbUnit.Length > i && g_RbUnit[i].RBinfo >= 0)
                {
                    if (g_RbUnit[i].RBinfo == 0)
                    {
                        if (this.HasRealIndoor_SameRb(i))
                        {
                            re = false; break;
                        }
                    }
                    else
                    {
                        re = false; break;
                    }


                }
            }
            return re;
        }
    }
}

using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Resources;

namespace NewVRF.Modure
{
    /// <summary>
    /// Data side of the wiring screen: the outdoor list, the shown system, its indoor units and
    /// remote controllers with their power data, and the power tables of the drawing.
    /// </summary>
    public class CF_Wiring
    {
        private CheckBox g_checkBox3;
        private Macs_ListView g_ListView;
        private PictureBox g_PictureBox;
        private IndoorWiredUnit[] g_IndrUnit;
        private RemoconUnit[,] g_RCUnit;
        private DataView g_dtViwIndr;
        private DataView g_dtViwRcGr;

        #region Properties
        /// <summary>Direction of the automatic address line (kept for the screen that sets it).</summary>
        public CheckBox checkBox3
        {
            set { this.g_checkBox3 = value; }
        }

        /// <summary>The outdoor list of the screen.</summary>
        public Macs_ListView macs_ListView
        {
            set { this.g_ListView = value; }
        }

        /// <summary>The picture box that the unit controls are put on.</summary>
        public PictureBox pictureBox1
        {
            set { this.g_PictureBox = value; }
        }

        /// <summary>The screen's array of indoor units (one per row of DtViewIndr), filled by Make_NewIndoorUnit.</summary>
        public IndoorWiredUnit[] IndoorUnits
        {
            set { this.g_IndrUnit = value; }
        }

        /// <summary>The screen's array of remote controllers (two slots per indoor unit).</summary>
        public RemoconUnit[,] RCUnits
        {
            set { this.g_RCUnit = value; }
        }

        public DataView DtViewIndr
        {
            set { this.g_dtViwIndr = value; }
        }

        public DataView DtViewRcGr
        {
            set { this.g_dtViwRcGr = value; }
        }
        #endregion

        #region Screen
        /// <summary>Icons and texts of the grouping and history tool buttons.</summary>
        public void MenuStrip_Image(ToolStrip po_Strip1, ToolStripButton po_Combine, ToolStripButton po_Release, ToolStripButton po_Delete,
                                    ToolStrip po_Strip2, ToolStripButton po_Undo, ToolStripButton po_Do, ToolStripButton po_Reset)
        {
            Set_ToolButton(po_Combine, ResourceGif.img_Combine, 2611);
            Set_ToolButton(po_Release, ResourceGif.img_Release, 2612);
            Set_ToolButton(po_Delete, ResourceGif.img_DeleteRC, 2613);
            Set_ToolButton(po_Undo, ResourceGif.img_Undo, 2614);
            Set_ToolButton(po_Do, ResourceGif.img_Redo, 2615);
            Set_ToolButton(po_Reset, ResourceGif.img_Reset, 2616);
        }

        /// <summary>
        /// The button shows its text beside the icon, since the icons are blank placeholders;
        /// the text is also its tool tip.
        /// </summary>
        private static void Set_ToolButton(ToolStripButton po_Btn, Image po_Image, int pi_LangID)
        {
            po_Btn.Image = po_Image;
            string ls_Text = STC_GLB.mgo_Dba.Get_Language(pi_LangID);
            if (ls_Text == "") return;
            po_Btn.Text = ls_Text;
            po_Btn.ToolTipText = ls_Text;
            po_Btn.DisplayStyle = ToolStripItemDisplayStyle.Text;
        }

        /// <summary>Loads the wiring data of the project (the remote-controller groups) when the screen opens.</summary>
        public void get_WiringConditionData()
        {
            Utils.Load_WiringData();
        }

        /// <summary>
        /// Lists the outdoor systems, checked when protected (a checked system cannot be edited);
        /// returns the index of the system shown last, 0 when it is not listed.
        /// </summary>
        public int setOutdoor2ListView()
        {
            g_ListView.AddcheckBox = true;
            g_ListView.Items.Clear();
            string ls_Shown = (Utils._dtRowOutdoor == null) ? "" : Utils._dtRowOutdoor["Outdr_Index"].ToString();
            int li_Ini = 0;
            DataView ldv = new DataView(Utils._dstOutdoor.Tables[0], "", "Outdr_Index", DataViewRowState.CurrentRows);
            for (int i = 0; i < ldv.Count; i++)
            {
                ListViewItemEx lo_Item = new ListViewItemEx();
                lo_Item.Text = ldv[i]["Outdr_UName"].ToString() + "  " + ldv[i]["xModelName"].ToString();
                lo_Item.ItemKey = ldv[i]["Outdr_Index"].ToString();
                lo_Item.Checked = STC_GLB.Cnvrt_int(0, ldv[i]["PrtectFlag"].ToString()) == 1;
                g_ListView.AddItem(lo_Item);
                if (lo_Item.ItemKey == ls_Shown) li_Ini = i;
            }
            return li_Ini;
        }

        /// <summary>Copies the outdoor system into Utils._dtRowOutdoor, the system the screens show.</summary>
        public void SetOutdoorInfo2_dtRowOutdoor(string ps_Outdr_Index)
        {
            DataRow ldr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_Outdr_Index, Utils._Series });
            if (ldr == null) return;
            if (Utils._dtRowOutdoor == null || Utils._dtRowOutdoor.Table != ldr.Table) Utils._dtRowOutdoor = ldr.Table.NewRow();
            Utils._dtRowOutdoor.ItemArray = ldr.ItemArray;
        }
        #endregion

        #region Units
        /// <summary>
        /// Makes the indoor units of DtViewIndr and their two remote-controller slots on the
        /// picture box: names, types, remote-controller group (a unit stored without a group is
        /// a group of its own) and power data. pb_Click: a click marks a unit. Empty sizes keep
        /// the controls' own.
        /// </summary>
        public void Make_NewIndoorUnit(bool pb_Click, Size p_IndrSize, Size p_RCSize)
        {
            string ls_Type = Utils._dtRowOutdoor["Outdr_Type"].ToString();
            DataTable ldt_MS = STC_GLB.mgo_Dba.Get_M_Series(Utils._Series, ls_Type);
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                DataRowView ldr = g_dtViwIndr[i];
                IndoorWiredUnit lo_Unit = new IndoorWiredUnit();
                if (!p_IndrSize.IsEmpty) lo_Unit.Size = p_IndrSize;
                lo_Unit.Name = "IndoorWiredUnit" + (i + 1);
                lo_Unit.index = i;
                lo_Unit.INDR_Index = ldr["INDR_Index"].ToString();
                lo_Unit.INDR_Model = ldr["INDR_Model"].ToString();
                lo_Unit.INDR_Type = STC_GLB.Cnvrt_int(0, ldr["INDR_Type"].ToString());
                lo_Unit.IndoorName = ldr["INDR_UName"].ToString();
                lo_Unit.Text = ldr["xModel"].ToString();
                lo_Unit.Address = ldr["INDR_Comment"].ToString();
                lo_Unit.FutureFlag = STC_GLB.Cnvrt_int(0, ldr["FutureFlag"].ToString());
                lo_Unit.RcType[0] = STC_GLB.mgo_Dba.Get_RCTypeNo(ldr["RC1_Type"].ToString());
                lo_Unit.RcType[1] = STC_GLB.mgo_Dba.Get_RCTypeNo(ldr["RC2_Type"].ToString());
                lo_Unit.RCGr = Get_StoredRCGr(i);
                lo_Unit.IndrKind = (int)eum_IndoorKind.Indoor;
                lo_Unit.ClickAvailable = pb_Click;
                if (ldt_MS.Rows.Count > 0)
                {
                    lo_Unit.Y1Y2Y3 = ldt_MS.Rows[0]["y1y2y3"].ToString();
                    lo_Unit.x1x2 = ldt_MS.Rows[0]["x1x2"].ToString();
                    lo_Unit.str_LN = ldt_MS.Rows[0]["LN"].ToString();
                }
                DataRow ldr_Pw = get_Wiring_Project_Power(eum_IndoorKind.Indoor, Utils._Series, "1", lo_Unit.INDR_Model);
                if (ldr_Pw != null)
                {
                    lo_Unit.MCA = STC_GLB.Cnvrt_Double(ldr_Pw["MCA"].ToString());
                    lo_Unit.Breaker = ldr_Pw["MFA"].ToString();
                    lo_Unit.CableSize = ldr_Pw["Cable_Size"].ToString();
                    lo_Unit.PS = ldr_Pw["PS"].ToString();
                    lo_Unit.Can_Cnnect_UART = STC_GLB.Cnvrt_int(0, ldr_Pw["UART"].ToString()) == 1;
                }
                if (g_PictureBox != null) g_PictureBox.Controls.Add(lo_Unit);
                g_IndrUnit[i] = lo_Unit;

                for (int j = 0; j < 2; j++)
                {
                    RemoconUnit lo_RC = new RemoconUnit();
                    if (!p_RCSize.IsEmpty) lo_RC.Size = p_RCSize;
                    lo_RC.Name = "RemoconUnit" + (j + 1) + "_" + (i + 1);
                    lo_RC.index = i;
                    lo_RC.subindex = j;
                    Set_RemoconType(lo_RC, lo_Unit.RcType[j]);
                    if (g_PictureBox != null) g_PictureBox.Controls.Add(lo_RC);
                    g_RCUnit[j, i] = lo_RC;
                }
            }
            Renumber_RCGr(g_IndrUnit);
        }

        /// <summary>
        /// Branch boxes of the rows of DtViewIndr in a heat-recovery system, from its stored box
        /// rows (by connection order, the row's 1-based position); pi_RbCnnctIdx gets the row of
        /// the box that each row hangs on (-1: none). A row without a stored box keeps
        /// RB_PIPE_INFO.NONE.
        /// </summary>
        public RBPipeUnit[] Make_RbUnits(string ps_Outdr_Index, out int[] pi_RbCnnctIdx)
        {
            DataView ldv = new CommonModule().MakeDtView_RbConnect(ps_Outdr_Index);
            RBPipeUnit[] lo_Rb = new RBPipeUnit[g_dtViwIndr.Count];
            pi_RbCnnctIdx = new int[g_dtViwIndr.Count];
            for (int i = 0; i < lo_Rb.Length; i++)
            {
                lo_Rb[i] = new RBPipeUnit();
                lo_Rb[i].index = i;
                pi_RbCnnctIdx[i] = -1;
                ldv.RowFilter = "CnectOrder = " + (i + 1);
                if (ldv.Count == 0) continue;
                lo_Rb[i].RBinfo = STC_GLB.Cnvrt_int((int)RB_PIPE_INFO.NONE, ldv[0]["RBInfo"].ToString());
                lo_Rb[i].CurrentDan = STC_GLB.Cnvrt_int(0, ldv[0]["CurrentDan"].ToString());
                lo_Rb[i].RbDanInfo = STC_GLB.Cnvrt_int(0, ldv[0]["RbDanInfo"].ToString());
                lo_Rb[i].NozzleNo = STC_GLB.Cnvrt_int(0, ldv[0]["NozzleNo"].ToString());
                lo_Rb[i].RbModel = STC_GLB.Cnvrt_int(0, ldv[0]["RbModel"].ToString());
                lo_Rb[i].RB_Mconnect = STC_GLB.Cnvrt_int(0, ldv[0]["RB_Mconnect"].ToString());
                pi_RbCnnctIdx[i] = lo_Rb[i].RbDanInfo - 1;
            }
            return lo_Rb;
        }

        /// <summary>Stored group of the unit on row pi_Idx; a unit without one is the group of its own row.</summary>
        private int Get_StoredRCGr(int pi_Idx)
        {
            if (g_dtViwRcGr != null)
            {
                foreach (DataRowView ldr in g_dtViwRcGr)
                {
                    if (STC_GLB.Cnvrt_int(0, ldr["CnectOrder"].ToString()) != pi_Idx + 1) continue;
                    int li_Gr = STC_GLB.Cnvrt_int(0, ldr["RCGrNo"].ToString());
                    if (li_Gr > 0 && li_Gr <= g_dtViwIndr.Count) return li_Gr;
                }
            }
            return pi_Idx + 1;
        }

        /// <summary>Numbers each remote-controller group by the 1-based row of its first unit, the row the drawing starts it from.</summary>
        public static void Renumber_RCGr(IndoorWiredUnit[] po_Units)
        {
            Dictionary<int, int> ldc_New = new Dictionary<int, int>();
            for (int i = 0; i < po_Units.Length; i++)
            {
                int li_Gr = po_Units[i].RCGr;
                if (li_Gr <= 0) continue;
                if (!ldc_New.ContainsKey(li_Gr)) ldc_New[li_Gr] = i + 1;
            }
            for (int i = 0; i < po_Units.Length; i++)
            {
                if (po_Units[i].RCGr > 0) po_Units[i].RCGr = ldc_New[po_Units[i].RCGr];
            }
        }

        /// <summary>
        /// Type, name (by brand), model and lines of a remote-controller slot; type 0 empties it.
        /// An emptied slot keeps the lines of its last type (they count only while it has a
        /// type), so an undo that gives the type back finds them.
        /// </summary>
        public static void Set_RemoconType(RemoconUnit po_RC, int pi_RCType)
        {
            po_RC.RCTypeName = "";
            po_RC.Text = "";
            DataTable ldt = (pi_RCType > 0) ? STC_GLB.mgo_Dba.Get_M_RCType(pi_RCType) : null;
            if (ldt != null && ldt.Rows.Count > 0)
            {
                int li_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                po_RC.RCTypeName = ldt.Rows[0][(li_Brand == (int)enm_CompanyBrand.Gerneral) ? "RCName_G" : "RCName_F"].ToString();
                po_RC.Text = ldt.Rows[0]["RC_Code"].ToString();
                po_RC.LineNos = STC_GLB.Cnvrt_int(0, ldt.Rows[0]["LineNos"].ToString());
            }
            po_RC.RCType = (ldt != null && ldt.Rows.Count > 0) ? pi_RCType : 0;
        }

        /// <summary>The model and name of each unit again from its indoor row (after the indoor units were renamed).</summary>
        public void Change_IndoorUnit_ModelName()
        {
            if (g_IndrUnit == null || g_dtViwIndr == null) return;
            for (int i = 0; i < g_IndrUnit.Length && i < g_dtViwIndr.Count; i++)
            {
                g_IndrUnit[i].Text = g_dtViwIndr[i]["xModel"].ToString();
                g_IndrUnit[i].IndoorName = g_dtViwIndr[i]["INDR_UName"].ToString();
            }
        }

        /// <summary>
        /// Stores the wiring of the shown system in the project's data set and in the database:
        /// each unit's remote-controller group (0 for a unit that is a group of its own) and its
        /// controller types.
        /// </summary>
        public void MakeWiringInfo(string ps_Outdr_Index)
        {
            if (g_IndrUnit == null || g_dtViwIndr == null || ps_Outdr_Index == "") return;
            Utils.Load_WiringData();
            DataTable ldt = Utils._dstOutdoor.Tables[(int)enm_OutdrDS.IndoorGr];
            int li_Outdr = STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
            foreach (DataRow ldr in ldt.Select("Outdr_Index = " + li_Outdr)) ldr.Delete();
            STC_GLB.mgo_Dba.Execute("DELETE FROM D_Wiring WHERE Outdr_Index = @p0 AND Series = @p1", li_Outdr, Utils._Series);
            for (int i = 0; i < g_IndrUnit.Length && i < g_dtViwIndr.Count; i++)
            {
                int li_Gr = g_IndrUnit[i].RCGr;
                int li_Nos = 0;
                foreach (IndoorWiredUnit lo_Unit in g_IndrUnit) if (lo_Unit.RCGr == li_Gr) li_Nos++;
                if (li_Gr == i + 1 && li_Nos <= 1) li_Gr = 0;
                DataRow ldr_Gr = ldt.Rows.Add(li_Outdr, Utils._Series, i + 1, STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index), li_Gr);
                STC_GLB.mgo_Dba.Insert(ldt.TableName, ldr_Gr);

                string ls_RC1 = STC_GLB.mgo_Dba.Get_RCTypeCode(g_IndrUnit[i].RcType[0]);
                string ls_RC2 = STC_GLB.mgo_Dba.Get_RCTypeCode(g_IndrUnit[i].RcType[1]);
                STC_GLB.mgo_Dba.Execute("UPDATE D_Indoor SET RC1_Type = @p0, RC2_Type = @p1 WHERE INDR_Index = @p2 AND Series = @p3",
                                        ls_RC1, ls_RC2, STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index), Utils._Series);
                DataRow ldr_Indr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { g_IndrUnit[i].INDR_Index, Utils._Series });
                if (ldr_Indr == null) continue;
                ldr_Indr["RC1_Type"] = ls_RC1;
                ldr_Indr["RC2_Type"] = ls_RC2;
            }
        }

        /// <summary>The user options of the system (kinds of the series and their numbers), stored on OK.</summary>
        public void Disp_UserOptionInput(string ps_Outdr_Index)
        {
            if (ps_Outdr_Index == "") return;
            using (NewVRF.Forms.Options_Form lo_Form = new NewVRF.Forms.Options_Form(ps_Outdr_Index, true))
            {
                lo_Form.StartPosition = FormStartPosition.CenterParent;
                lo_Form.ShowDialog(g_ListView == null ? null : g_ListView.FindForm());
            }
        }
        #endregion

        #region Power tables
        /// <summary>Power data of each module of the outdoor model (MCA, MFA, Cable_Size, PS), in module order.</summary>
        public List<DataRow> get_Wiring_Outdoors(string ps_Series, string ps_OutdrType, string ps_OutdrModel)
        {
            List<DataRow> lst = new List<DataRow>();
            DataTable ldt_Comb = STC_GLB.mgo_Dba.Get_OutdoorCombineName(ps_OutdrModel);
            foreach (DataRow ldr_Comb in ldt_Comb.Rows)
            {
                DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT w.*, c.MCA FROM M_WiringOutdoor w JOIN M_OutdoorComb c ON c.Outdr_Model = w.Outdr_Model AND c.Conpo_No = w.Conpo_No " +
                                                       "WHERE w.Series = @p0 AND w.Outdr_Type = @p1 AND w.Outdr_Model = @p2 AND w.Conpo_No = @p3",
                                                       ps_Series, STC_GLB.Cnvrt_int(0, ps_OutdrType), STC_GLB.Cnvrt_int(0, ps_OutdrModel),
                                                       STC_GLB.Cnvrt_int(0, ldr_Comb["Conpo_No"].ToString()));
                // A module without power data gets an empty row, so the rows stay in module order.
                lst.Add((ldt.Rows.Count > 0) ? ldt.Rows[0] : ldt.NewRow());
            }
            return lst;
        }

        /// <summary>
        /// Supply of the indoor units of an outdoor type on shared runs: MCA limit of a run,
        /// breaker, cable, voltage and leakage current (mA); null when the type has none.
        /// </summary>
        public DataRow get_Wiring_Project_TtlPower(string ps_Series, string ps_OutdrType)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT * FROM M_WiringTtlPower WHERE Series = @p0 AND Outdr_Type = @p1",
                                                   ps_Series, STC_GLB.Cnvrt_int(0, ps_OutdrType));
            return (ldt.Rows.Count == 0) ? null : ldt.Rows[0];
        }

        /// <summary>
        /// Power data of a unit (MCA, MFA, Cable_Size, PS, SP_Model) by kind, ports and model;
        /// null when the table has none.
        /// </summary>
        public DataRow get_Wiring_Project_Power(eum_IndoorKind pe_Kind, string ps_Series, string ps_PortNos, string ps_Model)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT * FROM M_WiringPower WHERE Series = @p0 AND UnitKind = @p1 AND PortNos = @p2 AND Model = @p3",
                                                   ps_Series, (int)pe_Kind, STC_GLB.Cnvrt_int(1, ps_PortNos), STC_GLB.Cnvrt_int(0, ps_Model));
            return (ldt.Rows.Count == 0) ? null : ldt.Rows[0];
        }
        #endregion
    }
}

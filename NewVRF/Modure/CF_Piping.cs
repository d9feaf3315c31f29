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
    /// Helpers of the piping screen: the error grid and its panel, the stored pipe lengths
    /// (D_IndoorPipe: SubNo -1 the pipe reaching the unit's branch on dan 0, 0 the pipe into the
    /// unit, j the pipe reaching its branch on dan j; D_OutdoorPipe: PipeNo 1-4 the outdoor
    /// pipes) and the refrigerant charge.
    /// </summary>
    public class CF_Piping
    {
        private Macs_ListView g_ListView;
        private DataGridViewEx g_DgError;
        private Panel g_Panel4;
        private Panel g_Panel5;
        private int gi_Outdr_Index = 0;
        private UnitConversion uc = new UnitConversion();

        /// <summary>The list of the outdoor systems; an item's ImageIndex is its status (CalcErrorPriority).</summary>
        public Macs_ListView Macs_ListView
        {
            set
            {
                g_ListView = value;
                if (g_ListView != null) g_ListView.SmallImageList = Make_StatusImages();
            }
        }

        /// <summary>
        /// The status marks of the list by CalcErrorPriority: a dot of green (no error), blue
        /// (mass production), purple (catalog data error), red with "!" (design error) and gray
        /// (no longer sold).
        /// </summary>
        private static ImageList Make_StatusImages()
        {
            Color[] lc = new Color[] { Color.SeaGreen, Color.RoyalBlue, Color.Purple, Color.Red, Color.Gray };
            ImageList lo_List = new ImageList();
            lo_List.ImageSize = new Size(16, 16);
            lo_List.ColorDepth = ColorDepth.Depth32Bit;
            for (int i = 0; i < lc.Length; i++)
            {
                Bitmap lo_Bmp = new Bitmap(16, 16);
                using (Graphics lo_g = Graphics.FromImage(lo_Bmp))
                using (Brush lo_Brush = new SolidBrush(lc[i]))
                {
                    lo_g.SmoothingMode = SmoothingMode.AntiAlias;
                    lo_g.FillEllipse(lo_Brush, 2, 2, 11, 11);
                    if (i == (int)CalcErrorPriority.DesignError)
                    {
                        lo_g.FillRectangle(Brushes.White, 7, 4, 2, 5);
                        lo_g.FillRectangle(Brushes.White, 7, 10, 2, 2);
                    }
                }
                lo_List.Images.Add(lo_Bmp);
            }
            return lo_List;
        }

        public DataGridViewEx Dg_Error
        {
            set { g_DgError = value; }
        }

        /// <summary>The diagram's panel.</summary>
        public Panel Panel4
        {
            set { g_Panel4 = value; }
        }

        /// <summary>The error grid's panel below the diagram.</summary>
        public Panel Panel5
        {
            set { g_Panel5 = value; }
        }

        /// <summary>The outdoor system shown.</summary>
        public int Outdr_Index
        {
            set { gi_Outdr_Index = value; }
        }

        #region *** Error grid ***
        /// <summary>The error grid's columns: the unit and the message; the keys of the row stay hidden.</summary>
        public void init_DGidView()
        {
            g_DgError.AutoGenerateColumns = false;
            g_DgError.Columns.Clear();
            AddColumn("UnitName", STC_GLB.mgo_Dba.Get_Language(1510), 160, true);
            AddColumn("Message", STC_GLB.mgo_Dba.Get_Language(1511), 620, true);
            AddColumn("UnitKind", "UnitKind", 10, false);
            AddColumn("UnitIndex", "UnitIndex", 10, false);
            AddColumn("ErrKind", "ErrKind", 10, false);
        }

        private void AddColumn(string ps_Name, string ps_Header, int pi_Width, bool pb_Visible)
        {
            DataGridViewTextBoxColumn lo_Col = new DataGridViewTextBoxColumn();
            lo_Col.Name = ps_Name;
            lo_Col.DataPropertyName = ps_Name;
            lo_Col.HeaderText = ps_Header;
            lo_Col.Width = pi_Width;
            lo_Col.Visible = pb_Visible;
            lo_Col.SortMode = DataGridViewColumnSortMode.NotSortable;
            g_DgError.Columns.Add(lo_Col);
        }

        /// <summary>Shows or hides the error grid; the diagram takes the room of a hidden grid.</summary>
        public void ErrorPanelCntrol(bool pb_Visible)
        {
            if (g_Panel4 == null || g_Panel5 == null) return;
            g_Panel5.Visible = pb_Visible;
            int li_Bottom = pb_Visible ? g_Panel5.Top - 2 : g_Panel5.Bottom;
            g_Panel4.Height = Math.Max(50, li_Bottom - g_Panel4.Top);
        }

        /// <summary>
        /// Fills the unit names and the messages (with their limits) of the broken rules: an
        /// indoor unit's own rule names the unit, an outdoor pipe its number, the total length and
        /// the refrigerant the system.
        /// </summary>
        public void Set_PPErrorGrid(DataTable pdt_Error, IndoorPipeUnit[] po_Units)
        {
            if (!pdt_Error.Columns.Contains("UnitName")) pdt_Error.Columns.Add("UnitName", typeof(string));
            string ls_Length = Utils.getUnitDescription((int)UnitSelect.Length, STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()));
            string ls_Weight = Utils.getUnitDescription((int)UnitSelect.Weight, STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Weight"].ToString()));
            foreach (DataRow ldr in pdt_Error.Rows)
            {
                int li_Kind = STC_GLB.Cnvrt_int(0, ldr["UnitKind"].ToString());
                int li_Idx = STC_GLB.Cnvrt_int(-1, ldr["UnitIndex"].ToString());
                int li_Err = STC_GLB.Cnvrt_int(0, ldr["ErrKind"].ToString());
                string ls_Name = Utils._dtRowOutdoor["Outdr_UName"].ToString();
                // The total length is the system's rule, though written on the first unit.
                if (li_Kind == (int)PipeLengthErrKind.IndoorPipeLengthError && li_Err != (int)PipeLengthErrSpec.TotalPipeLengthOver
                    && po_Units != null && li_Idx >= 0 && li_Idx < po_Units.Length)
                {
                    ls_Name = po_Units[li_Idx].IndoorName;
                }
                else if (li_Kind == (int)PipeLengthErrKind.OutdoorPipeLengthError)
                {
                    ls_Name = STC_GLB.mgo_Dba.Get_Language(1512) + " " + li_Idx;
                }
                ldr["UnitName"] = ls_Name;
                string ls_Limit = ldr["LimitVal"].ToString();
                if (ls_Limit == "") continue;
                double ld_Limit = STC_GLB.Cnvrt_Double(ls_Limit);
                ls_Limit = (li_Err == (int)PipeLengthErrSpec.RefrigerantCheckValueBelow) ? uc.CnvertActWeight(ld_Limit) + ls_Weight
                                                                                        : uc.CnvertActLemgth(ld_Limit) + ls_Length;
                ldr["Message"] = ldr["Message"].ToString() + " (" + ls_Limit + ")";
            }
        }
        #endregion

        #region *** Pipe lengths ***
        /// <summary>Length of the pipe into the unit at connection order pi_CnectOrder ("" when not entered).</summary>
        public string get_PipeDlength(int pi_CnectOrder, DataView pdv_IndoorPipe)
        {
            foreach (DataRowView ldr in pdv_IndoorPipe)
            {
                if (STC_GLB.Cnvrt_int(0, ldr["CnectOrder"].ToString()) == pi_CnectOrder && STC_GLB.Cnvrt_int(-9, ldr["SubNo"].ToString()) == 0)
                {
                    return LengthText(ldr["Plength"].ToString());
                }
            }
            return "";
        }

        /// <summary>Lengths of the pipes reaching the unit's branch on each dan ("" when not entered).</summary>
        public List<string> get_PipeClength(int pi_CnectOrder, DataView pdv_IndoorPipe)
        {
            List<string> lst = new List<string>();
            foreach (DataRowView ldr in pdv_IndoorPipe)
            {
                if (STC_GLB.Cnvrt_int(0, ldr["CnectOrder"].ToString()) != pi_CnectOrder) continue;
                int li_Sub = STC_GLB.Cnvrt_int(-9, ldr["SubNo"].ToString());
                if (li_Sub == 0 || li_Sub < -1) continue;
                int li_Dan = (li_Sub == -1) ? 0 : li_Sub;
                while (lst.Count <= li_Dan) lst.Add("");
                lst[li_Dan] = LengthText(ldr["Plength"].ToString());
            }
            if (lst.Count == 0) lst.Add("");
            return lst;
        }

        /// <summary>Lengths of the outdoor pipes (PipeNo 1-4) in the display unit.</summary>
        public string[] get_OutdoorPipeLength(DataView pdv_OutdoorPipe)
        {
            string[] ls = new string[] { "", "", "", "" };
            foreach (DataRowView ldr in pdv_OutdoorPipe)
            {
                int li_No = STC_GLB.Cnvrt_int(0, ldr["PipeNo"].ToString());
                if (li_No >= 1 && li_No <= ls.Length) ls[li_No - 1] = LengthText(ldr["Plength"].ToString());
            }
            return ls;
        }

        /// <summary>A stored length (m) in the display unit ("" for none).</summary>
        private string LengthText(string ps_Value)
        {
            if (ps_Value.Trim() == "") return "";
            return uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(ps_Value));
        }

        /// <summary>Stores the lengths of the drawing (display unit of the preferences).</summary>
        public void MakePipeLengthInfo(DrawPiping po_Draw, DataView pdv_Indoor, IndoorPipeUnit[] po_Units)
        {
            MakePipeLengthInfo(STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()), po_Draw.OutdrPLength, pdv_Indoor, po_Units);
        }

        /// <summary>
        /// Stores the entered lengths of the system, held in length unit pi_LengthUnit (0 m, 1 ft),
        /// in m: the outdoor pipes and each unit's pipes by its connection order.
        /// </summary>
        public void MakePipeLengthInfo(int pi_LengthUnit, string[] ps_OutdrLength, DataView pdv_Indoor, IndoorPipeUnit[] po_Units)
        {
            if (po_Units == null) return;
            DataTable ldt_Outdr = Utils._dstOutdoor.Tables[(int)enm_OutdrDS.OutdoorPipe];
            DataTable ldt_Indr = Utils._dstOutdoor.Tables[(int)enm_OutdrDS.IndoorPipe];
            foreach (DataRow ldr in ldt_Outdr.Select("Outdr_Index = " + gi_Outdr_Index)) ldr.Delete();
            foreach (DataRow ldr in ldt_Indr.Select("Outdr_Index = " + gi_Outdr_Index)) ldr.Delete();

            for (int i = 0; ps_OutdrLength != null && i < ps_OutdrLength.Length; i++)
            {
                if ((ps_OutdrLength[i] ?? "").Trim() == "") continue;
                ldt_Outdr.Rows.Add(gi_Outdr_Index, Utils._Series, i + 1, ToMeter(pi_LengthUnit, ps_OutdrLength[i]));
            }
            for (int i = 0; i < po_Units.Length; i++)
            {
                // SubNo 0 and -1 stand for every unit, as the capacity simulation reads them; a
                // length not entered is null.
                AddIndoorPipe(ldt_Indr, i + 1, 0, pi_LengthUnit, po_Units[i].PipeDLngth);
                for (int j = 0; j < Math.Max(1, po_Units[i].PipeCLength.Count); j++)
                {
                    string ls_Length = (j < po_Units[i].PipeCLength.Count) ? po_Units[i].PipeCLength[j] : "";
                    if (j > 0 && ls_Length.Trim() == "") continue;
                    AddIndoorPipe(ldt_Indr, i + 1, (j == 0) ? -1 : j, pi_LengthUnit, ls_Length);
                }
            }
        }

        private void AddIndoorPipe(DataTable pdt, int pi_CnectOrder, int pi_SubNo, int pi_LengthUnit, string ps_Length)
        {
            DataRow ldr = pdt.NewRow();
            ldr["Outdr_Index"] = gi_Outdr_Index;
            ldr["Series"] = Utils._Series;
            ldr["CnectOrder"] = pi_CnectOrder;
            ldr["SubNo"] = pi_SubNo;
            if ((ps_Length ?? "").Trim() == "") ldr["Plength"] = DBNull.Value;
            else ldr["Plength"] = ToMeter(pi_LengthUnit, ps_Length);
            pdt.Rows.Add(ldr);
        }

        private double ToMeter(int pi_LengthUnit, string ps_Length)
        {
            if (pi_LengthUnit == (int)enm_LengthUnit.enm_LengthUnit_ft) return uc.round_Baselength(uc.ft2m(ps_Length));
            return uc.round_Baselength(STC_GLB.Cnvrt_Double(ps_Length));
        }

        /// <summary>The drawing shows the real actual pipe length of the system.</summary>
        public void set_drawP_ActPLength(DrawPiping po_Draw)
        {
            po_Draw.RealActPLength = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["realActPLength"].ToString());
        }

        /// <summary>
        /// True when the real actual pipe length differs from the system's entered one; pi_Kind 1
        /// takes the real one as the system's actual pipe length.
        /// </summary>
        public bool ActualPipeLengthModified(int pi_Kind, DataRow pdr_Outdoor)
        {
            double ld_Real = STC_GLB.Cnvrt_Double(pdr_Outdoor["realActPLength"].ToString());
            double ld_Act = STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());
            if (ld_Real <= 0 || uc.round_Baselength(ld_Real) == uc.round_Baselength(ld_Act)) return false;
            if (pi_Kind == 1)
            {
                pdr_Outdoor["ActPLength"] = ld_Real;
                pdr_Outdoor["ActPLength_ft"] = uc.m2ft(ld_Real);
                DataRow ldr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pdr_Outdoor["Outdr_Index"], Utils._Series });
                if (ldr != null)
                {
                    ldr["ActPLength"] = ld_Real;
                    ldr["ActPLength_ft"] = uc.m2ft(ld_Real);
                }
            }
            return true;
        }
        #endregion

        #region *** Refrigerant ***
        /// <summary>Refrigerant to add (kg) for the entered liquid pipes (T_PipeLength).</summary>
        public double Calc_RefrigerantCharge()
        {
            return STC_GLB.mgo_Dba.get_RefrigerantCharge(gi_Outdr_Index.ToString(), Utils._Series);
        }

        /// <summary>Refrigerant to add with the outdoor unit's factory charge (kg).</summary>
        public double Calc_RefrigerantChargePlusFuct()
        {
            DataTable ldt = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString()));
            double ld_Factory = (ldt.Rows.Count == 0) ? 0 : STC_GLB.Cnvrt_Double(ldt.Rows[0]["Refrg_Factory"].ToString());
            return Calc_RefrigerantCharge() + ld_Factory;
        }

        /// <summary>Most refrigerant of a system of the outdoor type (kg; 0: no check).</summary>
        public double get_RefrgCheckVal(string ps_OutdrType)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Get_Default_Outdoor_Type(Utils._Series, STC_GLB.Cnvrt_int(0, ps_OutdrType));
            return (ldt.Rows.Count == 0) ? 0 : STC_GLB.Cnvrt_Double(ldt.Rows[0]["Refrg_Check"].ToString());
        }
        #endregion

        /// <summary>Outdoor units of the outdoor model's combination (at least 1).</summary>
        public int Get_OutdoorNos(string ps_OutdrModel)
        {
            return Math.Max(1, STC_GLB.mgo_Dba.Get_OutdoorCombineName(ps_OutdrModel).Rows.Count);
        }

        /// <summary>The units show their model in the brand of the preferences.</summary>
        public void Change_IndoorUnit_ModelName(IndoorPipeUnit[] po_Units)
        {
            if (po_Units == null) return;
            int li_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            foreach (IndoorPipeUnit lo_Unit in po_Units)
            {
                string ls_Name = STC_GLB.mgo_Dba.Get_IndoorModelName(lo_Unit.INDR_Model, li_Brand);
                if (ls_Name != "") lo_Unit.Text = ls_Name;
            }
        }
    }
}

/*
 * Shows and edits the wiring diagram of one outdoor unit at a time. Selecting a unit in the list
 * works in a fixed order: it saves pending edits under the old key, loads the new unit's outdoor
 * row, builds indoor and remote controller controls from its data views, and redraws.
 * DrawWiringForm renders into _bmp through the single DrawWiring instance, places the controls
 * over it, and sets undo and redo from the engine's history. Toolbar edits go through that engine
 * and set _ModifyFlg. MakeWiringInfo checks the flag and writes through CF_Wiring when the
 * selection changes, before an options dialog and on closing. The radio buttons switch between
 * power and control wiring, and a checked list item locks editing.
 */
using ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Modure;
using NewVRF.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.Forms
{
    /// <summary>
    /// Wiring screen for one outdoor unit at a time: the list on the left picks the unit, and the
    /// picture box shows its power or control wiring with one indoor unit per row.
    /// </summary>
    public class J_Wiring_Form : J_Base_Form
    {
        /// <summary>
        /// Off-screen drawing target. pictureBox1_Paint copies it to the screen, and DrawWiringForm
        /// replaces it and disposes the old one on each redraw.
        /// </summary>
        private Bitmap _bmp = null;
        /// <summary>
        /// One drawing engine is reused for every unit. Besides drawing, it holds the layout
        /// offsets, the edit history pointer and the WiringErr code that DrawWiringForm and
        /// checkBox1 turn into status messages.
        /// </summary>
        private DrawWiring _drawW = new DrawWiring();

        /// <summary>
        /// Indoor rows and remote controller group rows for the shown outdoor unit.
        /// make_IndoorWiredUnit rebuilds both when a unit loads, and the same view objects are
        /// passed to gCF_Wiring and the engine.
        /// </summary>
        private DataView g_dtViwIndr;
        private DataView g_dtViwRcGr;
        /// <summary>
        /// One control per row of g_dtViwIndr. Index i matches row i, and column i of g_RCUnit
        /// holds that unit's two remote controller slots.
        /// </summary>
        private IndoorWiredUnit[] g_IndrUnit;
        /// <summary>
        /// Unit currently shown. It starts as a new item rather than null and is replaced by the
        /// list's selectedItemData on each selection.
        /// </summary>
        private ListViewItemEx g_SelectItem = new ListViewItemEx();
        /// <summary>
        /// List index that Wiring_Form_Load selects once the list is filled, or -1 when there are
        /// no outdoor units.
        /// </summary>
        private int gi_iniSelectItem = -1;
        private RemoconUnit[,] g_RCUnit;
        /// <summary>
        /// Helper that gets references to the list, picture box and checkBox3, plus the unit arrays
        /// and views. It saves wiring info for a key.
        /// </summary>
        private CF_Wiring gCF_Wiring = new CF_Wiring();
        private DataTable gdt_Indoor;
        /// <summary>
        /// 1 when the outdoor type's HR flag is 1, otherwise 0. It selects the branch-box layout in
        /// make_IndoorWiredUnit and the drawing calls in disp_Wiring_J.
        /// </summary>
        private int gi_HrFlag = 0;
        private System.Windows.Forms.ToolStrip tsBtn2;
        private System.Windows.Forms.ToolStripButton tsBtn_Undo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsBtn_Do;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tsBtn_Reset;
        private System.Windows.Forms.ToolStrip tsBtn;
        private System.Windows.Forms.ToolStripButton tsBtn_Combine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsBtn_Release;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsBtn_Delete;
        private Panel panel4;
        private PictureBox pictureBox1;
        private Panel panel3;
        private System.Windows.Forms.Button button1;
        private Macs_ListView macs_ListView1;
        /// <summary>
        /// Never assigned in this class, so the Dispose override only passes on to the base
        /// Dispose.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.CheckBox checkBox1;

        public J_Wiring_Form()
        {
            gi_iniSelectItem = -1;
            this.InitializeComponent();
            // The custom renderers can only be set after InitializeComponent has created both tool
            // strips.
            this.tsBtn.Renderer = new CustomRenderer();
            this.tsBtn2.Renderer = new CustomRenderer();

            // DisplayNo identifies this screen. Load uses it to color the menu button, and the
            // help dialog receives it.
            this.DisplayNo = 4;
            // init_Control needs the designer controls and the renderers in place, so it runs
            // after them.
            this.init_Control();

            this.AutoScaleMode = AutoScaleMode.Dpi;

            // groupBox1, which holds the automatic wiring checkbox, and checkBox1 are hidden.
            // Their CheckedChanged handlers stay attached.
            this.groupBox1.Visible = false;
            this.checkBox1.Visible = false;
        }

        private void PictureBox_MouseWheel(object sender, MouseEventArgs e)
        {
            // Scrolls panel4 by the wheel delta and clamps the result to the scroll range. With
            // Value 100 and Delta 120, 100 − 120 = −20 is below 0, so Value becomes 0. With Delta
            // −120 it becomes 220, if that is within Maximum.
            if (this.panel4.VerticalScroll.Value - e.Delta < this.panel4.VerticalScroll.Minimum)
            {
                this.panel4.VerticalScroll.Value = 0;
            }
            else if (this.panel4.VerticalScroll.Value - e.Delta > this.panel4.VerticalScroll.Maximum)
            {
                this.panel4.VerticalScroll.Value = this.panel4.VerticalScroll.Maximum;
            }
            else
            {
                this.panel4.VerticalScroll.Value -= e.Delta;
            }
        }

        private void PictureBox_MouseEnter(object sender, EventArgs e)
        {
            // Wheel input goes to the focused control, so focusing on hover sends wheel scrolling
            // to the picture box.
            this.pictureBox1.Focus();
        }

        private void init_Control()
        {
            // CF_Wiring sets the images of both toolbars' buttons.
            this.gCF_Wiring.MenuStrip_Image(this.tsBtn, this.tsBtn_Combine, this.tsBtn_Release,
                this.tsBtn_Delete, this.tsBtn2, this.tsBtn_Undo, this.tsBtn_Do, this.tsBtn_Reset);

            this.button1.Image = ResourceGif.btn_Option;
            this.button1.Size = ResourceGif.btn_Option.Size;
            this.button2.Image = ResourceGif.btn_Option;
            this.button2.Size = ResourceGif.btn_Option.Size;

            // The list allows one selection and raises AfterItemeSelectd, which drives all unit
            // loading. ItemSelectEvent is switched on here even though the designer sets it false.
            this.macs_ListView1.DropAvailable = false;
            this.macs_ListView1.ItemSelectEvent = true;
            this.macs_ListView1.MultiSelect = false;
            this.macs_ListView1.ListViewItemChecked += new ItemCheckedEventHandler(this.macs_ListView1_ListViewItemChecked);
            macs_ListView1.AfterItemeSelectd += new AfterItemSelectHandler(macs_ListView1_AfterItemeSelectd);

            // The engine gets the series and default layout offsets before any unit loads.
            // make_IndoorWiredUnit sets the offsets again for each unit, depending on the HR flag.
            this._drawW.Series = Utils._Series;
            this._drawW.initialize_GraphicBias();
            // CF_Wiring works on these controls directly, not on copies of their state.
            this.gCF_Wiring.checkBox3 = checkBox3;
            this.gCF_Wiring.macs_ListView = macs_ListView1;
            this.gCF_Wiring.pictureBox1 = pictureBox1;

            // Both option buttons share button_Click, which tells them apart by Name.
            button1.Click += new EventHandler(button_Click);
            button2.Click += new EventHandler(button_Click);

            groupBox2.Visible = true;
            // Both radio buttons share one handler, and either state change triggers a full
            // redraw.
            radioButton1.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            radioButton2.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
        }

        /// <summary>
        /// CheckedChanged fires for the button being cleared and for the one being set, so a switch
        /// redraws twice; the second pass sees the final mode. WiringFormObjectEnable runs last so
        /// the lock state overrides the enabling done in disp_Wiring_J.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            DrawWiringForm();
            // The engine's applicable indoor state is reset after each mode redraw, as it is after
            // the options buttons.
            _drawW.Reset_Applicable_Indoor();
            this.WiringFormObjectEnable();
        }

        private void macs_ListView1_AfterItemeSelectd(object sender, EventArgs e)
        {
            Cursor.Current = Utils.WaitCursol(true);

            //更新確認（更新とは、写した図面修正・室外室内機修正・編成確定）
            MakeWiringInfo();

            // g_SelectItem still holds the previously shown unit when MakeWiringInfo runs above,
            // so pending edits are saved under the old key; assigning it first would store them
            // against the newly selected unit.
            g_SelectItem = this.macs_ListView1.selectedItemData;
            // Processes queued window messages before the new unit is built.
            Application.DoEvents();

            // make_IndoorWiredUnit and DrawWiringForm both read Utils._dtRowOutdoor, so this call
            // comes first.
            gCF_Wiring.SetOutdoorInfo2_dtRowOutdoor(g_SelectItem.ItemKey);
            make_IndoorWiredUnit(g_SelectItem.ItemKey);
            // Group info is built only after make_IndoorWiredUnit has given the engine the new
            // views and unit arrays.
            _drawW.makeRCGrInfo();
            // False means the outdoor status is "2". Both toolbars are then disabled, the history
            // is kept, and the wait cursor is left as it is.
            if (!DrawWiringForm())
            {
                tsBtn.Enabled = false;
                tsBtn2.Enabled = false;
            }
            else
            {
                tsBtn.Enabled = true;
                tsBtn2.Enabled = true;
                // History starts over for each outdoor unit, so undo never steps into another
                // unit's changes.
                this._drawW.initHistory();
                // DrawWiringForm set these from the previous history; the fresh history has
                // nothing to step through.
                this.tsBtn_Do.Enabled = false;
                this.tsBtn_Undo.Enabled = false;
                this.WiringFormObjectEnable();
                Cursor.Current = Utils.WaitCursol(false);
            }
            // Loading a unit, drawn or not, is not an edit, so leaving right away saves nothing
            // (a unit that is not drawn keeps the previous unit's controls, which are not its own).
            this._ModifyFlg = false;
        }

        /// <summary>
        /// Reacts to a checkbox toggle in the list. Only the shown unit's lock state changes which
        /// controls are enabled.
        /// </summary>
        private void macs_ListView1_ListViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (this.g_SelectItem != null)
            {
                ListViewItemEx lo_Item = (ListViewItemEx)e.Item;
                // Only a check change on the unit currently shown affects the controls; an empty
                // ItemKey means nothing is selected.
                if (this.g_SelectItem.ItemKey != "" && (g_SelectItem.ItemKey == lo_Item.ItemKey))
                {
                    this.WiringFormObjectEnable();
                }
            }
        }

        private void Wiring_Form_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A checked list item locks the unit: all editing controls are off. Otherwise, in
        /// power-line mode (radioButton1) the grouping and history toolbars stay off, as in
        /// disp_Wiring_J.
        /// </summary>
        private void WiringFormObjectEnable()
        {
            if (this.g_SelectItem.Checked)
            {
                checkBox3.Enabled = false;
                tsBtn.Enabled = false;
                tsBtn2.Enabled = false;
                this.button1.Enabled = false;
                this.button2.Enabled = false;
            }
            else
            {
                checkBox3.Enabled = true;
                tsBtn.Enabled = true;
                tsBtn2.Enabled = true;
                this.button1.Enabled = true;
                this.button2.Enabled = true;

                // Power mode is applied after the unlock, so in that mode only checkBox3 and the
                // two option buttons become enabled.
                if (radioButton1.Checked)
                {
                    tsBtn.Enabled = false;
                    tsBtn2.Enabled = false;
                }
            }

        }

        private void make_IndoorWiredUnit(string ps_OtdrIdx)
        {
            // Prepares ps_OtdrIdx for display: disposes the old controls in Mode 0, builds the
            // views and arrays, and in Mode 0 also gives the engine the units, options, outdoor
            // wiring and layout.
            DataAccess_Class dacc = new DataAccess_Class();
            CommonModule cModule = new CommonModule();

            // In Mode 0, the controls of the previously shown unit are disposed before the arrays
            // are replaced. g_RCUnit column i belongs to g_IndrUnit[i].
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 0)
            {
                if (g_IndrUnit != null)
                {
                    for (int i = 0; i < g_IndrUnit.Length; i++)
                    {
                        g_IndrUnit[i].Dispose();
                        g_RCUnit[0, i].Dispose();
                        g_RCUnit[1, i].Dispose();
                    }
                }
            }

            //室外の状態でボタンをセット
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2") return;

            // Views of the indoor rows and remote controller groups for ps_OtdrIdx. Their counts
            // set the array sizes below.
            g_dtViwIndr = cModule.MakeDtView_Indoor(ps_OtdrIdx);
            g_dtViwRcGr = cModule.MakeDtView_RemoConGr(ps_OtdrIdx);

            // One indoor unit per view row, with two remote controller slots each, drawn one above
            // the other in Disp_IndoorUnit.
            g_IndrUnit = new IndoorWiredUnit[g_dtViwIndr.Count];
            g_RCUnit = new RemoconUnit[2, g_dtViwIndr.Count];

            // gCF_Wiring gets the same array instances, so whatever it stores in them is what this
            // form lays out and draws.
            gCF_Wiring.IndoorUnits = g_IndrUnit;
            gCF_Wiring.RCUnits = g_RCUnit;
            gCF_Wiring.DtViewIndr = g_dtViwIndr;
            gCF_Wiring.DtViewRcGr = g_dtViwRcGr;

            // Mode 1 stops here. The arrays are sized but hold no controls, and the engine keeps
            // its previous units and views.
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1) return;

            // dt_Option starts from Make_IndoorOptionTable. It is passed with a copy of the indoor
            // rows to Make_IndoorOptions, and the engine then takes it.
            DataTable dt_Option = dacc.Make_IndoorOptionTable();

            dacc.Make_IndoorOptions(g_dtViwIndr.ToTable().Copy(), dt_Option);

            //オプション情報
            _drawW.IndoorOption = dt_Option;

            // Runs after the arrays are shared and before the engine takes them, so the engine
            // gets the arrays as Make_NewIndoorUnit left them. The combine button's enabled state
            // is passed in.
            gCF_Wiring.Make_NewIndoorUnit(tsBtn_Combine.Enabled, new Size(0, 0), new Size(0, 0));

            _drawW.dtRowOutdoor = Utils._dtRowOutdoor;
            // The outdoor wiring is looked up from the series and from the type and model of the
            // current outdoor row.
            _drawW.WirigOuters = gCF_Wiring.get_Wiring_Outdoors(
                                 Utils._Series,
                                 Utils._dtRowOutdoor["Outdr_Type"].ToString(),
                                 Utils._dtRowOutdoor["Outdr_Model"].ToString());

            _drawW.dtViwIndoor = g_dtViwIndr;
            _drawW.IndoorUnits = g_IndrUnit;
            _drawW.RemoConUnit = g_RCUnit;
            // A standalone table copy of the indoor view, taken after the units are built.
            this.gdt_Indoor = g_dtViwIndr.ToTable();

            // A heat-recovery system hangs its indoor units on branch boxes: the drawing gets its
            // layout and its boxes.
            this.gi_HrFlag = (dacc.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString()) == 1) ? 1 : 0;
            _drawW.HtrcvyFlag = this.gi_HrFlag;
            if (this.gi_HrFlag == 1)
            {
                int[] li_RbCnnctIdx;
                // Heat recovery switches to its own layout offsets, takes the branch box units
                // and, through the out parameter, their connection indexes.
                _drawW.initialize_GraphicBias_Hr();
                _drawW.RbUnit = gCF_Wiring.Make_RbUnits(ps_OtdrIdx, out li_RbCnnctIdx);
                _drawW.RbCnnctIdx = li_RbCnnctIdx;
            }
            else
            {
                // The default offsets are restored and RbUnit is cleared, so no branch boxes from
                // a heat-recovery unit shown earlier remain on the engine.
                _drawW.initialize_GraphicBias();
                _drawW.RbUnit = null;
            }
        }

        /// <summary>
        /// グループ補正
        /// </summary>
        /// <param name="pi_Order"></param>
        /// <returns></returns>
        private int getRCGr(int pi_Order)
        {
            // Returns the RCGrNo of the first group row whose CnectOrder equals pi_Order, or 0
            // when none matches. For pi_Order 3 and a matching row with RCGrNo "2", the result is
            // 2.
            int li_Rslt = 0;
            // ToTable keeps only the rows the view shows, so Select sees only this outdoor unit's
            // groups.
            DataTable dt = g_dtViwRcGr.ToTable();
            if (dt != null)
            {
                DataRow[] dr = dt.Select(string.Format("CnectOrder = {0}", pi_Order));
                if (dr.Length > 0)
                {
                    li_Rslt = STC_GLB.Cnvrt_int(0, dr[0]["RCGrNo"].ToString());
                }
            }
            return li_Rslt;
        }

        private void Wiring_Form_Load(object sender, EventArgs e)
        {
            this.disp_Controls_Caption();
            this.ChangeMenuBtnBackColor(this.DisplayNo);
            // Undo, redo and the options button start disabled until a unit has been loaded and
            // drawn.
            this.tsBtn_Do.Enabled = false;
            this.tsBtn_Undo.Enabled = false;
            this.button1.Enabled = false;

            // Wiring condition data is read before the list is filled and a unit is selected.
            this.gCF_Wiring.get_WiringConditionData();
            this.setOutdoor2ListView();
            // This stays -1 when the outdoor table has no rows, because setOutdoor2ListView then
            // leaves it unchanged.
            macs_ListView1.selectItem = this.gi_iniSelectItem;
        }

        private void Wiring_Form_Activated(object sender, EventArgs e)
        {


        }

        private void setOutdoor2ListView()
        {
            if (Utils._dstOutdoor.Tables[0].Rows.Count == 0)
            {
            }
            else
                this.gi_iniSelectItem = gCF_Wiring.setOutdoor2ListView();
        }

        /// <summary>
        /// 図面作成
        /// </summary>
        /// <returns></returns>
        private bool DrawWiringForm()
        {
            // Bitmap height is PHeight rows plus 100, never less than the panel: with PHeight 60
            // and 8 indoor units, 580; with 2 units, 220 becomes the panel height 570. The picture
            // box AutoSizes to its Image, which is 10 px taller than _bmp, and that sets panel4's
            // scroll range. The drawing itself is painted from _bmp in pictureBox1_Paint.
            int li_bmpWidth = this.panel4.Width;
            int li_bmpHeight = this.panel4.Height;
            // The previous pictures are released when new ones replace them; the old bitmap only
            // after the drawing has moved to the new one.
            Bitmap lo_OldBmp = this._bmp;
            // Every path below assigns a new Image, so the displayed one is disposed first.
            if (this.pictureBox1.Image != null) this.pictureBox1.Image.Dispose();
            //室外でボタンをセット
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")
            {
                // For status "2", blank bitmaps are set and false is returned without drawing any
                // units.
                this._bmp = new Bitmap(li_bmpWidth, li_bmpHeight);
                this.pictureBox1.Image = new Bitmap(li_bmpWidth, li_bmpHeight + 10);
                return false;
            }

            // The height grows with the number of indoor rows, and each row is PHeight tall, as in
            // Disp_IndoorUnit.
            li_bmpHeight = this._drawW.PHeight * this.g_dtViwIndr.Count + 100;
            if (li_bmpHeight < panel4.Height) li_bmpHeight = panel4.Height;

            this._bmp = new Bitmap(li_bmpWidth, li_bmpHeight);
            this.pictureBox1.Image = new Bitmap(li_bmpWidth, li_bmpHeight + 10);

            this._drawW.bitMap = _bmp;
            if (lo_OldBmp != null) lo_OldBmp.Dispose();

            // Background, then outdoor unit, then wiring, then unit placement. Each later step
            // draws over the earlier one.
            this._drawW.draw_Back();
            this._drawW.draw_Outdoor();

            // Besides drawing, disp_Wiring_J enables or disables the toolbars and groupBox1
            // according to the mode.
            this.disp_Wiring_J();

            // Controls are placed after the lines are drawn. The placement uses the engine's
            // offsets, which make_IndoorWiredUnit set for this unit.
            this.Disp_IndoorUnit();

            string ls_WiringErr = "";
            // WiringErr of 0 or more shows message 326. Below -1, its negation is the message
            // number: -405 shows message 405. Exactly -1 clears the message.
            if (_drawW.WiringErr >= 0)
            {
                ls_WiringErr = STC_GLB.mgo_Dba.Get_Language(326);
            }
            else if (_drawW.WiringErr < -1)
            {
                ls_WiringErr = STC_GLB.mgo_Dba.Get_Language(-_drawW.WiringErr);
            }
            set_stsMessage = ls_WiringErr;
            // Undo and redo follow the engine history after every redraw, including the redraws
            // that undo and redo trigger.
            this.tsBtn_DoUndo_Control();

            return true;
        }

        private void disp_Wiring_J()
        {
            // radioButton1 is power wiring: remote controllers are hidden and grouping is off.
            // Otherwise control wiring is drawn with remote controllers shown.
            if (radioButton1.Checked)
            {
                //電源配線図
                _drawW.LineMode = 1;
                // Remote controllers are hidden before the power lines are drawn. Heat-recovery
                // and other systems use separate power drawing calls.
                this.Remocon_visible_Controll(false);
                if (this.gi_HrFlag == 1)
                {
                    _drawW.draw_Wiring_PowerLine();
                }
                else
                {
                    _drawW.draw_Wiring_PowerLine_ExcptHR();
                }
                // Every indoor control gets the same line mode as the engine: 1 for power, 2 for
                // control.
                this.Change_LineMode(1);

                tsBtn.Enabled = false;
                tsBtn2.Enabled = false;
                groupBox1.Enabled = false;
            }
            else
            {
                //n配線図
                _drawW.LineMode = 2;
                this.Remocon_visible_Controll(true);
                if (this.gi_HrFlag == 1)
                {
                    // The branch boxes, then the transmission through them.
                    _drawW.draw_Wiring_Rb();
                    _drawW.draw_Wiring_transmission();
                }
                else
                {
                    _drawW.draw_Wiring();
                }
                this.Change_LineMode(2);

                // Control mode re-enables both toolbars. WiringFormObjectEnable can disable them
                // again when the unit is checked.
                tsBtn.Enabled = true;
                tsBtn2.Enabled = true;
                groupBox1.Enabled = true;
            }

            // Refresh repaints at once, and pictureBox1_Paint copies the new _bmp over the image.
            this.pictureBox1.Refresh();
        }

        private void tsBtn_DoUndo_Control()
        {
            // Both start off, so an empty history leaves both buttons disabled.
            this.tsBtn_Do.Enabled = false;
            this.tsBtn_Undo.Enabled = false;

            // Redo needs an entry after the pointer, and undo needs one before it. With 5 entries
            // and pointer 2, both are on. With pointer 4, only undo is on.
            if (_drawW.HistListNos > 0)
            {
                if (_drawW.HistListNos - 1 - _drawW.HistPointer > 0)
                {
                    this.tsBtn_Do.Enabled = true;
                }
                if (_drawW.HistPointer > 0)
                {
                    this.tsBtn_Undo.Enabled = true;
                }
            }
        }

        private void Disp_IndoorUnit()
        {
            // Row i starts at BiasY + PHeight * i + 2. With BiasY 20 and PHeight 60, row 3 is at
            // 202. Remote controllers are right-aligned to BiasX + Pwidth - RCBiasX, and the
            // second sits 2 px below the first.
            int li_L = _drawW.BiasX;
            int li_T = _drawW.BiasY;
            int li_Height = _drawW.PHeight;
            int li_width = _drawW.Pwidth;
            int li_BiasI = _drawW.BiasIndrX;
            int li_rcBiasX = _drawW.RCBiasX;

            int li_X = 0;
            int li_Y = 0;
            int li_RcX = 0;
            int li_RcY = 0;

            //室内機配置
            li_X = li_L + li_BiasI;
            // Runs over g_IndrUnit.Length. g_RCUnit has one column per indoor unit, so both arrays
            // are indexed by i.
            for (int i = 0; i < this.g_IndrUnit.Length; i++)
            {
                li_Y = li_T + li_Height * i + 2;
                g_IndrUnit[i].Location = new Point(li_X, li_Y);
                li_RcX = li_L + li_width - li_rcBiasX - g_RCUnit[0, i].Width;  //alignment right
                li_RcY = li_T + li_Height * i + 2;
                g_RCUnit[0, i].Location = new Point(li_RcX, li_RcY);
                // The second slot's top is the first slot's bottom plus 2. A first slot at 202
                // with height 25 puts the second at 229.
                li_RcY = li_RcY + g_RCUnit[0, i].Height + 2;
                g_RCUnit[1, i].Location = new Point(li_RcX, li_RcY);
            }
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // _bmp is null until the first DrawWiringForm, so nothing is painted before a unit is
            // shown.
            if (_bmp != null)
            {
                // Drawn at its own size at the top-left, over whatever Image the picture box has
                // already painted.
                e.Graphics.DrawImage(_bmp, 0, 0, _bmp.Width, _bmp.Height);
            }
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // WiredAuto is 1 when checked and 0 otherwise. The value is kept both in the engine
            // and in the outdoor data row.
            if (checkBox3.Checked)
                this._drawW.WiredAuto = 1;
            else
                this._drawW.WiredAuto = 0;
            pictureBox1.Refresh();

            DataRow[] ldr_OutDoor;
            // Rows.Find takes the two-column key in the order ItemKey, Series. It returns null
            // when no row matches, and the write is then skipped.
            ldr_OutDoor = new DataRow[] { Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { g_SelectItem.ItemKey, Utils._Series }) };
            if (ldr_OutDoor[0] != null)
            {
                if (checkBox3.Checked)
                    ldr_OutDoor[0]["WiredAuto"] = 1;
                else
                    ldr_OutDoor[0]["WiredAuto"] = 0;
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // NoRcPermit goes to the engine. The status bar then follows the engine's current
            // WiringErr: −1 clears it, below −1 shows the message, and 0 or more leaves it as it
            // is.
            _drawW.NoRcPermit = checkBox1.Checked;

            //メッセージクリア
            if (_drawW.WiringErr == -1)
            {
                STC_GLB.initStsStrp(stsStrip);
            }
            else if (_drawW.WiringErr < -1)
            {
                string ls_WiringErr = STC_GLB.mgo_Dba.Get_Language(-_drawW.WiringErr);
                // The message text is formatted with 16 as its only argument.
                ls_WiringErr = string.Format(ls_WiringErr, 16);
                set_stsMessage = ls_WiringErr;
            }

            pictureBox1.Refresh();

            DataRow[] ldr_OutDoor;
            ldr_OutDoor = new DataRow[] { Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { g_SelectItem.ItemKey, Utils._Series }) };
            if (ldr_OutDoor[0] != null)
            {
                // DelFlag mirrors the checkbox: 1 when checked, 0 when not.
                if (checkBox1.Checked)
                    ldr_OutDoor[0]["DelFlag"] = 1;
                else
                    ldr_OutDoor[0]["DelFlag"] = 0;
            }
        }

        private void tsBtn_Click(object sender, EventArgs e)
        {
            // Buttons are told apart by Name. A name that no branch matches does nothing.
            ToolStripButton lo_Btn = (ToolStripButton)sender;

            if (lo_Btn.Name == "tsBtn_Combine")
            {
                // Redraw and mark modified only when the engine call returns true.
                if (this._drawW.Engine_Groupine())
                {
                    this.DrawWiringForm();
                    this._ModifyFlg = true;
                }
            }
            else if (lo_Btn.Name == "tsBtn_Release")
            {
                if (this._drawW.Engine_GroupingRelease())
                {
                    this.DrawWiringForm();
                    this._ModifyFlg = true;
                }
            }
            else if (lo_Btn.Name == "tsBtn_Delete")
            {
                if (this._drawW.Engine_DeleteRC())
                {
                    this.DrawWiringForm();
                    this._ModifyFlg = true;
                }
            }
            else if (lo_Btn.Name == "tsBtn_Qstn")
            {
                // Opens the help dialog modally with this screen's DisplayNo and disposes it after
                // it closes.
                Information_Form lo_Form;
                lo_Form = new Information_Form(DisplayNo);
                lo_Form.Owner = this;
                lo_Form.ShowDialog(this);
                lo_Form.Dispose();
            }
        }

        private void tsBtn2_Click(object sender, EventArgs e)
        {
            // Any undo, redo or reset marks the unit modified, so leaving or switching saves it.
            this._ModifyFlg = true;
            ToolStripButton lo_Btn = (ToolStripButton)sender;

            if (lo_Btn.Name == "tsBtn_Undo")
            {
                this.Do_Undo(-1);
            }
            else if (lo_Btn.Name == "tsBtn_Do")
            {
                this.Do_Undo(1);
            }
            else if (lo_Btn.Name == "tsBtn_Reset")
            {
                // Reset releases every grouping through Reset_RCGr, then redraws even when the
                // release returned false.
                this.Reset_RCGr();
                this.DrawWiringForm();
                this._ModifyFlg = true;
            }
        }

        private void Reset_RCGr()
        {
            // Nothing is reset before a unit has loaded its indoor view.
            if (g_dtViwIndr == null) return;
            // The loop bound is the view count. After make_IndoorWiredUnit in Mode 0, it equals
            // g_IndrUnit's length.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // Every unit is marked clicked so the release below applies to all of them.
                g_IndrUnit[i].IsClicked = true;
            }
            if (this._drawW.Engine_GroupingRelease())
            {
                this.DrawWiringForm();
                this._ModifyFlg = true;
            }
        }

        private void Do_Undo(int pi_Kind)
        {
            // Moves the history pointer by one step (-1 undo, +1 redo). tsBtn_DoUndo_Control
            // enables a button only when that step stays within the history.
            this._drawW.HistPointer += pi_Kind;
            // The redraw reflects the moved pointer, and tsBtn_DoUndo_Control re-reads it to set
            // both buttons.
            this.DrawWiringForm();
        }

        private void Wiring_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.FormClosingProsess();
        }

        /// <summary>
        /// カレントフォーム以外で開いているフォーム用
        /// </summary>
        public void FormClosingProsess()
        {
            CommonModule cModule = new CommonModule();

            // Protect flags are set from the list first, then pending edits are saved under the
            // shown unit's key.
            cModule.OutdoorProtectFlag(macs_ListView1);

            MakeWiringInfo();
        }

        /// <summary>
        /// Unit情報を一時情報に書き込む
        /// </summary>
        private void MakeWiringInfo()
        {
            // Writes under the current g_SelectItem key and only when something was edited.
            // Callers must run it before g_SelectItem changes.
            if (!_ModifyFlg) return;

            // The flag is not cleared here. Later calls write again until a caller sets _ModifyFlg
            // to false.
            gCF_Wiring.MakeWiringInfo(g_SelectItem.ItemKey);
        }

        private void button_Click(object sender, EventArgs e)
        {
            // button1 opens the options dialog for the shown unit, and button2 opens the user
            // option input. Any other name does nothing.
            System.Windows.Forms.Button lo_Btn = (System.Windows.Forms.Button)sender;
            if (lo_Btn.Name == "button1")
            {
                Treat_Mulch_Options(g_SelectItem.ItemKey);
                this._drawW.Reset_Applicable_Indoor();
            }
            else if (lo_Btn.Name == "button2")
            {
                // Current edits are stored before the option input opens.
                MakeWiringInfo();
                this.gCF_Wiring.Disp_UserOptionInput(g_SelectItem.ItemKey);
            }
        }

        private void Treat_Mulch_Options(string ps_OtdrIdx)
        {
            // Pending edits are stored before the dialog opens, and _ModifyFlg stays set after
            // this save.
            MakeWiringInfo();

            // The dialog works on ps_OtdrIdx, which is the shown unit's key.
            Options_Form oForm = new Options_Form(ps_OtdrIdx);

            oForm.Owner = this;
            oForm.StartPosition = FormStartPosition.CenterParent;

            DialogResult lo_Result = oForm.ShowDialog(this);
            // The result is read before Dispose and checked after it.
            oForm.Dispose();

            if (lo_Result == DialogResult.OK)
            {
                // The flag is cleared first so the reload's MakeWiringInfo does not write the
                // pre-dialog wiring back over what the dialog saved. The handler then rebuilds the
                // unit from the updated data.
                this._ModifyFlg = false;
                this.macs_ListView1_AfterItemeSelectd(this.macs_ListView1, null);
            }
            this._drawW.Reset_Applicable_Indoor();
        }

        public void redispWiring()
        {
            // Model names are refreshed before the redraw so the new names appear in the diagram.
            this.gCF_Wiring.Change_IndoorUnit_ModelName();
            // Public entry that lets other screens refresh indoor model names and redraw the
            // current unit.
            this.DrawWiringForm();
        }

        private void Remocon_visible_Controll(bool pb_Visible)
        {
            for (int i = 0; i < this.g_IndrUnit.Length; i++)
            {
                // Both slots of each indoor unit take the same visibility. Power mode hides them
                // and control mode shows them.
                g_RCUnit[0, i].Visible = pb_Visible;
                g_RCUnit[1, i].Visible = pb_Visible;
            }
        }

        private void Change_LineMode(int pi_mode)
        {
            for (int i = 0; i < this.g_IndrUnit.Length; i++)
            {
                // Keeps every indoor control's line mode in step with the engine's LineMode set in
                // disp_Wiring_J.
                g_IndrUnit[i].LineMode = pi_mode;
            }
        }

        /// <summary>
        /// 使用しているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the container's components are disposed here. The bitmaps follow the
            // replace-and-dispose cycle in DrawWiringForm.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// Designer layout. panel2 is not declared in this class, so it is inherited. radioButton2
        /// starts checked, so the form opens in control wiring mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsBtn2 = new System.Windows.Forms.ToolStrip();
            this.tsBtn_Undo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Do = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Reset = new System.Windows.Forms.ToolStripButton();
            this.tsBtn = new System.Windows.Forms.ToolStrip();
            this.tsBtn_Combine = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Release = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Delete = new System.Windows.Forms.ToolStripButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.macs_ListView1 = new NewVRF.CustomTool.Macs_ListView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.panel2.SuspendLayout();
            this.tsBtn2.SuspendLayout();
            this.tsBtn.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            // 
            // tsBtn2
            // 
            this.tsBtn2.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBtn2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_Undo,
            this.toolStripSeparator5,
            this.tsBtn_Do,
            this.toolStripSeparator6,
            this.tsBtn_Reset});
            this.tsBtn2.Location = new System.Drawing.Point(9, 62);
            this.tsBtn2.Name = "tsBtn2";
            this.tsBtn2.Size = new System.Drawing.Size(93, 25);
            this.tsBtn2.TabIndex = 13;
            // 
            // tsBtn_Undo
            // 
            this.tsBtn_Undo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Undo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Undo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Undo.Name = "tsBtn_Undo";
            this.tsBtn_Undo.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Undo.Text = "Undo";
            this.tsBtn_Undo.ToolTipText = "Add indoor";
            this.tsBtn_Undo.Click += new System.EventHandler(this.tsBtn2_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Do
            // 
            this.tsBtn_Do.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Do.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Do.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Do.Name = "tsBtn_Do";
            this.tsBtn_Do.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Do.Text = "Do";
            this.tsBtn_Do.ToolTipText = "Modify Indoor";
            this.tsBtn_Do.Click += new System.EventHandler(this.tsBtn2_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Reset
            // 
            this.tsBtn_Reset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Reset.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Reset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Reset.Name = "tsBtn_Reset";
            this.tsBtn_Reset.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Reset.Text = "Initialize Indoor combine";
            this.tsBtn_Reset.ToolTipText = "Copy Indoor";
            this.tsBtn_Reset.Click += new System.EventHandler(this.tsBtn2_Click);
            // 
            // tsBtn
            // 
            this.tsBtn.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBtn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_Combine,
            this.toolStripSeparator1,
            this.tsBtn_Release,
            this.toolStripSeparator3,
            this.tsBtn_Delete});
            this.tsBtn.Location = new System.Drawing.Point(296, 62);
            this.tsBtn.Name = "tsBtn";
            this.tsBtn.Size = new System.Drawing.Size(93, 25);
            this.tsBtn.TabIndex = 12;
            // 
            // tsBtn_Combine
            // 
            this.tsBtn_Combine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Combine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Combine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Combine.Name = "tsBtn_Combine";
            this.tsBtn_Combine.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Combine.Text = "Combine";
            this.tsBtn_Combine.ToolTipText = "Add indoor";
            this.tsBtn_Combine.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Release
            // 
            this.tsBtn_Release.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Release.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Release.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Release.Name = "tsBtn_Release";
            this.tsBtn_Release.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Release.Text = "Release combine";
            this.tsBtn_Release.ToolTipText = "Copy Indoor";
            this.tsBtn_Release.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Delete
            // 
            this.tsBtn_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Delete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Delete.Name = "tsBtn_Delete";
            this.tsBtn_Delete.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Delete.Text = "Down indoor order";
            this.tsBtn_Delete.ToolTipText = "Delete";
            this.tsBtn_Delete.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.AutoScroll = true;
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
            this.panel4.Controls.Add(this.pictureBox1);
            this.panel4.Location = new System.Drawing.Point(188, 10);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(810, 570);
            this.panel4.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(811, 565);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
            this.panel3.Controls.Add(this.checkBox1);
            this.panel3.Controls.Add(this.button2);
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.macs_ListView1);
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel3.Location = new System.Drawing.Point(7, 10);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(179, 570);
            this.panel3.TabIndex = 3;
            // 
            // checkBox1
            // 
            this.checkBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(5, 437);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(170, 40);
            this.checkBox1.TabIndex = 21;
            this.checkBox1.Text = "ddd";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(40, 382);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(109, 24);
            this.button2.TabIndex = 20;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(40, 340);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(109, 24);
            this.button1.TabIndex = 18;
            this.button1.Text = "button2";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // macs_ListView1
            // 
            this.macs_ListView1.AddcheckBox = false;
            this.macs_ListView1.DataSourse = null;
            this.macs_ListView1.ExceptIndoor = 0;
            this.macs_ListView1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.macs_ListView1.ItemSelectEvent = false;
            this.macs_ListView1.Location = new System.Drawing.Point(1, 3);
            this.macs_ListView1.MultiSelect = false;
            this.macs_ListView1.Name = "macs_ListView1";
            this.macs_ListView1.Size = new System.Drawing.Size(174, 275);
            this.macs_ListView1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(241)))), ((int)(((byte)(244)))));
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(5, 283);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(170, 51);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox3.Location = new System.Drawing.Point(10, 18);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(44, 18);
            this.checkBox3.TabIndex = 3;
            this.checkBox3.Text = "ddd";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton2);
            this.groupBox2.Controls.Add(this.radioButton1);
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Location = new System.Drawing.Point(594, 59);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(351, 35);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox2";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new System.Drawing.Point(19, 13);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(95, 19);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(197, 13);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(95, 19);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.Text = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // J_Wiring_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(1016, 713);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.tsBtn2);
            this.Controls.Add(this.tsBtn);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "J_Wiring_Form";
            this.Load += new System.EventHandler(this.Wiring_Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Wiring_Form_FormClosing);
            this.Controls.SetChildIndex(this.tsBtn, 0);
            this.Controls.SetChildIndex(this.tsBtn2, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.panel2.ResumeLayout(false);
            this.tsBtn2.ResumeLayout(false);
            this.tsBtn2.PerformLayout();
            this.tsBtn.ResumeLayout(false);
            this.tsBtn.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

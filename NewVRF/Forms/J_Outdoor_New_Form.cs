/*
 * Dialog for creating or editing one outdoor unit: its name, type or model, connection percent,
 * outdoor temperatures, pipe length, height difference and the indoor units dragged between the
 * list and the tree. SetOurdoorInfo copies the inputs into the shared working row
 * Utils._dtRowOutdoor. OutdoorSystemizedCalc then recalculates into the indoor work table
 * gdt_Indoor with Outdoor_Capa_Class and redraws through gCF_Outdoor_New, which holds the same
 * controls and table. g_initFlg makes the handlers skip recalculation while Load fills the
 * controls. Saving validates, copies the working row into Utils._dstOutdoor, writes the gdt_Indoor
 * rows back to Utils._dstIndoor and, in edit mode, releases and rebuilds connections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NewVRF.Resources;
using NewVRF.Modure;
using NewVRF.CustomTool;
using ClsSTC_GLB;
using VRF_ML;

namespace NewVRF.Forms
{
    /// <summary>
    /// Outdoor_Formに表示する室外機系統・ノード編集用フォーム
    /// </summary>
    public class J_Outdoor_New_Form : Form
    {
        /// <summary>
        /// 室内機情報(Tree、ListView用)
        /// </summary>
        List<string> g_SysList;
        /// <summary>
        /// 0 for a new outdoor unit, 1 for editing a stored one.
        /// </summary>
        int gi_Mode = 0;
        /// <summary>
        /// For a new unit, one more than the highest stored index; otherwise the stored index.
        /// </summary>
        int gi_OutdrIdx = 0;
        /// <summary>
        /// 室内機用のWork-DataTable(MANU指定されていない場合は、ここには室内機情報が追加済み)
        /// MANU指定時は、Outdoor_Capa_Class.Check_CapaCalcがコールされた時点で追加
        /// </summary>
        DataTable gdt_Indoor = Utils._dstIndoor.Tables[0].Clone();
        /// <summary>
        /// Drag - DropのときMANU指定していると、gdt_Indoorに変更がかかるので、
        /// 退避用（編集しない)
        /// </summary>
        DataTable gdt_IndoorCopy = Utils._dstIndoor.Tables[0].Copy();
        /// <summary>
        /// システムで使用していない室内機情報を返す目的の場合は、0以外で使用する
        /// TreeView再描画用で、空いた部分に印をつけるときTrueを使用する
        /// </summary>
        int g_ExceptIndoor = 0;
        /// <summary>
        /// CommonModule Class
        /// </summary>
        CommonModule CM = new CommonModule();
        /// <summary>
        /// Outdoor_Capa_Classで使用しているCF_Outdoor_Newのインスタンス
        /// </summary>
        CF_Outdoor_New gCF_Outdoor_New = new CF_Outdoor_New();
        /// <summary>
        /// 削除した室内機リスト
        /// </summary>
        List<string> g_DelList = new List<string>();
        /// <summary>
        /// ListView展開状況リスト
        /// </summary>
        List<bool> ExpndFlgList = new List<bool>();
        /// <summary>
        /// True while the form is built and loaded; the combo, check and radio handlers skip
        /// recalculation while it is set. Load clears it on every path that returns after the type
        /// combo is filled.
        /// </summary>
        bool g_initFlg = true;
        /// <summary>
        /// Drag-Dropの際追加するときtrueとなる
        /// </summary>
        bool g_RedispFlg = false;
        /// <summary>
        /// 室外機を追加・削除し内部計算を行ったときtrue
        /// </summary>
        bool gb_adddelete = false;

        /// <summary>
        /// pi_Mode is 0 for a new unit and 1 for an edit, and it is also handed to gCF_Outdoor_New.
        /// A nonzero pi_ExceptIndoor is passed to the list view at load; in edit mode it also makes
        /// Load recalculate at once with kind 1, which counts as an add or delete for the later
        /// save.
        /// </summary>
        public J_Outdoor_New_Form(int pi_Mode, int pi_ExceptIndoor = 0)
        {
            // Set before InitializeComponent so event handlers that fire while controls are
            // created skip recalculation.
            this.g_initFlg = true;
            InitializeComponent();
            this.gi_Mode = pi_Mode;
            this.gCF_Outdoor_New.Mode = this.gi_Mode;
            this.g_ExceptIndoor = pi_ExceptIndoor;
            // Hooks every nmTextBoxN from 1 to the count; a missing number makes NumericTextBox
            // throw.
            for (int i = 1; i <= Utils.GetControlsNos(this, this.nmTextBox1); i++)
            {
                // Each numeric box reports through txt_AfterInput. That handler recalculates only
                // when the box's own check left no error and the value really changed.
                NumericTextBox(i).AfterInput += new EventHandler(this.txt_AfterInput);
            }
            // MultiSelect lets several list items be selected at once. OutdoorSystemizedCalc turns
            // DropAvailable off and back on around each recalculation.
            this.macs_ListView1.MultiSelect = true;
            this.macs_ListView1.DropAvailable = true;
            this.macs_ListView1.ItemSelectEvent = false;
            this.macs_ListView1.ParentOutdrForm = 1;
            // The designer leaves NodeRemoveEvent false; it is switched on here because
            // macs_TreeView1_AfterRemove finishes the redisplay after an item is dropped back onto
            // the list.
            this.macs_TreeView1.NodeSelectEvent = false;
            this.macs_TreeView1.NodeRemoveEvent = true;
            // A drop onto the tree recalculates with kind 1, and a drop back onto the list
            // recalculates with kind -1. The remove event then finishes the indoor redisplay that
            // the kind -1 path defers.
            this.macs_TreeView1.AfterDrop += new AfterDropEventHandler(macs_TreeView1_AfterDrop);
            this.macs_ListView1.AfterItemDrop += new AfterItemDropEventHandler(macs_ListView1_AfterItemDrop);
            this.macs_TreeView1.AfterRemove += new AfterNodeRemoveHandler(macs_TreeView1_AfterRemove);
            // Validated runs after the text box has passed validation, so the name read later by
            // SetOurdoorInfo and by the save path is the cleaned one.
            this.txt_Name.Validated += new EventHandler(this.txt_Name_Validated);

            // gCF_Outdoor_New works on these same control and table instances, so changes either
            // side makes are seen by the other.
            this.gCF_Outdoor_New.macs_TreeView = this.macs_TreeView1;
            this.gCF_Outdoor_New.macs_ListView = this.macs_ListView1;
            this.gCF_Outdoor_New.Dtbl_Indoor = this.gdt_Indoor;
            this.gCF_Outdoor_New.CombPct = this.combPct;
            this.gCF_Outdoor_New.CombType = this.combType;
            this.gCF_Outdoor_New.NmTextBox3 = this.nmTextBox3;
            this.gCF_Outdoor_New.NmTextBox4 = this.nmTextBox4;
            this.gCF_Outdoor_New.RadioButton1 = this.radioButton1;
            this.gCF_Outdoor_New.RadioButton2 = this.radioButton2;
            this.gCF_Outdoor_New.RadioButton3 = this.radioButton3;
            this.gCF_Outdoor_New.CheckBox1 = this.checkBox1;
            this.gCF_Outdoor_New.CombModel = this.combModel;
        }
        /// <summary>
        /// 室内機情報(Tree、ListView用)をプロパティに設定・参照する
        /// PreferenceForm => WpsRefrForm => (WpsRefr_Form or WpsOutdoor_Form)
        /// => IndoorForm or =>OutdoorFormの遷移で、IndoorFormからデータを受け取り、
        /// OutdoorForm => Outdoor_New_Formで使用する
        /// </summary>
        public List<String> treeViewNodesList
        {
            // Must be set before the form loads in edit mode.
            get { return this.g_SysList; }
            // The list is stored as given, not copied. In edit mode Load reads entry 0 as the
            // outdoor index and every later entry as an indoor index, in that order.
            set { this.g_SysList = value; }
        }

        /// <summary>
        /// Characters removed here never reach the working row, because the name is only read from
        /// the box after this runs.
        /// </summary>
        private void txt_Name_Validated(object sender, EventArgs e)
        {
            // 使用不可の文字列は削除する
            this.txt_Name.Text = this.CM.RemoveFileNoUseChar(this.txt_Name.Text);
        }
        /// <summary>
        /// ListViewに戻されたときのみ、室内機を再表示する
        /// </summary>
        private void macs_TreeView1_AfterRemove(object sender, EventArgs e)
        {
            // g_RedispFlg is set only by OutdoorSystemizedCalc(-1). The indoor redisplay for an
            // item returned to the list is deferred to here, so it runs after the node has left
            // the tree, and the flag is always cleared.
            if (this.g_RedispFlg)
            {
                this.gCF_Outdoor_New.reDispIndoor();
            }
            this.g_RedispFlg = false;
        }
        private void macs_ListView1_AfterItemDrop(object sender, EventArgs e)
        {
            // Kind -1 removes the dropped key from the tree's list and rebuilds that list item
            // before recalculating.
            this.OutdoorSystemizedCalc(-1);
        }
        private void macs_TreeView1_AfterDrop(object sender, EventArgs e)
        {
            // Kind 1 recalculates with the tree's current nodes, which already include the dropped
            // indoor units.
            this.OutdoorSystemizedCalc(1);
        }
        /// <summary>
        /// pi_kind: -1 means an item was dropped back onto the list, 1 means indoor units were
        /// dropped onto the tree, 0 means only an input value changed. Any nonzero kind sets
        /// gb_adddelete, which makes a save in edit mode delete pipe length info.
        /// </summary>
        private void OutdoorSystemizedCalc(int pi_kind)
        {
            // When check_Type_Model_empty returns false, nothing changes: gb_adddelete stays as it
            // was, the cursor is untouched and no recalculation runs.
            if (!this.gCF_Outdoor_New.check_Type_Model_empty()) return;
            if (pi_kind != 0) this.gb_adddelete = true;
            // The wait cursor stays on for the whole calculation and redraw, and it is reset at
            // the end of this method.
            Cursor.Current = Utils.WaitCursol(true);
            Outdoor_Capa_Class OC = new Outdoor_Capa_Class();
            // Drops are refused while the tables are being recalculated; they are allowed again at
            // the end.
            this.macs_ListView1.DropAvailable = false;
            // The keys of the indoor nodes currently in the tree are the set of units the
            // calculation works on.
            List<string> IndrList = this.macs_TreeView1.selectedNodes; // 選択されたIndoorList
            //行きの場合はMace_TreeViewで行われているのでここでの必要はない
            if (pi_kind == -1)
            {
                string Idx = this.macs_ListView1.droppedItemKey;
                // Listで選択されたstrをリスト部分から消す
                int pos = this.gCF_Outdoor_New.GetIndrNodeIndex(IndrList, Idx);
                // The dropped key must be in IndrList, because RemoveAt needs a valid position in
                // the list.
                IndrList.RemoveAt(pos);
                // The list item is rebuilt from gdt_IndoorCopy, not gdt_Indoor, because gdt_Indoor
                // can already hold recalculated values. The key order is index, then series.
                DataRow dr = this.gdt_IndoorCopy.Rows.Find(new object[2] { Idx, Utils._Series });
                ListViewItemEx lvx = this.gCF_Outdoor_New.make_ListViewItemContents(dr);
                // The rebuilt item replaces the list entry at the index the drop reported, so the
                // list shows the unit's stored values again.
                this.macs_ListView1.ModifyListviewItem(Convert.ToInt32(this.macs_ListView1.droppedItemIndex), lvx);
                // In edit mode, saving releases the connection of every index collected here and
                // deletes the connection info.
                this.g_DelList.Add(Idx);
            }
            // gdt_Indoor is brought in line with the tree's keys before the calculation, which
            // reads it. gdt_IndoorCopy is passed as the source of unchanged rows.
            OC.Set_Indoor2gdt_Indoor(IndrList, this.gdt_Indoor, this.gdt_IndoorCopy);
            OC.OutdoorSystemizedCalc_Table(Utils._dtRowOutdoor, ref this.gdt_Indoor); // 室外機は _dtRowOutdoor に入っている
            // OutdoorSystemizedCalc_Table takes gdt_Indoor by ref and may hand back a different
            // table, so the reference shared with gCF_Outdoor_New is set again here; otherwise it
            // would keep reading the table it was given in the constructor.
            this.gCF_Outdoor_New.Dtbl_Indoor = this.gdt_Indoor;
            // The outdoor node is redrawn first, so it shows the new results before any indoor
            // redisplay.
            this.gCF_Outdoor_New.reDispOutdoor();
            // For kinds 0 and 1 the indoor nodes are redrawn now and the flag is cleared, so a
            // later remove event does not redraw them again.
            if (pi_kind != -1)
            {
                this.gCF_Outdoor_New.reDispIndoor();
                this.g_RedispFlg = false;
            }
            else
            {
                // Listに戻ったのはAfter_Removeイベントで再表示する
                this.g_RedispFlg = true;
            }
            // The capacity, model name and PS labels are refreshed from the working row only after
            // the calculation has written its results there.
            this.DispActualOutdoorData();
            // Drops are accepted again only after every table and control has been updated.
            this.macs_ListView1.DropAvailable = true;
            Cursor.Current = Utils.WaitCursol(false);
        }
        /// <summary>
        /// グループ化されたLabel取得
        /// </summary>
        private Label LalObj(int index)
        {
            // Controls.Find searches nested controls; indexing [0] throws IndexOutOfRangeException
            // when no control has that name. Example: index 3 finds "label13".
            return (Label)this.Controls.Find(string.Format("label1{0}", index), true)[0];
        }
        /// <summary>
        /// グループ化されたUnitLabel取得
        /// </summary>
        private UnitLabel UnitLabel(int index)
        {
            // Uses the same lookup as LalObj; for example, 5 finds unitLabel5. A control with that
            // name that is not a UnitLabel makes the cast throw.
            return (UnitLabel)this.Controls.Find(string.Format("unitLabel{0}", index), true)[0];
        }
        /// <summary>
        /// グループ化されたNmTextbox取得
        /// </summary>
        private NmTextBox NumericTextBox(int index)
        {
            // For example, 4 finds nmTextBox4, the height difference box that the vertical
            // interval errors point to.
            return (NmTextBox)this.Controls.Find(string.Format("nmTextBox{0}", index), true)[0];
        }
        /// <summary>
        /// グループ化されたRadioButton取得
        /// </summary>
        private RadioButton RadioButton(int index)
        {
            // 1 to 3 give radioButton1 to radioButton3, the position choices read and written as
            // Position 0 to 2.
            return (RadioButton)this.Controls.Find(string.Format("radioButton{0}", index), true)[0];
        }

        /// <summary>
        /// Utils._errorMessage is set by the text box's own check; recalculation runs only when
        /// there is no error and the value really changed. Also called directly from
        /// changeHiLowDiff.
        /// </summary>
        private void txt_AfterInput(object sender, EventArgs e)
        {
            ((ML_Outdoor_Form)this.Owner).set_stsMessage = Utils._errorMessage;
            // The owner's status message and this form's strip both get the current error text
            // before anything else runs, even when that text is empty.
            ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, Utils._errorMessage);
            // 全角の1エラーの場合変更検知しないかもしれないので、エラーでないことをチェックする
            // CheckIsErrorでエラーメッセージはセットされている
            if (Utils._errorMessage == "")
            {
                ClsSTC_GLB.STC_GLB.initStsStrp(this.stsStrip);
                // The sender must be an NmTextBox. The constructor wires only numeric boxes here,
                // and changeHiLowDiff passes nmTextBox4.
                NmTextBox NT = (NmTextBox)sender;
                // An unchanged value does nothing more, so leaving a box without editing it does
                // not trigger a recalculation.
                if (NT.isModified)
                {
                    // An empty string means the pipe length and height difference pass the
                    // vertical interval check.
                    string smsg = this.gCF_Outdoor_New.Check_ActualPipe_VerticalInterval();
                    if (smsg == "")
                    {
                        ClsSTC_GLB.STC_GLB.initStsStrp(this.stsStrip);
                        // The working outdoor row must be updated before the calculation, which
                        // reads from it.
                        this.SetOurdoorInfo(); // DBはでoutdoorの変更でチェックするので、outdoor情報はセットだけする
                        // Kind 0 does not set gb_adddelete, so editing values alone never deletes
                        // the pipe length info on save.
                        this.OutdoorSystemizedCalc(0);
                    }
                    else
                    {
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, smsg);
                        // A vertical interval error is always shown on the height difference box
                        // (nmTextBox4), whichever box was edited.
                        this.NumericTextBox(4).set_errorProvider = smsg;
                        // Focus moves to the height difference box so the user can fix the value
                        // the error points to.
                        this.NumericTextBox(4).Focus();
                    }
                    ((ML_Outdoor_Form)this.Owner).set_stsMessage = smsg;
                }
            }
        }

        /// <summary>
        /// Outdoor_New_Form Load
        /// </summary>
        private void Outdoor_New_Form_Load(object sender, EventArgs e)
        {
            // Set again here and kept true while the combos, check box and radio buttons are
            // filled, so their handlers update controls without recalculating.
            this.g_initFlg = true;
            // Only changes made after this load count toward deleting pipe length info on save.
            this.gb_adddelete = false;
            // Icons, captions, unit labels and numeric formats are set before any values are
            // loaded into the boxes.
            this.init_Controles();
            this.disp_Controls_Caption();
            this.UnitLabel();
            this.NumericTextBoxFormat();

            // Type Comb
            string[] whr = new string[1] { Utils._Series };
            // Filling the type combo can run combType_SelectedIndexChanged. Because g_initFlg is
            // true, that handler rebuilds the model combo and the temperature boxes but does not
            // recalculate.
            DataTable dt_Type = ClsSTC_GLB.STC_GLB.mgo_Dba.Make_CombBox(this.combType, (int)enm_OutdrCombModel.Type, whr);
            // With no types for the series the form stays without a tree or values; g_initFlg is
            // cleared so later changes recalculate.
            if (dt_Type.Rows.Count == 0)
            {
                this.g_initFlg = false;
                return;
            }
            // The helper is updated for whatever type the filled combo now shows, before any unit
            // data is loaded.
            this.gCF_Outdoor_New.change_outrType();
            this.macs_ListView1.ExceptIndoor = this.g_ExceptIndoor;
            // The list view reads the snapshot table, so it lists stored indoor values rather than
            // recalculated ones.
            this.macs_ListView1.DataSourse = this.gdt_IndoorCopy;
            if (this.gi_Mode == 0)
            {
                // SetOurdoorInfo writes the displayed defaults into the working row. This must
                // come before AddOutdoorNode, which builds the node text and tag from that row.
                this.disp_NewOutdoor(this.gi_Mode);
                this.SetOurdoorInfo();
                this.AddOutdoorNode();
            }
            else
            {
                // g_SysList must be set through treeViewNodesList before the form loads in edit
                // mode: entry 0 is the outdoor index, the rest are indoor indexes.
                for (int j = 0; j < this.g_SysList.Count; j++)
                {
                    if (j == 0)
                    {
                        // The stored row is copied into the working row first, because
                        // disp_NewOutdoor and AddOutdoorNode both read from it.
                        this.SetOutdoorInfo2_dtRowOutdoor(this.g_SysList[0]);
                        this.disp_NewOutdoor(this.gi_Mode);
                        this.AddOutdoorNode();
                        // button3 stays hidden unless the discontinued check below finds the
                        // outdoor unit.
                        this.button3.Visible = false;
                        // 販売終了だったとき、outdoor editボタンは初期に表示させない
                        //　u-doted後はeditは押せないためtrueで表示
                        int ret = this.CM.Is_Outdoor_Sales_discontinuance(Utils._Series, this.g_SysList[0]);
                        // -1 means the outdoor unit is found as discontinued; only then is button3
                        // shown, and clicking it re-applies the inputs and recalculates.
                        if (ret == -1) this.button3.Visible = true;
                    }
                    else
                    {
                        // Indoor nodes are added in the order of g_SysList. An index with no row
                        // in gdt_IndoorCopy adds no node.
                        this.addIndoorNode(this.g_SysList[j]);
                    }
                }
                // NodeExpand is set after every node exists, so it applies to the whole tree.
                this.macs_TreeView1.NodeExpand = 0;

                //  外部から呼ばれたとき実配管情報があるときは再計算する
                if (this.g_ExceptIndoor != 0)
                {
                    this.macs_TreeView1.OutdoorSelect = 0;
                    // Kind 1 sets gb_adddelete, so saving after this path deletes the stored pipe
                    // length info.
                    this.OutdoorSystemizedCalc(1);
                }
                else
                {
                    // When real pipe info exists and its length (in standard units) is not above
                    // the pipe length box's maximum converted to standard units, it replaces the
                    // pipe length entry, converted to the display unit, and everything is
                    // recalculated.
                    if (Utils._dtRowOutdoor["PipeInFlg"].ToString() == "1")
                    {
                        // realActPLength is held in standard units; text that does not convert is
                        // passed through Cnvrt_Double.
                        double ld_RealPLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["realActPLength"].ToString());
                        // A stored length of 0 means there is no real pipe length, and the entered
                        // length is kept.
                        if (ld_RealPLength != 0)
                        {
                            UnitConversion uc = new UnitConversion();
                            if (ld_RealPLength <= uc.CnvertStdLemgth(this.nmTextBox3.MaxValue.ToString()))
                            {
                                string orgText = this.nmTextBox3.Text; // 編集しているかもしれないので入力値の保存
                                // The standard length is converted to the display unit before it
                                // is placed in the box.
                                this.nmTextBox3.Text = uc.CnvertActLemgth(ld_RealPLength);
                                this.macs_TreeView1.OutdoorSelect = 0;
                                // The working row must hold the new length before the calculation
                                // reads it.
                                this.SetOurdoorInfo();
                                this.OutdoorSystemizedCalc(0);
                                string msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(484);
                                // Language message 484 is shown as an OK status after the
                                // recalculation.
                                ClsSTC_GLB.STC_GLB.StsStrp_OK(this.stsStrip, msg);
                                // The check runs after the recalculation, using the replaced
                                // length and the loaded height difference.
                                string msg2 = this.gCF_Outdoor_New.Check_ActualPipe_VerticalInterval();
                                // On a vertical interval error the load ends here, so the
                                // discontinued type and model checks below are not run.
                                if (msg2 != "")
                                {
                                    ((ML_Outdoor_Form)this.Owner).set_stsMessage = msg2;
                                    ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, msg2);
                                    this.NumericTextBox(4).set_errorProvider = msg2;
                                    this.NumericTextBox(4).Focus();
                                    // This early return skips the final assignment, so g_initFlg
                                    // must be cleared here.
                                    this.g_initFlg = false;
                                    return;
                                }
                                ((ML_Outdoor_Form)this.Owner).set_stsMessage = "";
                            }
                        }
                    }
                }
                // A nonzero result is the type that takes the place of the stored type; 0 keeps
                // the stored type.
                int AltType = this.CM.get_Alt_OutDR_Type_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());
                if (AltType != 0)
                {
                    this.combType.SelectedValue = AltType;
                    // Unchecking checkBox1 runs checkBox1_CheckedChanged, which already saves the
                    // outdoor info and recalculates, so the direct recalculation is only needed
                    // when the box was already clear. The type is replaced while g_initFlg is
                    // still true, so combType_SelectedIndexChanged does not recalculate as well.
                    if (this.checkBox1.Checked)
                        this.checkBox1.Checked = false;
                    else
                        this.OutdoorSystemizedCalc(0);
                    // The dialog opens only after the recalculation for the replaced type has
                    // finished.
                    Utils.ShowOKDialog(MessageType.OntdrDiscon);
                }
                else if (this.CM.Is_M_OutdoorModel_Sales_discon(Utils._dtRowOutdoor["Outdr_Model"].ToString()) < 0)
                {
                    // A negative result marks the chosen model as discontinued. Unchecking the box
                    // makes SetOurdoorInfo store MA_Flag 0 and model 0, so the calculation picks
                    // by type.
                    if (this.checkBox1.Checked)
                        this.checkBox1.Checked = false;
                    else
                        this.OutdoorSystemizedCalc(0);
                    // The same dialog is shown for a discontinued model as for a replaced type.
                    Utils.ShowOKDialog(MessageType.OntdrDiscon);
                }
            }
            // From here on, every combo, check box and radio change recalculates.
            this.g_initFlg = false;
        }

        /// <summary>
        /// ps_OtdrIdx must parse as an int or int.Parse throws. When no row matches, the working
        /// row keeps its previous values.
        /// </summary>
        private void SetOutdoorInfo2_dtRowOutdoor(string ps_OtdrIdx)
        {
            // For example, "3" gives 3 and is looked up with the current series, since the outdoor
            // table's key is index then series.
            int outdrIdx = int.Parse(ps_OtdrIdx);
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[2] { outdrIdx, Utils._Series });
            // ItemArray copies every column of the stored row into the working row, so fields from
            // any earlier unit are overwritten.
            if (dr != null) Utils._dtRowOutdoor.ItemArray = dr.ItemArray;
        }
        private void DispActualOutdoorData()
        {
            // These three values come from the working row as the calculation left them, already
            // in the display unit.
            this.lbl_ACapa_C.Text = Utils._dtRowOutdoor["xActCapa_C"].ToString();
            this.lbl_ACapa_H.Text = Utils._dtRowOutdoor["xActCapa_H"].ToString();
            this.lbl_Model.Text = Utils._dtRowOutdoor["xModelName"].ToString();
            int OutdrModel = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, Utils._dtRowOutdoor["Outdr_Model"].ToString());
            // The PS value needs a spec lookup by model number; when no spec row is found the
            // label is left empty.
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(OutdrModel);
            if (dt.Rows.Count > 0)
            {
                this.lbl_PS.Text = dt.Rows[0]["PS"].ToString();
            }
            else
            {
                this.lbl_PS.Text = "";
            }
        }
        private void disp_NewOutdoor(int pi_Mode)
        {
            // Fills the name, comment and input boxes from defaults or from the working row,
            // depending on the mode and on whether the row has an index.
            UnitConversion UC = new UnitConversion();
            // gi_OutdrIdx
            if (pi_Mode == 0)
            {
                // Example: with a highest stored index of 4 the new unit gets 5, and its name is
                // the preference OutdoorName followed by "5".
                this.gi_OutdrIdx = Utils.MaxOutdrIndex + 1;
                // The preference's first row supplies the base name.
                this.txt_Name.Text = Utils._dtPrefernce.Rows[0]["OutdoorName"].ToString() + this.gi_OutdrIdx.ToString();
                this.txt_Address.Text = "";
                // PrtectFlag 0 is written so AddOutdoorNode's tag starts with 0 for a new unit.
                Utils._dtRowOutdoor["PrtectFlag"] = "0";
            }
            else
            {
                // In edit mode the index comes from the working row that
                // SetOutdoorInfo2_dtRowOutdoor has just filled.
                this.gi_OutdrIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, Utils._dtRowOutdoor["Outdr_Index"].ToString());
                this.txt_Name.Text = Utils._dtRowOutdoor["Outdr_UName"].ToString();
                this.txt_Address.Text = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
            }
            // 新規室外機を追加の時はDBにないのでチェックはしない
            if (Utils._dtRowOutdoor["Outdr_Index"] == DBNull.Value)
            {
                // Only a working row whose Outdr_Index was never set takes these defaults. A new
                // unit whose working row already holds an index falls to the else branch and shows
                // that row's values.
                this.checkBox1.Checked = false;
                this.lbl_Refrigerant.Text = Utils._Refrigerant;
                // Temperature preference "1" selects the Fahrenheit default columns; any other
                // value selects the Celsius ones.
                if (Utils._dtPrefernce.Rows[0]["Temperature"].ToString() == "1")
                {
                    this.nmTextBox1.Text = Utils._dtUserDefault.Rows[0]["Outdr_Temp_CF"].ToString();
                    this.nmTextBox2.Text = Utils._dtUserDefault.Rows[0]["Outdr_Temp_HF"].ToString();
                }
                else
                {
                    this.nmTextBox1.Text = Utils._dtUserDefault.Rows[0]["Outdr_Temp_C"].ToString();
                    this.nmTextBox2.Text = Utils._dtUserDefault.Rows[0]["Outdr_Temp_H"].ToString();
                }
                // The connection percent combo gets its default value through the helper.
                this.gCF_Outdoor_New.set_default_percent();
                this.lbl_PS.Text = "---";
                this.lbl_Model.Text = "---";
            }
            else
            {
                int i_OutModel = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, Utils._dtRowOutdoor["Outdr_Model"].ToString());

                if (Utils._dtRowOutdoor["MA_Flag"].ToString() == "1")
                {
                    // The box is checked before the type is set, so the type change handler builds
                    // combModel for that type before the stored model is selected in it.
                    this.checkBox1.Checked = true;
                    int iOutType = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, Utils._dtRowOutdoor["Outdr_Type"].ToString());
                    // Type 0 leaves the combo on whatever type it already shows.
                    if (iOutType != 0)
                        this.combType.SelectedValue = iOutType;
                    this.combModel.SelectedValue = i_OutModel;
                }
                else
                {
                    this.checkBox1.Checked = false;
                    // Without a chosen model, the model name is shown as a label rather than the
                    // combo.
                    this.lbl_Model.Visible = true;
                    int iOutType = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, Utils._dtRowOutdoor["Outdr_Type"].ToString());
                    if (iOutType != 0)
                        this.combType.SelectedValue = iOutType;
                }
                int icnect = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, Utils._dtRowOutdoor["Connect"].ToString());
                // The percent combo starts at 50, so a stored value below it falls back to 100.
                // Example: 30 is shown as 100%.
                if (icnect < 50) icnect = 100;
                // The combo is selected by value, so the stored Connect number must match a
                // ValueMember entry.
                this.combPct.SelectedValue = icnect;
                this.lbl_Refrigerant.Text = Utils._Refrigerant;

                int i_Position = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, Utils._dtRowOutdoor["Position"].ToString());
                // Position 0, 1 or 2 checks radioButton1, 2 or 3; any other value checks
                // radioButton1.
                if (i_Position < 0 || i_Position > 2) { i_Position = 0; }
                // Checking a radio button runs radioButton_CheckedChanged, which resets nmTextBox4
                // and its limits, so the height difference is filled in only after this.
                this.RadioButton(i_Position + 1).Checked = true;
                // The x columns hold temperatures in the unit they were entered in, so no
                // conversion is needed.
                nmTextBox1.Text = Utils._dtRowOutdoor["xTemp_C"].ToString(); //利用された単位(F)で表示
                nmTextBox2.Text = Utils._dtRowOutdoor["xTemp_H"].ToString(); //利用された単位(F)で表示

                // Length preference 1 means feet: the ft columns hold the values as entered, so
                // they are shown without conversion.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                {
                    nmTextBox3.Text = Utils._dtRowOutdoor["ActPLength_ft"].ToString(); //利用された単位(ft)で表示
                    nmTextBox4.Text = Utils._dtRowOutdoor["HeightDiff_ft"].ToString(); //利用された単位(ft)で表示
                }
                else
                {
                    // The standard length is rounded first and then converted to the display unit;
                    // the height difference is handled the same way.
                    nmTextBox3.Text = UC.CnvertActLemgth(UC.round_Baselength(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString()))); // 利用された単位(m)で表示
                    nmTextBox4.Text = UC.CnvertActLemgth(UC.round_Baselength(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString()))); // 利用された単位(m)で表示
                }

                // Edit mode with no chosen model, or any new unit, shows placeholders.
                if (i_OutModel == 0 || pi_Mode == 0) // 新規のとき
                {
                    this.lbl_PS.Text = "---";
                    this.lbl_ACapa_C.Text = "---";
                    this.lbl_ACapa_H.Text = "---";
                }
                else
                {
                    // A nonzero model must have a spec row, since Rows[0] is read without checking
                    // the count.
                    DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(i_OutModel);
                    this.lbl_PS.Text = dt.Rows[0]["PS"].ToString();
                    // Brand "0" shows the F name column and any other brand shows the G column.
                    if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                    {
                        this.lbl_Model.Text = dt.Rows[0]["OutDR_Name_F"].ToString();
                    }
                    else
                    {
                        this.lbl_Model.Text = dt.Rows[0]["OutDR_Name_G"].ToString();
                    }
                }
                //DBの値を使用しているので単位変換は不要
                this.lbl_ACapa_C.Text = Utils._dtRowOutdoor["xActCapa_C"].ToString();
                this.lbl_ACapa_H.Text = Utils._dtRowOutdoor["xActCapa_H"].ToString();
            }
        }
        /// <summary>
        /// _dtRowOutdoor_xtxnnnnn -> _dinRowOutdoor_standard_ e.g. Matric length
        /// </summary>
        private void SetOurdoorInfo()
        {
            // Writes every input into the working row, both as entered and in standard units. The
            // calculation and the save path read only that row.
            UnitConversion UC = new UnitConversion();
            // In a new unit this is the index computed in disp_NewOutdoor, which the save path
            // later reads back.
            Utils._dtRowOutdoor["Outdr_Index"] = this.gi_OutdrIdx;
            Utils._dtRowOutdoor["Series"] = Utils._Series;
            Utils._dtRowOutdoor["Outdr_UName"] = this.txt_Name.Text;
            Utils._dtRowOutdoor["Outdr_Comment"] = this.txt_Address.Text;
            Utils._dtRowOutdoor["Refrigerant"] = this.lbl_Refrigerant.Text;
            string s_Value = "";
            // With nothing selected, Outdr_Type keeps the value it already had.
            if (this.combType.SelectedIndex < 0)
            {
                //空の場合はComb作成時にセットしているので問題なし
            }
            else
            {
                // The combo's items are DataRowViews whose ValueMember column holds the type
                // number.
                s_Value = (this.combType.SelectedItem as DataRowView)["ValueMember"].ToString();
                Utils._dtRowOutdoor["Outdr_Type"] = s_Value;
            }
            // Status 2 is written on every call, so AddOutdoorNode never takes its status 0 branch
            // for a row set here.
            Utils._dtRowOutdoor["Outdr_Status"] = 2;
            if (this.checkBox1.Checked)
            {
                Utils._dtRowOutdoor["MA_Flag"] = 1;
                if (this.combModel.SelectedIndex < 0)
                {
                    //空の場合はComb作成時にセットしているので問題なし
                }
                else
                {
                    // The model number comes from the model combo only while the model box is
                    // checked.
                    s_Value = (this.combModel.SelectedItem as DataRowView)["ValueMember"].ToString();
                    Utils._dtRowOutdoor["Outdr_Model"] = s_Value;
                }
            }
            else
            {
                Utils._dtRowOutdoor["MA_Flag"] = 0;
                // Without a chosen model, 0 is stored as the model.
                Utils._dtRowOutdoor["Outdr_Model"] = 0;
            }
            // Val取得
            s_Value = (this.combPct.SelectedItem as DataRowView)["ValueMember"].ToString();
            // combPct must have a selection here, because its SelectedItem is read without a
            // check.
            Utils._dtRowOutdoor["Connect"] = s_Value;
            // 利用された単位で保存
            Utils._dtRowOutdoor["xTemp_C"] = nmTextBox1.Text;
            // 標準の単位で保存
            Utils._dtRowOutdoor["Temp_C"] = UC.CnvertStdTemperature(nmTextBox1.Text); // 標準単位
            // 利用された単位で保存
            Utils._dtRowOutdoor["xTemp_H"] = nmTextBox2.Text;
            // 標準の単位で保存
            Utils._dtRowOutdoor["Temp_H"] = UC.CnvertStdTemperature(nmTextBox2.Text); // 標準単位

            // 実配管長・高低差(ft単位でも保存)
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
            {
                // ft単位の入力
                Utils._dtRowOutdoor["ActPLength_ft"] = nmTextBox3.Text;
                // In feet mode the ft columns take the text as entered; otherwise the metre value
                // is converted to feet.
                Utils._dtRowOutdoor["HeightDiff_ft"] = nmTextBox4.Text;
            }
            else
            {
                // m単位の入力
                // ft単位で保存
                Utils._dtRowOutdoor["ActPLength_ft"] = UC.m2ft(ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox3.Text));
                Utils._dtRowOutdoor["HeightDiff_ft"] = UC.m2ft(ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox4.Text));
            }

            // 標準単位で保存
            Utils._dtRowOutdoor["ActPLength"] = UC.CnvertStdLemgth(nmTextBox3.Text);
            Utils._dtRowOutdoor["HeightDiff"] = UC.CnvertStdLemgth(nmTextBox4.Text);
            // The mapping is the reverse of disp_NewOutdoor's: radioButton2 stores 1, radioButton3
            // stores 2, and anything else stores 0.
            Utils._dtRowOutdoor["Position"] = 0; //０基本パターン　０：同一階　１：室内機より上　２：室内機より下
            if (this.RadioButton(2).Checked)
            {
                Utils._dtRowOutdoor["Position"] = 1; //１：室内機より上
            }
            else if (this.RadioButton(3).Checked)
            {
                Utils._dtRowOutdoor["Position"] = 2; //２：室内機より下
            }
            // For a new unit, results already held in the shared working row are cleared so they
            // are not shown or saved for it.
            if (this.gi_Mode == 0)//Newの場合は計算結果のクリア
            {
                Utils._dtRowOutdoor["xActCapa_C"] = "";
                Utils._dtRowOutdoor["xActCapa_H"] = "";
                Utils._dtRowOutdoor["xActCapa_SC"] = "";
                Utils._dtRowOutdoor["xIndrTemp_C"] = "";
                Utils._dtRowOutdoor["xIndrTemp_H"] = "";
                Utils._dtRowOutdoor["xAct_IndrTC"] = "";
                Utils._dtRowOutdoor["xAct_IndrSC"] = "";
                Utils._dtRowOutdoor["xAct_IndrHC"] = "";
                Utils._dtRowOutdoor["xModelName"] = "";
                // With ActConnect 0, AddOutdoorNode shows the new unit's rate as "0%".
                Utils._dtRowOutdoor["ActConnect"] = 0;
            }
        }
        /// <summary>
        /// Tree contentsを追加する
        /// </summary>
        private void AddOutdoorNode()
        {
            // Builds the outdoor tree node from the working row, so that row must be filled before
            // this is called.
            TreeNodeEx tnd = new TreeNodeEx();
            // Example: name "A", model "M" and ActConnect 100 give "A  M" padded to 30 characters
            // followed by "100%".
            string rate = Utils._dtRowOutdoor["ActConnect"].ToString() + "%";
            string name = string.Empty;
            name = Utils._dtRowOutdoor["Outdr_UName"].ToString();
            name = name + "  " + Utils._dtRowOutdoor["xModelName"].ToString();
            tnd.Text = name.PadRight(30, ' ') + rate;
            // An empty PrtectFlag becomes 0 so the tag always starts with a digit.
            if (Utils._dtRowOutdoor["PrtectFlag"].ToString() == "") Utils._dtRowOutdoor["PrtectFlag"] = 0;
            // The tag is two pieces joined as text; a new unit, with PrtectFlag 0 and status 2,
            // gets "02".
            tnd.Tag = Utils._dtRowOutdoor["PrtectFlag"].ToString() + Utils._dtRowOutdoor["Outdr_Status"].ToString(); // DBにいれない
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "0")
            {
                // 販売終了だったとき、outdoor model-icon画像は通常と違う
                // outdoor_sales_discontinuanceにHITすればFalse(-1で返るはず
                int ret = this.CM.Is_Outdoor_Sales_discontinuance(Utils._Series, Utils._dtRowOutdoor["Outdr_Index"].ToString());
                if (ret == -1)
                {
                    // Discontinued units get 4 as the second tag character in place of the status.
                    tnd.Tag = Utils._dtRowOutdoor["PrtectFlag"].ToString() + 4; // DBにいれない
                }
                else
                {
                    // For example, PrtectFlag 0 and MA_Flag 1 give the tag "01".
                    tnd.Tag = Utils._dtRowOutdoor["PrtectFlag"].ToString() + Utils._dtRowOutdoor["MA_Flag"].ToString(); // DBにいれない
                }
            }
            // The node key is the outdoor index as text, and the indoor nodes sit under it.
            tnd.NodeKey = Utils._dtRowOutdoor["Outdr_Index"].ToString();

            this.macs_TreeView1.AddOutdoor(tnd);
        }
        /// <summary>
        /// Tree contentsを追加する
        /// </summary>
        private void addIndoorNode(string ps_IndrIdx)
        {
            // DBを使用せず追加する
            int indrIdx = int.Parse(ps_IndrIdx);
            // The node is built from the snapshot, so it shows the stored indoor values and not
            // any recalculated ones.
            DataRow dr = this.gdt_IndoorCopy.Rows.Find(new object[2] { indrIdx, Utils._Series });
            if (dr != null)
            {
                TreeNodeEx tnd = new TreeNodeEx();
                string name = "";
                // INDR_Model holds a model number when a model was chosen and 0 when only a type
                // was.
                int li_ModelOrType = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, dr["INDR_Model"].ToString());
                // Model 0 means only a type was chosen, so the type description is used as the
                // name.
                if (li_ModelOrType == 0)
                {
                    li_ModelOrType = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, dr["INDR_Type"].ToString());
                    name = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeDescription(0, dr["Series"].ToString(), li_ModelOrType);
                }
                else
                {
                    // The model description depends on the brand preference, as the outdoor model
                    // label does.
                    name = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelDescription(li_ModelOrType, ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                }
                // Node text is the unit's name, two spaces, then the model or type description.
                tnd.Text = dr["INDR_UName"].ToString() + "  " + name;
                int i_Sts = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, dr["Indr_Status"].ToString());
                if (i_Sts == 0)
                {
                    // 販売終了だったとき、指定するアイコンを変える
                    // model_sales_discontinuanceに見つかればFalse(-1で返るはず)
                    int ret = this.CM.Is_Sales_discontinuance(dr["Series"].ToString(), dr["INDR_Type"].ToString(), dr["INDR_Model"].ToString());
                    if (ret == -1)
                    {
                        i_Sts = 4;//販売終了は４とする
                    }
                    else
                    {
                        // When the unit is not discontinued, its MA_Flag takes the place of the
                        // status before the image offset is added.
                        i_Sts = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, dr["MA_Flag"].ToString());
                    }
                }
                // String concatenation: status 4 with _IndrImgStrtIdx 10 gives the tag "014". When
                // the index is not found, no node is added.
                tnd.Tag = "0" + (i_Sts + Utils._IndrImgStrtIdx);
                // The node key is the indoor index, which selectedNodes later returns and which
                // gdt_IndoorCopy lookups use.
                tnd.NodeKey = dr["INDR_Index"].ToString();
                this.macs_TreeView1.AddIndoor(0, tnd);
            }

        }
        /// <summary>
        /// Comb Pct Val Make
        /// </summary>
        private void set_combPct()
        {
            this.combPct.Items.Clear();
            DataTable dt_pct = new DataTable();
            dt_pct.Columns.Add("ValueMember", typeof(int));
            dt_pct.Columns.Add("DisplayMember", typeof(string));
            // Values 50 to 150 in steps of 10, 11 entries.
            for (int i = 50; i < 160; i = i + 10)
            {
                DataRow dr = dt_pct.NewRow();
                dr["ValueMember"] = i;
                dr["DisplayMember"] = i.ToString() + "%";
                dt_pct.Rows.Add(dr);
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.ConbBoxData(this.combPct, dt_pct);
            this.combPct.DropDownHeight = 200;
        }
        /// <summary>
        /// Load時にコールされる：
        /// 新規・変更でフォームタイトルアイコンを変える
        /// フォームコントロールに画像を指定する
        /// 画像サイズに合わせてボタンサイズを設定する
        /// </summary>
        private void init_Controles()
        {
            // A new unit and an edit get different window icons.
            if (this.gi_Mode == 0)
            {
                this.Icon = ResourceGif.outdoor_add_Icon;
            }
            else
            {
                this.Icon = ResourceGif.outdoor_update_Icon;
            }
            this.ShowIcon = true;
            this.button1.Image = ResourceGif.btn_cancel;
            // Each button is sized to its image so the whole image shows.
            this.button1.Size = ResourceGif.btn_cancel.Size;
            this.button2.Image = ResourceGif.btn_add;
            this.button2.Size = ResourceGif.btn_add.Size;
            // button3 uses the same image as the cancel button but recalculates when clicked.
            this.button3.Image = ResourceGif.btn_cancel;
            this.button3.Size = ResourceGif.btn_cancel.Size;
            this.radioButton1.Image = ResourceGif.img_position_high;
            this.radioButton2.Image = ResourceGif.img_position_same;
            this.radioButton3.Image = ResourceGif.img_position_low;
            // The arrow pictures are hidden on every load.
            this.pcbx_ArrwLeft.Visible = false;
            this.pcbx_ArrwRight.Visible = false;
        }
        /// <summary>
        /// 共有クラス＋Formで固有のLanguage指定
        /// </summary>
        protected void disp_Controls_Caption()
        {
            // GetAllControls includes nested controls, so controls inside group boxes get captions
            // as well.
            foreach (Control lo_Ctrl in Utils.GetAllControls(this))
            {
                // Every control's type name must exist in enm_Control or Enum.Parse throws. Only
                // values below 50, except 2, get a caption, looked up by the number in the
                // control's name, e.g. 13 for "label13".
                int li_Kind = (int)((enm_Control)Enum.Parse(typeof(enm_Control), lo_Ctrl.GetType().Name)) + 1;
                if (li_Kind < 50 && li_Kind != 2)
                {
                    // The number in the control's name selects its text; a name without digits
                    // gives 0.
                    int li_CtrlNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils.getNumeric(lo_Ctrl.Name));
                    string ls_Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2, li_Kind, 2, li_CtrlNo);
                    if (li_Kind == 4) //小数点以下の調整
                    {
                        // Kind 4 gets five spaces after its text.
                        lo_Ctrl.Text = ls_Text + "     ";
                    }
                    else
                    {
                        lo_Ctrl.Text = ls_Text;
                    }
                }
            }
            // gi_Mode + 2 picks the title: 2 for a new unit, 3 for an edit.
            this.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2, 0, this.gi_Mode + 2, 1);

        }
        /// <summary>
        /// 各コントロールにUnitをセット
        /// </summary>
        private void UnitLabel()
        {
            // The loop runs over unitLabel1 upward; a number with no case keeps the previous
            // preference.
            enm_Preference pref = 0;
            int sub_mesIdx = 0;
            for (int j = 1; j <= Utils.GetControlsNos(this, this.unitLabel1); j++)//該当Forms・UserContolsのコントロール数
            {
                // 1 and 2 are temperatures, 3 and 4 lengths, 5 and 6 capacities.
                switch (j)
                {
                    case 1:
                    case 2:
                        pref = enm_Preference.enm_Temperature;
                        sub_mesIdx = 0;
                        break;
                    case 3:
                    case 4:
                        pref = enm_Preference.enm_Length;
                        sub_mesIdx = 0;
                        break;
                    case 5:
                    case 6:
                        pref = enm_Preference.enm_Capacity;
                        sub_mesIdx = 0;
                        break;
                }

                // Preference and sub index are set first, and the refresh is triggered last so it
                // uses them.
                UnitLabel(j).Preference = pref;
                UnitLabel(j).messageSubIndex = sub_mesIdx;
                UnitLabel(j).reflesh = 1;
            }
        }
        /// <summary>
        /// NumericXxboxのInputCheckedKind,MaxLength等を設定する
        /// ComboTextBoxは共通クラスで設定する
        /// </summary>
        private void NumericTextBoxFormat()
        {
            // Do_DigitFormat fills MaxLength, decimalDigit, maxVal and minVal on NM, which the
            // lines below copy to each box. A box number without a case keeps the previous box's
            // values.
            NmTxtDigit NM = new NmTxtDigit(12, 2);
            for (int j = 1; j <= Utils.GetControlsNos(this, this.nmTextBox1); j++)//該当Forms・UserContolsのコントロール数
            {
                switch (j)
                {
                    case 1: // 外気温度
                    case 2: // 外気温度
                        //ユーザーが使用する単位(C・F)を設定する
                        NM.Do_DigitFormat(enm_Preference.enm_Temperature, 0, j);
                        break;
                    case 3: // 実配管長
                    case 4: // 実高低差
                        //オプション設定・Lengthがft使用のときは、ユーザーが使用する単位表示に合わせる
                        NM.Do_DigitFormat(enm_Preference.enm_Length, 0, j);
                        break;
                }

                // In feet, lengths use ftfraction input; otherwise 0 decimals allows integers only
                // and decimals allow a minus sign.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1 && (j == 3 || j == 4)) //length(feet)小数点以下の調整
                {
                    // In feet mode the length boxes use ftfraction input with the digits and
                    // limits just computed.
                    this.NumericTextBox(j).CheckedKind = NmTextBox.InputCheckedKind.ftfraction; //length(feet)小数点以下の調整
                    this.NumericTextBox(j).MaxLength = NM.MaxLength;

                    this.NumericTextBox(j).DecimalPlace = NM.decimalDigit;
                    this.NumericTextBox(j).MaxValue = NM.maxVal; //length(feet)小数点以下の調整
                    this.NumericTextBox(j).MinValue = NM.minVal; //length(feet)小数点以下の調整
                    // UsedLimit makes each box apply the MinValue and MaxValue set here.
                    this.NumericTextBox(j).UsedLimit = true;
                }
                else
                {
                    this.NumericTextBox(j).MaxLength = NM.MaxLength;
                    this.NumericTextBox(j).DecimalPlace = NM.decimalDigit;
                    this.NumericTextBox(j).MaxValue = NM.maxVal;
                    this.NumericTextBox(j).MinValue = NM.minVal;
                    this.NumericTextBox(j).UsedLimit = true;
                    if (NM.decimalDigit == 0)
                    {
                        this.NumericTextBox(j).CheckedKind = NmTextBox.InputCheckedKind.Integer;
                    }
                    else
                    {
                        this.NumericTextBox(j).CheckedKind = NmTextBox.InputCheckedKind.Decimal;
                        this.NumericTextBox(j).AllowMinus = true;
                    }
                }
                // Input is checked on Validating, so AfterInput sees the result of that check
                // through Utils._errorMessage.
                this.NumericTextBox(j).CheckedTiming = NmTextBox.InputCheckedTiming.Validating;
            }
        }

        /// <summary>
        ///各ボタンのClickイベント
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            // button1, button2 and button3 all use this handler and are told apart by name.
            Button btn = (Button)sender;
            // button1 cancels, button2 saves, and any other button re-applies the inputs and
            // recalculates.
            if (btn.Name == "button1")
            {
                // Cancel leaves the datasets untouched, although the working row may already hold
                // values from SetOurdoorInfo calls.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else if (btn.Name == "button2")
            {
                //チェックOKの場合はHigher Interval Pipe Lengthは空文字を返す
                string HigherPipeL = this.gCF_Outdoor_New.Check_ActualPipe_VerticalInterval();
                if (HigherPipeL != "")
                {
                    ((ML_Outdoor_Form)this.Owner).set_stsMessage = HigherPipeL;
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, HigherPipeL);
                    // Save is refused and focus moves to the height difference box until the
                    // vertical interval check passes.
                    this.NumericTextBox(4).set_errorProvider = HigherPipeL;
                    this.NumericTextBox(4).Focus();
                }
                else
                {
                    ((ML_Outdoor_Form)this.Owner).set_stsMessage = "";
                    // A false result returns without a message from this form.
                    if (!this.gCF_Outdoor_New.check_Type_Model_empty()) return;

                    // checkInputData sets the owner's status message for the first failing input.
                    if (!this.checkInputData())
                    {
                        return;
                    }
                    // Name and comment are written again in case they changed after the last
                    // SetOurdoorInfo call.
                    Utils._dtRowOutdoor["Outdr_UName"] = this.txt_Name.Text;
                    Utils._dtRowOutdoor["Outdr_Comment"] = this.txt_Address.Text;
                    // Read before the stored outdoor row is overwritten below, so it holds the
                    // model in effect before this edit; it is compared with the new model when
                    // options are removed.
                    string OutdrModel = this.CM.get_OutdrModel(Utils._Series, this.gi_OutdrIdx.ToString());
                    // The index is read from the working row, with 0 when it does not convert; in
                    // a new unit it is the index SetOurdoorInfo stored.
                    int OtdrIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Index"].ToString());
                    if (this.gi_Mode == 0)
                    {
                        // A new unit is added as a new row holding a copy of every working row
                        // value.
                        DataRow drNew = Utils._dstOutdoor.Tables[0].NewRow();
                        drNew.ItemArray = Utils._dtRowOutdoor.ItemArray;
                        // A new unit never starts with real pipe info, whatever the working row
                        // held.
                        drNew["PipeInFlg"] = 0;
                        Utils._dstOutdoor.Tables[0].Rows.Add(drNew);
                    }
                    else
                    {
                        // In edit mode the stored row is overwritten in place; when no row
                        // matches, the dataset is left as it was.
                        DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[2] { OtdrIdx, Utils._Series });
                        if (dr != null)
                        {
                            dr.ItemArray = Utils._dtRowOutdoor.ItemArray;
                        }
                    }

                    // The tree's current indoor keys give the connection order and, when needed,
                    // the source for gdt_Indoor.
                    List<string> IndrList = this.macs_TreeView1.selectedNodes;
                    if (this.gi_Mode == 1)
                    {
                        // Every indoor row linked to this outdoor index in the dataset is released
                        // first; the rows in gdt_Indoor are written back over them below.
                        DataRow[] ldr_Connected = Utils._dstIndoor.Tables[0].Select("Outdr_Index = " + OtdrIdx.ToString());
                        foreach (DataRow dr1 in ldr_Connected)
                        {
                            Utils.releaseConnectIndoor(dr1, true);
                        }
                        // delListに入っている室内機の接続を解除する
                        foreach (string s in this.g_DelList)
                        {
                            // Units dropped back onto the list are released by index as well.
                            DataRow dr2 = Utils._dstIndoor.Tables[0].Rows.Find(new object[2] { s, Utils._Series});
                            Utils.releaseConnectIndoor(dr2, true);
                        }

                        // 削除された室内機があれば配管情報を削除する
                        if (this.g_DelList.Count > 0)
                        {
                            // Connection info is deleted only when at least one unit was dropped
                            // back onto the list.
                            this.CM.DeleteConnectionInfo(this.gi_OutdrIdx.ToString());
                        }
                    }
                    // 配管順序を更新
                    this.IndoorReOrder(IndrList);
                    if (this.gi_Mode == 1 && this.gdt_Indoor.Rows.Count == 0)
                    {
                        // gdt_Indoor is empty when nothing was recalculated in edit mode; it is
                        // filled from the tree so the loop below still writes the indoor units
                        // back.
                        Outdoor_Capa_Class OC = new Outdoor_Capa_Class();
                        OC.Set_Indoor2gdt_Indoor(IndrList, this.gdt_Indoor, this.gdt_IndoorCopy);
                    }
                    // Each work row is copied onto the dataset row with the same index and series;
                    // a work row with no dataset row is skipped.
                    foreach (DataRow dr in this.gdt_Indoor.Rows)
                    {
                        int li_IndrIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, dr["INDR_Index"].ToString());
                        DataRow ddr = Utils._dstIndoor.Tables[0].Rows.Find(new object[2] { li_IndrIdx, Utils._Series });
                        if (ddr != null)
                        {
                            // The whole row is replaced from the work table, then the outdoor name
                            // and remote controller types are set again on top of it.
                            ddr.ItemArray = dr.ItemArray;
                            // Each written-back row gets the outdoor name as it stands in the box.
                            ddr["xOutdoor"] = this.txt_Name.Text;
                            // Each remote controller type is checked against the unit's type and
                            // model, and then both results go through ReplaceRC together.
                            string rc1 = ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series, ddr["INDR_Type"].ToString(), ddr["INDR_Model"].ToString(), ddr["RC1_Type"].ToString());
                            string rc2 = ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series, ddr["INDR_Type"].ToString(), ddr["INDR_Model"].ToString(), ddr["RC2_Type"].ToString());
                            // ReplaceRC takes both values by ref and can change either of them.
                            this.CM.ReplaceRC(ref rc1, ref rc2);
                            ddr["RC1_Type"] = rc1;
                            ddr["RC2_Type"] = rc2;

                            // Runs after both RC types are set, since it reads them from ddr; its
                            // result replaces RC1_Type.
                            ddr["RC1_Type"] = this.CM.Add_Indispensable_Remocn(ddr);
                        }
                    }

                    if (this.gi_Mode == 1)
                    {
                        // Arrayに習得したdrを使いdb書き込み後に、LeaderNoの再計算を行う
                        ConnectionClass CC = new ConnectionClass();
                        // Connection control runs after the indoor rows are written back, so it
                        // works on the updated dataset.
                        CC.EachConnectionControl(OtdrIdx.ToString());
                        // Indoor units were added or removed in this dialog, so stored pipe length
                        // info no longer matches. realActPLength is reset in the working row and
                        // also in the dataset, because the working row was already copied into the
                        // dataset above.
                        if (this.gb_adddelete)
                        {
                            CF_Indoor CI = new CF_Indoor();
                            CI.DelPipeLengthInfo(this.gi_OutdrIdx.ToString());
                            Utils._dtRowOutdoor["realActPLength"] = 0;
                            this.CM.set_realActPLength2dstOutdoor(this.gi_OutdrIdx.ToString(), 0);
                        }
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_UserOption_Discon(Utils._Series, this.gi_OutdrIdx.ToString()); //D_UserOption_Disconの登録済みのデータ削除

                        string OutdrModelNew = Utils._dtRowOutdoor["Outdr_Model"].ToString();
                        // OutdrModel is the model read before the overwrite, and OutdrModelNew is
                        // the model just saved.
                        this.CM.Delete_partOutdoorOption(this.gi_OutdrIdx.ToString(), OutdrModel, OutdrModelNew);
                    }
                    else if (this.gi_Mode == 0)
                    {
                        // For a new unit, mandatory user options are added under its index once
                        // its row exists in the dataset.
                        this.CM.Mandatry_UserOption(Utils._Series, OtdrIdx.ToString());
                    }
                    // OK is returned only after both datasets have been updated.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            else
            {
                // button3 writes the current inputs into the working row and recalculates without
                // saving.
                this.SetOurdoorInfo();
                this.OutdoorSystemizedCalc(0);
            }
        }
        private void IndoorReOrder(List<string> IndrList)
        {
            // An empty list leaves every CnectOrder unchanged.
            if (IndrList.Count > 0)
            {
                int k = 0;
                foreach (string s in IndrList)
                {
                    // The first entry gets no order; the rest are numbered from 1. Example:
                    // entries a, b, c give b = 1 and c = 2, and a is left unchanged.
                    if (k != 0)
                    {
                        // Only units present in gdt_Indoor get an order; a key with no work row is
                        // skipped.
                        DataRow dr = this.gdt_Indoor.Rows.Find(new object[2] { s, Utils._Series });
                        if ((dr != null) && (k > 0))
                        {
                            dr["CnectOrder"] = k;
                        }
                    }
                    k++;
                }
            }
        }
        private bool checkInputData()
        {
            UnitConversion UC = new UnitConversion();
            string msg = "";
            // Checks run in order (name, cooling temperature, heating temperature, then the length
            // boxes), and the first failure sets the owner's message and returns false.
            bool isResult = true;
            if (this.txt_Name.Text.Trim() == "")
            {
                // A name made only of spaces counts as empty.
                msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                ((ML_Outdoor_Form)this.Owner).set_stsMessage = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, msg);
                return false;
            }
            else
            {
                // Both temperatures must be numeric in every unit mode.
                isResult = ClsSTC_GLB.STC_GLB.Isnumeric(nmTextBox1.Text);
                if (!isResult)
                {
                    msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                    ((ML_Outdoor_Form)this.Owner).set_stsMessage = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, msg);
                    return false;
                }
                isResult = ClsSTC_GLB.STC_GLB.Isnumeric(nmTextBox2.Text);
                if (!isResult)
                {
                    msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                    ((ML_Outdoor_Form)this.Owner).set_stsMessage = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, msg);
                    return false;
                }
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                {
                    // For example, a pipe length of "0" ft gives 0 m and is refused, while a
                    // height difference of "0" passes.
                    double d_len = UC.ft2m(this.nmTextBox3.Text);
                    // Feet entries are checked after conversion to metres: pipe length must be
                    // above 0, height difference 0 or more. Metric entries are only checked for
                    // being numeric.
                    if (d_len <= 0)
                    {
                        msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(129);
                        ((ML_Outdoor_Form)this.Owner).set_stsMessage = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, msg);
                        return false;
                    }
                    // 0が入力されているときは「0」で保存
                    double d_diff = UC.ft2m(this.nmTextBox4.Text);
                    if (d_diff < 0)
                    {
                        msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(130);
                        ((ML_Outdoor_Form)this.Owner).set_stsMessage = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, msg);
                        return false;
                    }
                }
                else
                {
                    // In metric mode, text that is not numeric is refused for either length.
                    isResult = ClsSTC_GLB.STC_GLB.Isnumeric(nmTextBox3.Text);
                    if (!isResult)
                    {
                        msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(129);
                        ((ML_Outdoor_Form)this.Owner).set_stsMessage = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, msg);
                        return false;
                    }
                    isResult = ClsSTC_GLB.STC_GLB.Isnumeric(nmTextBox4.Text);
                    if (!isResult)
                    {
                        msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(130);
                        ((ML_Outdoor_Form)this.Owner).set_stsMessage = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, msg);
                        return false;
                    }
                }
            }
            return isResult;
        }
        /// <summary>
        /// check box Checked
        /// <para>Cooling Cqpaのみ(Type selectedIndexChanged)指定があるが、Checkboxを外すと再変更できない</para>
        /// <para>日本語画面に合わせるならSelectedIndexChangedと同じにする</para>
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Neither branch checks g_initFlg; Load relies on this when it unchecks the box for a
            // discontinued type or model.
            if (this.checkBox1.Checked)
            {
                // Recalculation waits until a model is picked in combModel.
                make_ModelComb();
            }
            else
            {
                // With the box cleared, the type alone selects the unit, so the model combo is
                // hidden and the label shown again.
                combModel.Visible = false;
                lbl_Model.Visible = true;
                this.SetOurdoorInfo();
                this.OutdoorSystemizedCalc(0);
            }
        }
        /// <summary>
        /// outdoor Type Change
        /// </summary>
        private void combType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both temperature boxes are enabled first so OutdoorTempEnable can disable only the
            // ones the new type has no capacity data for.
            nmTextBox1.Enabled = true;
            nmTextBox2.Enabled = true;
            // An empty selection skips every step after the two boxes are enabled.
            if (this.combType.SelectedIndex < 0)
            {
                return; // Formロード時空の場合は処理させない
            }
            // make_ModelComb rebuilds the model list only while the model box is checked.
            this.make_ModelComb();//modelが変わるため
            this.gCF_Outdoor_New.change_outrType();
            // This runs on every type change, during load as well, so temperatures fixed by the
            // type appear before any calculation.
            OutdoorTempEnable();
            // With a chosen model, recalculation waits for combModel_SelectedIndexChanged, since
            // the model list has just been rebuilt.
            if (!this.checkBox1.Checked && !this.g_initFlg)
            {
                this.SetOurdoorInfo();
                this.OutdoorSystemizedCalc(0);
            }
        }
        private void OutdoorTempEnable()
        {
            UnitConversion UC = new UnitConversion();
            // Called only after combType has a selection, so SelectedItem is not null here.
            int combVal = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Error, (this.combType.SelectedItem as DataRowView)["ValueMember"].ToString());
            // Capacity data is looked up for the series and type.
            if (!ClsSTC_GLB.STC_GLB.mgo_Dba.IsExist_Outdoor_TCCapa_J(Utils._Series, combVal.ToString()))
            {
                // No cooling capacity data for this type: the cooling temperature is fixed at 35
                // in standard units, shown in the display unit, and locked. Heating is fixed the
                // same way at 7.
                nmTextBox1.Text = UC.CnvertActTemperature(35);
                nmTextBox1.Enabled = false;
            }
            if (!ClsSTC_GLB.STC_GLB.mgo_Dba.IsExist_Outdoor_HCCapa_J(Utils._Series, combVal.ToString()))
            {
                nmTextBox2.Text = UC.CnvertActTemperature(7);
                nmTextBox2.Enabled = false;
            }
        }
        /// <summary>
        /// 機種で選択した場合のみCombを作成する
        /// </summary>
        private void make_ModelComb()
        {
            if (this.checkBox1.Checked)
            {
                // The type comes from the selected item's ValueMember. Only a positive type fills
                // the model combo; otherwise combModel keeps whatever it showed before.
                string s_Val = (this.combType.SelectedItem as DataRowView)["ValueMember"].ToString();
                int iType = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)enm_Direction.Backward, s_Val);
                if (iType > 0)
                {
                    string[] whr = new string[2] { Utils._Series, iType.ToString() };
                    // The model list is filtered by series and type.
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Make_CombBox(this.combModel, (int)enm_OutdrCombModel.Model, whr);
                    this.combModel.Visible = true;
                    this.lbl_Model.Visible = false;
                }
            }
        }
        /// <summary>
        /// Combo Pct Change
        /// </summary>
        private void combPct_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing runs without a selection or while Load is still filling controls.
            if (this.combPct.SelectedIndex >= 0 && !this.g_initFlg)
            {
                this.SetOurdoorInfo();
                // The outdoor info is stored even while gCF_Outdoor_New is rebuilding the percent
                // combo; only the recalculation is skipped then.
                if (!this.gCF_Outdoor_New.Making_combPct) this.OutdoorSystemizedCalc(0);
            }
        }
        /// <summary>
        /// 室外機型名指定時　combModel Change
        /// </summary>
        private void combModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty model selection never recalculates.
            if (this.combModel.SelectedIndex < 0) return;
            // Model changes count only while the model box is checked and the load has finished.
            if (checkBox1.Checked && !this.g_initFlg)
            {
                this.SetOurdoorInfo();
                this.OutdoorSystemizedCalc(0);
            }
        }
        /// <summary>
        /// 高低差 RadioButton Change
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton RB = (RadioButton)sender;
            // CheckedChanged also fires for the button being cleared; only the newly checked one
            // is handled.
            if (RB.Checked)
            {
                // The height difference box is enabled first, and only radioButton2 locks it
                // again.
                this.nmTextBox4.Enabled = true;
                if (RB.Name == "radioButton2")
                {
                    // The same-level position has no height difference, so it is fixed at 0 and
                    // locked. For the other positions a leftover 0 is cleared.
                    this.nmTextBox4.Text = "0";
                    this.nmTextBox4.Enabled = false;
                }
                else
                {
                    if (this.nmTextBox4.Text.Trim() == "0") this.nmTextBox4.Text = "";
                }
                // changeHiLowDiff resets the height difference limits for the new position. For
                // radioButton2, outside the load, it already runs txt_AfterInput, which can
                // recalculate before the call below.
                this.changeHiLowDiff();
                if (!this.g_initFlg)
                {
                    // The position is written into the working row before the calculation reads
                    // it.
                    this.SetOurdoorInfo();//_dtRowOutdoorをセットする
                    this.OutdoorSystemizedCalc(0);
                }
            }
        }
        private void changeHiLowDiff()
        {
            // 1, 2 or 3 follows radioButton1, 2 or 3 and selects which height difference limits
            // Do_DigitFormat returns.
            int li_HiLowKind = 1; // 初期値を1に
            // For example, radioButton3 gives kind 3 and radioButton2 gives kind 2; anything else
            // keeps 1.
            if (this.radioButton3.Checked) li_HiLowKind = 3;
            else if (this.radioButton2.Checked) li_HiLowKind = 2;
            NmTxtDigit NM = new NmTxtDigit(12, 2);
            // Only the height difference box's limits are updated, using the current length unit.
            NM.Do_DigitFormat(enm_Preference.enm_Length, li_HiLowKind, 4); // 高低差入力コントロールの上下限値を取得する
            this.NumericTextBox(4).MaxValue = NM.maxVal;
            this.NumericTextBox(4).MinValue = NM.minVal;
            // Cleared so a value entered under the previous limits is not kept under the new ones.
            this.nmTextBox4.Text = "";
            if (this.radioButton2.Checked)
            {
                // The same-level position always ends with a height difference of 0.
                this.nmTextBox4.Text = "0";
                if (!this.g_initFlg)
                {
                    // isModified is forced because the text was set in code, so txt_AfterInput
                    // treats it as user input and recalculates.
                    this.nmTextBox4.isModified = true;
                    // txt_AfterInput reads Utils._errorMessage, so this call also shows whatever
                    // error that value holds.
                    txt_AfterInput(this.nmTextBox4, EventArgs.Empty);
                }
            }
        }
        #region Windows 的なフォーム デザイナーで生成されたコード

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースだけが破棄される場合は true、アンマネージ リソースも破棄される場合は false で
        /// す。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only non-null if container-owned components were created; base.Dispose
            // also disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.pcbx_ArrwRight = new System.Windows.Forms.PictureBox();
            this.pcbx_ArrwLeft = new System.Windows.Forms.PictureBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.nmTextBox4 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel4 = new NewVRF.CustomTool.UnitLabel();
            this.nmTextBox3 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel3 = new NewVRF.CustomTool.UnitLabel();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.unitLabel6 = new NewVRF.CustomTool.UnitLabel();
            this.unitLabel5 = new NewVRF.CustomTool.UnitLabel();
            this.lbl_ACapa_H = new System.Windows.Forms.Label();
            this.lbl_ACapa_C = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.nmTextBox2 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel2 = new NewVRF.CustomTool.UnitLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.nmTextBox1 = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel1 = new NewVRF.CustomTool.UnitLabel();
            this.label15 = new System.Windows.Forms.Label();
            this.macs_TreeView1 = new NewVRF.CustomTool.Macs_TreeView();
            this.macs_ListView1 = new NewVRF.CustomTool.Macs_ListView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.combModel = new System.Windows.Forms.ComboBox();
            this.lbl_PS = new System.Windows.Forms.Label();
            this.lbl_Model = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.combPct = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.combType = new System.Windows.Forms.ComboBox();
            this.lbl_Refrigerant = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_Address = new System.Windows.Forms.TextBox();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.stsStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbx_ArrwRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbx_ArrwLeft)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.stsStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(231)))), ((int)(((byte)(214)))));
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.pcbx_ArrwRight);
            this.panel1.Controls.Add(this.pcbx_ArrwLeft);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.macs_TreeView1);
            this.panel1.Controls.Add(this.macs_ListView1);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.lbl_Refrigerant);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txt_Address);
            this.panel1.Controls.Add(this.txt_Name);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(5, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1003, 519);
            this.panel1.TabIndex = 1;
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.ForeColor = System.Drawing.Color.White;
            this.button3.Location = new System.Drawing.Point(400, 465);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(99, 24);
            this.button3.TabIndex = 37;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button_Click);
            // 
            // pcbx_ArrwRight
            // 
            this.pcbx_ArrwRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbx_ArrwRight.Location = new System.Drawing.Point(734, 221);
            this.pcbx_ArrwRight.Name = "pcbx_ArrwRight";
            this.pcbx_ArrwRight.Size = new System.Drawing.Size(17, 22);
            this.pcbx_ArrwRight.TabIndex = 36;
            this.pcbx_ArrwRight.TabStop = false;
            // 
            // pcbx_ArrwLeft
            // 
            this.pcbx_ArrwLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbx_ArrwLeft.Location = new System.Drawing.Point(734, 182);
            this.pcbx_ArrwLeft.Name = "pcbx_ArrwLeft";
            this.pcbx_ArrwLeft.Size = new System.Drawing.Size(17, 22);
            this.pcbx_ArrwLeft.TabIndex = 35;
            this.pcbx_ArrwLeft.TabStop = false;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(892, 465);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(99, 24);
            this.button2.TabIndex = 17;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(767, 465);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(99, 24);
            this.button1.TabIndex = 16;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(243)))));
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.nmTextBox4);
            this.groupBox4.Controls.Add(this.unitLabel4);
            this.groupBox4.Controls.Add(this.nmTextBox3);
            this.groupBox4.Controls.Add(this.unitLabel3);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(6, 301);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(386, 152);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "gBox4";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.radioButton3);
            this.groupBox5.Controls.Add(this.radioButton2);
            this.groupBox5.Controls.Add(this.radioButton1);
            this.groupBox5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(7, 62);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(369, 41);
            this.groupBox5.TabIndex = 13;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "groupBox5";
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton3.Location = new System.Drawing.Point(245, 16);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(95, 18);
            this.radioButton3.TabIndex = 11;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "radioButton3";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton2.Location = new System.Drawing.Point(125, 16);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(95, 18);
            this.radioButton2.TabIndex = 10;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton1.Location = new System.Drawing.Point(5, 16);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(95, 18);
            this.radioButton1.TabIndex = 9;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // nmTextBox4
            // 
            this.nmTextBox4.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox4.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox4.CurrencyValue = 0;
            this.nmTextBox4.DecimalPlace = 1;
            this.nmTextBox4.isModified = false;
            this.nmTextBox4.Location = new System.Drawing.Point(279, 121);
            this.nmTextBox4.MaxLength = 9;
            this.nmTextBox4.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox4.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox4.Name = "nmTextBox4";
            this.nmTextBox4.Size = new System.Drawing.Size(84, 20);
            this.nmTextBox4.TabIndex = 12;
            this.nmTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel4
            // 
            this.unitLabel4.AutoSize = true;
            this.unitLabel4.Font = new System.Drawing.Font("Arial", 8.25F);
            this.unitLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(105)))), ((int)(((byte)(69)))));
            this.unitLabel4.Location = new System.Drawing.Point(255, 124);
            this.unitLabel4.messageSubIndex = 0;
            this.unitLabel4.Name = "unitLabel4";
            this.unitLabel4.Preference = NewVRF.Modure.enm_Preference.enm_Language;
            this.unitLabel4.Size = new System.Drawing.Size(19, 14);
            this.unitLabel4.TabIndex = 23;
            this.unitLabel4.Text = "uL";
            // 
            // nmTextBox3
            // 
            this.nmTextBox3.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox3.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox3.CurrencyValue = 0;
            this.nmTextBox3.DecimalPlace = 1;
            this.nmTextBox3.isModified = false;
            this.nmTextBox3.Location = new System.Drawing.Point(279, 35);
            this.nmTextBox3.MaxLength = 9;
            this.nmTextBox3.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox3.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox3.Name = "nmTextBox3";
            this.nmTextBox3.Size = new System.Drawing.Size(84, 20);
            this.nmTextBox3.TabIndex = 6;
            this.nmTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel3
            // 
            this.unitLabel3.AutoSize = true;
            this.unitLabel3.Font = new System.Drawing.Font("Arial", 8.25F);
            this.unitLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(105)))), ((int)(((byte)(69)))));
            this.unitLabel3.Location = new System.Drawing.Point(255, 38);
            this.unitLabel3.messageSubIndex = 0;
            this.unitLabel3.Name = "unitLabel3";
            this.unitLabel3.Preference = NewVRF.Modure.enm_Preference.enm_Language;
            this.unitLabel3.Size = new System.Drawing.Size(19, 14);
            this.unitLabel3.TabIndex = 20;
            this.unitLabel3.Text = "uL";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(6, 105);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(280, 14);
            this.label14.TabIndex = 10;
            this.label14.Text = "hight difference between outdoor and indoor unit";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(6, 19);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(350, 14);
            this.label13.TabIndex = 9;
            this.label13.Text = "Between the master outdoor unit and the fartherst indoor unit";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(243)))));
            this.groupBox3.Controls.Add(this.unitLabel6);
            this.groupBox3.Controls.Add(this.unitLabel5);
            this.groupBox3.Controls.Add(this.lbl_ACapa_H);
            this.groupBox3.Controls.Add(this.lbl_ACapa_C);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(6, 262);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(386, 36);
            this.groupBox3.TabIndex = 33;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "gBox3";
            // 
            // unitLabel6
            // 
            this.unitLabel6.AutoSize = true;
            this.unitLabel6.Font = new System.Drawing.Font("Arial", 8.25F);
            this.unitLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(105)))), ((int)(((byte)(69)))));
            this.unitLabel6.Location = new System.Drawing.Point(345, 17);
            this.unitLabel6.messageSubIndex = 0;
            this.unitLabel6.Name = "unitLabel6";
            this.unitLabel6.Preference = NewVRF.Modure.enm_Preference.enm_Language;
            this.unitLabel6.Size = new System.Drawing.Size(19, 14);
            this.unitLabel6.TabIndex = 27;
            this.unitLabel6.Text = "uL";
            this.unitLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // unitLabel5
            // 
            this.unitLabel5.AutoSize = true;
            this.unitLabel5.Font = new System.Drawing.Font("Arial", 8.25F);
            this.unitLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(105)))), ((int)(((byte)(69)))));
            this.unitLabel5.Location = new System.Drawing.Point(155, 17);
            this.unitLabel5.messageSubIndex = 0;
            this.unitLabel5.Name = "unitLabel5";
            this.unitLabel5.Preference = NewVRF.Modure.enm_Preference.enm_Language;
            this.unitLabel5.Size = new System.Drawing.Size(19, 14);
            this.unitLabel5.TabIndex = 26;
            this.unitLabel5.Text = "uL";
            this.unitLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_ACapa_H
            // 
            this.lbl_ACapa_H.AutoSize = true;
            this.lbl_ACapa_H.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_ACapa_H.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(105)))), ((int)(((byte)(69)))));
            this.lbl_ACapa_H.Location = new System.Drawing.Point(299, 17);
            this.lbl_ACapa_H.Name = "lbl_ACapa_H";
            this.lbl_ACapa_H.Size = new System.Drawing.Size(46, 14);
            this.lbl_ACapa_H.TabIndex = 25;
            this.lbl_ACapa_H.Text = "99999.9";
            this.lbl_ACapa_H.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_ACapa_C
            // 
            this.lbl_ACapa_C.AutoSize = true;
            this.lbl_ACapa_C.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_ACapa_C.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(105)))), ((int)(((byte)(69)))));
            this.lbl_ACapa_C.Location = new System.Drawing.Point(110, 17);
            this.lbl_ACapa_C.Name = "lbl_ACapa_C";
            this.lbl_ACapa_C.Size = new System.Drawing.Size(46, 14);
            this.lbl_ACapa_C.TabIndex = 24;
            this.lbl_ACapa_C.Text = "99999.9";
            this.lbl_ACapa_C.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(213, 17);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(48, 14);
            this.label12.TabIndex = 23;
            this.label12.Text = "heating";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(6, 17);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(47, 14);
            this.label11.TabIndex = 20;
            this.label11.Text = "cooling";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(243)))));
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.nmTextBox2);
            this.groupBox2.Controls.Add(this.unitLabel2);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.nmTextBox1);
            this.groupBox2.Controls.Add(this.unitLabel1);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(6, 218);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(386, 42);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "gBox2";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(213, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 14);
            this.label10.TabIndex = 22;
            this.label10.Text = "heating";
            // 
            // nmTextBox2
            // 
            this.nmTextBox2.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox2.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox2.CurrencyValue = 0;
            this.nmTextBox2.DecimalPlace = 1;
            this.nmTextBox2.isModified = false;
            this.nmTextBox2.Location = new System.Drawing.Point(310, 15);
            this.nmTextBox2.MaxLength = 5;
            this.nmTextBox2.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox2.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox2.Name = "nmTextBox2";
            this.nmTextBox2.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox2.TabIndex = 7;
            this.nmTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel2
            // 
            this.unitLabel2.AutoSize = true;
            this.unitLabel2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.unitLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(105)))), ((int)(((byte)(69)))));
            this.unitLabel2.Location = new System.Drawing.Point(289, 18);
            this.unitLabel2.messageSubIndex = 0;
            this.unitLabel2.Name = "unitLabel2";
            this.unitLabel2.Preference = NewVRF.Modure.enm_Preference.enm_Language;
            this.unitLabel2.Size = new System.Drawing.Size(19, 14);
            this.unitLabel2.TabIndex = 21;
            this.unitLabel2.Text = "uL";
            this.unitLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(6, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 14);
            this.label9.TabIndex = 19;
            this.label9.Text = "cooling";
            // 
            // nmTextBox1
            // 
            this.nmTextBox1.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.nmTextBox1.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.nmTextBox1.CurrencyValue = 0;
            this.nmTextBox1.DecimalPlace = 1;
            this.nmTextBox1.isModified = false;
            this.nmTextBox1.Location = new System.Drawing.Point(135, 15);
            this.nmTextBox1.MaxLength = 5;
            this.nmTextBox1.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox1.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmTextBox1.Name = "nmTextBox1";
            this.nmTextBox1.Size = new System.Drawing.Size(64, 20);
            this.nmTextBox1.TabIndex = 6;
            this.nmTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel1
            // 
            this.unitLabel1.AutoSize = true;
            this.unitLabel1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.unitLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(105)))), ((int)(((byte)(69)))));
            this.unitLabel1.Location = new System.Drawing.Point(115, 18);
            this.unitLabel1.messageSubIndex = 0;
            this.unitLabel1.Name = "unitLabel1";
            this.unitLabel1.Preference = NewVRF.Modure.enm_Preference.enm_Language;
            this.unitLabel1.Size = new System.Drawing.Size(19, 14);
            this.unitLabel1.TabIndex = 18;
            this.unitLabel1.Text = "uL";
            this.unitLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(763, 3);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(39, 14);
            this.label15.TabIndex = 31;
            this.label15.Text = "home";
            // 
            // macs_TreeView1
            // 
            this.macs_TreeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.macs_TreeView1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.macs_TreeView1.Location = new System.Drawing.Point(391, -1);
            this.macs_TreeView1.Name = "macs_TreeView1";
            this.macs_TreeView1.NodeDragDropEvent = true;
            this.macs_TreeView1.NodeRemoveEvent = false;
            this.macs_TreeView1.NodeSelectEvent = false;
            this.macs_TreeView1.selectedNode = null;
            this.macs_TreeView1.Size = new System.Drawing.Size(337, 452);
            this.macs_TreeView1.TabIndex = 30;
            // 
            // macs_ListView1
            // 
            this.macs_ListView1.AddcheckBox = false;
            this.macs_ListView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.macs_ListView1.DataSourse = null;
            this.macs_ListView1.ExceptIndoor = 0;
            this.macs_ListView1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.macs_ListView1.ItemSelectEvent = false;
            this.macs_ListView1.Location = new System.Drawing.Point(754, 18);
            this.macs_ListView1.MultiSelect = false;
            this.macs_ListView1.Name = "macs_ListView1";
            this.macs_ListView1.Size = new System.Drawing.Size(243, 435);
            this.macs_ListView1.TabIndex = 29;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(243)))));
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.combModel);
            this.groupBox1.Controls.Add(this.lbl_PS);
            this.groupBox1.Controls.Add(this.lbl_Model);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.combPct);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.combType);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(6, 73);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(386, 142);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "gBox1";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(6, 110);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 14);
            this.label8.TabIndex = 21;
            this.label8.Text = "Combination";
            // 
            // combModel
            // 
            this.combModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combModel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.combModel.FormattingEnabled = true;
            this.combModel.Location = new System.Drawing.Point(74, 58);
            this.combModel.Name = "combModel";
            this.combModel.Size = new System.Drawing.Size(157, 22);
            this.combModel.TabIndex = 4;
            this.combModel.Visible = false;
            this.combModel.SelectedIndexChanged += new System.EventHandler(this.combModel_SelectedIndexChanged);
            // 
            // lbl_PS
            // 
            this.lbl_PS.AutoSize = true;
            this.lbl_PS.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_PS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(105)))), ((int)(((byte)(69)))));
            this.lbl_PS.Location = new System.Drawing.Point(76, 84);
            this.lbl_PS.Name = "lbl_PS";
            this.lbl_PS.Size = new System.Drawing.Size(38, 13);
            this.lbl_PS.TabIndex = 19;
            this.lbl_PS.Text = "home";
            // 
            // lbl_Model
            // 
            this.lbl_Model.AutoSize = true;
            this.lbl_Model.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_Model.ForeColor = System.Drawing.Color.Blue;
            this.lbl_Model.Location = new System.Drawing.Point(76, 59);
            this.lbl_Model.Name = "lbl_Model";
            this.lbl_Model.Size = new System.Drawing.Size(38, 13);
            this.lbl_Model.TabIndex = 18;
            this.lbl_Model.Text = "home";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(6, 84);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(21, 14);
            this.label7.TabIndex = 17;
            this.label7.Text = "ps";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(6, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 14);
            this.label6.TabIndex = 16;
            this.label6.Text = "model";
            // 
            // combPct
            // 
            this.combPct.Font = new System.Drawing.Font("Arial", 8.25F);
            this.combPct.FormattingEnabled = true;
            this.combPct.Location = new System.Drawing.Point(98, 107);
            this.combPct.Name = "combPct";
            this.combPct.Size = new System.Drawing.Size(77, 22);
            this.combPct.TabIndex = 5;
            this.combPct.SelectedIndexChanged += new System.EventHandler(this.combPct_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(6, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 14);
            this.label5.TabIndex = 15;
            this.label5.Text = "home";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(77, 40);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // combType
            // 
            this.combType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combType.Font = new System.Drawing.Font("Arial", 8.25F);
            this.combType.FormattingEnabled = true;
            this.combType.Location = new System.Drawing.Point(74, 15);
            this.combType.Name = "combType";
            this.combType.Size = new System.Drawing.Size(285, 22);
            this.combType.TabIndex = 2;
            this.combType.SelectedIndexChanged += new System.EventHandler(this.combType_SelectedIndexChanged);
            // 
            // lbl_Refrigerant
            // 
            this.lbl_Refrigerant.AutoSize = true;
            this.lbl_Refrigerant.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_Refrigerant.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(105)))), ((int)(((byte)(69)))));
            this.lbl_Refrigerant.Location = new System.Drawing.Point(97, 55);
            this.lbl_Refrigerant.Name = "lbl_Refrigerant";
            this.lbl_Refrigerant.Size = new System.Drawing.Size(33, 14);
            this.lbl_Refrigerant.TabIndex = 27;
            this.lbl_Refrigerant.Text = "home";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(11, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 14);
            this.label4.TabIndex = 26;
            this.label4.Text = "home";
            // 
            // txt_Address
            // 
            this.txt_Address.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txt_Address.Location = new System.Drawing.Point(97, 29);
            this.txt_Address.MaxLength = 20;
            this.txt_Address.Name = "txt_Address";
            this.txt_Address.Size = new System.Drawing.Size(190, 20);
            this.txt_Address.TabIndex = 1;
            // 
            // txt_Name
            // 
            this.txt_Name.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txt_Name.Location = new System.Drawing.Point(97, 8);
            this.txt_Name.MaxLength = 20;
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(190, 20);
            this.txt_Name.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(11, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 14);
            this.label3.TabIndex = 25;
            this.label3.Text = "home";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(11, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 14);
            this.label2.TabIndex = 24;
            this.label2.Text = "home";
            // 
            // stsStrip
            // 
            this.stsStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.stsStrip.Location = new System.Drawing.Point(0, 514);
            this.stsStrip.Name = "stsStrip";
            this.stsStrip.Size = new System.Drawing.Size(1012, 22);
            this.stsStrip.TabIndex = 4;
            this.stsStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // J_Outdoor_New_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(89)))), ((int)(((byte)(47)))));
            this.ClientSize = new System.Drawing.Size(1012, 536);
            this.Controls.Add(this.stsStrip);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "J_Outdoor_New_Form";
            this.Text = "J_Outdoor_New_Form";
            this.Load += new System.EventHandler(this.Outdoor_New_Form_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbx_ArrwRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbx_ArrwLeft)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.stsStrip.ResumeLayout(false);
            this.stsStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pcbx_ArrwRight;
        private System.Windows.Forms.PictureBox pcbx_ArrwLeft;
        /// <summary>
        /// Save: validates, writes both datasets and closes with OK.
        /// </summary>
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Cancel: closes with Cancel without writing the datasets.
        /// </summary>
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        /// <summary>
        /// Height difference; its limits follow the selected position, and vertical interval errors
        /// are shown on it.
        /// </summary>
        private NewVRF.CustomTool.NmTextBox nmTextBox4;
        private NewVRF.CustomTool.UnitLabel unitLabel4;
        /// <summary>
        /// Pipe length; in edit mode Load can replace it with the stored real pipe length.
        /// </summary>
        private NewVRF.CustomTool.NmTextBox nmTextBox3;
        private NewVRF.CustomTool.UnitLabel unitLabel3;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox3;
        private NewVRF.CustomTool.UnitLabel unitLabel6;
        private NewVRF.CustomTool.UnitLabel unitLabel5;
        private System.Windows.Forms.Label lbl_ACapa_H;
        private System.Windows.Forms.Label lbl_ACapa_C;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Heating outdoor temperature; fixed and disabled when the type has no heating capacity
        /// data.
        /// </summary>
        private NewVRF.CustomTool.NmTextBox nmTextBox2;
        private NewVRF.CustomTool.UnitLabel unitLabel2;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Cooling outdoor temperature; fixed and disabled when the type has no cooling capacity
        /// data.
        /// </summary>
        private NewVRF.CustomTool.NmTextBox nmTextBox1;
        private NewVRF.CustomTool.UnitLabel unitLabel1;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// Holds the outdoor node and the connected indoor nodes; gCF_Outdoor_New works on this
        /// same control.
        /// </summary>
        private NewVRF.CustomTool.Macs_TreeView macs_TreeView1;
        /// <summary>
        /// Lists the indoor units from gdt_IndoorCopy; items dropped here are removed from the
        /// system.
        /// </summary>
        private NewVRF.CustomTool.Macs_ListView macs_ListView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox combModel;
        private System.Windows.Forms.Label lbl_PS;
        private System.Windows.Forms.Label lbl_Model;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Connection percent; its selected ValueMember is stored in Connect.
        /// </summary>
        private System.Windows.Forms.ComboBox combPct;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Checked when a specific model is chosen; it switches between combModel and lbl_Model and
        /// sets MA_Flag.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox1;
        /// <summary>
        /// Outdoor type; a change rebuilds the model list and the temperature boxes.
        /// </summary>
        private System.Windows.Forms.ComboBox combType;
        private System.Windows.Forms.Label lbl_Refrigerant;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_Address;
        private System.Windows.Forms.TextBox txt_Name;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Re-applies the inputs and recalculates; Load shows it only for a discontinued outdoor
        /// unit in edit mode.
        /// </summary>
        private System.Windows.Forms.Button button3;
        /// <summary>
        /// Status strip used for error and OK messages alongside the owner's status message.
        /// </summary>
        protected System.Windows.Forms.StatusStrip stsStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

        #endregion
    }
}

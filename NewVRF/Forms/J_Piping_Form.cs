using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using NewVRF.CustomTool;

using NewVRF.Modure;


namespace NewVRF.Forms
{
    /// <summary>
    /// Piping form
    /// </summary>
    public class J_Piping_Form : J_Base_Form
    {
        /// <summary>
        /// Decides whether checking checkBox3 opens the pipe length window.
        /// SetOutdoorInfo2_dtRowOutdoor clears it before it re-checks the box for an outdoor that
        /// already has lengths, so the window stays hidden then; checkBox3_CheckedChanged sets it
        /// back to true at the end of each change.
        /// </summary>
        private bool g_PipeLengthFormFlg = false;
        /// <summary>
        /// One of the IndrUnitKind values, chosen from checkBox1 and checkBox2 in
        /// indrUnit_sizeChange. It sets the bitmap size and the placement of the units, and only
        /// Normal mode hit-tests clicks and runs the automatic length check.
        /// </summary>
        private int g_DrawMode = (int)IndrUnitKind.Normal;
        private int g_Outdr_Index;		// Temporary save Outdoor index
        private int g_PbxOutdr_Index;   // outdoor index kept in bitmap
        /// <summary>
        /// The drawing surface handed to _drawP as bitMap and painted in pictureBox1_Paint;
        /// DrawPipingForm replaces it on each redraw.
        /// </summary>
        private Bitmap _bmp = null;

        /// <summary>
        /// Shared drawing and layout engine: make_IndoorPipeUnit gives it the views, the unit
        /// controls and the outdoor lengths, and it keeps the undo history the second toolbar moves
        /// through.
        /// </summary>
        private DrawPiping _drawP = new DrawPiping();
        /// <summary>
        /// Separate length-entry window, created once and then only shown or hidden; a click on the
        /// diagram copies its txt_Length into the clicked pipe.
        /// </summary>
        private PipeLength_Form _PLfrm = new PipeLength_Form( );

        /// <summary>
        /// Snapshots taken with ToTable right after make_IndoorPipeUnit writes the default connect
        /// order 1..n; Reset_Narabi writes that order back to the global indoor rows.
        /// </summary>
        private DataTable gdt_Indoor;
        private DataTable gdt_Connect;
        private DataView g_dtViwIndr;
        private DataView g_dtViwConnect;
        private DataView g_dtViwIndrPP;
        private DataView g_dtViwOutdrPP;
        /// <summary>
        /// One control per row of g_dtViwIndr, in the same order, so index i in the units, the
        /// view, g_IndrPipeLength and the error rows all mean the same indoor.
        /// </summary>
        private IndoorPipeUnit[] g_IndrUnit;

        /// <summary>
        /// List item of the outdoor shown now. Its Tag holds the protect flag followed by the
        /// status, and its Checked state locks the editing controls.
        /// </summary>
        private ListViewItemEx g_SelectItem = new ListViewItemEx();
        /// <summary>
        /// Drawn length of each indoor in view order, filled by PipeLengthInput.
        /// </summary>
        private List<double> g_IndrPipeLength = new List<double>();
        /// <summary>
        /// Outdoor-side lengths: entry 0 is unit 0's first C length, followed by two outdoor
        /// lengths for a two-outdoor combination or four for three, so it holds 1, 3 or 5 entries;
        /// the df check reads entries 2 to 4.
        /// </summary>
        private List<double> g_OutdrPipeLength = new List<double>();
        /// <summary>
        /// Sum of the entered indoor D and C lengths plus, for two or three outdoors, the outdoor
        /// lengths; compared with Lmt_PipeLength_Total.
        /// </summary>
        private double gd_TtlPPLength = 0;
	    private int    gi_MaxPlengthIndrIdx    = 0    ;    // Maximum length indoor index
	    private double gd_TotalRefg = 0;    /* Total refrigerant	*/
	    private double gd_CheckRefgBase = 0; /* Check value in reference	*/		
	    private double gd_CheckRefg = 0  ;  /* Check value in calculation	*/
	    private double gd_fuctRefg = 0;     // Addition amount of factory charge
	
	    /// <summary>
	    /// Kind, index and spec of the error row highlighted in the diagram. A kind above 0 means a
	    /// pipe is drawn orange and must be drawn back in blue before another highlight or when the
	    /// length mode is turned off.
	    /// </summary>
	    private int	gi_UnitKind = 0;
	    private int   gi_UnitIndex = 0;
	    private int   gi_ErrKind    = 0;

        /// <summary>
        /// Rows read back by disp_PPErrorGrid. PipeLengthChange does nothing until the table has
        /// been read once, and acts only when it is empty.
        /// </summary>
        private DataTable gdt_PPError;

        /// <summary>
        /// Entered actual length and height difference copied from the outdoor row, in metres and
        /// in feet; dispTotalPipeLength shows the pair that matches the length preference.
        /// </summary>
        private string gs_ActPLength = "";
        private string gs_HeightDiff = "";
        private string gs_ActPLength_ft = "";
        private string gs_HeightDiff_ft = "";
        /// <summary>
        /// True only while SetOutdoorInfo2_dtRowOutdoor unchecks checkBox3 on its way to
        /// re-checking it, so that uncheck neither resets the stored real length nor runs
        /// PipeLengthChange.
        /// </summary>
        private bool gb_forced_checkBox3 = false;

        /// <summary>
        /// Marks lengths or layout as changed. CheckPipeLengthError runs its checks only while it
        /// is true and clears it when they finish, so a repeat call without a change leaves the
        /// previous error rows in place.
        /// </summary>
        private bool   gb_PLngthChange       = true    ;
        /// <summary>
        /// List position of the outdoor held in Utils._dtRowOutdoor, found by setOutdoor2ListView
        /// and selected when the form loads.
        /// </summary>
        private int gi_iniSelectItem = -1;

        private CF_Piping gCF_Piping = new CF_Piping();

        /// <summary>
        /// True once a length has been set by clicking the diagram and not yet written by
        /// MakePipeLengthInfo; closing the length window, changing the selection and changing the
        /// preferences write these lengths first.
        /// </summary>
        private bool   gb_PLengthUnsaved = false;
        /// <summary>
        /// Set by a double-click so the MouseUp that follows it does not also set a pipe length.
        /// </summary>
        private bool   wb_Dblclick      = false;

        private System.ComponentModel.IContainer components = null;

        private ToolStrip tsBtn2;
        private ToolStripButton tsBtn_Undo;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tsBtn_Do;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton tsBtn_Reset;
        private ToolStrip tsBtn;
        private ToolStripButton tsBtn_Combine;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsBtn_Header;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsBtn_Release;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsBtn_Up;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsBtn_Dpwn;
        private Panel panel3;
        private Macs_ListView macs_ListView1;
        private GroupBox groupBox3;
        private Label lbl_RefrigirantMass;
        private Label lbl_ActPLengthAct;
        private Label lbl_Refrigirant;
        private Label label6;
        private Label lbl_TtalPLength;
        private Label label5;
        private Label lbl_ActPLength;
        private Label label4;
        private Label lbl_HeightDiff;
        private Label label3;
        private GroupBox groupBox2;
        private Button button2;
        private Button button1;
        private CheckBox checkBox3;
        private GroupBox groupBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private Label label2;
        private Label label1;
        private Panel panel4;
        private PictureBox pictureBox1;
        private Panel panel5;
        private DataGridViewEx dg_Error;

        public J_Piping_Form()
        {
			// Show in font size correctly
			this.AutoScaleMode = AutoScaleMode.Dpi;

			  // The series goes to the drawing engine before the controls exist, and the fields
			  // are reset so no outdoor is treated as selected and nothing as modified.
			  _drawP.Series = Utils._Series;
	          gi_iniSelectItem  = -1;
	          _ModifyFlg         = false;
	          g_PipeLengthFormFlg = false;
	
            InitializeComponent();

	          // Both toolbars use the same custom renderer over the tiled background images set in
	          // MenuStrip_Image.
	          tsBtn.Renderer = new NewVRF.Modure.CustomRenderer();
	          tsBtn2.Renderer = new NewVRF.Modure.CustomRenderer();

	          DisplayNo	 = 3;

            // Runs after InitializeComponent because it sets images, wires events and hands the
            // created controls to gCF_Piping.
            init_Control();
        }

        private void PictureBox_MouseWheel(object sender, MouseEventArgs e)
        {
            // Keeps the scroll value inside the panel's range. With Value 100 and a wheel Delta of
            // 120, 100 - 120 = -20 is below the minimum, so the value becomes 0; a positive Delta
            // (wheel turned up) scrolls up.
            if ((panel4.VerticalScroll.Value - e.Delta) < panel4.VerticalScroll.Minimum)
            {
                panel4.VerticalScroll.Value = 0;
            }
            else if ((panel4.VerticalScroll.Value - e.Delta) > panel4.VerticalScroll.Maximum)
            {
                panel4.VerticalScroll.Value = panel4.VerticalScroll.Maximum;
            }
            else
            {
                panel4.VerticalScroll.Value -= e.Delta;
            }
        }
        private void PictureBox_MouseEnter(object sender, EventArgs e)
        {
            // Wheel events go to the focused control, so the picture box takes focus as soon as
            // the pointer enters it.
            pictureBox1.Focus();
        }


        private void init_Control()
        {

            // Toolbar images and tooltips come first; the tooltips are read from the language
            // table by number.
            MenuStrip_Image();

            button1.BackgroundImage = NewVRF.Resources.ResourceGif.btn_ok;
            button1.BackgroundImageLayout = ImageLayout.Stretch;
            button2.BackgroundImage = NewVRF.Resources.ResourceGif.btn_cancel;
            button2.BackgroundImageLayout = ImageLayout.Stretch;

            // gCF_Piping works on these controls directly, so they are handed over before
            // init_DGidView sets up the error grid, and the error panel starts hidden.
            gCF_Piping.Macs_ListView = macs_ListView1;
            gCF_Piping.Dg_Error = dg_Error;
            gCF_Piping.Panel4 = panel4;
            gCF_Piping.Panel5 = panel5;
            macs_ListView1.DropAvailable = false;
            macs_ListView1.ItemSelectEvent = true;
            macs_ListView1.MultiSelect = false;
            gCF_Piping.init_DGidView();
            gCF_Piping.ErrorPanelCntrol(false);

            // Checking a list item is how an outdoor is locked; the handler reacts only when the
            // checked item is the outdoor on screen.
            macs_ListView1.ListViewItemChecked += new ItemCheckedEventHandler(macs_ListView1_ListViewItemChecked);
	          // Outdoor selection
	          macs_ListView1.AfterItemeSelectd    += new AfterItemSelectHandler(macs_ListView1_AfterItemeSelectd);

	          // Pipe length form close
            _PLfrm.AfterFormHide += new AfterFormHideEventHandler(_PLfrm_AfterFormHide);

	          //--------------------------------------
	          // The AfterPrefarenceChanged event
	          //--------------------------------------
	          Prefarence_Changed += new PrefarenceEventHandler(Piping_Form_Prefarence_Changed);
        }
        /// <summary>
        ///  The AfterPrefarenceChanged event
        /// </summary>
	      private void Piping_Form_Prefarence_Changed(object sender, EventArgs e)
        {
            // Only when lengths are shown: clicked lengths not yet saved are written first with
            // the unit-change conversion, then the lengths are reloaded from the views in the new
            // unit and the total and refrigerant are recalculated before display.
            if (checkBox3.Checked == true)
            {
                if (gb_PLengthUnsaved == true)
                {
                    gCF_Piping.MakePipeLengthInfo(Utils._LngthUnitChange, _drawP.OutdrPLength, g_dtViwIndr, g_IndrUnit);
                    gb_PLengthUnsaved = false;
                }
                ChangePPLengthUnit();
                PipeLengthInput();
                gd_TotalRefg = gCF_Piping.Calc_RefrigerantCharge();
                dispTotalPipeLength();
            }
            // Model names and the diagram are redrawn in either case; the error grid and its
            // highlight are refreshed only while the error panel is visible.
            gCF_Piping.Change_IndoorUnit_ModelName(g_IndrUnit);
            DrawPipingForm();
            if (checkBox3.Checked == true && panel5.Visible == true)
            {
                disp_PPErrorGrid();
                dg_Error_SelectionChanged(dg_Error, null);
            }
        }

        private void macs_ListView1_ListViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (g_SelectItem != null)
            {
                ListViewItemEx lo_Item = (ListViewItemEx)e.Item;
                // An empty key means no outdoor has been selected yet, so nothing is enabled or
                // disabled.
                if (g_SelectItem.ItemKey != "" && g_SelectItem.ItemKey == lo_Item.ItemKey)
                {
                    PipingFormObjectEnable();
                }
            }
        }

        private void PipingFormObjectEnable()
        {
            // A checked (locked) outdoor can be viewed but not edited: length mode, both toolbars
            // and the two length buttons are disabled.
            if (g_SelectItem.Checked == true) {
                checkBox3.Enabled = false;
                tsBtn.Enabled = false;
                tsBtn2.Enabled = false;
                button1.Enabled = false;
                button2.Enabled = false;
            }
            else {
                checkBox3.Enabled = true;
                tsBtn.Enabled = true;
                tsBtn2.Enabled = true;
                button1.Enabled = true;
                button2.Enabled = true;
            }

            // An outdoor without indoor units has no pipes to measure, so the lock and length mode
            // are cleared and checkBox3 stays disabled whatever the lock state.
            if (g_IndrUnit == null || g_IndrUnit.Length == 0) {
                checkBox3.Checked = false;
                g_SelectItem.Checked = false;
                checkBox3.Enabled = false;
          }
        }
        /// <summary>
        /// pipingform X button click
        /// </summary>
	private void _PLfrm_AfterFormHide(object sender, EventArgs e)
        {
            // Lengths clicked in while the window was open are written before the check runs, so
            // the check and the stored length rows agree.
            if (checkBox3.Checked == true && gb_PLengthUnsaved == true) gCF_Piping.MakePipeLengthInfo(_drawP, g_dtViwIndr, g_IndrUnit);
            gb_PLengthUnsaved = false;
            PipeLengthCheckStream();
            // PipeLengthChange comes after the check because it only acts when the newly read
            // error table is empty.
            PipeLengthChange();
        }

        private void PipeLengthCheckStream()
        {
            // The order matters: the checks write the error table, the grid's row count then
            // decides the outdoor status, and the totals are shown from the lengths
            // PipeLengthInput just computed.
            CheckPipeLengthError();

	        int	 li_ErrCount	  = disp_PPErrorGrid();
            if(li_ErrCount > 0)
            {
                setStatusOfOutdoorInfo((int)CalcErrorPriority.DesignError);
            }
            else
            { 
                setStatusOfOutdoorInfo((int)CalcErrorPriority.Noerror);
            }
            dispTotalPipeLength();
        }

        private void setStatusOfOutdoorInfo(int pi_Status)
        {
            CommonModule mdl = new CommonModule();
            // The status is read from and written to the outdoor view row, so the change reaches
            // the data set the list and other screens use.
            DataView dtvw = mdl.MakeDtView_Outdoor(g_Outdr_Index.ToString());
            if (dtvw.Count > 0)
            {
                int li_Status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtvw[0]["Outdr_Status"].ToString());
                // A design error is recorded unless the outdoor already has a catalog data error,
                // which takes precedence.
                if (pi_Status == (int)CalcErrorPriority.DesignError)
                {
                    if (li_Status != (int)CalcErrorPriority.CatlogdataError)
                    {
                        dtvw[0]["Outdr_Status"] = pi_Status;
                        changeWorning2ListView(pi_Status);
                    }
                }
                else if ((int)CalcErrorPriority.Noerror == pi_Status)
                {
                    // No error replaces only a design error, so any other status such as
                    // discontinuance stays; after clearing, a discontinued outdoor gets its
                    // discontinuance icon back.
                    if (li_Status == (int)CalcErrorPriority.DesignError)
                    {
                        dtvw[0]["Outdr_Status"] = pi_Status;
                        changeWorning2ListView(pi_Status);
	
                        // Check discontinuance model
                        int li_Discont	= mdl.Is_Outdoor_Sales_discontinuance(Utils._Series, g_Outdr_Index.ToString() );
                        if(li_Discont == -1 )
                        {
                            changeWorning2ListView( (int)CalcErrorPriority.Discontinuance );
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The tag is the one-character protect flag followed by the status. The flag is kept, so
        /// "0" with a new status gives "0" plus that status. The item's image shows the status, as
        /// setOutdoor2ListView sets it.
        /// </summary>
        private void changeWorning2ListView(int pi_Status)
        {
            string ls_Tag = g_SelectItem.Tag.ToString();
            g_SelectItem.Tag = ls_Tag.Substring(0, 1)+pi_Status.ToString();
            g_SelectItem.ImageIndex = pi_Status;
            // The list control is updated through its own index so the new tag and image are shown
            // at once.
            macs_ListView1.ModifyListviewItem(g_SelectItem.Index, g_SelectItem);
        }

        //--------------------------------
        // [INOUT]g_dtViwOutdrPP
        // [OUT]g_IndrPipeLength
        //--------------------------------
        private void Calc_EachIndoorPipeLength()
        {
            // Gets each indoor's length from Draw_EachIndoorPiping with the same arguments
            // PipeLengthInput uses, without the entry checks or totals.
            double dl_LngtMax = 0    ;
	          // Stays -1 when every length is 0; dispTotalPipeLength tests for that before using
	          // the index.
	          gi_MaxPlengthIndrIdx    = -1;
            UnitConversion us = new UnitConversion();
            g_IndrPipeLength.Clear();

            Pen pen = new Pen(Color.Blue, 3);

            for(int i = 0; i < g_dtViwIndr.Count; i++)
            {
                double dl_DrawnLength = _drawP.Draw_EachIndoorPiping(pen, i, false, true);
                g_IndrPipeLength.Add (dl_DrawnLength);
                
	              // The strict comparison keeps the first indoor among equal longest lengths.
	              if(dl_LngtMax < dl_DrawnLength)
                {
                    dl_LngtMax = dl_DrawnLength;
                    gi_MaxPlengthIndrIdx = i;
                }
            }
            pen.Dispose();
        }
        
        private bool CheckPipeLengthError()
        {
	          // Returns false when a limit is broken or the model has no combination rows, true
	          // otherwise; the rows themselves go to the database error table that
	          // disp_PPErrorGrid reads.
	          if( gb_PLngthChange == true )
	          {
		          // Nothing for error
		          if( Utils._dtRowOutdoor["Outdr_Status"].ToString() == ((int)CalcErrorPriority.CatlogdataError).ToString()) return true;		// Catalog data error
		
		          // Each limit below is checked independently and only clears this flag, so one
		          // run records every kind of error found, not just the first.
		          bool	b_NoError	= true;
		          int     li_Count    = 0   ;
            double  dl_OutrPP   = 0   ;
		
		          // Delete past error
		          ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_PpLengthErr();

		          // Check a problem of the input value
		          li_Count = PipeLengthInput();
            // PipeLengthInput returns 0 when all lengths are valid, i + 1 for the last indoor with
            // a blank or zero length, or -1, -2, -3 for a bad outdoor length, which wins because
            // it is set later. Example: indoor 3 blank alone gives 3, recorded as indoor index 2;
            // add a zero first outdoor length and it gives -1, recorded as outdoor index 1.
            if (li_Count != 0)
            {
                b_NoError = false;
                int li_Idx = 0;
                int li_Kind = 0;
                if (li_Count < 0)
                {
                    li_Kind = (int)PipeLengthErrKind.OutdoorPipeLengthError;
                    li_Idx = -li_Count;
                }
                else
                {
                    li_Kind = (int)PipeLengthErrKind.IndoorPipeLengthError;
                    li_Idx = li_Count - 1;
                }

                // Difition of error in relation to the number of outdoors
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr((int)PipeLengthErrSpec.InputNumericvalueError, li_Kind, li_Idx, "");
            }
            else
            {
                // A bad entry above records one input error and skips every limit check; otherwise
                // the model's limits are read, and a limit read as 0 means that check is not done.
                UnitConversion mdl = new UnitConversion();
                string ls_Outdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
                DataTable tbl_Conb = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(ls_Outdr_Model);
                // With no combination rows the method stops with false before any limit is
                // checked, leaving gb_PLngthChange set.
                if (tbl_Conb.Rows.Count == 0) return false;
                int li_Conb = tbl_Conb.Rows.Count;

                DataTable dt_Outdr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(int.Parse(ls_Outdr_Model));
                double dl_Orgn = 0;
                dl_Orgn = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Outdr.Rows[0]["Lmt_PipeLength_a"].ToString());
                // Limit a applies to each indoor's own length and only when more than one indoor
                // is connected.
                if (dl_Orgn != 0)
                {
                    if (g_dtViwIndr.Count > 1)
                    {
                        li_Count = 0;
                        for (int i = 0; i < g_dtViwIndr.Count; i++)
                        {
                            // With a header-only connection the typed D length is compared;
                            // otherwise the drawn length from g_IndrPipeLength.
                            if (_drawP.IsConnectHeaderOnly())
                            {
                                // The measured value is rounded down and the limit formatted at
                                // the length precision, so a length above the limit only beyond
                                // the shown digits passes. With one decimal, limit 40 and length
                                // 40.04 give 40.0, which is not above 40.0.
                                if (mdl.formatStdDegitRoundDown(enm_Preference.enm_Length, ClsSTC_GLB.STC_GLB.Cnvrt_Double(_drawP.IndoorUnits[i].PipeDLngth )) > mdl.formatstdDegitDouble(enm_Preference.enm_Length, dl_Orgn))
                                {
                                    b_NoError = false;
                                    li_Count++;
                                    // At most five rows per limit: the sixth over-limit indoor
                                    // stops the loop before its row is inserted.
                                    if (li_Count > 5) break;
                                    // Difition of error in relation to the number of outdoors
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr((int)PipeLengthErrSpec.EachIndoorUnitePipeLengthOver,
                                            (int)PipeLengthErrKind.IndoorPipeLengthError, i, dl_Orgn.ToString());
                                }
                            }
                            else
                            {
                                if (mdl.formatStdDegitRoundDown(enm_Preference.enm_Length, g_IndrPipeLength[i]) > mdl.formatstdDegitDouble(enm_Preference.enm_Length, dl_Orgn))
                                {
                                    b_NoError = false;
                                    li_Count++;
                                    if (li_Count > 5) break;
                                    // Difition of error in relation to the number of outdoors
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr((int)PipeLengthErrSpec.EachIndoorUnitePipeLengthOver,
                                            (int)PipeLengthErrKind.IndoorPipeLengthError, i, dl_Orgn.ToString());
                                }
                            }
                        }
                    }
                }
                dl_Orgn = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Outdr.Rows[0]["Lmt_PipeLength_Total"].ToString());
                if (dl_Orgn != 0)
                {
                    // The total limit compares gd_TtlPPLength, the sum built in PipeLengthInput,
                    // and writes at most one row with index 0.
                    if (mdl.formatStdDegitRoundDown(enm_Preference.enm_Length, gd_TtlPPLength) > mdl.formatstdDegitDouble(enm_Preference.enm_Length, dl_Orgn))
                    {
                        b_NoError = false;
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr((int)PipeLengthErrSpec.TotalPipeLengthOver,
                                (int)PipeLengthErrKind.IndoorPipeLengthError, 0, dl_Orgn.ToString());
                    }
                }
                dl_Orgn = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Outdr.Rows[0]["Lmt_PipeLength_abc"].ToString());
                if (dl_Orgn != 0)
                {
                    // For limit abc the outdoor path is entry 0 for a single outdoor, otherwise
                    // entry 0 plus the first outdoor length, and each indoor's drawn length is
                    // added. Example: 10 + 5 + 32 = 47 against a limit of 45 gives a row for that
                    // indoor.
                    if (li_Conb == 1) dl_OutrPP = g_OutdrPipeLength[0];
                    else dl_OutrPP = g_OutdrPipeLength[0] + g_OutdrPipeLength[1];

                    li_Count = 0;
                    for (int i = 0; i < g_dtViwIndr.Count; i++)
                    {
                        if (mdl.formatStdDegitRoundDown(enm_Preference.enm_Length,
                                dl_OutrPP + g_IndrPipeLength[i]) > mdl.formatstdDegitDouble(enm_Preference.enm_Length, dl_Orgn))
                        {
                            b_NoError = false;
                            li_Count++;
                            if (li_Count > 5) break;
                            // Difition of error in relation to the number of outdoors
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr((int)PipeLengthErrSpec.MaximumIndoorPipeLengthOver,
                                    (int)PipeLengthErrKind.IndoorPipeLengthError, i, dl_Orgn.ToString());
                        }
                    }
                    // The height-difference check runs only when limit abc is set; calling it
                    // before && keeps it running even after an earlier error.
                    b_NoError = Check_HighLow_Lngest(dl_OutrPP) && b_NoError;
                }
                // No.56 Min
                dl_Orgn = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Outdr.Rows[0]["Lmt_PipeLength_Min"].ToString());
                if (dl_Orgn != 0)
                {
                    // The minimum check uses the same outdoor path as abc.
                    if (li_Conb == 1) dl_OutrPP = g_OutdrPipeLength[0];
                    else dl_OutrPP = g_OutdrPipeLength[0] + g_OutdrPipeLength[1];
                    li_Count = 0;
                    for (int i = 0; i < g_dtViwIndr.Count; i++)
                    {
                        // Here the value is rounded up instead, so a path that falls short only
                        // beyond the shown digits passes.
                        if (mdl.formatStdDegitRoundUp(enm_Preference.enm_Length,
                                dl_OutrPP + g_IndrPipeLength[i]) < mdl.formatstdDegitDouble(enm_Preference.enm_Length, dl_Orgn))
                        {
                            b_NoError = false;
                            li_Count++;
                            if (li_Count > 5) break;
                            // Difition of error in relation to the number of outdoors
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr((int)PipeLengthErrSpec.MinimumIndoorPipeLengthOver,
                                    (int)PipeLengthErrKind.IndoorPipeLengthError, i, dl_Orgn.ToString());
                        }
                    }
                }
                // Not to be "cde"?
                dl_Orgn = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Outdr.Rows[0]["Lmt_PipeLength_cde"].ToString());
                // For limit cde with two or three outdoors, the outdoor lengths at entries 1 to
                // li_Conb are compared one by one, and one row is written for the first over the
                // limit, with the outdoor count as its index.
                if (dl_Orgn != 0)
                {
                    int li_Rw = 0;
                    if (li_Conb == 1)
                    {
                        dl_OutrPP = g_OutdrPipeLength[0];
                        li_Rw = 1;
                    }
                    else
                    {
                        bool b_Flg = false;
                        for (int i = 1; i <= li_Conb; i++)
                        {
                            if (mdl.formatStdDegitRoundDown(enm_Preference.enm_Length, g_OutdrPipeLength[i]) > mdl.formatstdDegitDouble(enm_Preference.enm_Length, dl_Orgn))
                            {
                                b_NoError = false;
                                b_Flg = true;
                                break;
                            }
                        }
                        li_Rw = li_Conb;
                        if (b_Flg)
                        {
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr((int)PipeLengthErrSpec.ComelightPipeLengthOver,
                                    (int)PipeLengthErrKind.OutdoorPipeLengthError, li_Rw, dl_Orgn.ToString());
                        }
                    }
                }
                // The "df" is confirmed not to greater
                dl_Orgn = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Outdr.Rows[0]["Lmt_PipeLength_df"].ToString());
                if (dl_Orgn != 0)
                {
                    // Limit df applies only to three outdoors: entries 2 + 4 and 3 + 4 are
                    // compared separately and reported with index 2 and 3.
                    if (li_Conb == 3)
                    {
                        dl_OutrPP = g_OutdrPipeLength[2] + g_OutdrPipeLength[4];
                        if (mdl.formatStdDegitRoundDown(enm_Preference.enm_Length, dl_OutrPP) > mdl.formatstdDegitDouble(enm_Preference.enm_Length, dl_Orgn))
                        {
                            b_NoError = false;
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr((int)PipeLengthErrSpec.ThreebranchComelightPipeLengthOver,
                                    (int)PipeLengthErrKind.OutdoorPipeLengthError, 2, dl_Orgn.ToString());
                        }
                        dl_OutrPP = g_OutdrPipeLength[3] + g_OutdrPipeLength[4];
                        if (mdl.formatStdDegitRoundDown(enm_Preference.enm_Length, dl_OutrPP) > mdl.formatstdDegitDouble(enm_Preference.enm_Length, dl_Orgn))
                        {
                            b_NoError = false;
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr((int)PipeLengthErrSpec.ThreebranchComelightPipeLengthOver,
                                    (int)PipeLengthErrKind.OutdoorPipeLengthError, 3, dl_Orgn.ToString());
                        }
                    }
                }

                // Make equivalent length
                set_PipeDia2TPipeLength();

                // Calculate the refrigerant
                gd_TotalRefg = gCF_Piping.Calc_RefrigerantCharge();
                // gd_TotalRefg is the charge from piping only, and dl_Value also includes the
                // factory-charge addition. Example: 10.0 piping with 12.5 total gives gd_fuctRefg
                // 2.5. With a check value of 20, gd_CheckRefg is 17.5, and no error is raised
                // because 12.5 is not above 20.
                double dl_Value = gCF_Piping.Calc_RefrigerantChargePlusFuct();
                // The refrigerant check value depends on the outdoor type.
                double dl_CheckRr = gCF_Piping.get_RefrgCheckVal(Utils._dtRowOutdoor["Outdr_Type"].ToString());
                gd_CheckRefgBase = dl_CheckRr;
                gd_fuctRefg = dl_Value - gd_TotalRefg;
                gd_CheckRefg = dl_CheckRr - (dl_Value - gd_TotalRefg);

                // A check value of 0 or less means there is no refrigerant limit;
                // dispTotalPipeLength then shows only the charge.
                if (gd_CheckRefgBase > 0)
                {
                    dl_CheckRr = mdl.formatstdDegitDouble(enm_Preference.enm_Weight, dl_CheckRr);
                    dl_Value = mdl.formatstdDegitDouble(enm_Preference.enm_Weight, dl_Value);
                    if (dl_CheckRr > 0)
                    {
                        if (dl_Value > dl_CheckRr)
                        {
                            b_NoError = false;
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr((int)PipeLengthErrSpec.RefrigerantCheckValueBelow,
                                    -119, -1, dl_CheckRr.ToString());
                        }
                    }
                }
            }
            // Cleared only after the checks ran; the early returns above leave it set, so the next
            // call checks again.
            gb_PLngthChange = false;
            return b_NoError;
	          }
	          // Nothing changed since the last run, so the previous error rows stay and no error
	          // is reported.
	          return true;
        }

        private void set_PipeDia2TPipeLength()
        {
            UnitConversion mdl = new UnitConversion();

            // Highest dan index over all units; the loop below walks that many columns for every
            // unit.
            int max = _drawP.getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
	  
	          // Delete indoor/outdoor pipe length table
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series);

            // Indoor unite
	          for (int i = 0; i < g_dtViwIndr.Count; i++)
	          {
	              // Only dans the unit has are written; the header and the unit's own pipe are
	              // written at its last dan, so each unit's D pipe appears once.
	              for (int j = 0; j <= max; j++)
		            {
		                if(j < g_IndrUnit[i].DanGrNo.Count )
                    {
                    // Search the index of indoor unite
                        if (j == g_IndrUnit[i].DanGrNo.Count - 1)       // This control is needed to avoid skipping the indoor unite that has different Dan.
                        {
                            string  ls_Pipe = "";
                            double  dl_PipeLngth = 0;
                        // Add header to the side of the indoor unite
                            if (g_IndrUnit[i].HdrInfo != 0)
                            {
                                // A header is recorded once, by the unit whose DanGrNo at that dan
                                // equals its own order i + 1, sized from the summed model values
                                // below it, with that dan's C length.
                                if (g_IndrUnit[i].DanGrNo[j] == i + 1)
                                {
                                    double  dl_Indrunitcd = _drawP.Calc_SumIndoorModelCD(g_IndrUnit[i], j);
                                    _PipeDia  lo_HeaderDia = _drawP.Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, dl_Indrunitcd);
                                    ls_Pipe = lo_HeaderDia.Dia_Gas;
                                    dl_PipeLngth = mdl.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[j]);
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 1, ls_Pipe, dl_PipeLngth);
                                    ls_Pipe = lo_HeaderDia.Dia_Liquid;
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 2, ls_Pipe, dl_PipeLngth);
                                }
                            }
                            // Each pipe is stored twice with the same length: kind 1 with the gas
                            // diameter and kind 2 with the liquid diameter.
                            ls_Pipe = g_IndrUnit[i].PipeDiameter[j][0].Dia_Gas;
                            dl_PipeLngth = mdl.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth);
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 1, ls_Pipe, dl_PipeLngth);
                            ls_Pipe = g_IndrUnit[i].PipeDiameter[j][0].Dia_Liquid;
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 2, ls_Pipe, dl_PipeLngth);
                        }
                        // A dan with SPInfo 1 adds a third diameter entry with that dan's C
                        // length.
                        if (g_IndrUnit[i].SPInfo[j] == 1)
                        {
                            string ls_Pipe = g_IndrUnit[i].PipeDiameter[j][2].Dia_Gas;
                            double dl_PipeLngth = mdl.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[j]);
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 1, ls_Pipe, dl_PipeLngth);
                            ls_Pipe = g_IndrUnit[i].PipeDiameter[j][2].Dia_Liquid;
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 2, ls_Pipe, dl_PipeLngth);
                        }
                    }
                }
	          }
	
	          // Outdoor unit
            string[] ls_OutdrLngth = _drawP.OutdrPLength;
            string ls_Outdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            DataTable tbl_Conb = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(ls_Outdr_Model);
            int li_Conb = tbl_Conb.Rows.Count;
            // A single outdoor adds no outdoor-side rows; with two or more, each line i takes its
            // length from OutdrPLength[i].
            if (li_Conb > 1)
            {
                for (int i = 0; i < li_Conb; i++)
                {
                    string ls_PipeDia = _drawP.get_OutdrPipeDia(0, i, tbl_Conb);
                    // The diameter text is split on 'x'. Part 0 is stored as liquid and part 1 as
                    // gas, so the text must contain an 'x' or ls_Dia[1] throws.
                    string[] ls_Dia = ls_PipeDia.Split('x');
                    double dl_Plength = mdl.CnvertStdLemgth(ls_OutdrLngth[i]);
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 1, ls_Dia[1], dl_Plength);
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 2, ls_Dia[0], dl_Plength);
                    // On the branch line a second diameter, from get_OutdrPipeDia(1, ...), is
                    // stored with the fourth outdoor length.
                    if (i == (int)OutdoorPipeLineType.Branch)
                    {
                        ls_PipeDia = _drawP.get_OutdrPipeDia(1, i, tbl_Conb);
                        ls_Dia = ls_PipeDia.Split('x');
                        dl_Plength = mdl.CnvertStdLemgth(ls_OutdrLngth[3]);
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 1, ls_Dia[1], dl_Plength);
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(g_Outdr_Index.ToString(), Utils._Series, 2, ls_Dia[0], dl_Plength);
                    }
                }
            }
        }

        private int PipeLengthInput()
        {
            // Everything is recomputed from scratch: both lists, the total and the refrigerant sum
            // are reset first, so calling it twice gives the same result.
            int li_Rtrn = 0;
            UnitConversion mdl = new UnitConversion();
            gd_TtlPPLength = 0;
            gd_TotalRefg   = 0;
            double dl_Plength = 0;
            Pen pen = new Pen(Color.Blue, 3);

            g_IndrPipeLength.Clear();
            g_OutdrPipeLength.Clear();
            
            // Calculate the indoor pipe length
            double dl_LngtMax = 0;
            int i;

	          gi_MaxPlengthIndrIdx = -1;

            for (i = 0; i < g_dtViwIndr.Count; i++)
            {
                // Draw pipe
                double dl_DrawnLength = _drawP.Draw_EachIndoorPiping(pen, i, false, true);
                g_IndrPipeLength.Add(dl_DrawnLength);
                // Search the maximum length indoor
		            if(dl_LngtMax < dl_DrawnLength )
                {
                    dl_LngtMax = dl_DrawnLength;
                    gi_MaxPlengthIndrIdx = i;
                }
                // Confirm the validity of the piping length of indoor
                if(g_IndrUnit[i].PipeDLngth.Trim() != "")
                {
                    dl_Plength = mdl.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth) ;
                    if(dl_Plength == 0)
                    {
                        li_Rtrn = i + 1;
                    }
                }
                else
                {
                    dl_Plength = 0 ;
                    li_Rtrn = i + 1;
                }
                gd_TtlPPLength += dl_Plength;
               
    
                 // Loop of dan
                for (int j = 0; j < g_IndrUnit[i].DanGrNo.Count; j++)
                {
                     // A dan whose first diameter position is at X 0 and Y 0 has no drawn C pipe,
                     // so it is neither checked nor counted.
                     if(g_IndrUnit[i].PipeDiameter[j][0].X == 0 && 
                       g_IndrUnit[i].PipeDiameter[j][0].Y == 0 )
                     {
                    	  continue;
                     }
                    // Verify the validity of the piping length of indoor
                    if (g_IndrUnit[i].PipeCLength[j] != "")
                    {
                        dl_Plength = mdl.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[j]);
                        if (dl_Plength == 0)
                        {
                            dl_Plength = 0;
                            li_Rtrn = i + 1;
                        }
                    }
                    else
                    {
                        dl_Plength = 0;
                        li_Rtrn = i + 1;
                    }
                    gd_TtlPPLength += dl_Plength;
               	}
            }
            pen.Dispose();
            // Calculate the outdoor pipe length
            dl_Plength = 0;
            string ls_Outdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            DataTable tbl_Conb = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(ls_Outdr_Model);
            // The number of combination rows is the number of outdoors; any count other than 1, 2
            // or 3 adds no outdoor lengths and leaves g_OutdrPipeLength empty.
            int li_Conb = tbl_Conb.Rows.Count;
            double[] OtdrPLength = new double[4];

            string[] ls_OutdrLngth = _drawP.OutdrPLength;
            switch (li_Conb)
            {
                case 1:
                    // Confirm the validity of the piping length of single outdoor
                    dl_Plength = 0;
                    // With a header-only connection unit 0's main C length is forced to "0.0"
                    // before it is read as entry 0.
                    if (_drawP.IsConnectHeaderOnly() == true)
                    {
                        g_IndrUnit[0].PipeCLength[0] = "0.0";
                    }
                    // A single outdoor gives only entry 0, and dl_Plength stays 0, so no outdoor
                    // length is added to the total.
                    g_OutdrPipeLength.Add(mdl.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0] ));
                    break;
                case 2:
                    // Confirm the validity of the piping length of double outdoor
                    OtdrPLength[0] = mdl.CnvertStdLemgth(ls_OutdrLngth[0]);
                    OtdrPLength[1] = mdl.CnvertStdLemgth(ls_OutdrLngth[1]);
                    // The first zero length decides the code: -1 before -2.
                    if (OtdrPLength[0] == 0)
                    {
                        li_Rtrn = -1;
                    }
                    else if (OtdrPLength[1] == 0)
                    {
                        li_Rtrn = -2;
                    }
                    // Example: outdoor lengths 3.5 and 2.0 add 5.5 to the total, and the list
                    // becomes main length, 3.5, 2.0.
                    dl_Plength = OtdrPLength[0] + OtdrPLength[1];
                    if (_drawP.IsConnectHeaderOnly() == true)
                    {
                        g_IndrUnit[0].PipeCLength[0] = "0.0";
                    }
                    g_OutdrPipeLength.Add(mdl.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0] ));
                    for (i = 0; i < 2; i++)
                    {
                        g_OutdrPipeLength.Add(OtdrPLength[i]);
                    }
                    break;
                case 3:
                    OtdrPLength[0] = mdl.CnvertStdLemgth(ls_OutdrLngth[0]);
                    OtdrPLength[1] = mdl.CnvertStdLemgth(ls_OutdrLngth[1]);
                    OtdrPLength[2] = mdl.CnvertStdLemgth(ls_OutdrLngth[2]);
                    OtdrPLength[3] = mdl.CnvertStdLemgth(ls_OutdrLngth[3]);

                    if (OtdrPLength[0] == 0)
                    {
                        dl_Plength = 0;
                        li_Rtrn = -1;
                    }
                    else if (OtdrPLength[1] == 0)
                    {
                        dl_Plength = 0;
                        li_Rtrn = -2;
                    }
                    else if (OtdrPLength[2] == 0 || OtdrPLength[3] == 0)
                    {
                        dl_Plength = 0;
                        li_Rtrn = -3;
                    }
                    // The sum is recomputed from the strings after the checks, so the total
                    // includes all four lengths whatever the error code.
                    dl_Plength = mdl.CnvertStdLemgth(ls_OutdrLngth[0]) + mdl.CnvertStdLemgth(ls_OutdrLngth[1]);
                    dl_Plength += mdl.CnvertStdLemgth(ls_OutdrLngth[2]) + mdl.CnvertStdLemgth(ls_OutdrLngth[3]);
                    if (_drawP.IsConnectHeaderOnly() == true)
                    {
                        g_IndrUnit[0].PipeCLength[0] = "0.0";
                    }
                    g_OutdrPipeLength.Add(mdl.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0] ));

                    for (i = 0; i < 4; i++)
                    {
                        g_OutdrPipeLength.Add(OtdrPLength[i]);
                    }
                    break;
            }
            // The outdoor sum is added once, after all indoor lengths.
            gd_TtlPPLength += dl_Plength;
            return li_Rtrn;
        }
        
        private void init_ActualValue()
        {
                // Clears the displayed results so nothing from the previous outdoor shows while
                // the next one loads.
                lbl_ActPLength.Text       = "";
                lbl_TtalPLength.Text      = "";
                lbl_Refrigirant.Text      = "";
                lbl_RefrigirantMass.Text  = "";

            gd_CheckRefg            = 0;
            gd_TotalRefg            = 0;
	          gd_TtlPPLength          = 0   ;		
        }

        #region event function
        private void macs_ListView1_AfterItemeSelectd(object sender, EventArgs e)
		{
            // The previous picture is released before anything else is built.
            if (pictureBox1.Image != null) pictureBox1.Image.Dispose();
            pictureBox1.Image = null;

            init_ActualValue();

            Cursor.Current = Utils.WaitCursol(true);
            set_stsMessage = "";
		
		    gi_UnitKind    = 0	; // Clear the color of actual pipe length error
		
		    // Save the piping length
		    MakeConnectInfo();
            // These saves run before the new selection is read: g_Outdr_Index, g_IndrUnit and
            // _drawP still describe the outdoor being left, so its layout from MakeConnectInfo and
            // its clicked lengths are stored for that outdoor.
            if (checkBox3.Checked == true && gb_PLengthUnsaved == true)
            {
                gCF_Piping.MakePipeLengthInfo(_drawP, g_dtViwIndr, g_IndrUnit);
                gb_PLengthUnsaved = false;
            }

            // Lets pending UI events finish before the selection is read.
            Application.DoEvents();
            ListViewItemEx lvi = macs_ListView1.selectedItemData;
            // With no selected item nothing new is loaded.
            if (lvi == null) return;

            g_SelectItem = lvi;
            g_Outdr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, lvi.ItemKey);
            gCF_Piping.Outdr_Index	= g_Outdr_Index	;
            // Copies the chosen outdoor's row into Utils._dtRowOutdoor, which also sets checkBox3
            // and the height labels; everything below reads that shared row.
            SetOutdoorInfo2_dtRowOutdoor(lvi.ItemKey);

            CommonModule mdl = new CommonModule();
            // The B pipe diameters are computed for the model before the units are built and
            // drawn.
            mdl.get_PipeDiaOfPipeB(Utils._Series, Utils._dtRowOutdoor["Outdr_Model"].ToString(), 0);
            
            // Draw indoor pipe  && Set indoor unit
            make_IndoorPipeUnit(lvi.ItemKey);

            // A false result means a catalog data error: the picture is blank and editing and
            // length entry stay off.
            if (DrawPipingForm() == false)
            {
                checkBox3.Checked = false;
                g_SelectItem.Checked = false;
                checkBox3.Enabled = false;
                tsBtn.Enabled = false;
                tsBtn2.Enabled = false;
                // Nothing of this outdoor is drawn or edited, so leaving it saves no layout.
                _ModifyFlg = false;
            }
            else
            {
                tsBtn.Enabled = true;
                tsBtn2.Enabled = true;
                // A newly loaded outdoor starts with an empty history, so undo and redo start
                // disabled, and the change flag forces a full length check.
                _drawP.initHistory();
                tsBtn_Do.Enabled = false;
                tsBtn_Undo.Enabled = false;
                gb_PLngthChange = true;
                // The automatic check runs only in Normal mode, the only mode in which clicks can
                // set lengths.
                if (checkBox3.Checked == true && g_DrawMode == (int)IndrUnitKind.Normal)
                {
                    PipeLengthCheckStream();
                }
                PipingFormObjectEnable();

                Cursor.Current = Utils.WaitCursol(false);
                // Loading is not a change; only toolbar actions set _ModifyFlg again.
                _ModifyFlg = false;
            }
		}


        //================ Event function End ================
        #endregion

        #region Tool & Menu control event function !!
        private void MenuStrip_Image()
        {
            //Toolstrip - Btn
            tsBtn.BackgroundImage = NewVRF.Resources.ResourceGif.base_toolbar;
            // The tiled background fills the toolbar behind the buttons' own images.
            tsBtn.BackgroundImageLayout = ImageLayout.Tile;

            tsBtn_Combine.Image = NewVRF.Resources.ResourceGif.p_combine;
            tsBtn_Combine.ImageScaling = ToolStripItemImageScaling.None;
            // The tooltips come from the language table by number and replace the designer's
            // placeholder text.
            tsBtn_Combine.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(155);//"Combine indoor"; 

            tsBtn_Header.Image = NewVRF.Resources.ResourceGif.header;
            tsBtn_Header.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Header.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(156);//"Set header to indoor";
            
            tsBtn_Release.Image = NewVRF.Resources.ResourceGif.p_release;
            tsBtn_Release.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Release.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(157);//"Release combine";

            tsBtn_Up.Image = NewVRF.Resources.ResourceGif.up;
            tsBtn_Up.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Up.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(158);//"Raise indoor";

            tsBtn_Dpwn.Image = NewVRF.Resources.ResourceGif.down;
            tsBtn_Dpwn.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Dpwn.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(159);// "Lower indoor";

            //Toolstrip - Btn2
            tsBtn2.BackgroundImage = NewVRF.Resources.ResourceGif.base_toolbar;
            tsBtn2.BackgroundImageLayout = ImageLayout.Tile;

            tsBtn_Undo.Image = NewVRF.Resources.ResourceGif.Undo;
            tsBtn_Undo.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Undo.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(160);//"Undo";

            tsBtn_Do.Image = NewVRF.Resources.ResourceGif._do;
            tsBtn_Do.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Do.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(161);//"Redo";

            tsBtn_Reset.Image = NewVRF.Resources.ResourceGif.Reset;
            tsBtn_Reset.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Reset.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(162);//"Reset";
        }
        #endregion

        private void Piping_Form_Load(object sender, EventArgs e)
        {
            // Display the each languages
            disp_Controls_Caption();
            // Captions and menu colours first, then the list is filled, which also finds
            // gi_iniSelectItem, and only then is that item selected.
            ChangeMenuBtnBackColor(DisplayNo);

            // Each load starts in Normal mode with undo and redo disabled.
            g_DrawMode = (int)IndrUnitKind.Normal;
            tsBtn_Do.Enabled = false;
            tsBtn_Undo.Enabled = false;

            setOutdoor2ListView();
            macs_ListView1.selectItem = gi_iniSelectItem;
        }

        private void make_IndoorPipeUnit(string ps_OtdrIdx)
        {
            CommonModule mdl = new CommonModule();

            // The outdoor index is set for this form and for gCF_Piping before anything is read
            // for it.
            g_Outdr_Index	= ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_OtdrIdx);
            gCF_Piping.Outdr_Index	= g_Outdr_Index	;
            // The previous unit controls are disposed before new ones are created.
            if ( g_IndrUnit != null)
            {
                for (int i = 0; i < g_IndrUnit.Length; i++)   // Clear indoor unit
                {
                    g_IndrUnit[i].Dispose();
                }
            }
            // On a catalog data error no views or units are built; DrawPipingForm checks the same
            // status first and draws nothing.
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == ((int)CalcErrorPriority.CatlogdataError).ToString()) return;		// Catalog data error
	
            // Indoor information
            g_dtViwIndr = mdl.MakeDtView_Indoor(ps_OtdrIdx);
            // Pipe connecting information
            g_dtViwConnect = mdl.MakeDtView_Connect(ps_OtdrIdx);
            // Outdoor pipe length
            g_dtViwOutdrPP = mdl.MakeDtView_PPLengthOntr(ps_OtdrIdx);
            // Indoor pipe length
            g_dtViwIndrPP = mdl.MakeDtView_PPLengthInner(ps_OtdrIdx);

            // Array of indoor unit
            g_IndrUnit = new IndoorPipeUnit[g_dtViwIndr.Count];

            // Set indoor units
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // Sort connecting order default
                g_dtViwIndr[i]["CnectOrder"] = (i + 1);

                // setting on indoor unit
                g_IndrUnit[i] = new IndoorPipeUnit(g_DrawMode, true);
                // The units are children of the picture box, so they sit on the diagram where
                // Disp_IndoorUnit places them.
                g_IndrUnit[i].Parent = pictureBox1;
                g_IndrUnit[i].ForeColor = Color.Blue;
                g_IndrUnit[i].Text = g_dtViwIndr[i]["xModel"].ToString();
                g_IndrUnit[i].index = i;
                g_IndrUnit[i].Font = new Font(g_IndrUnit[i].Font.Name, 9);
                // Unit nema, location
                g_IndrUnit[i].IndoorName = g_dtViwIndr[i]["INDR_UName"].ToString();
                g_IndrUnit[i].Address = g_dtViwIndr[i]["INDR_Comment"].ToString();
                g_IndrUnit[i].INDR_Index = g_dtViwIndr[i]["INDR_Index"].ToString();
                g_IndrUnit[i].INDR_Model = g_dtViwIndr[i]["INDR_Model"].ToString();
                // Image control
                int li_Status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["Indr_Status"].ToString());
                // Status 0 is refined: a discontinued model gets Discontinuance, otherwise MA_Flag
                // "1" gives Mass; any other status is kept as read.
                if (li_Status == 0)
                {
                    int li_Discont = mdl.Is_Sales_discontinuance(Utils._Series, g_dtViwIndr[i]["INDR_Type"].ToString(),
                                                    g_dtViwIndr[i]["INDR_Model"].ToString());
                    if (li_Discont == -1)
                    {
                        li_Status = (int)CalcErrorPriority.Discontinuance;
                    }
                    else
                    {
                        if (g_dtViwIndr[i]["MA_Flag"].ToString() == "1") li_Status = (int)CalcErrorPriority.Mass; // Mass production
                    }
                }
                g_IndrUnit[i].ImageControl = li_Status;
                
                // Manage dan, HDR information
                g_IndrUnit[i].DanGrNo = mdl.getDanInfo(ps_OtdrIdx, i + 1, g_dtViwConnect, 0, g_dtViwIndr[i]["Rer_TC"].ToString(), g_dtViwIndr[i]["INDR_Type"].ToString(), "0");
                // CurrentDan starts at the unit's last dan.
                g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;
                // Header and length data are looked up by connect order i + 1, the default order
                // just written to the view.
                g_IndrUnit[i].HdrInfo = mdl.getHeaderInfo(i + 1, g_dtViwConnect);

                // Load pipe length
                g_IndrUnit[i].PipeDLngth = gCF_Piping.get_PipeDlength((i + 1), g_dtViwIndrPP);
                g_IndrUnit[i].PipeCLength = gCF_Piping.get_PipeClength((i + 1), g_dtViwIndrPP);

                // Clicks on a unit reach an empty handler; length entry works through clicks on
                // the picture box instead.
                g_IndrUnit[i].Click += new EventHandler(IndoorUnit_Click);
            }

            // The engine receives the same view and array objects, so its edits to the units and
            // connect rows are the ones this form saves.
            _drawP.dtRowOutdoor		= Utils._dtRowOutdoor	;
            _drawP.dtViwIndoor		= g_dtViwIndr			;
            _drawP.dtViwConnect		= g_dtViwConnect		;
            _drawP.IndoorUnits		= g_IndrUnit			;
            // The outdoor lengths come from the outdoor length view as strings indexed by outdoor
            // line.
            _drawP.OutdrPLength	    = gCF_Piping.get_OutdoorPipeLength(g_dtViwOutdrPP);
	
	          // Make datatable of indoo
	          gdt_Indoor  = g_dtViwIndr.ToTable();
	          gdt_Connect = g_dtViwConnect.ToTable();

	          // From here on dispTotalPipeLength and indrUnit_sizeChange treat the units as
	          // belonging to g_Outdr_Index; both compare the two indexes.
	          g_PbxOutdr_Index	 = g_Outdr_Index		;
        }

        private void ConvertIndoorUnit()
        {
            // Backup
            List<string> cI_Text = new List<string>();
            List<string> cI_IndoorName = new List<string>();
            List<string> cI_Address = new List<string>();
            List<string> cI_SINDR_Index = new List<string>();
            List<string> cI_INDR_Model = new List<string>();
            List<int> cI_HdrInfo = new List<int>();
            List<int> cI_ImageControl = new List<int>();
            List<string> cI_PipeDLngth = new List<string>();
            List<List<int>> cI_DanGrNo = new List<List<int>>();
            List<List<string>> cI_PipeCLength = new List<List<string>>();
            // Each unit's values are copied out, including new copies of its DanGrNo and
            // PipeCLength lists, before the unit is disposed.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                cI_Text.Add(g_IndrUnit[i].Text);
                cI_IndoorName.Add(g_IndrUnit[i].IndoorName);
                cI_Address.Add(g_IndrUnit[i].Address);
                cI_SINDR_Index.Add(g_IndrUnit[i].INDR_Index);
                cI_INDR_Model.Add(g_IndrUnit[i].INDR_Model);
                cI_HdrInfo.Add(g_IndrUnit[i].HdrInfo);
                cI_ImageControl.Add(g_IndrUnit[i].ImageControl);
                cI_PipeDLngth.Add(g_IndrUnit[i].PipeDLngth);

                List<int> lo_DanGrNo = new List<int>();
                lo_DanGrNo.AddRange(g_IndrUnit[i].DanGrNo);
                cI_DanGrNo.Add(lo_DanGrNo);
		
                List<string> lo_PipeCLength = new List<string>();
                lo_PipeCLength.AddRange(g_IndrUnit[i].PipeCLength);
                cI_PipeCLength.Add(lo_PipeCLength);
                g_IndrUnit[i].Dispose();
            }
            // The units are rebuilt because the draw mode is given to the IndoorPipeUnit
            // constructor; the copied values are restored in the same order.
            g_IndrUnit = new IndoorPipeUnit[g_dtViwIndr.Count];
            // Restore
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // setting on indoor unit
                g_IndrUnit[i] = new IndoorPipeUnit(g_DrawMode, true);
                g_IndrUnit[i].Parent = pictureBox1;
                g_IndrUnit[i].ForeColor = Color.Blue;
                g_IndrUnit[i].Text = cI_Text[i];
                g_IndrUnit[i].index = i;
                g_IndrUnit[i].Font = new Font(g_IndrUnit[i].Font.Name, 9);

                g_IndrUnit[i].IndoorName = cI_IndoorName[i];
                g_IndrUnit[i].Address = cI_Address[i];
                g_IndrUnit[i].INDR_Index = cI_SINDR_Index[i];
                g_IndrUnit[i].INDR_Model = cI_INDR_Model[i];
                g_IndrUnit[i].ImageControl = cI_ImageControl[i];
                g_IndrUnit[i].DanGrNo = cI_DanGrNo[i];
                // The current dan goes back to the unit's last dan, as in make_IndoorPipeUnit.
                g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;
                g_IndrUnit[i].HdrInfo = cI_HdrInfo[i];
                g_IndrUnit[i].PipeDLngth = cI_PipeDLngth[i];
                g_IndrUnit[i].PipeCLength = cI_PipeCLength[i];
            }

            // The engine is given the new array so it no longer refers to the disposed units.
            _drawP.dtViwConnect		= g_dtViwConnect			;
            _drawP.IndoorUnits		= g_IndrUnit			;
        }

        private void ChangePPLengthUnit()
        {
            // Reads the lengths again from the length views, so after a unit change the units hold
            // them as gCF_Piping formats them now.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            { 
                    g_IndrUnit[i].PipeDLngth = gCF_Piping.get_PipeDlength((i + 1), g_dtViwIndrPP);
                    g_IndrUnit[i].PipeCLength = gCF_Piping.get_PipeClength((i + 1), g_dtViwIndrPP);
            }
            _drawP.OutdrPLength = gCF_Piping.get_OutdoorPipeLength(g_dtViwOutdrPP);
        }

        // Drawing piping material; boolean
        private bool DrawPipingForm()
        {
            // Minimum picture width, raised to 900 in the narrow modes when more than two outdoors
            // are combined.
            int li_MinPNLWidth = 820;
            // The previous pictures are released when new ones replace them; the old bitmap only
            // after the drawing has moved to the new one.
            Bitmap lo_OldBmp = _bmp;
            if (pictureBox1.Image != null) pictureBox1.Image.Dispose();

            // On a catalog data error only blank bitmaps of the minimum size are made, and false
            // tells the caller to disable editing.
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == ((int)CalcErrorPriority.CatlogdataError).ToString())
            {
                int li_OWidth = li_MinPNLWidth;
                int li_OHeight = panel4.Height;

                _bmp = new Bitmap(li_OWidth, li_OHeight);
                pictureBox1.Image = new Bitmap(li_OWidth, li_OHeight + 50);
                return false;
            }

            // An outdoor with a header gets one more dan column. An outdoor without indoor units
            // has no dan column.
            int	 max = (g_IndrUnit.Length == 0) ? 0 : _drawP.getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            // First dan index + 1 dan header
	          if (g_IndrUnit.Length > 0 && _drawP.HasHeader(g_IndrUnit[0], g_dtViwIndr.Count) == true)
            {
                // The extra column makes room for the header drawn in front of the first dan.
                max++;
            }
            // The mode and graphic offsets are set before any size is computed, because the sizes
            // below read the engine's offsets.
            _drawP.DrawMode = g_DrawMode;
            _drawP.initialize_GraphicBias();

            if (g_DrawMode == (int)IndrUnitKind.Narrow || g_DrawMode == (int)IndrUnitKind.HorizontalNarrow)
            {
                string ls_Outdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
                int li_OutdrNos = gCF_Piping.Get_OutdoorNos(ls_Outdr_Model);
                if (li_OutdrNos > 2 && li_MinPNLWidth < 900) li_MinPNLWidth = 900;
            }
            switch (g_DrawMode)
            {
                case (int)IndrUnitKind.Narrow:
                    // Units in a row: with Pwidth 60 and 10 indoors the width is 40 + 600 + 100 =
                    // 740, raised to the minimum of 820; the height grows with the number of dan
                    // columns and is at least the panel height.
                    int li_TWidth = 40 + _drawP.Pwidth * g_dtViwIndr.Count + 100;
                    if (li_TWidth < li_MinPNLWidth) li_TWidth = li_MinPNLWidth;
                    int li_BHeight = _drawP.BiasX + _drawP.Pwidth * (max + 1) + 100;
                    if (li_BHeight < panel4.Height) li_BHeight = panel4.Height;
                    _bmp = new Bitmap(li_TWidth, li_BHeight);
                    // With AutoSize the picture box takes the size of its image, so this blank
                    // image, 50 pixels taller than _bmp, sets the scroll area while _bmp holds the
                    // drawing.
                    pictureBox1.Image = new Bitmap(li_TWidth, li_BHeight + 50);
                    break;
                case (int)IndrUnitKind.Wide:
                    li_BHeight = _drawP.PHeight * g_dtViwIndr.Count + 80;
                    if (li_BHeight < panel4.Height) li_BHeight = panel4.Height;
                    li_TWidth = _drawP.BiasX + _drawP.Pwidth * (max + 1) + 100;
                    if (li_TWidth < li_MinPNLWidth) li_TWidth = li_MinPNLWidth;
                    _bmp = new Bitmap(li_TWidth, li_BHeight );
                    pictureBox1.Image = new Bitmap(li_TWidth, li_BHeight + 50);
                    break;
                case (int)IndrUnitKind.HorizontalNarrow:
                    li_TWidth = _drawP.Pwidth * g_dtViwIndr.Count + 100;
                    if (li_TWidth < li_MinPNLWidth) li_TWidth = li_MinPNLWidth;
                    li_BHeight = _drawP.BiasX + _drawP.Pwidth * (max + 1) + 100;
                    if (li_BHeight < panel4.Height) li_BHeight = panel4.Height;
                    _bmp = new Bitmap(li_TWidth, li_BHeight);
                    pictureBox1.Image = new Bitmap(li_TWidth, li_BHeight + 50);
                    break;
                default:
                    // Units in a column: height grows with the number of indoors, width with the
                    // number of dans. With BiasX 100, Pwidth 60 and max 3 the width is 100 + 240 +
                    // 200 = 540, raised to 820.
                    li_BHeight = _drawP.PHeight * g_dtViwIndr.Count + 100;
                    if (li_BHeight < panel4.Height) li_BHeight = panel4.Height;
                    li_TWidth = _drawP.BiasX + _drawP.Pwidth * (max + 1) + 200;
                    if (li_TWidth < li_MinPNLWidth) li_TWidth = li_MinPNLWidth;
                    _bmp = new Bitmap(li_TWidth, li_BHeight );
                    pictureBox1.Image = new Bitmap(li_TWidth, li_BHeight + 50);
                    break;
            }
            // The engine draws onto the new bitmap; the old one is disposed only after the outdoor
            // has been drawn on the new one.
            _drawP.bitMap = _bmp;

            _drawP.draw_Outdoor();
            if (lo_OldBmp != null) lo_OldBmp.Dispose();
            // Draw_Piping_J returns the dan count used to place the unit controls.
            max = _drawP.Draw_Piping_J();
            Disp_IndoorUnit(max);
            tsBtn_DoUndo_Control();

            return true;
        }

        private void tsBtn_DoUndo_Control()
        {
            tsBtn_Do.Enabled = false;
            tsBtn_Undo.Enabled = false;
            // Redo needs an entry after the pointer and undo an entry before it. With 3 entries
            // and the pointer at 1, 3 - 1 - 1 = 1 enables redo and pointer 1 enables undo; at
            // pointer 2 only undo is enabled.
            if (_drawP.HistListNos > 0)
            {
                if ((_drawP.HistListNos - 1 - _drawP.HistPointer) > 0)
                {
                    tsBtn_Do.Enabled = true;
                }
                if (_drawP.HistPointer > 0)
                {
                    tsBtn_Undo.Enabled = true;
                }
            }   
        }

        private void IndoorUnit_Click(object sender, EventArgs e)
        {
        }

        private void Disp_IndoorUnit(int pi_Dan)
        {
            int bias_x = _drawP.BiasX,
                bias_y = _drawP.BiasY,
                height = _drawP.PHeight,
                width = _drawP.Pwidth;
            int li_X = 0, 
                li_Y = 0;
            switch (g_DrawMode)
            {
                case (int)IndrUnitKind.Narrow:
                case (int)IndrUnitKind.HorizontalNarrow:
                    // Units in a row below the last dan, each centred on its column. With BiasY
                    // 50, PHeight 40 and dan 2 the row is at y 170, and unit i is centred on BiasX
                    // + Pwidth * i.
                    li_Y = bias_y + height * (pi_Dan + 1);
                    for (int i = 0; i < g_IndrUnit.Length; i++)
                    {
                        li_X = bias_x + width * i - g_IndrUnit[i].Width / 2;
                        g_IndrUnit[i].Location = new Point(li_X, li_Y);
                    }
                    break;

                default:
                    // Units in a column right of the last dan, each centred on its own row at
                    // BiasY + PHeight * i; Wide mode also uses this layout.
                    li_X = bias_x + width * (pi_Dan + 1);
                    for (int i = 0; i < g_IndrUnit.Length; i++)
                    {
                        li_Y = bias_y + height * i - g_IndrUnit[i].Height / 2;
                        g_IndrUnit[i].Location = new Point(li_X, li_Y);
                    }
                    break;
            }
        }

        private int getHeaderGr(int pi_CnectOrder, int pi_CrntDan, out int  pi_HdrInfo)
        {
            pi_HdrInfo = 0;
            int li_Rtrn = 0;
            // Looks up the connect row for the order and dan; DanInfo is returned only when that
            // row has a header, otherwise 0 with pi_HdrInfo 0 or the value found.
            DataTable dt = g_dtViwConnect.ToTable();
            if (dt != null)
            {
                DataRow[] dr = dt.Select("CnectOrder = " + pi_CnectOrder + " And Dan = " + pi_CrntDan);
                if (dr.Length != 0)
                {
                    pi_HdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["HdrInfo"].ToString());
                    if (pi_HdrInfo > 0)
                    {
                        li_Rtrn = ClsSTC_GLB.STC_GLB.Cnvrt_int( 0, dr[0]["DanInfo"].ToString() );
                    }
                }
            }
            return li_Rtrn;
        }

        private void setOutdoor2ListView()
        {
            // With no outdoors the list stays empty and gi_iniSelectItem keeps its value.
            if (Utils._dstOutdoor.Tables[0].Rows.Count == 0) return;

            int li_idx = 0;
            int li_Selct = 0;
            foreach (DataRow row in Utils._dstOutdoor.Tables[0].Rows)
            {
                // Name + model identification
                ListViewItemEx itm = new ListViewItemEx();
                // The model name shown depends on the brand in the preferences.
                string ls_Model
                    = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(row["OutDR_Model"].ToString(),
                                                            ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                itm.Text = row["Outdr_UName"].ToString() + " " + ls_Model;

                // Image index
                int li_status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["Outdr_Status"].ToString());
                // Status 0 is refined: a discontinued outdoor gets Discontinuance, otherwise the
                // MA_Flag value becomes the status.
                if (li_status == 0)
                {
                    CommonModule mdl = new CommonModule();
                    int li_Discont = mdl.Is_Outdoor_Sales_discontinuance(Utils._Series, row["Outdr_Index"].ToString());
                    if (li_Discont == -1)
                    {
                        li_status = (int)CalcErrorPriority.Discontinuance;
                    }
                    else
                    {
                        li_status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["MA_Flag"].ToString());
                    }
                }
                // change for show the design error
                itm.Tag = row["PrtectFlag"].ToString() + li_status.ToString();      // 9 protect flg
                // The status is also the image index, so each status value needs a matching image
                // in the list.
                itm.ImageIndex = li_status ;
                itm.StateImageIndex = li_status;
                // Index
                itm.ItemKey = row["Outdr_Index"].ToString();

                macs_ListView1.AddItem(itm);
                // Remembers the position of the outdoor already in Utils._dtRowOutdoor so the form
                // opens on it; if none matches, position 0 is used.
                string ls_WorkOutdrIdx = Utils._dtRowOutdoor["Outdr_Index"].ToString();
                if (ls_WorkOutdrIdx == row["Outdr_Index"].ToString()) li_Selct = li_idx;
                li_idx++;
            }
            // Check boxes on the items are how outdoors are locked, which
            // macs_ListView1_ListViewItemChecked watches.
            macs_ListView1.AddcheckBox = true;
            gi_iniSelectItem = li_Selct;
        }
        private void setOutdoor2ListView_Good()
        {
            if (Utils._dstOutdoor.Tables[0].Rows.Count == 0) return;

            List<string> ls = new List<string>();
            foreach (DataRow row in Utils._dstOutdoor.Tables[0].Rows)
            {
                ls.Add(row["Outdr_Index"].ToString());
            }
            // Blanks out outdoors that have no indoor rows, so only outdoors with indoor units
            // reach the list.
            for (int i = 0; i < ls.Count; i++)
            {
                DataRow[] dr = Utils._dstIndoor.Tables[0].Select("Outdr_Index = " + ls[i]);
                if (dr.Length == 0)
                {
                    ls[i] = "";
                }
            }
            // Each pass removes one blank and sets b_fOut false, which the toggle turns back to
            // true for another pass; a pass that finds none leaves it true, which the toggle turns
            // false and ends the loop.
            bool b_fOut = true;
            while (b_fOut)
            {
                for (int i = 0; i < ls.Count; i++)
                {
                    if (ls[i] == "")
                    {
                        ls.Remove("");
                        b_fOut = false;
                        break;
                    }
                }
                b_fOut = !b_fOut;
            }

            if( ls.Count > 0 )
            {
                for(int i = 0; i < ls.Count; i++)
                {
                    // Items built here get protect flag "0" in front of the status, and the status
                    // refined only by MA_Flag.
                    DataRow row = Utils._dstOutdoor.Tables[0].Rows.Find( new Object[]{ls[i], Utils._Series});
		            if( row != null )
		            {        
                        // Case of including the indoor unit
                        ListViewItemEx itm = new ListViewItemEx();
                        itm.Text = row["Outdr_UName"].ToString();
                        int li_status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["Outdr_Status"].ToString());
                        if (li_status == 0) li_status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["MA_Flag"].ToString());
                        itm.Tag = "0" + li_status.ToString();      // 9 protect flg
                        itm.ImageIndex = li_status;
                        itm.StateImageIndex = li_status;
                        itm.ItemKey = row["Outdr_Index"].ToString();
                        macs_ListView1.AddItem(itm);
                    }
                }
            }
        }
        // Preservation of the outdoor information
        private void SetOutdoorInfo2_dtRowOutdoor(string ps_OtdrIdx)
        {
            UnitConversion mdl = new UnitConversion();
            int iOutdr_Indx;
            // int.Parse throws if the key is not a number; the key comes from the list item's
            // ItemKey.
            iOutdr_Indx = int.Parse(ps_OtdrIdx);
            DataRow row = Utils._dstOutdoor.Tables[0].Rows.Find(new Object[] { iOutdr_Indx, Utils._Series });
            if (row != null)
            {
                // Copies the values into the shared current-outdoor row rather than replacing it,
                // so holders of Utils._dtRowOutdoor see the new outdoor.
                Utils._dtRowOutdoor.ItemArray = row.ItemArray;
	
		            // Unchecking first makes the next check raise CheckedChanged even when the box
		            // was already checked; the forced flag keeps that uncheck from resetting data,
		            // and the cleared form flag keeps the length window closed.
		            if(Utils._dtRowOutdoor["PipeInFlg"].ToString() == "1")
		            {
			            gb_forced_checkBox3 = true	;
            		    checkBox3.Checked = false	;
			            gb_forced_checkBox3 = false	;
			            g_PipeLengthFormFlg = false	;
			            checkBox3.Checked = true	;
		            }
                    else
                    {
			            // An outdoor without lengths unchecks the box; if it was checked, the
			            // handler runs its full off path for the new outdoor.
			            g_PipeLengthFormFlg = true	;
            		    checkBox3.Checked = false	;
                    }
                    gs_ActPLength 	 = Utils._dtRowOutdoor["ActPLength"	 ].ToString();
                    gs_HeightDiff 	 = Utils._dtRowOutdoor["HeightDiff"	 ].ToString();
                    gs_ActPLength_ft = Utils._dtRowOutdoor["ActPLength_ft"	 ].ToString();
                    gs_HeightDiff_ft = Utils._dtRowOutdoor["HeightDiff_ft"].ToString();

                    string ls_ActPLength = "";
                    string lable_name = Utils.getUnitDescription((int)UnitSelect.Length, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));
                    // Metres are shown from the numeric value through CnvertActLemgth; feet are
                    // shown from the stored _ft string as is.
                    if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == ( (int)enm_LengthUnit.enm_LengthUnit_m ).ToString() )
                    {
                        ls_ActPLength = Utils._dtRowOutdoor["ActPLength"].ToString();
                        lbl_HeightDiff.Text = mdl.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString())) + lable_name;
                    }
                    else
                    {
                        ls_ActPLength = Utils._dtRowOutdoor["ActPLength_ft"].ToString();
                        lbl_HeightDiff.Text = Utils._dtRowOutdoor["HeightDiff_ft"].ToString() + lable_name;
                    }

                    lbl_ActPLength.ForeColor = Color.Blue;
                    lbl_ActPLength.Text = ls_ActPLength + lable_name;
                    lbl_ActPLengthAct.Text = "";
            }
        }

        // Calculate and display the total length
        private void dispTotalPipeLength()
        {
            // groupBox3 is visible only while checkBox3 is checked, so nothing is computed or
            // shown outside length mode.
            if (groupBox3.Visible == false) return;

            UnitConversion mdl = new UnitConversion();
	        // Total length   
            string ls_Labl = Utils.getUnitDescription((int)UnitSelect.Length, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));
            lbl_TtalPLength.Text = mdl.CnvertActLemgth(gd_TtlPPLength) + ls_Labl;	
            
            Color lo_Color = Color.FromArgb(30, 105, 69);
            // Actual pipe length
            set_stsMessage = "";
            // The actual length needs a longest indoor and at least one outdoor entry; otherwise
            // the computed label is cleared.
            if (gi_MaxPlengthIndrIdx >= 0 && g_IndrPipeLength.Count > (gi_MaxPlengthIndrIdx) && g_OutdrPipeLength.Count > 0)
            {// Confirm the array of a substitution is valid
                // Displayed on the label
                if ( Utils._dtPrefernce.Rows[0]["Length"].ToString() == ((int)enm_LengthUnit.enm_LengthUnit_m).ToString() )
                {
                    lbl_ActPLength.Text 		= gs_ActPLength	+ls_Labl	;
                }
                else
                {
                    lbl_ActPLength.Text 		= gs_ActPLength_ft	+ls_Labl	;
                }
                // Outdoor pipe length + indoor pipe length
                double  dl_PipeLngth = g_IndrPipeLength[gi_MaxPlengthIndrIdx] + g_OutdrPipeLength[0];
                if (g_OutdrPipeLength.Count > 1) dl_PipeLngth += g_OutdrPipeLength[1];

                string ls_DigPos = mdl.formatDegit(enm_Preference.enm_Length, 0);
                // The sum is formatted to the length digits and parsed back, so the comparison
                // below uses the shown precision.
                dl_PipeLngth = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dl_PipeLngth.ToString(ls_DigPos));

                // The computed length is stored only when the drawn units belong to the current
                // outdoor.
                if(g_Outdr_Index == g_PbxOutdr_Index)
                {
		            set_realActPLength(dl_PipeLngth );
                }

		        lbl_ActPLengthAct.Text	= mdl.CnvertActLemgth( dl_PipeLngth ) + ls_Labl;
		
                // Examine an error
                if( mdl.formatstdDegitDouble(enm_Preference.enm_Length, ClsSTC_GLB.STC_GLB.Cnvrt_Double(gs_ActPLength )) != dl_PipeLngth)
                {
        		    // A computed length differing from the entered actual length turns both labels
        		    // red and shows message 209 in the status bar.
        		    lo_Color = Color.Red;
                    set_stsMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(209);
                }
            }
            else
            {
                lbl_ActPLengthAct.Text	= "";
            }
	
            lbl_ActPLength.ForeColor 	   = lo_Color;
            lbl_ActPLength.TextAlign 	   = ContentAlignment.MiddleRight;
            lbl_ActPLengthAct.ForeColor   = lo_Color;
            lbl_ActPLengthAct.TextAlign   = ContentAlignment.MiddleRight;
            if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == ((int)enm_LengthUnit.enm_LengthUnit_m).ToString())
            {
                lbl_HeightDiff.Text = mdl.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(gs_HeightDiff)) + ls_Labl;
            }
            else
            {
                lbl_HeightDiff.Text = gs_HeightDiff_ft + ls_Labl;
            }
        
            // Refrigerant amount
            ls_Labl = Utils.getUnitDescription((int)UnitSelect.Weight, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString()));
            // With a check value the labels show the piping charge with the margin left after the
            // factory addition, and the total charge with the check value. Example: piping 10.0,
            // addition 2.5 and check 20 show 10.0 (17.5) and 12.5 (20).
            if (gd_CheckRefgBase > 0)
            {
                string ls_Excess = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(123); //"Excessive charge"
                lbl_Refrigirant.Text		= mdl.CnvertActWeight(gd_TotalRefg)	+ "  " + ls_Labl + "( " + mdl.CnvertActWeight( gd_CheckRefg ) + " " + ls_Excess + " )";
                lbl_RefrigirantMass.Text	= mdl.CnvertActWeight(gd_TotalRefg + gd_fuctRefg) + "  " + ls_Labl + "( " + mdl.CnvertActWeight(gd_CheckRefgBase) + " " + ls_Excess + " )";
            }
            else
            {
               lbl_Refrigirant.Text = mdl.CnvertActWeight(gd_TotalRefg) + ls_Labl + "  ";
               lbl_RefrigirantMass.Text = "";
            }
        }
        
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // The global outdoor row is found by index and series, so PipeInFlg is saved there as
            // well as in the working copy.
            DataRow row =  Utils._dstOutdoor.Tables[0].Rows.Find( new Object[]{g_Outdr_Index, Utils._Series});
            
            // The result group and both length buttons are shown only in length mode.
            groupBox3.Visible = checkBox3.Checked;
            button1.Visible = checkBox3.Checked;
            button2.Visible = checkBox3.Checked;
            // Turning length mode on forces a full check next time and opens the length window
            // unless it is already open or the form flag is cleared; the size options are
            // unchecked so the diagram returns to Normal mode.
            if (checkBox3.Checked)
            {
                gb_PLngthChange = true;
                Utils._dtRowOutdoor["PipeInFlg"] = 1;
                // Save globally
                if( row != null )
                {
                    row["PipeInFlg"] = 1;
                }
                if (_PLfrm.FormStatus == false)
                {
                    checkBox1.Checked = false;
                    checkBox2.Checked = false;
                    _drawP.PlngthMode = true;
                    PipeLengthFormControl(g_PipeLengthFormFlg );
                }
            }
            else
            {
                gCF_Piping.ErrorPanelCntrol(false);
                _drawP.PlngthMode	  = false;
                PipeLengthFormControl(false);

	            // A highlighted error pipe is drawn back in blue before the highlight state is
	            // cleared.
	            if(gi_UnitKind > 0)
			        {
				          Pen wp_Pen = new Pen(Color.Blue, 3);
				          drow_ErrPipe(wp_Pen)	;
				          wp_Pen.Dispose();
				          gi_UnitKind = 0;
			        }
		    
			        // Skipped during the forced uncheck of SetOutdoorInfo2_dtRowOutdoor, which
			        // keeps the stored real length of an outdoor that has lengths.
			        if(!gb_forced_checkBox3)  set_realActPLength(0);

                Utils._dtRowOutdoor["PipeInFlg"] = 0;
                // Save globally
                if( row != null)
                {
                    row["PipeInFlg"] = 0;
                }
		
		            // Leaving length mode clears a design error status, since there are no length
		            // checks to fail.
		            setStatusOfOutdoorInfo((int)CalcErrorPriority.Noerror);

            		if(!gb_forced_checkBox3)  PipeLengthChange();
            }
            // From now on a user's check opens the length window.
            g_PipeLengthFormFlg = true;
            pictureBox1.Refresh();
        }
        private void PipeLengthFormControl(bool pb_Flg)
        {
	          // The window's own flag records whether it is open, which other handlers test before
	          // opening it or taking clicks.
	          _PLfrm.FormStatus = pb_Flg;
	
	          if( pb_Flg == true )
	          {
		            // The parent's top-left corner is given to the window before it is shown, so
		            // it can place itself relative to this form.
		            ThisTopLeft();		// Getting upper left coordinate
		            _PLfrm.init_others(13);
		            _PLfrm.Show();
		            _PLfrm.Focus(); // Select the form
	          }
	          else
	          {
		            _PLfrm.Hide();
	          }
        }

        private void ThisTopLeft()
        {
            CommonModule mdl = new CommonModule();
            int[] li_TL = mdl.getDisplayLeftTop(this);
	        _PLfrm.ParentsTopLeft = li_TL;
        }


        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
           // Only _bmp is painted; until the first draw the picture box shows its background.
           if(_bmp != null)
            {
                e.Graphics.DrawImage(_bmp, 0, 0, _bmp.Width, _bmp.Height);
            }
        }
		
        private void tsBtn_Click(object sender, EventArgs e)
        {
            bool up_flg = false;
            // A refused combine, header or release says why in the status bar.
            Utils._errorIndex = 0;

            ToolStripButton tsb = (ToolStripButton)sender;
            // Combine, header and release redraw and count as edits only when the engine accepts
            // them; a refused action leaves its message number in Utils._errorIndex.
            if (tsb.Name == "tsBtn_Combine")
            {
                if (_drawP.Engine_Combine() == true)
                {
                    DrawPipingForm();
                    _ModifyFlg = true;
                    up_flg = true;
                }
            }
            else if (tsb.Name == "tsBtn_Header")
            {
                // Set header
                if (_drawP.Engine_Header() == true)
                {
                    DrawPipingForm();
                    _ModifyFlg = true;
                    up_flg = true;
                }
            }
            else if (tsb.Name == "tsBtn_Release")
            {
                // Release combi
                if (_drawP.Engine_Release() == true)
                {
                    DrawPipingForm();
                    _ModifyFlg = true;
                    up_flg = true;
                }
            }
            else if (tsb.Name == "tsBtn_Up")
            {
                // Decrement order
                _drawP.changeOrder(-1);
                // Up and Down always redraw and count as edits; the engine changes the order of
                // the selected unit.
                DrawPipingForm();
                tsBtn_DoUndo_Control();
                _ModifyFlg = true;
                up_flg = true;
            }
            else if (tsb.Name == "tsBtn_Dpwn")
            {
                // Increment order
                _drawP.changeOrder(+1);
                DrawPipingForm();
                tsBtn_DoUndo_Control();
                _ModifyFlg = true;
                up_flg = true;
            }
            else if (tsb.Name == "tsBtn_Qstn")
            {
                Information_Form Inform = new Information_Form(DisplayNo);
                Inform.Owner = this;
                Inform.ShowDialog(this);
                Inform.Dispose();
            }
            // The status bar shows the refusal message, or is cleared when nothing was refused.
            set_stsMessage = (Utils._errorIndex > 0) ? ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(Utils._errorIndex) : "";
            // Is there an effect on the pipe length?
	        if(checkBox3.Checked && up_flg)
            {
		            // A layout change moves pipes, so in length mode the check runs again.
		            gb_PLngthChange = true;
		            PipeLengthCheckStream();
	        }
        }

        private void tsBtn2_Click(object sender, EventArgs e)
        {
            bool up_flg = false;
            // Undo, redo and reset always count as edits, so the layout is saved when leaving the
            // outdoor.
            _ModifyFlg  = true ;

            ToolStripButton tsb = (ToolStripButton)sender;
            if (tsb.Name == "tsBtn_Undo")
            {
                // Undo and redo move the history pointer by one; the buttons are enabled only when
                // that move stays inside the history.
                Do_Undo(-1);
                up_flg = true;
            }
            else if (tsb.Name == "tsBtn_Do")
            {
                Do_Undo(1);
                up_flg = true;
            }
            else if (tsb.Name == "tsBtn_Reset")
            {
                Reset_Narabi();
                up_flg = true;
            }
            // Is there an effect on the pipe length?
            if (checkBox3.Checked && up_flg)
            {
                gb_PLngthChange = true;
                PipeLengthCheckStream();
            }
        }
        private void Do_Undo(int pi_Kind)
        {
            // The pointer moves first, then changeViewOrder applies the order stored at that
            // point, then the diagram is redrawn.
            _drawP.HistPointer += pi_Kind;

            _drawP.changeViewOrder();
            DrawPipingForm();
        }

        private void Reset_Narabi()
        {
            //--------------
            // There is a need for reconnection
            //-------------
            // Update in conditional patterns
            if( gdt_Indoor == null) return;

	            // Writes the snapshot connect order back into the global indoor rows, looked up by
	            // indoor index and series.
	            foreach(DataRow row in gdt_Indoor.Rows)
	            {
                DataRow lo_IndrRow =  Utils._dstIndoor.Tables[0].Rows.Find( new Object[]{row["INDR_Index"].ToString(), Utils._Series} );
                // Overwrite desired row
                lo_IndrRow["CnectOrder"]     = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["CnectOrder"].ToString());
            }

            // Restore initial value of pipe connection order
            if (g_dtViwConnect.Count > 0)
            {
                // Rows are deleted from the last index down so the remaining indexes stay valid
                // while the view shrinks.
                for (int i = g_dtViwConnect.Count - 1; i >= 0; i--)
                {
                    g_dtViwConnect.Delete(i);
                }
            }

            // indoor unit re-draw
            if (g_SelectItem != null)
            {
                // The units are rebuilt from the restored data and redrawn.
                make_IndoorPipeUnit(g_SelectItem.ItemKey);
                DrawPipingForm();
            }
        }

        public void MakeConnectInfo()
        {
            // Runs only after a toolbar edit and once an outdoor has been loaded.
            if (!_ModifyFlg) return;
            if (g_dtViwIndr == null) return;
            // Every connect row of this outdoor is deleted and rebuilt from the units: one row per
            // unit per dan, keyed by connect order index + 1 and dan j.
            DataRow[] dr = Utils._dstOutdoor.Tables[1].Select("Outdr_Index = " + g_Outdr_Index.ToString());
            foreach (DataRow r in dr) r.Delete();

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                for (int j = 0; j < g_IndrUnit[i].DanGrNo.Count; j++)
                {
                    DataRow r = Utils._dstOutdoor.Tables[1].NewRow();

                    r["Outdr_Index"] = g_Outdr_Index;
                    r["Series"] = Utils._Series;
                    r["CnectOrder"] = g_IndrUnit[i].index + 1;
                    r["Dan"] = j;
                    r["DanInfo"] = g_IndrUnit[i].DanGrNo[j];
                    // The header is stored only on the row of its dan (the unit's current dan,
                    // or on a heat-recovery system the branch line in front of its box).
                    if ((g_IndrUnit[i].HeaderDan >= 0 ? g_IndrUnit[i].HeaderDan : g_IndrUnit[i].CurrentDan) == j) {
                        r["HdrInfo"] = g_IndrUnit[i].HdrInfo;
                    }
                    else 
                    {
                        r["HdrInfo"] = 0;
                    }
                    // Per-dan values come from the unit's lists, which must have an entry for each
                    // dan in DanGrNo.
                    r["SPInfo"] = g_IndrUnit[i].SPInfo[j];
                    r["Sum_INDR_ModelCD_Hor"] = g_IndrUnit[i].TtlModelCD[j].Hol;
                    r["Sum_INDR_ModelCD_Ver"] = g_IndrUnit[i].TtlModelCD[j].Ver;
                    Utils._dstOutdoor.Tables[1].Rows.Add(r);
                }
            }
            // The branch boxes of a heat-recovery system, which the wiring screen reads.
            _drawP.Save_RbConnectInfo();
        }

        private void Piping_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The length window is closed with the form only if it is open.
            if (_PLfrm.FormStatus) _PLfrm.Close();
        }

        public void FormClosingProsess()
        {
            // Called from outside before the screen closes: the list's lock check boxes become
            // protect flags, then the layout is saved.
            CommonModule mdl = new CommonModule();
            mdl.OutdoorProtectFlag(macs_ListView1);
            MakeConnectInfo();
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            indrUnit_sizeChange();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            indrUnit_sizeChange();
        }

        private void indrUnit_sizeChange()
        {
            // checkBox1 and checkBox2 together give the mode: both HorizontalNarrow, checkBox1
            // alone Wide, checkBox2 alone Narrow, neither Normal.
            if (checkBox1.Checked)
            {
                if (checkBox2.Checked)
                {
                    g_DrawMode = (int)IndrUnitKind.HorizontalNarrow;
                }
                else
                {
                    g_DrawMode = (int)IndrUnitKind.Wide;
                }
            }
            else
            {
                if (checkBox2.Checked)
                {
                    g_DrawMode = (int)IndrUnitKind.Narrow;
                }
                else
                {
                    g_DrawMode = (int)IndrUnitKind.Normal;
                }
            }

            // The units are rebuilt and redrawn only if they belong to the current outdoor; the
            // length check reruns only in Normal mode.
            if (g_PbxOutdr_Index == g_Outdr_Index)
            {
                ConvertIndoorUnit();
                DrawPipingForm();

                if (checkBox3.Checked == true && g_DrawMode == (int)IndrUnitKind.Normal)
                {
                    gb_PLngthChange = true;
                    PipeLengthCheckStream();
                }
            }

            // Selects the current outdoor's item again in the list.
            macs_ListView1.selectItem = g_SelectItem.Index;
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // The MouseUp right after a double-click is swallowed, so opening the window does not
            // also set a length.
            if (wb_Dblclick)
            {
                wb_Dblclick = false;
            }
            else
            {
                // Lengths are taken only while the length window is open and length mode is on.
                if (_PLfrm.FormStatus == false) return;
                if (checkBox3.Checked)
                {
                    int li_Idx = 0;
                    int li_dan = 0;
                    int li_HitKind = CalcClickArea(e, out li_Idx, out li_dan);
                    if (li_HitKind >= 0)
                    {
                        // Pipe length of indoor outdoor
                        _drawP.Set_PipeLength(li_HitKind, li_Idx, li_dan, _PLfrm.txt_Length);
                        gb_PLengthUnsaved = true;
                        pictureBox1.Refresh();
                        gb_PLngthChange = true;
                    }
                }
            }
        }

        //-----------------------
        // coordinate I decide whether it is an indoor outdoor
        //-----------------------
        // [RETURN]
        // 	-1 = None
        //	0 = Outdoor pipe length
        //  1	= Indoor pipe length
        // [OUT]pi_Idx
        // [OUT]pi_dan
        private int CalcClickArea(MouseEventArgs e, out int pi_Idx, out int pi_dan)
        {
            pi_Idx = 0;
            pi_dan = 0;
            int li_Rtrn = -1;
            int bias_x = _drawP.BiasX;
            int bias_y = _drawP.BiasY;
            int width = _drawP.Pwidth;
            int height = _drawP.PHeight;
	
	          int	li_OutrBias = _drawP.OutDrBiasY;
	          int	li_OutrWidth= _drawP.OutdrWidth;
	          int	li_Comelite = _drawP.OutrBitwn ;
            
	          // Nothing can be clicked for an outdoor with a catalog data error.
	          if( Utils._dtRowOutdoor["Outdr_Status"].ToString() == ((int)CalcErrorPriority.CatlogdataError).ToString()) return li_Rtrn; // Unknown data
	
	          // Get maximum and minimum of dan
            int	 max = _drawP.getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            // First dan index + 1 dan header
	          if (_drawP.HasHeader(g_IndrUnit[0], g_dtViwIndr.Count) == true)
            {
                // Counting the header column keeps clicks on it inside the accepted dan range.
                max++;
            }

            // Only Normal mode is hit-tested; in every other mode the result is -1.
            if (g_DrawMode == (int)IndrUnitKind.Normal)
            {
                // Left of the first indoor column is the outdoor side, split into bands down from
                // OutDrBiasY: up to OutdrWidth is the actual distance, then the first combine line
                // in two parts and the second one below it; y values outside these bands give -1.
                if (e.X < bias_x - width)
                {
                    li_Rtrn = (int)PpHitRectanKind.OutDoor;
                    if (e.Y <= li_OutrBias + li_OutrWidth)
                    {
                        pi_Idx = (int)PpHitRectanKind.Idx_ActualDistance;
                        pi_dan = 0;
                    }
                    else if (li_OutrBias + li_OutrWidth < e.Y && e.Y < li_OutrBias + li_OutrWidth + li_Comelite - li_OutrWidth)		// first comelight											
                    {
                        pi_Idx = 2;
                        pi_dan = 1;
                    }
                    else if (li_OutrBias + li_OutrWidth + li_Comelite - li_OutrWidth < e.Y && e.Y <= li_OutrBias + li_OutrWidth + li_Comelite)		// first comelight			
                    {
                        pi_Idx = 2;
                        pi_dan = 0;
                    }
                    else if (li_OutrBias + li_OutrWidth + li_Comelite < e.Y && e.Y <= li_OutrBias + li_OutrWidth + li_Comelite * 2)		// second comelight								
                    {
                        pi_Idx = 3;
                        pi_dan = 0;
                    }
                    else
                    {
                        pi_Idx = -1;
                        pi_dan = -1;
                        li_Rtrn = -1;
                    }
                }
                else
                {
                    li_Rtrn = (int)PpHitRectanKind.IndoorUnit;
                    if (e.X <= bias_x)
                    {
                        pi_dan = 0;
                    }
                    else
                    {
                        // The dan is the column right of BiasX, rounded up. With BiasX 100 and
                        // Pwidth 60, x = 170 gives ceil(70 / 60) = 2; x = 100 or less gives 0.
                        pi_dan = (int)Math.Ceiling((e.X - (double)bias_x) / width);
                    }
                    // Turn
                    if ((max + 1) < pi_dan)
                    {
                        // A column beyond the last dan plus one is outside the diagram.
                        pi_dan = -1;
                        li_Rtrn = -1;
                    }

                    // The row is counted from BiasY - PHeight. With BiasY 50 and PHeight 40, y =
                    // 75 gives ceil(65 / 40) = 2, minus 1 = unit 1; indexes outside the indoor
                    // list give -1.
                    pi_Idx = (int)Math.Ceiling((e.Y - ((double)bias_y - height)) / height);
                    pi_Idx = pi_Idx - 1;
                    if (pi_Idx < 0 || pi_Idx >= g_dtViwIndr.Count)
                    {
                        pi_Idx = -1;
                        li_Rtrn = -1;
                    }
                }
            }
            return li_Rtrn;
        }
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            if (checkBox3.Checked)
            {
                // A double-click opens the window only in length mode when it is closed; the size
                // options are unchecked so the diagram is in Normal mode for clicking.
                if (_PLfrm.FormStatus == false)
                {
                    wb_Dblclick = true;
                    checkBox1.Checked = false;
                    checkBox2.Checked = false;
                    PipeLengthFormControl(true);
                }
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // The size options are unchecked first because clicks set lengths only in Normal mode.
            checkBox1.Checked = false;
            checkBox2.Checked = false;
            PipeLengthFormControl(true);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Lengths are cleared only after the user confirms.
            DialogResult dr = Utils.ShowYesDialog(MessageType.ResetPipeLength);
            if (dr == DialogResult.Yes)
            {
                Rest_PipeLength();
            }
        }
        private void Rest_PipeLength()
        {
            // Restore the pipe length
            if (g_dtViwIndrPP.Count > 0)
            {
                // Deleting from the last index down keeps the remaining indexes valid.
                for (int i = g_dtViwIndrPP.Count - 1; i >= 0; i--)
                {
                    g_dtViwIndrPP.Delete(i);
                }
            }

            if (g_dtViwOutdrPP.Count > 0)
            {
                for (int i = g_dtViwOutdrPP.Count - 1; i >= 0; i--)
                {
                    g_dtViwOutdrPP.Delete(i);
                }
            }
            // The stored real length is reset with the entered lengths.
            set_realActPLength(0);

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                g_IndrUnit[i].PipeDLngth = gCF_Piping.get_PipeDlength((i + 1), g_dtViwIndrPP);
                g_IndrUnit[i].PipeCLength = gCF_Piping.get_PipeClength((i + 1), g_dtViwIndrPP);
            }
            _drawP.OutdrPLength = gCF_Piping.get_OutdoorPipeLength(g_dtViwOutdrPP);
            // The cleared lengths are stored at once, in the rows the capacity simulation reads.
            gCF_Piping.MakePipeLengthInfo(_drawP, g_dtViwIndr, g_IndrUnit);

            // The diagram is redrawn and the check forced, so the error grid reflects the cleared
            // lengths.
            DrawPipingForm();
            gb_PLngthChange = true;
            PipeLengthCheckStream();
        }

        private int disp_PPErrorGrid()
        {
            int li_RwsCount = 0;

            // Re-reads the whole error table written by CheckPipeLengthError; the row count is
            // returned to decide the outdoor status.
            gdt_PPError = ClsSTC_GLB.STC_GLB.mgo_Dba.get_PipeLengthError();
            li_RwsCount = gdt_PPError.Rows.Count;
            if (li_RwsCount > 0)
            {
                gCF_Piping.Set_PPErrorGrid(gdt_PPError, g_IndrUnit);
                dg_Error.DataSource = gdt_PPError;              // Make grid conbination
                // The panel is hidden and shown again so it is laid out anew with the new rows.
                gCF_Piping.ErrorPanelCntrol(false);
                gCF_Piping.ErrorPanelCntrol(true);
            }
            else
            {
                gCF_Piping.ErrorPanelCntrol(false);
                // With no errors, a remaining highlight is drawn back in blue and cleared.
                if (gi_UnitKind > 0)
                {
                    Pen pen = new Pen(Color.Blue, 3);
                    drow_ErrPipe(pen)    ;
                    pen.Dispose();
                    gi_UnitKind = 0             ;
                }
            }
            
            return li_RwsCount;
        }

        private void dg_Error_SelectionChanged(object sender, EventArgs e)
        {
            // No highlighting in Horizontal mode.
            if (checkBox2.Checked) return;
            // The previous highlight is drawn back in blue before another is drawn, so only one
            // pipe is orange at a time.
            if (gi_UnitKind > 0)
            {
                Pen wp_Pen = new Pen(Color.Blue, 3);
                drow_ErrPipe(wp_Pen);
                wp_Pen.Dispose();
                gi_UnitKind = 0;
            }

            if (dg_Error.SelectedRows.Count > 0)
            {
                gi_UnitKind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dg_Error.SelectedRows[0].Cells["UnitKind"].Value.ToString());
                gi_UnitIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dg_Error.SelectedRows[0].Cells["UnitIndex"].Value.ToString());
                gi_ErrKind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dg_Error.SelectedRows[0].Cells["ErrKind"].Value.ToString());
                // A negative unit index has no pipe to highlight; the values are still kept for
                // the next redraw.
                if (gi_UnitIndex < 0) return;
                Pen wp_Pen = new Pen(Color.Orange, 3);
                drow_ErrPipe(wp_Pen);
                wp_Pen.Dispose();
            }
        }

        private void drow_ErrPipe(Pen p_pen)
        {
            // The outdoor position from the current row is passed to each outdoor drawing call.
            int li_Pos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtRowOutdoor["Position"].ToString());
            if ( gi_UnitKind == (int)PipeLengthErrKind.OutdoorPipeLengthError)
            {
                // Exist first comelite
                if (gi_ErrKind == (int)PipeLengthErrSpec.ComelightPipeLengthOver)
                {
                    // For a combine-line error the index sets the lines drawn: 1 the line with
                    // index 0, 2 the first combine line and the actual distance, anything else the
                    // first combine line, separator and second combine line.
                    if (gi_UnitIndex == 1) _drawP.Draw_EachOutdoorPiping(p_pen, gi_UnitIndex - 1, li_Pos);
                    else if (gi_UnitIndex == 2)
                    {
                        _drawP.Draw_EachOutdoorPiping(p_pen, (int)PpHitRectanKind.Idx_Combinelite, li_Pos);
                        _drawP.Draw_EachOutdoorPiping(p_pen, (int)PpHitRectanKind.Idx_ActualDistance, li_Pos);
                    }
                    else
                    {
                        _drawP.Draw_EachOutdoorPiping(p_pen, (int)PpHitRectanKind.Idx_Combinelite, li_Pos);
                        _drawP.Draw_EachOutdoorPiping(p_pen, (int)PpHitRectanKind.Idx_HyderaulicSeparator, li_Pos);
		                _drawP.Draw_EachOutdoorPiping(p_pen, (int)PpHitRectanKind.Idx_SecondCombinelite, li_Pos);
                    }
                }//-------------
                else
                {
                    _drawP.Draw_EachOutdoorPiping(p_pen, gi_UnitIndex - 1, li_Pos);
                }
            }
            else
            {
                // An indoor error draws that indoor's pipe; for the minimum and maximum path
                // limits the outdoor main pipe is drawn too, since both are part of that path.
                _drawP.Draw_EachIndoorPiping(p_pen, gi_UnitIndex, true, false);
                if (gi_ErrKind == (int)PipeLengthErrSpec.MinimumIndoorPipeLengthOver
                    || gi_ErrKind == (int)PipeLengthErrSpec.MaximumIndoorPipeLengthOver)
                {
                    _drawP.Draw_EachOutdoorPiping(p_pen, 0, li_Pos);
                }
            }
            pictureBox1.Refresh();
        }

        private void DebugPrint()
        {
            // Writes each unit's DanGrNo values to the console, one line per unit.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                int li_DanCount = g_IndrUnit[i].DanGrNo.Count;
                for (int j = 0; j < li_DanCount; j++)
                {
                    System.Console.Write("{0}, ", g_IndrUnit[i].DanGrNo[j]);
                }
                System.Console.WriteLine();
            }
        }

        private void set_realActPLength(double pd_MxLngth)
        {
	          CommonModule mdl = new CommonModule();
	          // The value goes to the working row and, through CommonModule, to the same outdoor
	          // in the global data set, and is passed on to the drawing engine.
	          Utils._dtRowOutdoor["realActPLength"] = pd_MxLngth;
	          mdl.set_realActPLength2dstOutdoor(Utils._dtRowOutdoor["Outdr_Index"].ToString(), pd_MxLngth);
	          gCF_Piping.set_drawP_ActPLength( _drawP);
        }
        
        //-----------------------
        // Re-calculate of the pipe conformity
        //-----------------------
        private void PipeLengthChange()
        {
	          // Does nothing until the error grid has been read once, and acts only when it shows
	          // no errors.
	          if(gdt_PPError == null) return;
	          if(gdt_PPError.Rows.Count == 0 )
            {
		          // Review of piping dimensional regulations
		          CommonModule mdl = new CommonModule();
              // When the B diameter rules change for this series and outdoor type, the diameters
              // are recomputed and the selection handler reloads and redraws the whole outdoor.
              if (ClsSTC_GLB.STC_GLB.mgo_Dba.Ischange_PipeDiaSize_B(Utils._Series,
                                                                  ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Type"].ToString())))
              {
                  mdl.get_PipeDiaOfPipeB(Utils._Series, Utils._dtRowOutdoor["Outdr_Model"].ToString(), 0); // Re-calculate the pipe diameter of the B
		              macs_ListView1_AfterItemeSelectd(macs_ListView1, null);      					  // Make outdoor unit to redraw
              }
		          if(checkBox3.Checked == true)
              {//-------------
		          		// When gCF_Piping reports that the actual length changed, the label goes
		          		// back to blue, the status message is cleared and the entered value is
		          		// taken from the row.
		          		if( gCF_Piping.ActualPipeLengthModified(1, Utils._dtRowOutdoor) )
			              {
				              lbl_ActPLengthAct.ForeColor = Color.Blue;
					            set_stsMessage 				= "";
					            gs_ActPLength = Utils._dtRowOutdoor["ActPLength"].ToString();
			              }
			          }
	          }
        }
		
		//-----------------------
        // Examination of the alignment of the highest
		//-----------------------
        private bool Check_HighLow_Lngest( double pd_OutrPP )
        {
            bool b_Rtn = true;
            int liPos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
            // Applies unless the outdoor position is Horizontal: the longest path must be at least
            // the height difference. Example: outdoor 12 + longest indoor 15 = 27 against a height
            // difference of 30 records an error on that indoor.
            if (liPos != (int)OutdrPositionKind.Horizontal)
            {
                double dl_HeightDiff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString());
                double dl_Plngth = pd_OutrPP + g_IndrPipeLength[gi_MaxPlengthIndrIdx];
                if (dl_Plngth < dl_HeightDiff)
                {
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr((int)PipeLengthErrSpec.HighestIndoorAttachPointOver, (int)PpHitRectanKind.IndoorUnit, gi_MaxPlengthIndrIdx, "");
                    b_Rtn = false;
                }
            }
            return b_Rtn;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components are disposed only when disposing from code, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The length form is a separate window, hidden or not, and goes with this screen.
            if (disposing) _PLfrm.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tooltips set here are replaced by MenuStrip_Image from the language table.
        /// groupBox3, button1 and button2 start hidden until checkBox3 is checked. Its value
        /// labels are 14 high: Mono draws no text in a label lower than its font's line.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tsBtn2 = new System.Windows.Forms.ToolStrip();
            this.tsBtn_Undo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Do = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Reset = new System.Windows.Forms.ToolStripButton();
            this.tsBtn = new System.Windows.Forms.ToolStrip();
            this.tsBtn_Combine = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Header = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Release = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Up = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Dpwn = new System.Windows.Forms.ToolStripButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.macs_ListView1 = new NewVRF.CustomTool.Macs_ListView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lbl_RefrigirantMass = new System.Windows.Forms.Label();
            this.lbl_ActPLengthAct = new System.Windows.Forms.Label();
            this.lbl_Refrigirant = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbl_TtalPLength = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbl_ActPLength = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_HeightDiff = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.dg_Error = new NewVRF.CustomTool.DataGridViewEx();
            this.panel2.SuspendLayout();
            this.tsBtn2.SuspendLayout();
            this.tsBtn.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Error)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel5);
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
            this.tsBtn2.Location = new System.Drawing.Point(8, 61);
            this.tsBtn2.Name = "tsBtn2";
            this.tsBtn2.Size = new System.Drawing.Size(93, 25);
            this.tsBtn2.TabIndex = 11;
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
            this.tsBtn_Header,
            this.toolStripSeparator2,
            this.tsBtn_Release,
            this.toolStripSeparator3,
            this.tsBtn_Up,
            this.toolStripSeparator4,
            this.tsBtn_Dpwn});
            this.tsBtn.Location = new System.Drawing.Point(295, 61);
            this.tsBtn.Name = "tsBtn";
            this.tsBtn.Size = new System.Drawing.Size(151, 25);
            this.tsBtn.TabIndex = 10;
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
            // tsBtn_Header
            // 
            this.tsBtn_Header.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Header.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Header.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Header.Name = "tsBtn_Header";
            this.tsBtn_Header.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Header.Text = "Add header";
            this.tsBtn_Header.ToolTipText = "Modify Indoor";
            this.tsBtn_Header.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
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
            // tsBtn_Up
            // 
            this.tsBtn_Up.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Up.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Up.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Up.Name = "tsBtn_Up";
            this.tsBtn_Up.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Up.Text = "Up indoor order";
            this.tsBtn_Up.ToolTipText = "Delete indoor";
            this.tsBtn_Up.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Dpwn
            // 
            this.tsBtn_Dpwn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Dpwn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Dpwn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Dpwn.Name = "tsBtn_Dpwn";
            this.tsBtn_Dpwn.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Dpwn.Text = "Down indoor order";
            this.tsBtn_Dpwn.ToolTipText = "Question";
            this.tsBtn_Dpwn.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(215, 231, 214);
            this.panel3.Controls.Add(this.macs_ListView1);
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Location = new System.Drawing.Point(4, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(179, 578);
            this.panel3.TabIndex = 1;
            // 
            // macs_ListView1
            // 
            this.macs_ListView1.AddcheckBox = false;
            this.macs_ListView1.DataSourse = null;
            this.macs_ListView1.ExceptIndoor = 0;
            this.macs_ListView1.ItemSelectEvent = false;
            this.macs_ListView1.Location = new System.Drawing.Point(1, 3);
            this.macs_ListView1.MultiSelect = false;
            this.macs_ListView1.Name = "macs_ListView1";
            this.macs_ListView1.Size = new System.Drawing.Size(174, 228);
            this.macs_ListView1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.FromArgb(237, 244, 243);
            this.groupBox3.Controls.Add(this.lbl_RefrigirantMass);
            this.groupBox3.Controls.Add(this.lbl_ActPLengthAct);
            this.groupBox3.Controls.Add(this.lbl_Refrigirant);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.lbl_TtalPLength);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.lbl_ActPLength);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.lbl_HeightDiff);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Location = new System.Drawing.Point(4, 289);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(170, 191);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Visible = false;
            // 
            // lbl_RefrigirantMass
            // 
            this.lbl_RefrigirantMass.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_RefrigirantMass.ForeColor = System.Drawing.Color.FromArgb(30, 105, 69);
            this.lbl_RefrigirantMass.Location = new System.Drawing.Point(8, 171);
            this.lbl_RefrigirantMass.Name = "lbl_RefrigirantMass";
            this.lbl_RefrigirantMass.Size = new System.Drawing.Size(130, 14);
            this.lbl_RefrigirantMass.TabIndex = 20;
            this.lbl_RefrigirantMass.Text = "home";
            this.lbl_RefrigirantMass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_ActPLengthAct
            // 
            this.lbl_ActPLengthAct.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_ActPLengthAct.ForeColor = System.Drawing.Color.Blue;
            this.lbl_ActPLengthAct.Location = new System.Drawing.Point(30, 80);
            this.lbl_ActPLengthAct.Name = "lbl_ActPLengthAct";
            this.lbl_ActPLengthAct.Size = new System.Drawing.Size(108, 14);
            this.lbl_ActPLengthAct.TabIndex = 19;
            this.lbl_ActPLengthAct.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_Refrigirant
            // 
            this.lbl_Refrigirant.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_Refrigirant.ForeColor = System.Drawing.Color.FromArgb(30, 105, 69);
            this.lbl_Refrigirant.Location = new System.Drawing.Point(9, 156);
            this.lbl_Refrigirant.Name = "lbl_Refrigirant";
            this.lbl_Refrigirant.Size = new System.Drawing.Size(130, 14);
            this.lbl_Refrigirant.TabIndex = 18;
            this.lbl_Refrigirant.Text = "home";
            this.lbl_Refrigirant.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(5, 140);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(116, 14);
            this.label6.TabIndex = 17;
            this.label6.Text = "Actual piping length";
            // 
            // lbl_TtalPLength
            // 
            this.lbl_TtalPLength.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_TtalPLength.ForeColor = System.Drawing.Color.FromArgb(30, 105, 69);
            this.lbl_TtalPLength.Location = new System.Drawing.Point(29, 126);
            this.lbl_TtalPLength.Name = "lbl_TtalPLength";
            this.lbl_TtalPLength.Size = new System.Drawing.Size(108, 14);
            this.lbl_TtalPLength.TabIndex = 16;
            this.lbl_TtalPLength.Text = "home";
            this.lbl_TtalPLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(5, 111);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(116, 14);
            this.label5.TabIndex = 15;
            this.label5.Text = "Actual piping length";
            // 
            // lbl_ActPLength
            // 
            this.lbl_ActPLength.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_ActPLength.ForeColor = System.Drawing.Color.FromArgb(30, 105, 69);
            this.lbl_ActPLength.Location = new System.Drawing.Point(29, 66);
            this.lbl_ActPLength.Name = "lbl_ActPLength";
            this.lbl_ActPLength.Size = new System.Drawing.Size(108, 14);
            this.lbl_ActPLength.TabIndex = 14;
            this.lbl_ActPLength.Text = "home";
            this.lbl_ActPLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_ActPLength.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(5, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(116, 14);
            this.label4.TabIndex = 13;
            this.label4.Text = "Actual piping length";
            // 
            // lbl_HeightDiff
            // 
            this.lbl_HeightDiff.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_HeightDiff.ForeColor = System.Drawing.Color.FromArgb(30, 105, 69);
            this.lbl_HeightDiff.Location = new System.Drawing.Point(29, 51);
            this.lbl_HeightDiff.Name = "lbl_HeightDiff";
            this.lbl_HeightDiff.Size = new System.Drawing.Size(108, 14);
            this.lbl_HeightDiff.TabIndex = 12;
            this.lbl_HeightDiff.Text = "home";
            this.lbl_HeightDiff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(161, 43);
            this.label3.TabIndex = 8;
            this.label3.Text = "Height differenc";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(237, 244, 243);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.checkBox3);
            this.groupBox2.Location = new System.Drawing.Point(4, 481);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(170, 92);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(33, 59);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(102, 24);
            this.button2.TabIndex = 18;
            this.button2.Text = "button3";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(33, 27);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(102, 24);
            this.button1.TabIndex = 17;
            this.button1.Text = "button2";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox3.Location = new System.Drawing.Point(5, 11);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(44, 18);
            this.checkBox3.TabIndex = 3;
            this.checkBox3.Text = "ddd";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(237, 244, 243);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(4, 230);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(170, 59);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox2.Location = new System.Drawing.Point(79, 35);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(74, 18);
            this.checkBox2.TabIndex = 2;
            this.checkBox2.Text = "Horizontal";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(79, 13);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(51, 18);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "Small";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 14);
            this.label2.TabIndex = 8;
            this.label2.Text = "Ver/Hor";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 14);
            this.label1.TabIndex = 7;
            this.label1.Text = "home";
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.AutoScroll = true;
            this.panel4.BackColor = System.Drawing.Color.FromArgb(215, 231, 214);
            this.panel4.Controls.Add(this.pictureBox1);
            this.panel4.Location = new System.Drawing.Point(190, 5);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(810, 440);
            this.panel4.TabIndex = 2;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(811, 452);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.BackColor = System.Drawing.Color.FromArgb(215, 231, 214);
            this.panel5.Controls.Add(this.dg_Error);
            this.panel5.Location = new System.Drawing.Point(190, 447);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(811, 133);
            this.panel5.TabIndex = 3;
            // 
            // dg_Error
            // 
            this.dg_Error.AllowUserToAddRows = false;
            this.dg_Error.AllowUserToDeleteRows = false;
            this.dg_Error.AllowUserToResizeColumns = false;
            this.dg_Error.AllowUserToResizeRows = false;
            this.dg_Error.AutoFocusOut = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_Error.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg_Error.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_Error.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_Error.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dg_Error.IsSetColor = true;
            this.dg_Error.Location = new System.Drawing.Point(0, 0);
            this.dg_Error.Name = "dg_Error";
            this.dg_Error.RowHeadersVisible = false;
            this.dg_Error.RowTemplate.Height = 21;
            this.dg_Error.Size = new System.Drawing.Size(811, 133);
            this.dg_Error.TabIndex = 0;
            this.dg_Error.SelectionChanged += new System.EventHandler(this.dg_Error_SelectionChanged);
            // 
            // J_Piping_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(1016, 713);
            this.Controls.Add(this.tsBtn2);
            this.Controls.Add(this.tsBtn);
            this.Name = "J_Piping_Form";
            this.Load += new System.EventHandler(this.Piping_Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Piping_Form_FormClosing);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.tsBtn, 0);
            this.Controls.SetChildIndex(this.tsBtn2, 0);
            this.panel2.ResumeLayout(false);
            this.tsBtn2.ResumeLayout(false);
            this.tsBtn2.PerformLayout();
            this.tsBtn.ResumeLayout(false);
            this.tsBtn.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_Error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

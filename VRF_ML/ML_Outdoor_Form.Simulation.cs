/*
 * Part of the outdoor-unit form that copies or edits a selected outdoor system and fills the
 * per-indoor-unit capacity labels for a simulation. In the selected tree nodes, entry 0 is the
 * outdoor unit and entries 1 and up are its indoor units, matched by position to check boxes
 * chkBox(i) and labels numbered 100 + i. A simulation first collects the sorted model codes of the
 * checked indoor units and turns them into a combination number. Get_Outdoor_Capa then writes the
 * outdoor capacities into Utils._dtRowOutdoor, which must happen before those ActCapa columns are
 * read. Each unit then gets a share of the outdoor capacity from the indoor capacity tables,
 * scaled by a pipe-length coefficient. gi_SmMLFlag and gi_V3Flag switch several of these steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NewVRF.Modure;
using ClsSTC_GLB;
using System.Data.SqlClient;
using NewVRF;
using NewVRF.Forms;
namespace VRF_ML

{
	public partial class ML_Outdoor_Form : J_Base_Form
	{
		/// <summary>
		/// Makes as many copies of the selected outdoor system as the user enters, copying its
		/// outdoor, indoor, pipe, wiring and option data, then rebuilds the tree.
		/// </summary>
		private void CopySelectedSystem()
		{
			NewVRF.Modure.CF_Outdoor COut = new NewVRF.Modure.CF_Outdoor();

			// Only an outdoor node ("O") can be copied; any other selection does nothing, not even
			// a tree refresh.
			if (this.macs_TreeView1.SelectedNodeKind == "O")
			{
				if (macs_TreeView1.selectedNodeParent.Tag.ToString().Substring(0, 1) == "1")
				{
					/* マスター系統の場合何もしないでOK */
					return;
				}
				// The expansion state is saved before the tree is rebuilt at the end of the
				// method, so it can be restored afterwards.
				List<Boolean> lstExpndStatus = this.macs_TreeView1.NodeExpndStatus();
				List<String> lstAttachTreeView = this.macs_TreeView1.selectedNodes;
				if (lstAttachTreeView.Count > 0)
				{
					// A result of -1 shows an error and stops before any copy is made.
					if (CM.Is_Outdoor_Sales_discontinuance(Utils._Series, lstAttachTreeView) == -1)
					{
						Utils.ShowErrorMessage(ErrorMessageType.OutdrNotExact);
						return;
					}

					int li_CopyCnt = 0;
					Input_Numeric_Form In_F = new Input_Numeric_Form();
					In_F.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
					In_F.ShowDialog();

					// CopyTimes is read only on OK; on cancel the count stays 0 and no copy is
					// made.
					if (In_F.DialogResult == DialogResult.OK)
					{
						li_CopyCnt = In_F.CopyTimes;

						// Utils.MaxOutdrIndex is read again on every pass, and one is added to
						// give the target index of this copy. For example, entering 3 runs the
						// loop for 0, 1 and 2.
						for (int li_Cnt = 0; li_Cnt < li_CopyCnt; li_Cnt++)
						{
							int MaxOutIndex = Utils.MaxOutdrIndex + 1;
							// Entry 0 of the selection is the source outdoor unit. The returned
							// index string ties the copied indoor units to the new outdoor copy.
							string NewOutdr_Index = COut.Copy_OutdoorInfo(MaxOutIndex, lstAttachTreeView[0]);
							int MaxIndrIndex = Utils.MaxIndrIndex;
							// Unlike the calls that follow, this gets the whole selection, because
							// it copies each selected indoor unit.
							COut.Copy_IndoorInfo(MaxOutIndex, NewOutdr_Index, MaxIndrIndex, lstAttachTreeView);
							COut.Copy_DanInfo(lstAttachTreeView[0], MaxOutIndex);
							COut.Copy_OutdoorPipeLength(lstAttachTreeView[0], MaxOutIndex);
							COut.Copy_IndoorPipeLength(lstAttachTreeView[0], MaxOutIndex);
							COut.Copy_WiringInfo(lstAttachTreeView[0], MaxOutIndex);
							COut.Copy_UserOption(lstAttachTreeView[0], MaxOutIndex);
							COut.Copy_OutdoorOption(lstAttachTreeView[0], MaxOutIndex);
						}
					}
					// Disposed on both OK and cancel, since ShowDialog does not dispose the form.
					In_F.Dispose();
				}
				// Runs even when nothing was copied, so the tree is always rebuilt and its
				// expansion restored.
				this.setOutdoor2Treeview();
				this.OutdoorReExpand(lstExpndStatus);
			}
		}

		/// <summary>
		/// Opens the outdoor edit form (mode 1) on the selected nodes and, on OK, redraws the
		/// outdoor details and the tree and rechecks the display state.
		/// </summary>
		private void ModifyButton()
		{
			List<Boolean> lstExpndStatus = this.macs_TreeView1.NodeExpndStatus();
			List<String> lstAttachTreeView = this.macs_TreeView1.selectedNodes;

			if (lstAttachTreeView.Count > 0)
			{
				// Guards the Tag read on the next line; without a parent node, nothing happens.
				if (this.macs_TreeView1.selectedNodeParent == null)
					return;
				if (this.macs_TreeView1.selectedNodeParent.Tag.ToString().Substring(0, 1) == "1")
				{
					/* マスター系統の場合変更ボタンを押下しても何もしない */
					return;
				}
				J_Outdoor_New_Form outNew_Form = new J_Outdoor_New_Form(1);
				outNew_Form.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				outNew_Form.treeViewNodesList = lstAttachTreeView;
				outNew_Form.Owner = this;
				// Owner and the node list are set before ShowDialog so the dialog opens with the
				// current selection.
				if (outNew_Form.ShowDialog(this) == DialogResult.OK)
				{
					this.disp_OutdoorInfo();
					this.setOutdoor2Treeview();
					this.OutdoorReExpand(lstExpndStatus);

					this.WatchDisplayStatus();
				}
				outNew_Form.Dispose();
			}
		}

		#region シュミュレーション
		/// <summary>
		/// Fills the three capacity labels of each selected indoor unit by splitting the outdoor
		/// capacity in proportion to the table capacities of the checked units.
		/// </summary>
		private void SimurationButton()
		{
			NewVRF.Modure.SimpleSetting_Class cSimple = new NewVRF.Modure.SimpleSetting_Class();
			List<String> selectedNodes = this.macs_TreeView1.selectedNodes;

			// At least one indoor node must follow the outdoor node at entry 0.
			if (selectedNodes.Count > 1)
			{
				if (this.macs_TreeView1.selectedNodeParent == null)
					return;
				DataTable dtSimu_Indoor = null;
				// Only checked units contribute. Sorting puts the codes in ascending order, and
				// get_whatListOrder later uses the 1-based position in this sorted list as the R
				// suffix of the capacity column.
				List<decimal> lstIndoorModelCD = get_simulating_Indr_ModelCD(selectedNodes, out dtSimu_Indoor);
				lstIndoorModelCD.Sort();
				String OutdrModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
				// A copy is passed, so Get_CombinationNo cannot change the list used later.
				// selectedNodes[1] is the first indoor unit.
				int iCombiNo = this.Get_CombinationNo(new List<decimal>(lstIndoorModelCD), selectedNodes[1]);

				// A combination number of 0 or less means none was found, and every label is set
				// to "--".
				if (iCombiNo > 0)
				{
					//デフォルトの室外能力
					Get_Outdoor_Capa(0, iCombiNo);
					// The Get_Outdoor_Capa call just above writes ActCapa_C, ActCapa_H and
					// ActCapa_SC for this combination into Utils._dtRowOutdoor. These reads depend
					// on that order. The temperature array it returns is not used here.
					double OtC = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_C"].ToString());
					double OtH = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_H"].ToString());
					double OtSC = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_SC"].ToString());

					//パターンＩＤ取得
					int iPtnc; //Pattern_NoC
					int iPtnh; //Pattern_NoH
					// First argument 0 selects the cooling pattern and 1 the heating pattern. They
					// feed the TC and HC table lookups below.
					iPtnc = DA.Get_PatternNo_ML(0, OutdrModel, dtSimu_Indoor);
					iPtnh = DA.Get_PatternNo_ML(1, OutdrModel, dtSimu_Indoor);

					//室内能力取得（冷房・暖房）
					DataTable dtAry_TCIndoorCapa = STC_GLB.mgo_Dba.get_M_Indoor_TCCapa_ML(OutdrModel, iCombiNo, iPtnc);
					DataTable dtAry_HCIndoorCapa = STC_GLB.mgo_Dba.get_M_Indoor_HCCapa_ML(OutdrModel, iCombiNo, iPtnh);

					//総室内能力（冷房）
					double dCap_In_All_C = cSimple.Calc_Total_IndoorCapa_ML(0, dtAry_TCIndoorCapa, gi_MxIndooNos);
					//総室内能力（暖房）
					double dCap_In_All_H = cSimple.Calc_Total_IndoorCapa_ML(1, dtAry_HCIndoorCapa, gi_MxIndooNos);
					// A negative total stops the method without touching the labels, so they keep
					// their previous text.
					if (dCap_In_All_C < 0d || dCap_In_All_H < 0d)
					{
						/* スペックより引けない場合 */
						return;
					}

					// Starts at 1 because entry 0 is the outdoor unit. Unit Cnt is written to
					// labels 100 + Cnt.
					for (int Cnt = 1; Cnt < selectedNodes.Count; Cnt++)
					{
						if (chkBox(Cnt).Checked)
						{
							//表示能力設定

							/* 該当する室内能力を求める */
							double dIndoorTC = 0, dIndoorHC = 0, dIndoorSC = 0;
							DataRow IndrDR = Utils._dstIndoor.Tables[0].Rows.Find(new Object[] { selectedNodes[Cnt], Utils._Series });
							String INDR_Model = IndrDR["INDR_Model"].ToString();
							Double INDR_ModelCD = STC_GLB.mgo_Dba.Get_IndoorModelCD(INDR_Model);
							// Gives 0 when the unit's code is not in the sorted list; its labels
							// are then left as they were.
							int Actlist = this.get_whatListOrder(lstIndoorModelCD, INDR_ModelCD.ToString());
							if (Actlist > 0)
							{
								String strItemName = "TC_Capa_R" + Actlist.ToString();
								double InCap = STC_GLB.Cnvrt_Double(dtAry_TCIndoorCapa.Rows[0][strItemName].ToString());
								if (dCap_In_All_C != 0)
								{
									// This unit's share of the cooling total. For example, OtC
									// 28.0 with InCap 5.6 out of a total of 22.4 gives 7.0. SC
									// uses the same cooling share applied to OtSC.
									dIndoorTC = OtC * InCap / dCap_In_All_C;
									dIndoorSC = OtSC * InCap / dCap_In_All_C;
								}
								strItemName = "HC_Capa_R" + Actlist.ToString();
								InCap = STC_GLB.Cnvrt_Double(dtAry_HCIndoorCapa.Rows[0][strItemName].ToString());
								if (dCap_In_All_H != 0)
								{
									dIndoorHC = OtH * InCap / dCap_In_All_H;
								}
								//増減率

								int iCnectCnt = STC_GLB.Cnvrt_int(0, IndrDR["CnectOrder"].ToString());
								// The cooling coefficient (kind 0) scales both TC and SC. The
								// heating coefficient (kind 1) is fetched separately for HC.
								double dblCoeff = Get_PipeLength_Coeff(0, selectedNodes[0], INDR_ModelCD.ToString(), iCnectCnt);

								dIndoorTC *= dblCoeff;
								dIndoorSC *= dblCoeff;

								dblCoeff = Get_PipeLength_Coeff(1, selectedNodes[0], INDR_ModelCD.ToString(), iCnectCnt);
								dIndoorHC *= dblCoeff;

								// CnvertActCapacity converts the value to the display unit before
								// it is shown.
								Label_IndrTC(100 + Cnt).Text = uc.CnvertActCapacity(dIndoorTC).ToString();
								Label_IndrSC(100 + Cnt).Text = uc.CnvertActCapacity(dIndoorSC).ToString();
								Label_IndrHC(100 + Cnt).Text = uc.CnvertActCapacity(dIndoorHC).ToString();
							}
						}
						else
						{
							Label_IndrTC(100 + Cnt).Text = "--";
							Label_IndrSC(100 + Cnt).Text = "--";
							Label_IndrHC(100 + Cnt).Text = "--";
						}
					}
				}
				else
				{
					for (int Cnt = 1; Cnt < selectedNodes.Count; Cnt++)
					{
						Label_IndrTC(100 + Cnt).Text = "--";
						Label_IndrSC(100 + Cnt).Text = "--";
						Label_IndrHC(100 + Cnt).Text = "--";
					}
				}
			}
		}

        /* 標準型56馬力 標準能力表が存在しないため、ダイレクトに拡張型をコールする */
        private void System_Simuration_56Room(int pi_KindCapa = 0)
		{
            // First computes each checked unit's own capacity at the stored temperature conditions
            // and shows it. Where the indoor total exceeds the outdoor capacity, cooling and
            // heating are then each redistributed by table share.
            NewVRF.Modure.SimpleSetting_Class cSimple = new NewVRF.Modure.SimpleSetting_Class();

            /* 該当室内機保持を初期化 */
            gd_Act_IndoorTC = new double[gi_MxIndooNos];
            gd_Act_IndoorSC = new double[gi_MxIndooNos];
            gd_Act_IndoorHC = new double[gi_MxIndooNos];

            List<string> selectedNodes = this.macs_TreeView1.selectedNodes;
            if (selectedNodes.Count > 1)
			{
                if (this.macs_TreeView1.selectedNodeParent == null)
                    return;

                DataTable dtSimu_Indoor = null;
                List<decimal> lstIndoorModelCD = get_simulating_Indr_ModelCD(selectedNodes, out dtSimu_Indoor);
                lstIndoorModelCD.Sort();

                string OutdrModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
                
				int iCombiNo = this.Get_CombinationNo(new List<decimal>(lstIndoorModelCD), selectedNodes[1]);

                /* パターンＩＤ取得 */
                int iPtnc = DA.Get_PatternNo_ML(0, OutdrModel, dtSimu_Indoor);
                // The patterns are fetched even when no combination is found, although they are
                // only used on the adjustment paths.
                int iPtnh = DA.Get_PatternNo_ML(1, OutdrModel, dtSimu_Indoor);
                
				if (iCombiNo > 0)
				{
                    // Sums the checked units' model codes as integers. For example, codes 28 and
                    // 56 give 84. The sum is the capacity key when pi_KindCapa is not 2.
                    int iblOtCapa_Tot = 0;
                    foreach (var item in lstIndoorModelCD)
                        iblOtCapa_Tot += STC_GLB.Cnvrt_int(0, item.ToString());

                    /* デフォルトの室外能力取得 */
                    double[] dblOtCapa;
					// With pi_KindCapa 2, the combination number is passed with kind 2. Otherwise
					// kind 1 is used with the summed codes. Either call also refreshes the ActCapa
					// columns read below.
					if(pi_KindCapa == 2)
                        dblOtCapa = this.Get_Outdoor_Capa(pi_KindCapa, iCombiNo);
					else
                        dblOtCapa = this.Get_Outdoor_Capa(1, iblOtCapa_Tot);

                    // dblOtCapa holds the cooling outdoor and indoor temperatures at [0] and [1],
                    // and the heating ones at [2] and [3].
                    double OtC, OtH, OtSC;
                                          /* 該当の室外機の能力を取得 */
                    OtC = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_C"].ToString());
                    OtH = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_H"].ToString());
                    OtSC = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_SC"].ToString());

                    /* 該当系統のConnectNosを取得 */
                    int iConnNos = STC_GLB.mgo_Dba.get_ML_Connectin_Nos(Utils._dtRowOutdoor["Outdr_Model"].ToString());

                    /* 室内機の合計能力 */
                    double dActIndoorTC_Total, dActIndoorSC_Total, dActIndoorHC_Total;
                    // The totals include only checked units and are compared with the outdoor
                    // capacity after the loop.
                    dActIndoorTC_Total = dActIndoorSC_Total = dActIndoorHC_Total = 0;

					for (int i = 1; i < selectedNodes.Count; i++)
                    {
                        // Unchecked slots stay 0. This keeps them out of the SC scaling later,
                        // which divides by the TC slot only when it is non-zero.
                        gd_Act_IndoorTC[i - 1] = 0;
                        gd_Act_IndoorSC[i - 1] = 0;
                        gd_Act_IndoorHC[i - 1] = 0;

                        if (chkBox(i).Checked)
                        {
                            /* 室内機能力を取得 */
                            double actIndoorCapa_C, actIndoorCapa_SC, actIndoorCapa_H;
                            actIndoorCapa_C = actIndoorCapa_SC = actIndoorCapa_H = 0;

                            /* 該当する室内能力を求める */
                            DataRow IndrDR = Utils._dstIndoor.Tables[0].Rows.Find(new Object[] { selectedNodes[i], Utils._Series });

                            String INDR_Model = IndrDR["INDR_Model"].ToString();

                            //標準
                            double INDR_ModelCD = STC_GLB.mgo_Dba.Get_IndoorModelCD(INDR_Model);

                            // The cooling call fills both TC and SC by ref. The heating call uses
                            // the heating temperature pair.
                            STC_GLB.mgo_Dba.Get_IndoorCoolingActCapacity_MCML(OutdrModel, INDR_Model, dblOtCapa[0], dblOtCapa[1], ref actIndoorCapa_C, ref actIndoorCapa_SC);
                            STC_GLB.mgo_Dba.Get_IndoorHeatingActCapacity_MCML(OutdrModel, INDR_Model, dblOtCapa[2], dblOtCapa[3], ref actIndoorCapa_H);


                            //標準
                            double[] dblAaCoeff = DA.Get_THCoeff_MLPz(Utils._Series, INDR_Model, iConnNos, pi_KindCapa);
                            // Coefficient [0] scales both cooling values and [1] scales heating.
                            actIndoorCapa_C *= dblAaCoeff[0];
                            actIndoorCapa_SC *= dblAaCoeff[0];
                            actIndoorCapa_H *= dblAaCoeff[1];


                            /* 冷房、暖房 室内機最小能力補正のため保持 */
                            gd_Act_IndoorTC[i - 1] = actIndoorCapa_C;
                            // Kept so the later redistribution can preserve each unit's SC to TC
                            // ratio.
                            gd_Act_IndoorSC[i - 1] = actIndoorCapa_SC;
                            gd_Act_IndoorHC[i - 1] = actIndoorCapa_H;

                            dActIndoorTC_Total += actIndoorCapa_C;
                            dActIndoorSC_Total += actIndoorCapa_SC;
                            dActIndoorHC_Total += actIndoorCapa_H;

                            Label_IndrTC(100 + i).Text = uc.CnvertActCapacity(actIndoorCapa_C).ToString();
                            Label_IndrSC(100 + i).Text = uc.CnvertActCapacity(actIndoorCapa_SC).ToString();
                            Label_IndrHC(100 + i).Text = uc.CnvertActCapacity(actIndoorCapa_H).ToString();
                        }
                        else
                        {
                            Label_IndrTC(100 + i).Text = "--";
                            Label_IndrSC(100 + i).Text = "--";
                            Label_IndrHC(100 + i).Text = "--";
                        }
                    }
                    /* 室内機の合計が室外機と同じでない時 */
                    bool bolChk;
                    // Adjusts only when OtC is non-negative and smaller than the indoor cooling
                    // total. For example, OtC 50 with a total of 56 is adjusted, while OtC 60
                    // keeps the per-unit values already shown.
                    bolChk = true;
                    if (OtC < 0)
                        bolChk = false;
                    else if (OtC >= dActIndoorTC_Total)
                        bolChk = false;

                    if (bolChk)
                    {
                        // Table capacities give each unit's share of OtC, as in SimurationButton.
                        DataTable dtAry_TCIndoorCapa = STC_GLB.mgo_Dba.get_M_Indoor_TCCapa_ML(OutdrModel, iCombiNo, iPtnc);
                        double dCap_In_All_C = cSimple.Calc_Total_IndoorCapa_ML(0, dtAry_TCIndoorCapa, gi_MxIndooNos);

                        for (int i = 1; i < selectedNodes.Count; i++)
                        {
                            if (chkBox(i).Checked)
                            {
                                /* 該当する室内能力を求める */
                                double dIndoorTC, dIndoorSC;
                                dIndoorTC = dIndoorSC = 0;

                                DataRow IndrDR = Utils._dstIndoor.Tables[0].Rows.Find(new Object[] { selectedNodes[i], Utils._Series });
                                String INDR_Model = IndrDR["INDR_Model"].ToString();
                                Double INDR_ModelCD = STC_GLB.mgo_Dba.Get_IndoorModelCD(INDR_Model);
                                int Actlist = this.get_whatListOrder(lstIndoorModelCD, INDR_ModelCD.ToString());
                                if (Actlist > 0)
                                {
                                    String strItemName = "TC_Capa_R" + Actlist.ToString();
                                    double InCap = STC_GLB.Cnvrt_Double(dtAry_TCIndoorCapa.Rows[0][strItemName].ToString());
                                    if (dCap_In_All_C != 0)
                                    {
                                        // The new TC is this unit's table share of OtC. SC is
                                        // scaled by the same ratio as TC. For example, a
                                        // first-pass TC of 5.6 and SC of 4.2 with a new TC of 5.0
                                        // give an SC of 3.75.
                                        dIndoorTC = OtC * InCap / dCap_In_All_C;
                                        if (gd_Act_IndoorTC[i - 1] != 0)
                                        {
                                            dIndoorSC = gd_Act_IndoorSC[i - 1] * dIndoorTC / gd_Act_IndoorTC[i - 1];
                                        }
                                    }
                                    // On this path the pipe-length coefficient replaces nothing.
                                    // It multiplies the redistributed values, which did not carry
                                    // the dblAaCoeff factor.
                                    int iCnectCnt = STC_GLB.Cnvrt_int(0, IndrDR["CnectOrder"].ToString());
                                    double dblCoeff = Get_PipeLength_Coeff(0, selectedNodes[0], INDR_ModelCD.ToString(), iCnectCnt);

                                    dIndoorTC *= dblCoeff;
                                    dIndoorSC *= dblCoeff;
                                    // Overwrites the first-pass cooling labels. The HC label is
                                    // left to the heating check below.
                                    Label_IndrTC(100 + i).Text = uc.CnvertActCapacity(dIndoorTC).ToString();
                                    Label_IndrSC(100 + i).Text = uc.CnvertActCapacity(dIndoorSC).ToString();
                                }
                            }
                        }
                    }

                    /* ActCapa_Hについても同じなので調整試行 */
                    /* 室内機の合計が室外機と同じでない時 */
                    bolChk = true;
                    // Same rule for heating: adjust only when OtH is non-negative and below the
                    // indoor heating total.
                    if (OtH < 0)
                        bolChk = false;
                    else if (OtH >= dActIndoorHC_Total)
                    	bolChk = false;

                    if (bolChk)
                    {
                        DataTable dtAry_HCIndoorCapa = STC_GLB.mgo_Dba.get_M_Indoor_HCCapa_ML(OutdrModel, iCombiNo, iPtnh);
                        double dCap_In_All_H = cSimple.Calc_Total_IndoorCapa_ML(1, dtAry_HCIndoorCapa, gi_MxIndooNos);

                        for (int i = 1; i < selectedNodes.Count; i++)
                        {
                            if (chkBox(i).Checked)
                            {
                                /* 該当する室内能力を求める */
                                double dIndoorHC = 0;
                                DataRow IndrDR = Utils._dstIndoor.Tables[0].Rows.Find(new Object[] { selectedNodes[i], Utils._Series });
                                String INDR_Model = IndrDR["INDR_Model"].ToString();
                                Double INDR_ModelCD = STC_GLB.mgo_Dba.Get_IndoorModelCD(INDR_Model);

                                int Actlist = this.get_whatListOrder(lstIndoorModelCD, INDR_ModelCD.ToString());
                                if (Actlist > 0)
                                {
                                    String strItemName = "HC_Capa_R" + Actlist.ToString();
                                    double InCap = STC_GLB.Cnvrt_Double(dtAry_HCIndoorCapa.Rows[0][strItemName].ToString());
                                    if (dCap_In_All_H != 0)
                                    {
                                        // For example, OtH 32.0 with InCap 8.0 out of a total of
                                        // 40.0 gives 6.4.
                                        dIndoorHC = OtH * InCap / dCap_In_All_H;
                                    }
                                    int iCnectCnt = STC_GLB.Cnvrt_int(0, IndrDR["CnectOrder"].ToString());
                                    double dblCoeff = Get_PipeLength_Coeff(1, selectedNodes[0], INDR_ModelCD.ToString(), iCnectCnt);
                                    dIndoorHC *= dblCoeff;
                                    // Replaces only the heating label of this unit.
                                    Label_IndrHC(100 + i).Text = uc.CnvertActCapacity(dIndoorHC).ToString();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no combination, every label shows "--" and the gd arrays stay at the
                    // zeros set in the loop above.
                    for (int i = 1; i < selectedNodes.Count; i++)
                    {
                        Label_IndrTC(100 + i).Text = "--";
                        Label_IndrSC(100 + i).Text = "--";
                        Label_IndrHC(100 + i).Text = "--";
                    }
                }
            }
        }

		/* 配管長による能力係数取得 */
		private double Get_PipeLength_Coeff(int pi_Kind, string ps_Outdr_Index, string ps_INDR_ModelCD, int pi_CnectOrder)
		{
			// Fetches the pipe rows for this outdoor index, series and connection order, using
			// last key -1 for one length and 0 for the other. It then asks for a cooling ("C") or
			// heating ("H") coefficient. The coefficient starts at 0, and that 0 is what is
			// returned unless the lookup sets it through ref.
			String OutdrModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
			DataRow drPipe2 = Utils._dstOutdoor.Tables[(int)enm_OutdrDS.IndoorPipe].Rows.Find(new Object[] { ps_Outdr_Index, Utils._Series, pi_CnectOrder, -1 });
			DataRow drPipe1 = Utils._dstOutdoor.Tables[(int)enm_OutdrDS.IndoorPipe].Rows.Find(new Object[] { ps_Outdr_Index, Utils._Series, pi_CnectOrder, 0 });
			double dblCoeff = 0;
			double dblPLength1 = STC_GLB.Cnvrt_Double(drPipe1["Plength"].ToString());
			double dblPLength2 = STC_GLB.Cnvrt_Double(drPipe2["Plength"].ToString());

			// With flags 2 or 3, the second length is taken from the outdoor row's ActPLength
			// instead of the -1 pipe row.
			if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
			{
				dblPLength2 = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString());
			}

			// Kind 0 means cooling; any other value takes the heating branch.
			if (pi_Kind == 0)
			{
				STC_GLB.mgo_Dba.Get_PLengthCoeff_ML(Utils._Series, OutdrModel, ps_INDR_ModelCD, "C", dblPLength1, dblPLength2, ref dblCoeff);
			}
			else
			{
				STC_GLB.mgo_Dba.Get_PLengthCoeff_ML(Utils._Series, OutdrModel, ps_INDR_ModelCD, "H", dblPLength1, dblPLength2, ref dblCoeff);
			}
			return dblCoeff;
		}

		/* 標準シュミュレーション */
		private int Get_CombinationNo(List<Decimal> pd_List, String ps_Indr_Index)
		{
			/* 不要データセット */
			Decimal[] dblIndoor = new Decimal[gi_MxIndooNos];

			// Builds a fixed array of gi_MxIndooNos codes. Positions past the list are 0. For
			// example, 4 slots and the list [28, 56] give [28, 56, 0, 0].
			for (int i = 0; i < gi_MxIndooNos; i++)
			{
				if (i < pd_List.Count)
				{
					/* Ｖ３の場合は、接続口番号が合致しない場合は、組合せ取得しないので、対象外で0とする。 */
					if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
					{
						// With flags 2 or 3 and V3 flag 10, slot i comes from the indoor row of
						// the current outdoor unit at connection order i + 1. Its INDR_Model is
						// used instead of the sorted list.
						if (gi_V3Flag == 10)
						{
							string strCondition = string.Format(
							 "Outdr_Index = {0} And Series = {1} And CnectOrder = {2}",
							 Utils._dtRowOutdoor["Outdr_Index"].ToString(),
							 Utils.StringAdd(Utils._Series),
							 i + 1);
							DataRow[] drAry = Utils._dstIndoor.Tables[0].Select(strCondition);
							if (drAry.Length == 0)
							{
								// When no unit sits on that connection order, the slot keeps its
								// default of 0.
								continue;
							}
							dblIndoor[i] = STC_GLB.Cnvrt_int(0, drAry[0]["INDR_Model"].ToString());
							continue;
						}
					}
					dblIndoor[i] = pd_List[i];
				}
				else
				{
					dblIndoor[i] = 0;
				}
			}

			String OutdrModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
			int RV = 0;

			// The same flag test as above decides whether the array is used at all.
			if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
			{
				if (gi_V3Flag == 10)
				{
					RV = STC_GLB.mgo_Dba.get_ML_CombinationNo(OutdrModel, dblIndoor);
				}
				else
				{
					// With flags 2 or 3 and V3 flag not equal to 10, the model number of the indoor
					// unit ps_Indr_Index is returned directly as the combination number.
					string indrModel = Utils._dstIndoor.Tables[0].Rows.Find(new Object[] { ps_Indr_Index, Utils._Series })["INDR_Model"].ToString();
					RV = STC_GLB.Cnvrt_int(0, indrModel);
				}
			}
			else
			{
				RV = STC_GLB.mgo_Dba.get_ML_CombinationNo(OutdrModel, dblIndoor);
			}
			return RV;
		}

		/// <summary>
		/// Reads the cooling and heating temperatures from the outdoor row and gets TC (second
		/// argument 0), SC (2) and heating (1). It stores them, raw and in display units, back into
		/// Utils._dtRowOutdoor and returns the four temperatures.
		/// </summary>
		private double[] Get_Outdoor_Capa(int Kind, int pi_combiNo)
        {
            double dblTemp_C, dblTemp_H, dblTemp_W;
            double[] dblAry = new double[4];

            String OutdrModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();

            dblTemp_C = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["Temp_C"].ToString());
            dblTemp_H = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["IndrTemp_C"].ToString());

            dblTemp_W = dblTemp_H;

            dblAry[0] = dblTemp_C;
            dblAry[1] = dblTemp_H;

            int iPercialFlg = 0;
            // Only with flag 6 does PercialFlg add ten times its value to the first argument of
            // the cooling calls. For example, Kind 1 with PercialFlg 1 gives 11. The heating call
            // below passes Kind alone.
            if(gi_SmMLFlag == 6)
                iPercialFlg = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PercialFlg"].ToString());

            double OtC = STC_GLB.mgo_Dba.get_Outdoor_TCHCCapa_ML(
                 Kind+ iPercialFlg * 10
                 , 0
                 , OutdrModel
                 , pi_combiNo
                 , dblTemp_C
                 , dblTemp_H);

            double OtSC = STC_GLB.mgo_Dba.get_Outdoor_TCHCCapa_ML(
                Kind + iPercialFlg * 10
                , 2
                , OutdrModel
                , pi_combiNo
                , dblTemp_C
                , dblTemp_H);

            // Heating uses its own outdoor and indoor temperatures, stored at [2] and [3] of the
            // result.
            dblTemp_H = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["Temp_H"].ToString());
            dblTemp_W = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["IndrTemp_H"].ToString());

            dblAry[2] = dblTemp_H;
            dblAry[3] = dblTemp_W;

            double OtH = STC_GLB.mgo_Dba.get_Outdoor_TCHCCapa_ML(
                Kind
                , 1
                , OutdrModel
                , pi_combiNo
                , dblTemp_H
                , dblTemp_W);

            // Callers read these columns right after this call, so this write is what hands the
            // capacities back to them.
            Utils._dtRowOutdoor["ActCapa_C"] = OtC;
            Utils._dtRowOutdoor["ActCapa_H"] = OtH;
            Utils._dtRowOutdoor["ActCapa_SC"] = OtSC;

            // The x columns hold the capacities in the display unit.
            Utils._dtRowOutdoor["xActCapa_C"] = uc.CnvertActCapacity(OtC);
            Utils._dtRowOutdoor["xActCapa_H"] = uc.CnvertActCapacity(OtH);
            Utils._dtRowOutdoor["xActCapa_SC"] = uc.CnvertActCapacity(OtSC);

            return dblAry;
        }

        /* ソートされた室内リストより該当の位置取得 */
		private int get_whatListOrder(List<decimal> pd_List, string ps_val)
		{
			// Returns the 1-based position of the first entry whose text equals ps_val, or 0 when
			// none does. For example, [28, 56] and "56" give 2. The comparison is on text, not on
			// numeric value.
			int lRV = 0;

			for (int i = 0; i < pd_List.Count; i++)
			{
				if (pd_List[i].ToString() == ps_val)
				{
					lRV = i + 1;
					break;
				}

			}
			return lRV;
		}
		#endregion

		#region 表示関連
		/*************************
		COMBO BOXの室内機
		*************************/
		private void disp_SimulationBox()
		{
			// Lays out one check box, panel and label set per indoor slot up to gi_MxIndooNos. It
			// resets the labels to "--" and sets check-box locking by gi_SmMLFlag.
			List<String> selectedNodes = this.macs_TreeView1.selectedNodes;
			for (int i = 0; i < gi_MxIndooNos; i++)
			{
				bool IndrFlag = false;
				// Node 0 is the outdoor unit, so 3 selected nodes show slots 0 and 1.
				if (i < selectedNodes.Count - 1)
				{
					IndrFlag = true;
				}
				chkBox(i + 1).Visible = IndrFlag;
				tblPanel(i + 1).Visible = IndrFlag;
				if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
				{
					/* Ｖシリーズの場合はすべて対象とし、チェックボックスをロックさせる。 */
					if (IndrFlag)
					{
						chkBox(i + 1).Checked = true;
					}
					// Locked on every slot, hidden ones included. Flag 4 below locks without
					// changing Checked.
					chkBox(i + 1).Enabled = false;
				}
				else if (gi_SmMLFlag == 4)
				{
					chkBox(i + 1).Enabled = false;
				}
				else
				{
					chkBox(i + 1).Enabled = true;
				}
				if (IndrFlag)
				{
					DataRow IndrDr =
						Utils._dstIndoor.Tables[0].Rows.Find(new Object[] { selectedNodes[i + 1], Utils._Series });
					if (IndrDr != null)
					{
						// The caption joins the unit name and display model. A missing row leaves
						// an empty caption.
						chkBox(i + 1).Text = IndrDr["INDR_UName"].ToString() + "  " + IndrDr["xModel"].ToString();
					}
					else
					{
						chkBox(i + 1).Text = "";
					}
				}
				// Slot i has the labels 100 + i + 1, as the simulation methods write them.
				if (Label_IndrTC(100 + i + 1) != null)
				{
					Label_IndrTC(100 + i + 1).Text = "--";
					Label_IndrSC(100 + i + 1).Text = "--";
					Label_IndrHC(100 + i + 1).Text = "--";
				}
				this.Control_Visible_SimulationLabel_Cooling(i);
			}
		}

		/*************************
		室内機の室内モデルコードを先に取得
		*************************/
		private List<Decimal> get_simulating_Indr_ModelCD(List<String> list, out DataTable pdt_Indr)
		{
			// Returns the INDR_ModelCD of each checked unit whose spec is found, and outputs a
			// table holding those units' indoor rows.
			List<Decimal> lstRV = new List<Decimal>();
			// Copy then Clear keeps the indoor table's columns but no rows, so copied rows fit its
			// layout.
			pdt_Indr = Utils._dstIndoor.Tables[0].Copy();
			pdt_Indr.Clear();
			for (int i = 1; i < list.Count; i++)
			{
				if (chkBox(i).Checked)
				{
					System.Data.DataRow IndrDR =
						Utils._dstIndoor.Tables[0].Rows.Find(new Object[] { list[i], Utils._Series });
					if (IndrDR != null)
					{
						int iIndoorModel = STC_GLB.Cnvrt_int(0, IndrDR["INDR_Model"].ToString());
						DataTable dtM_Indoor = STC_GLB.mgo_Dba.Get_IndoorSpec(iIndoorModel);
						// A code is added only when a spec row exists, while the indoor row is
						// copied regardless. The list can therefore be shorter than the table.
						if (dtM_Indoor.Rows.Count > 0)
						{
							lstRV.Add(STC_GLB.Cnvrt_Decimal(dtM_Indoor.Rows[0]["INDR_ModelCD"].ToString()));
						}

						#region データテーブルに挿入
						DataRow dtRow_InSet = pdt_Indr.NewRow();
						dtRow_InSet.ItemArray = IndrDR.ItemArray;
						pdt_Indr.Rows.Add(dtRow_InSet);
						#endregion
					}
				}
			}
			return lstRV;
		}
		#endregion
		/// <summary>
		/// 系統の再展開
		/// </summary>
		private void OutdoorReExpand(List<bool> ExpndList)
		{
			// Hands each position whose saved flag is true to NodeExpand. This restores the old
			// state only if the rebuilt tree keeps the same node order.
			for (int i = 0; i < ExpndList.Count; i++)
			{
				if (ExpndList[i] == true)
				{
					this.macs_TreeView1.NodeExpand = i;
				}
			}
		}

		/// <summary>
		/// dtRowOutdoorの室外機情報を設定します
		/// </summary>
		/// <param name="Outdr_Index">室外機INDEX"</param>
		private void set_dtRowOutdoorInfo(String Outdr_Index)
		{
			// Copies the outdoor row matching this index and the current series into
			// Utils._dtRowOutdoor. When no row matches, the current values stay.
			DataRow drRow = Utils._dstOutdoor.Tables[0].Rows.Find(new Object[] { Outdr_Index, Utils._Series });
			if (drRow != null)
			{
				Utils._dtRowOutdoor.ItemArray = drRow.ItemArray;
			}
		}
	}
}

/*
 * Checks whether an outdoor unit row and its table of indoor rows fit together. The checks cover
 * connection-restriction percentages and limits looked up per series and outdoor type, forbidden
 * three-indoor model combinations, heating-only outdoors paired with cooling-only indoors, and
 * per-port indoor limits. Check_MultiTenant handles systems that mix installed and future indoors:
 * it compares the installed capacity ratio with the outdoor spec and its combination modules, and
 * where a partial module set may serve, it calls Calc_RealIndrOutdoor_Capa to recompute outdoor
 * capacity and redistribute indoor capacity. The pipe-length helpers derive cooling and heating
 * correction coefficients from the unit setting in Utils._dtStdUnit, and can recover a cooling
 * pipe length from a coefficient. Most lookups use STC_GLB.mgo_Dba together with the shared
 * Utils._Series, so the series must be set before these methods run.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using ClsSTC_GLB;

namespace NewVRF.Modure
{    
	public partial class Outdoor_Capa_Class
	{
		/// <summary>
		/// Pairs one outdoor row with the table of indoor rows connected to it; g_FMList holds a
		/// list of these pairs.
		/// </summary>
		private struct OutrInnrTbl
		{
			public DataRow dtR_Outdoor;
			public DataTable dtbl_Indoor;
		}

		private CommonModule CM = new CommonModule();
		private DataAccess_Class DA = new DataAccess_Class();

		/// <summary>
		/// Starts at 1.0, the same neutral factor IndoorType_permissionUnit falls back to.
		/// </summary>
		private double 	gd_Permission = 1.0;
 
		private List<OutrInnrTbl> g_FMList = new List<OutrInnrTbl>();

		public Outdoor_Capa_Class()
		{
		}




		/// <summary>
		/// Rewrites the passed outdoor row in place when its type has an alternative or its model
		/// is reported as discontinued.
		/// </summary>
		private void Set_Alternative_OutdrType(ref DataRow pdr_Outdoor)
		{
			int li_Alt_OutDR_Type = CM.get_Alt_OutDR_Type_M_OutdrType(pdr_Outdoor["Outdr_Type"].ToString());
			int li_iOutSalesDiscon = CM.Is_M_OutdoorModel_Sales_discon(pdr_Outdoor["Outdr_Model"].ToString());
			// Both lookups run before any write, so the model check sees the model number the row
			// had on entry. After the reset, MA_Flag and Outdr_Model are 0. The type changes only
			// when an alternative exists, so a discontinued model with no alternative keeps its
			// type.
			if (li_Alt_OutDR_Type != 0 || li_iOutSalesDiscon == -1)
			{
				pdr_Outdoor["MA_Flag"] = 0;
				pdr_Outdoor["Outdr_Model"] = 0;

				if (li_Alt_OutDR_Type != 0)
				{
					pdr_Outdoor["Outdr_Type"] = li_Alt_OutDR_Type;
				}
			}

		}


		/// <summary>
		/// Returns Connect_From from the first default outdoor-type row for the series and type, or
		/// 0.0 when there is no row; Check_MultiTenant treats that 0 as 50 percent.
		/// </summary>
		private double get_MinLimitPct_OuterType(string ps_Series, int pi_OutDR_Type)
		{
			double ld_MinLimitPCT = 0.0;
			DataTable ldtbl_Outdr = STC_GLB.mgo_Dba.Get_Default_Outdoor_Type(ps_Series, pi_OutDR_Type);

			if (ldtbl_Outdr.Rows.Count > 0)
			{
				ld_MinLimitPCT = STC_GLB.Cnvrt_Double(ldtbl_Outdr.Rows[0]["Connect_From"].ToString());
			}

            return ld_MinLimitPCT;
        }

        /// <summary>
        /// Collects distinct restriction codes from the indoor table. Kind 1 reads Mixed_Restrict
        /// and keeps every distinct value, including 0. Kind 0 reads Cnect_Restrct and drops values
        /// of 0 or below. Any other kind reads Cnect_Restrct without filtering.
        /// </summary>
        private List<int> get_Indoor_GroupGy_Restrict(int pi_kind, DataTable pdt_indoor)
		{
			List<int> li_Restrict = new List<int>();
			string ls_FieldNm = "Cnect_Restrct";

			if(pi_kind == 1)
			{
				ls_FieldNm = "Mixed_Restrict";
			}

			DataView ldv_T = new DataView(pdt_indoor);
			// ToTable with distinct set to true keeps one row per value, so a code shared by
			// several indoors is returned once; e.g. Cnect_Restrct values 3, 0, 3, 5 give [3, 5]
			// for kind 0.
			DataTable ldt_Distinct = ldv_T.ToTable("DistinctTable", true, new string[] { ls_FieldNm });

			foreach (DataRow ldr_R in ldt_Distinct.Rows)
			{
				int li_indoor_Restrict = STC_GLB.Cnvrt_int(0, ldr_R[ls_FieldNm].ToString());
				
				if(pi_kind == 0)
				{
					if(li_indoor_Restrict > 0)
					{
						li_Restrict.Add(li_indoor_Restrict);
					}
				}
				else
				{
					li_Restrict.Add(li_indoor_Restrict);
				}
			}

			return li_Restrict;
		}

		/// <summary>
		/// Looks up the restriction percentage for every pairing of a connect code with a mixed
		/// code and returns the smallest. When either list is empty, no lookup runs and the 9000.0
		/// starting value is returned.
		/// </summary>
		private double get_ConnectRestrict_MinPct(int pi_Outdr_Type, List<int> pl_Cnect_Restrcts, List<int> pl_Mixed_Restrict)
		{
			double ld_CnectMinPct = 9000.0;
			double ld_nDatVal = 0.0;
			
			for (int k = 0; k < pl_Cnect_Restrcts.Count; k++)
			{
				for (int i = 0; i < pl_Mixed_Restrict.Count; i++)
				{
					double ld_ConnectRestrictPct = STC_GLB.mgo_Dba.get_M_ConnectRestrictPct(Utils._Series, pi_Outdr_Type, pl_Cnect_Restrcts[k],pl_Mixed_Restrict[i],out ld_nDatVal);

					if (ld_ConnectRestrictPct < ld_CnectMinPct)
					{
						ld_CnectMinPct = ld_ConnectRestrictPct;
					}
				}
			}
			

			return ld_CnectMinPct;
		}


		/// <summary>
		/// Folds the first matching restriction row of each code pair into five limits. Index 0
		/// (Connect), 1 (Outdr_TmpHiLmt_C), 2 (RoomTempWBTLmt_C) and 4 (MixedLimit) keep the
		/// smallest positive value, while index 3 (RoomTempDBTLmt_H) keeps the largest positive
		/// value.
		/// </summary>
		private double[] get_ConnectRestrict_MinLimit(int pi_Outdr_Type, List<int> pl_Cnect_Restrcts, List<int> pl_Mixed_Restrict)
        {
			// The starting values 9000.0 and, for index 3, -9000.0 remain when no row or no
			// positive value is found; e.g. two rows with Connect 110 and 0 give 110 at index 0,
			// and rows that are all zero leave the array as it starts.
			double[] ld_Lmt = {9000.0,9000.0,9000.0,-9000.0,9000.0};
			double ld_Datval = 9000;

			for (int k = 0; k < pl_Cnect_Restrcts.Count; k++)
			{
				for (int i = 0; i < pl_Mixed_Restrict.Count; i++)
				{
					DataTable ldt_ConnectRestrict = STC_GLB.mgo_Dba.get_M_ConnectRestrict(Utils._Series, pi_Outdr_Type, pl_Cnect_Restrcts[k], pl_Mixed_Restrict[i]);
					if (ldt_ConnectRestrict.Rows.Count > 0)
					{
						ld_Datval = STC_GLB.Cnvrt_Double(ldt_ConnectRestrict.Rows[0]["Connect"].ToString());
						if (ld_Datval > 0 && ld_Datval < ld_Lmt[0])
						{
							ld_Lmt[0] = ld_Datval;
						}

						ld_Datval = STC_GLB.Cnvrt_Double(ldt_ConnectRestrict.Rows[0]["Outdr_TmpHiLmt_C"].ToString());
						if (ld_Datval > 0 && ld_Datval < ld_Lmt[1])
						{
							ld_Lmt[1] = ld_Datval;
						}

						ld_Datval = STC_GLB.Cnvrt_Double(ldt_ConnectRestrict.Rows[0]["RoomTempWBTLmt_C"].ToString());
						if (ld_Datval > 0 && ld_Datval < ld_Lmt[2])
						{
							ld_Lmt[2] = ld_Datval;
						}

						ld_Datval = STC_GLB.Cnvrt_Double(ldt_ConnectRestrict.Rows[0]["RoomTempDBTLmt_H"].ToString());
						if (ld_Datval > 0 && ld_Datval > ld_Lmt[3])
						{
							ld_Lmt[3] = ld_Datval;
						}

						ld_Datval = STC_GLB.Cnvrt_Double(ldt_ConnectRestrict.Rows[0]["MixedLimit"].ToString());
						if (ld_Datval > 0 && ld_Datval < ld_Lmt[4])
						{
							ld_Lmt[4] = ld_Datval;
						}
					}
				}

			}

			return ld_Lmt;
		}

		/// <summary>
		/// Lowers the requested percentage to the restriction percentage only when the restriction
		/// lies strictly between the minimum and the request. For req 130 and min 50, a rest of 110
		/// gives 110, while a rest of 140 or 40 leaves 130.
		/// </summary>
		private double ConnectRestrictPcnt(double pd_req_Pct0, double pd_MinPct,double pd_RestPct, int pi_V3Flag)
        {
			double ld_req_Pct = pd_req_Pct0;

			if (pd_MinPct < pd_RestPct && pd_RestPct < pd_req_Pct0)
			{
					ld_req_Pct = pd_RestPct;
			}

			return ld_req_Pct;
		}

		

		/// <summary>
		/// Applies only to exactly three indoors; any other count passes. The six cases cover every
		/// ordering of the three model numbers, each ordering is passed to the not-allowed lookup,
		/// and the first ordering found there fails the check.
		/// </summary>
		private bool Check_ConnectNG_FM(DataRow pdr_Outdoor, DataTable pdt_Indoor)
		{
			bool lb_rtn = true;

			if (pdt_Indoor.Rows.Count == 3)
			{
				List<int> ll_iModels = new List<int>();
				for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
				{
					ll_iModels.Add(STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["INDR_Model"].ToString()));
				}

				int[] ll_NoneConnet = new int[3];
				for (int n = 0; n < 6; n++)
				{
					switch (n)
					{
						case 0:
							ll_NoneConnet[0] = ll_iModels[0];
							ll_NoneConnet[1] = ll_iModels[1];
							ll_NoneConnet[2] = ll_iModels[2];
							break;
						case 1:
							ll_NoneConnet[0] = ll_iModels[0];
							ll_NoneConnet[1] = ll_iModels[2];
							ll_NoneConnet[2] = ll_iModels[1];
							break;
						case 2:
							ll_NoneConnet[0] = ll_iModels[1];
							ll_NoneConnet[1] = ll_iModels[0];
							ll_NoneConnet[2] = ll_iModels[2];
							break;
						case 3:
							ll_NoneConnet[0] = ll_iModels[1];
							ll_NoneConnet[1] = ll_iModels[2];
							ll_NoneConnet[2] = ll_iModels[0];
							break;
						case 4:
							ll_NoneConnet[0] = ll_iModels[2];
							ll_NoneConnet[1] = ll_iModels[0];
							ll_NoneConnet[2] = ll_iModels[1];
							break;
						case 5:
							ll_NoneConnet[0] = ll_iModels[2];
							ll_NoneConnet[1] = ll_iModels[1];
							ll_NoneConnet[2] = ll_iModels[0];
							break;
					}

					DataTable dtbConnectNG = STC_GLB.mgo_Dba.get_M_ConnectinNG_FM(Utils._Series, ll_NoneConnet);
					if (dtbConnectNG.Rows.Count > 0)
					{
						lb_rtn = false;
						break;
					}
				}
			}

			return lb_rtn;
		}

		

		/// <summary>
		/// Log表示
		/// </summary>
		private void SubMessageOut(int pi_Level, string ps_Message)
		{
			// Any logging failure is swallowed so it cannot interrupt the checks that call this.
			try
			{
				string ls_Messge = "[Outdoor Capa Class]：" + ps_Message;
				ClsSTC_LOG.STC_LOG.SubMessageOut(pi_Level, ls_Messge);
			}
			catch
			{
			}
		}

		/// <summary>
		/// The unit setting in column Utils._strPref[5] of the first standard-unit row selects the
		/// formula. pi_Pos 0 adds a height term to the length term, and the result is rounded to
		/// three decimals.
		/// </summary>
		public double Calc_CoolingPipeLengthCoeff(int pi_Pos, double pd_Height, double pd_Length)
		{
			double ld_Coeff = 1.0;
			if (STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString()) == (int)enm_PrefUnit.SI)
			{
				if (pi_Pos == 0)
				{
					ld_Coeff = 1.0105 - 0.0004266991770801584 * pd_Length - 8.289576348674184E-05 * pd_Height;
				}
				else
				{
					ld_Coeff = 1.0105 - 0.0004266991770801584 * pd_Length;
				}
			}
			else
			{
				if (pi_Pos == 0)
				{
					// In this branch, height is scaled by 0.16267/(1-0.16267) and added to length
					// before the 0.0014 slope is applied.
					ld_Coeff = 1.0105 - (pd_Length + 0.16267 * pd_Height * 1.0 / (1.0 - 0.16267)) * 0.0014;
				}
				else
				{
					ld_Coeff = 1.0105 - pd_Length * 0.0014;
				}
			}
			return Utils.RoundNumber(ld_Coeff, 3);
		}

		/// <summary>
		/// Depends only on length; e.g. with the non-SI setting and length 100, -0.04 + 1.0019 =
		/// 0.9619, which rounds to 0.962.
		/// </summary>
		public double Calc_HeatingPipeLengthCoeff(double pd_Length)
		{
			double ld_Coeff = 1.0;
			if (STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString()) == (int)enm_PrefUnit.SI)
			{
				ld_Coeff = 1.0019 - 0.000121914050594331 * pd_Length;
			}
			else
			{
				ld_Coeff = -0.0004 * pd_Length + 1.0019;
			}
			return Utils.RoundNumber(ld_Coeff, 3);
		}

		/// <summary>
		/// Inverts the cooling coefficient formula to recover a pipe length. In the non-SI branch,
		/// (1.0105 - coeff)/0.0014 undoes the slope and the height term is subtracted back; the SI
		/// branch also multiplies by 3.281. Coefficients from Calc_CoolingPipeLengthCoeff are
		/// rounded to three decimals, so the recovered length only approximates the one used to
		/// compute them, and the result here is not rounded.
		/// </summary>
		public double Calc_ActualPPlength_Cooling(int pi_Pos, double pd_Height, double pd_CoeffC)
		{
			double ld_ActualPPlength = 0.0;
			if (STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString()) == (int)enm_PrefUnit.SI)
			{
				if (pi_Pos == 0)
				{
					ld_ActualPPlength = -(0.19427227019215842 * pd_Height) + (1.0105 - pd_CoeffC) / 0.0014 * 3.281;
				}
				else
				{
					ld_ActualPPlength = (1.0105 - pd_CoeffC) / 0.0014 * 3.281;
				}
			}
			else
			{
				if (pi_Pos == 0)
				{
					ld_ActualPPlength = -(0.16267 * pd_Height * 1.0 / (1.0 - 0.16267)) + (1.0105 - pd_CoeffC) / 0.0014;
				}
				else
				{
					ld_ActualPPlength = (1.0105 - pd_CoeffC) / 0.0014;
				}
			}
			return ld_ActualPPlength;
		}

        /// <summary>
        /// First indoor row that is not a future unit
        /// </summary>
        private DataRow Get_RealIndoor(DataTable pdt_Indoors)
        {
            // Stays null when the table is empty or no row has FutureFlag 0, so callers must
            // handle null.
            DataRow ldtRow = null;

            foreach (DataRow ldr in pdt_Indoors.Rows)
            {
                if (STC_GLB.Cnvrt_int(0, ldr["FutureFlag"].ToString()) == 0)
                {
                    ldtRow = ldr;
                    break;
                }
            }

            return ldtRow;
        }

        /// <summary>
		/// V2 Future Indoor
		/// </summary>
		private double IndoorType_permissionUnit(DataRow pdtR_Indoor, double pd_Permission)
		{
			
			// The factor becomes 1 outside the V2 series, and for V2 indoors of type EvoPH or
			// higher or flagged as future; only V2 installed indoors below EvoPH keep
			// pd_Permission.
			double ld_Permission = pd_Permission;
			if (Utils._Series == enm_Series.V2.ToString())
			{
				if (STC_GLB.Cnvrt_int(0, pdtR_Indoor["INDR_Type"].ToString()) >= (int)enm_IndoorType.EvoPH)
				{
					ld_Permission = 1;
				}
				else if (STC_GLB.Cnvrt_int(0, pdtR_Indoor["FutureFlag"].ToString()) == 1)
				{
					ld_Permission = 1;
				}
			}
			else
			{
				ld_Permission = 1;
			}
			return ld_Permission;
		}

		

		/// <summary>
		/// Returns true without any capacity check in these cases: the outdoor spec is missing, the
		/// count from CM.Real_IndoorUnit equals the row count, RLConnect_Low is 0, or the installed
		/// ratio is at or above the outdoor type minimum. pi_stpNos is set to 1 or 2 only when a
		/// module-based recomputation succeeds, and pi_ErrMsg carries 1127, 1287 or 1288 on
		/// failure.
		/// </summary>
		private bool Check_MultiTenant(DataRow pdr_Outdoor, DataTable pdt_Indoor,
										double PC_Coeff, double PH_Coeff, double pd_req_Pct,
										out int pi_stpNos, out int pi_ErrMsg)
		{
			pi_ErrMsg = 0;
			pi_stpNos = 0;
			bool lb_chk = true;
			bool lb_chkTemp = true;
			// A heating outdoor temperature below the type's Temp_Less clears lb_chkTemp; this
			// matters only when the installed ratio is low, in which case the check then fails at
			// once with 1127.
			double ld_OuterTemp = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());
			DataTable ldt_OutType = STC_GLB.mgo_Dba.get_M_OutdrType(pdr_Outdoor["OutDR_Type"].ToString());
			if (ldt_OutType.Rows.Count > 0 && ldt_OutType.Rows[0]["Temp_Less"] != DBNull.Value)
			{
				double ld_OutrTempLess = STC_GLB.Cnvrt_Double(ldt_OutType.Rows[0]["Temp_Less"].ToString());
				if (ld_OuterTemp < ld_OutrTempLess)
					lb_chkTemp = false;
			}

			double ld_Capa;
			DataTable ldt_OutdrSpec = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Model"].ToString()));
			if (ldt_OutdrSpec.Rows.Count > 0)
			{
				ld_Capa = 0.0;
				int li_Nos = CM.Real_IndoorUnit(pdt_Indoor,out ld_Capa);
				if (li_Nos != pdt_Indoor.Rows.Count)
				{
					//轉每整個系統的最小基準值//
					double ld_Min_CapaPct_OutrType = get_MinLimitPct_OuterType(Utils._Series, STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()));
					// A missing or zero Connect_From falls back to a 50 percent system minimum.
					if (ld_Min_CapaPct_OutrType == 0)
						ld_Min_CapaPct_OutrType = 50.0;

					double ld_RL_CapaPct;
					double ld_RL_CapaPct_Temp;

					ld_RL_CapaPct = pd_req_Pct;

					double ld_h_RL_CapaPct_Min = STC_GLB.Cnvrt_Double(ldt_OutdrSpec.Rows[0]["RLConnect_Low"].ToString());
					if (ld_h_RL_CapaPct_Min != 0)
					{
						ld_h_RL_CapaPct_Min = Utils.RoundNumber(ld_h_RL_CapaPct_Min, 1);
						// Installed ratio against the full outdoor cooling capacity, rounded to
						// one decimal; e.g. installed 20 on C_Capa 56 gives 35.7, which is below a
						// 50 minimum and moves on to the module checks.
						ld_RL_CapaPct_Temp = ld_Capa / STC_GLB.Cnvrt_Double(ldt_OutdrSpec.Rows[0]["C_Capa"].ToString()) * 100.0;
						ld_RL_CapaPct_Temp = Utils.RoundNumber(ld_RL_CapaPct_Temp, 1);
						if (ld_RL_CapaPct_Temp < ld_Min_CapaPct_OutrType)
						{
							if (lb_chkTemp == false)
							{
								lb_chk = false;
								pi_ErrMsg = 1127;
								return lb_chk;
							}

							DataTable ldt_OutCombSpec = STC_GLB.mgo_Dba.Get_OutdoorCombSpec(pdr_Outdoor["Outdr_Model"].ToString());
							int li_CombSpecRows = ldt_OutCombSpec.Rows.Count;
							// The number of combination spec rows decides the fallback. One row
							// gives only a floor check against RLConnect_Low. Two rows retry with
							// the first module's capacity. Three rows retry with the first module,
							// then with the first two modules. Any other count leaves the result
							// true.
							switch (li_CombSpecRows)
							{
								case 1:
									if (ld_RL_CapaPct_Temp < ld_h_RL_CapaPct_Min)
									{
										lb_chk = false;
										pi_ErrMsg = 1127;
									}
									break;
								case 2:
									// Ratio against the first module only. It must lie between
									// RLConnect_Low and pd_req_Pct before a single-module
									// recomputation is tried. Success sets pi_stpNos to 1, a
									// failed recomputation sets 1287 and an out-of-range ratio
									// sets 1288.
									ld_RL_CapaPct = ld_Capa / STC_GLB.Cnvrt_Double(ldt_OutCombSpec.Rows[0]["C_Capa"].ToString()) * 100.0;
									ld_RL_CapaPct = Utils.RoundNumber(ld_RL_CapaPct, 1);
									if (ld_RL_CapaPct >= ld_h_RL_CapaPct_Min && ld_RL_CapaPct <= pd_req_Pct)
									{
										lb_chk = Calc_RealIndrOutdoor_Capa(pdr_Outdoor, pdt_Indoor, ld_RL_CapaPct,
																			PC_Coeff, PH_Coeff, 1);

										if (lb_chk == true)
										{
											pi_stpNos = 1;
										}
										else
										{
											pi_ErrMsg = 1287;
										}
									}
									else
									{
										lb_chk = false;
										pi_ErrMsg = 1288;
									}

									// After any failure above, a whole-system ratio below
									// RLConnect_Low replaces the code with 1127.
									if (lb_chk == false && ld_RL_CapaPct_Temp < ld_h_RL_CapaPct_Min)
									{
										lb_chk = false;
										pi_ErrMsg = 1127;
									}
									break;
								case 3:
									// Same first-module attempt as with two rows, but success sets
									// pi_stpNos to 2. An out-of-range ratio sets no code here,
									// because the two-module attempt below follows.
									ld_RL_CapaPct = ld_Capa / STC_GLB.Cnvrt_Double(ldt_OutCombSpec.Rows[0]["C_Capa"].ToString()) * 100.0;
									ld_RL_CapaPct = Utils.RoundNumber(ld_RL_CapaPct, 1);
									if (ld_RL_CapaPct >= ld_h_RL_CapaPct_Min && ld_RL_CapaPct <= pd_req_Pct)
									{
										lb_chk = Calc_RealIndrOutdoor_Capa(pdr_Outdoor, pdt_Indoor, ld_RL_CapaPct,
																			PC_Coeff, PH_Coeff, 1);

										if (lb_chk == true)
										{
											pi_stpNos = 2;
										}
										else
										{
											pi_ErrMsg = 1287;
										}
									}
									else
									{
										lb_chk = false;
									}

									if (lb_chk == false)
									{
										// Sum of the first two modules' capacities. This ratio is
										// not rounded, and its lower bound is the outdoor type
										// minimum rather than RLConnect_Low; e.g. 30 on 28 + 28
										// gives about 53.6, which passes a 50 minimum if
										// pd_req_Pct is at least that.
										double ld_CapaTwoModules = STC_GLB.Cnvrt_Double(ldt_OutCombSpec.Rows[0]["C_Capa"].ToString()) +
														   STC_GLB.Cnvrt_Double(ldt_OutCombSpec.Rows[1]["C_Capa"].ToString());
										ld_RL_CapaPct = ld_Capa / ld_CapaTwoModules * 100.0;
										if (ld_RL_CapaPct >= ld_Min_CapaPct_OutrType &&
											ld_RL_CapaPct <= pd_req_Pct)
										{
											lb_chk = Calc_RealIndrOutdoor_Capa(pdr_Outdoor, pdt_Indoor, ld_RL_CapaPct,
																			PC_Coeff, PH_Coeff, 2);

											if (lb_chk == true)
											{
												pi_stpNos = 1;
											}
											else
											{
												pi_ErrMsg = 1287;
											}
										}
										else
										{
											lb_chk = false;
											pi_ErrMsg = 1288;
										}
									}

									if (lb_chk == false && ld_RL_CapaPct_Temp < ld_h_RL_CapaPct_Min)
									{
										lb_chk = false;
										pi_ErrMsg = 1127;
									}
									break;
							}
						}
					}

				}
			}
			return lb_chk;
		}



		/// <summary>
		/// Rechecks capacity using installed indoors only. Totals come from the rows with
		/// FutureFlag 0, and outdoor cooling and heating capacity for pi_OutdrNos modules are
		/// scaled by PC_Coeff and PH_Coeff. A shortfall calls the redistribution methods on
		/// pdt_Indoor, and a nonzero result from either fails the check. Returns true when there is
		/// no outdoor spec row.
		/// </summary>
		private bool Calc_RealIndrOutdoor_Capa(DataRow pdr_Outdoor, DataTable pdt_Indoor, double pd_cntPct,
												double PC_Coeff, double PH_Coeff,
												int pi_OutdrNos)
		{
			bool lb_Rtn = true;
			UnitConversion luc = new UnitConversion();

			// Copy followed by Clear keeps the schema without rows, so the installed rows are
			// re-added to a separate table and pdt_Indoor is not altered by this filtering.
			DataTable ldt_Indoor = pdt_Indoor.Copy();
			ldt_Indoor.Clear();
			DataRow[] ldr_Installed = pdt_Indoor.Select("FutureFlag = 0");
			for (int i = 0; i < ldr_Installed.Length; i++)
			{
				DataRow ldr_NewRw = ldt_Indoor.NewRow();
				ldr_NewRw.ItemArray = ldr_Installed[i].ItemArray;
				ldt_Indoor.Rows.Add(ldr_NewRw);
			}

			double ld_OutTempC = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_C"].ToString());
			double ld_OutTempH = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());
			// Heating capacity uses an outdoor wet-bulb temperature derived from the heating
			// dry-bulb value.
			double ld_OutWBT = STC_GLB.Cnvrt_Double(luc.getDafaultDBT2WBT("H", ld_OutTempH));
			int li_OutType = STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString());
			List<double> ll_Ttl = CalcTotalCapacity(ldt_Indoor, li_OutType, pdr_Outdoor);
			double lOutValve_CapaPCT = pd_cntPct;
			// The valve percentage passed to the capacity calculation is floored at 100 while the
			// actual connection percentage is passed separately; e.g. 85 becomes 100 and 120 stays
			// 120.
			if (lOutValve_CapaPCT < 100)
				lOutValve_CapaPCT = 100;

			DataTable ldt_OutdoorSpec = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Model"].ToString()));
			if (ldt_OutdoorSpec.Rows.Count > 0)
			{
				double ld_RL_OutCapC = 0.0;
				double ld_RL_OutCapH = 0.0;
				CalcOutdoorActualCapa(STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()), ldt_OutdoorSpec.Rows[0],
										lOutValve_CapaPCT, pd_cntPct, ld_OutTempC, ld_OutWBT, ll_Ttl[6], ll_Ttl[7],
										out ld_RL_OutCapC, out ld_RL_OutCapH, pi_OutdrNos);

				ld_RL_OutCapC = ld_RL_OutCapC * PC_Coeff;
				ld_RL_OutCapH = ld_RL_OutCapH * PH_Coeff;

				// A cooling shortfall against ll_Ttl[3] triggers redistribution; the heating
				// comparison with ll_Ttl[4] runs only when cooling did not fail.
				if (ld_RL_OutCapC < ll_Ttl[3])
				{
					if (IndoorReDistribution(pdt_Indoor, ld_RL_OutCapC, ll_Ttl[3], ll_Ttl[9],
												ll_Ttl[21], 1.0) != 0)
					{
						lb_Rtn = false;
					}


				}

				if (lb_Rtn)
				{
					if (ld_RL_OutCapH < ll_Ttl[4])
					{
						if (IndoorReDistributionHC(pdt_Indoor, ld_RL_OutCapH, ll_Ttl[4], ll_Ttl[10], ll_Ttl[22]) != 0)
						{
							lb_Rtn = false;
						}
					}
				}
			}

			return lb_Rtn;
		}
		

		/// <summary>
		/// AA4-01 :pair of indoor cannot be connected on one port
		/// </summary>
		private int Check_Indoor_LimitNos(DataRow pdr_Outdoor, DataTable pdt_Indoor)
		{
			// Returns 0 and leaves the error globals alone unless DA reports a count above zero.
			// In that case it returns -1 and sets Utils._errorIndex to -1550, with a message built
			// from the indoor type name and that count.
			int li_rtn = 0;
			string ls_Indr_Type;

			int li_porttype1NG = DA.Check_Indoor_LimitNos(Utils._Series, pdr_Outdoor, pdt_Indoor, out ls_Indr_Type);
			if (li_porttype1NG > 0)
			{
				li_rtn = -1;
				Utils._errorIndex = -1550;
				// The language entry is looked up with the positive number 1550 by negating the
				// stored index.
				Utils._errorMessage = String.Format(STC_GLB.mgo_Dba.Get_Language(-Utils._errorIndex),
													STC_GLB.mgo_Dba.Get_IndoorTypeName(Utils._Series, ls_Indr_Type),
													li_porttype1NG);
			}

			return li_rtn;
		}


		/// <summary>
		/// Only a heating-flag outdoor is checked, and it fails on the first indoor whose CHFlag is
		/// cooling; every other outdoor flag passes without reading the indoors.
		/// </summary>
		private bool Check_HeatingOnly_CoolingOnly_Outdoor(DataRow pdr_Outdoor, DataTable pdt_Indoor)
		{
			bool lb_Rtn = true;
			if (DA.Get_OutdoorType_CHFlag(pdr_Outdoor["Outdr_Type"].ToString()) == (int)enm_OutdrType_CHFlag.Heat)
			{
				for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
				{
					if (STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["CHFlag"].ToString()) == (int)enm_IndrType_CHFlag.Cool)
					{
						lb_Rtn = false;
						break;
					}
				}
			}

			return lb_Rtn;
		}

		

	}

}

using System;
using System.Data;
using System.Collections.Generic;
using ClsSTC_GLB;

namespace NewVRF.Modure
{
	/// <summary>
	/// The outdoor system calculation of the outdoor dialog: connection ratio, outdoor model,
	/// checks, and the actual capacities of the outdoor unit and of each indoor unit.
	/// Model codes are tenths of kW (22 = 2.2 kW), so an outdoor model's code is C_Capa x 10.
	/// </summary>
	public partial class Outdoor_Capa_Class
	{
		/// <summary>Rating temperatures (°C) used where the outdoor row has none.</summary>
		private const double cd_OutTempC = 35.0;
		private const double cd_OutTempH = 7.0;
		private const double cd_IndrTempC = 27.0;
		private const double cd_IndrTempH = 20.0;
		/// <summary>ft per m.</summary>
		private const double cd_ft_m = 3.2808399;

		#region *** Dialog entries ***
		/// <summary>
		/// Fills the work table with the indoor units of the tree: ps_NodeKeys[0] is the outdoor
		/// index, [1..] the indoor indexes in tree order. Each row is copied from the unedited
		/// table and gets the outdoor index and its place in the list as connection order.
		/// </summary>
		public void Set_Indoor2gdt_Indoor(List<string> ps_NodeKeys, DataTable pdt_Indoor, DataTable pdt_IndoorCopy)
		{
			pdt_Indoor.Clear();
			if (ps_NodeKeys == null) return;
			for (int i = 1; i < ps_NodeKeys.Count; i++)
			{
				object[] lo_Key = new object[] { ps_NodeKeys[i], Utils._Series };
				DataRow ldr_Src = pdt_IndoorCopy.Rows.Find(lo_Key);
				if (ldr_Src == null || pdt_Indoor.Rows.Find(lo_Key) != null) continue;
				DataRow ldr_New = pdt_Indoor.NewRow();
				ldr_New.ItemArray = ldr_Src.ItemArray;
				ldr_New["Outdr_Index"] = ps_NodeKeys[0];
				ldr_New["CnectOrder"] = i;
				pdt_Indoor.Rows.Add(ldr_New);
			}
		}

		/// <summary>
		/// Calculates the outdoor system of pdr_Outdoor with the indoor units of pdt_Indoor (the
		/// table is updated in place): connection ratio (ActConnect), the outdoor model when none
		/// is chosen by hand (MA_Flag 0), the checks, and the actual capacities of the outdoor unit
		/// (ActCapa_*, xActCapa_*, xAct_Indr*) and of each indoor unit (ActCapa_C/SC/H, xActCapa_*).
		/// Outdr_Status: 0 OK, 1 OK with a model chosen by hand, 2 a check failed
		/// (Utils._errorIndex and _errorMessage say which).
		/// </summary>
		public void OutdoorSystemizedCalc_Table(DataRow pdr_Outdoor, ref DataTable pdt_Indoor)
		{
			Utils._errorIndex = 0;
			Utils._errorMessage = "";
			foreach (DataRow ldr in pdt_Indoor.Rows)
			{
				// A unit without the flag is an installed unit.
				if (ldr["FutureFlag"] == DBNull.Value) ldr["FutureFlag"] = 0;
			}
			Set_Alternative_OutdrType(ref pdr_Outdoor);
			Clear_Results(pdr_Outdoor, pdt_Indoor);

			if (Calc_System(pdr_Outdoor, pdt_Indoor))
			{
				pdr_Outdoor["Outdr_Status"] = (STC_GLB.Cnvrt_int(0, pdr_Outdoor["MA_Flag"].ToString()) == 1) ? 1 : 0;
			}
			else
			{
				// Capacities written before the failed step are not kept.
				Clear_Results(pdr_Outdoor, pdt_Indoor);
				pdr_Outdoor["Outdr_Status"] = 2;
			}
		}
		#endregion

		#region *** Steps ***
		/// <summary>
		/// The steps of OutdoorSystemizedCalc_Table; false at the first failed check, with the
		/// error set. The model and the connection ratio stay in the row when a later check fails.
		/// </summary>
		private bool Calc_System(DataRow pdr_Outdoor, DataTable pdt_Indoor)
		{
			int li_OutType = STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString());
			pdr_Outdoor["ActConnect"] = 0;
			if (Get_RealIndoor(pdt_Indoor) == null)
			{
				// Without installed units no model is chosen for the system.
				if (STC_GLB.Cnvrt_int(0, pdr_Outdoor["MA_Flag"].ToString()) != 1)
				{
					pdr_Outdoor["Outdr_Model"] = 0;
					pdr_Outdoor["xModelName"] = "";
				}
				return Set_Error(1560);
			}

			// Connection range: the type's range, its top lowered to the requested ratio and to
			// the restriction of the indoor units.
			double ld_MinPct = get_MinLimitPct_OuterType(Utils._Series, li_OutType);
			if (ld_MinPct == 0) ld_MinPct = 50.0;
			double ld_ReqPct = get_ReqPct(pdr_Outdoor, li_OutType);
			List<int> ll_Restrict = get_Indoor_GroupGy_Restrict(0, pdt_Indoor);
			List<int> ll_Mixed = get_Indoor_GroupGy_Restrict(1, pdt_Indoor);
			ld_ReqPct = ConnectRestrictPcnt(ld_ReqPct, ld_MinPct, get_ConnectRestrict_MinPct(li_OutType, ll_Restrict, ll_Mixed),
											DA.Get_V3TypeFlag(li_OutType.ToString()));

			List<double> ll_Ttl = CalcTotalCapacity(pdt_Indoor, li_OutType, pdr_Outdoor);
			if (STC_GLB.Cnvrt_int(0, pdr_Outdoor["MA_Flag"].ToString()) != 1)
			{
				pdr_Outdoor["Outdr_Model"] = Select_OutdoorModel(li_OutType, ll_Ttl[1], ld_MinPct, ld_ReqPct);
			}
			pdr_Outdoor["xModelName"] = "";
			DataTable ldt_Spec = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Model"].ToString()));
			if (ldt_Spec.Rows.Count == 0) return Set_Error(1563);
			DataRow ldr_Spec = ldt_Spec.Rows[0];
			pdr_Outdoor["xModelName"] = get_OutdoorName(ldr_Spec);
			double ld_Pct = Calc_ConnectPct(ll_Ttl[1], ldr_Spec);
			pdr_Outdoor["ActConnect"] = Utils.RoundNumber(ld_Pct, 0);
			if (ld_Pct < ld_MinPct || ld_Pct > ld_ReqPct) return Set_Error(1564, ld_Pct, ld_MinPct, ld_ReqPct);

			if (!Check_HeatingOnly_CoolingOnly_Outdoor(pdr_Outdoor, pdt_Indoor)) return Set_Error(1561);
			if (!Check_ConnectNG_FM(pdr_Outdoor, pdt_Indoor)) return Set_Error(1562);
			if (Check_Indoor_LimitNos(pdr_Outdoor, pdt_Indoor) != 0)
			{
				SubMessageOut(1, Utils._errorMessage);
				return false;
			}
			if (!Check_ConnectRestrict_Limit(pdt_Indoor, li_OutType, ll_Restrict, ll_Mixed, ll_Ttl)) return false;

			double ld_PC, ld_PH;
			get_PipeLengthCoeff(pdr_Outdoor, out ld_PC, out ld_PH);
			int li_StpNos, li_ErrMsg;
			// The low-load check of the installed units works on a copy, so that its
			// redistribution leaves nothing in the dialog's table.
			if (!Check_MultiTenant(pdr_Outdoor, pdt_Indoor.Copy(), ld_PC, ld_PH, ld_ReqPct, out li_StpNos, out li_ErrMsg))
			{
				return Set_Error((li_ErrMsg != 0) ? li_ErrMsg : 1287);
			}

			double ld_CapaC, ld_CapaH;
			CalcOutdoorActualCapa(li_OutType, ldr_Spec, Math.Max(ld_Pct, 100.0), ld_Pct, ll_Ttl[15], ll_Ttl[17], ll_Ttl[6], ll_Ttl[7],
								  out ld_CapaC, out ld_CapaH, 0);
			ld_CapaC = ld_CapaC * ld_PC;
			ld_CapaH = ld_CapaH * ld_PH;
			if ((ll_Ttl[3] > 0 && ld_CapaC <= 0) || (ll_Ttl[4] > 0 && ld_CapaH <= 0)) return Set_Error(1569);

			if (ll_Ttl[3] > 0 && IndoorReDistribution(pdt_Indoor, ld_CapaC, ll_Ttl[3], ll_Ttl[9], ll_Ttl[21], gd_Permission) != 0) return Set_Error(1570);
			if (ll_Ttl[4] > 0 && IndoorReDistributionHC(pdt_Indoor, ld_CapaH, ll_Ttl[4], ll_Ttl[10], ll_Ttl[22]) != 0) return Set_Error(1570);

			Set_Results(pdr_Outdoor, pdt_Indoor, ld_CapaC, ld_CapaH, ll_Ttl);
			return true;
		}

		/// <summary>
		/// Top of the connection range (%): the requested ratio (Connect), lowered to the type's
		/// Connect_To; the type's value when none is requested.
		/// </summary>
		private double get_ReqPct(DataRow pdr_Outdoor, int pi_OutType)
		{
			double ld_ReqPct = STC_GLB.Cnvrt_Double(pdr_Outdoor["Connect"].ToString());
			DataTable ldt_Type = STC_GLB.mgo_Dba.Get_Default_Outdoor_Type(Utils._Series, pi_OutType);
			double ld_TypeMax = (ldt_Type.Rows.Count > 0) ? STC_GLB.Cnvrt_Double(ldt_Type.Rows[0]["Connect_To"].ToString()) : 0.0;
			if (ld_ReqPct <= 0 || (ld_TypeMax > 0 && ld_TypeMax < ld_ReqPct)) ld_ReqPct = ld_TypeMax;
			return ld_ReqPct;
		}

		/// <summary>
		/// Smallest model of the type, still sold, whose connection ratio is within the range;
		/// 0 when none is.
		/// </summary>
		private int Select_OutdoorModel(int pi_OutType, double pd_TtlModelCD, double pd_MinPct, double pd_ReqPct)
		{
			foreach (DataRow ldr in STC_GLB.mgo_Dba.Get_OutdoorModelList(pi_OutType).Rows)
			{
				if (CM.Is_M_OutdoorModel_Sales_discon(ldr["Outdr_Model"].ToString()) == -1) continue;
				double ld_Pct = Calc_ConnectPct(pd_TtlModelCD, ldr);
				// Models come smallest first, so the ratio only falls: the first one under the top
				// is the one, if it is not under the bottom.
				if (ld_Pct <= pd_ReqPct)
				{
					return (ld_Pct >= pd_MinPct) ? STC_GLB.Cnvrt_int(0, ldr["Outdr_Model"].ToString()) : 0;
				}
			}
			return 0;
		}

		/// <summary>Connection ratio (%) of a model code total on the outdoor model, to 1 decimal; 0 without a capacity.</summary>
		private double Calc_ConnectPct(double pd_TtlModelCD, DataRow pdr_Spec)
		{
			double ld_OutdrCD = STC_GLB.Cnvrt_Double(pdr_Spec["C_Capa"].ToString()) * 10.0;
			if (ld_OutdrCD <= 0) return 0.0;
			return Utils.RoundNumber(pd_TtlModelCD / ld_OutdrCD * 100.0, 1);
		}

		/// <summary>
		/// Limits of the indoor units with a connection restriction: outdoor cooling temperature,
		/// room cooling WBT, room heating DBT, and the share of their model code where they are
		/// mixed with other units.
		/// </summary>
		private bool Check_ConnectRestrict_Limit(DataTable pdt_Indoor, int pi_OutType, List<int> pl_Restrict, List<int> pl_Mixed, List<double> pl_Ttl)
		{
			if (pl_Restrict.Count == 0) return true;
			UnitConversion luc = new UnitConversion();
			double[] ld_Lmt = get_ConnectRestrict_MinLimit(pi_OutType, pl_Restrict, pl_Mixed);
			if (ld_Lmt[1] < 9000 && pl_Ttl[15] > ld_Lmt[1]) return Set_Error(1565, luc.CnvertActTemperature(ld_Lmt[1]));
			if (ld_Lmt[2] < 9000 && pl_Ttl[6] > ld_Lmt[2]) return Set_Error(1566, luc.CnvertActTemperature(ld_Lmt[2]));
			if (ld_Lmt[3] > -9000 && pl_Ttl[7] < ld_Lmt[3]) return Set_Error(1567, luc.CnvertActTemperature(ld_Lmt[3]));
			if (ld_Lmt[4] < 9000 && pl_Ttl[1] > 0)
			{
				double ld_RestrictCD = 0.0;
				foreach (DataRow ldr in pdt_Indoor.Rows)
				{
					if (STC_GLB.Cnvrt_int(0, ldr["Cnect_Restrct"].ToString()) > 0)
					{
						ld_RestrictCD += STC_GLB.mgo_Dba.Get_IndoorModelCD(ldr["INDR_Model"].ToString());
					}
				}
				double ld_Share = ld_RestrictCD / pl_Ttl[1] * 100.0;
				if (ld_Share < 100.0 && ld_Share > ld_Lmt[4]) return Set_Error(1568, ld_Lmt[4]);
			}
			return true;
		}

		/// <summary>
		/// Cooling and heating pipe-length coefficients of the outdoor row. The SI branch of the
		/// coefficient methods works in ft (its constants are the per-metre ones divided by 3.281
		/// and its inverse gives ft), so it is given the ft columns (from m where they are empty);
		/// the other branch is given m.
		/// </summary>
		private void get_PipeLengthCoeff(DataRow pdr_Outdoor, out double pd_CoeffC, out double pd_CoeffH)
		{
			double ld_Length = get_Value(pdr_Outdoor, "ActPLength", 0.0);
			double ld_Height = get_Value(pdr_Outdoor, "HeightDiff", 0.0);
			if (STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString()) == (int)enm_PrefUnit.SI)
			{
				ld_Length = get_Value(pdr_Outdoor, "ActPLength_ft", ld_Length * cd_ft_m);
				ld_Height = get_Value(pdr_Outdoor, "HeightDiff_ft", ld_Height * cd_ft_m);
			}
			int li_Pos = STC_GLB.Cnvrt_int(0, pdr_Outdoor["Position"].ToString());
			pd_CoeffC = Calc_CoolingPipeLengthCoeff(li_Pos, ld_Height, ld_Length);
			pd_CoeffH = Calc_HeatingPipeLengthCoeff(ld_Length);
		}

		/// <summary>Writes the capacities: outdoor in kW and display unit, each indoor unit's display values and their totals.</summary>
		private void Set_Results(DataRow pdr_Outdoor, DataTable pdt_Indoor, double pd_CapaC, double pd_CapaH, List<double> pl_Ttl)
		{
			UnitConversion luc = new UnitConversion();
			// The outdoor sensible capacity keeps the sensible share of the required capacity.
			double ld_CapaSC = (pl_Ttl[3] > 0) ? pd_CapaC * pl_Ttl[5] / pl_Ttl[3] : 0.0;
			pdr_Outdoor["ActCapa_C"] = pd_CapaC;
			pdr_Outdoor["ActCapa_H"] = pd_CapaH;
			pdr_Outdoor["ActCapa_SC"] = ld_CapaSC;
			pdr_Outdoor["xActCapa_C"] = luc.CnvertActCapacity(pd_CapaC);
			pdr_Outdoor["xActCapa_H"] = luc.CnvertActCapacity(pd_CapaH);
			pdr_Outdoor["xActCapa_SC"] = luc.CnvertActCapacity(ld_CapaSC);

			string[] ls_Col = { "ActCapa_C", "ActCapa_SC", "ActCapa_H" };
			double[] ld_Sum = new double[3];
			foreach (DataRow ldr in pdt_Indoor.Rows)
			{
				for (int k = 0; k < ls_Col.Length; k++)
				{
					if (ldr[ls_Col[k]] == DBNull.Value) continue;
					double ld_Capa = STC_GLB.Cnvrt_Double(ldr[ls_Col[k]].ToString());
					ld_Sum[k] += ld_Capa;
					ldr["x" + ls_Col[k]] = luc.CnvertActCapacity(ld_Capa);
				}
			}
			pdr_Outdoor["xAct_IndrTC"] = luc.CnvertActCapacity(ld_Sum[0]);
			pdr_Outdoor["xAct_IndrSC"] = luc.CnvertActCapacity(ld_Sum[1]);
			pdr_Outdoor["xAct_IndrHC"] = luc.CnvertActCapacity(ld_Sum[2]);
			pdr_Outdoor["IndrTemp_C"] = pl_Ttl[8];
			pdr_Outdoor["IndrTemp_H"] = pl_Ttl[7];
			pdr_Outdoor["xIndrTemp_C"] = luc.CnvertActTemperature(pl_Ttl[8]);
			pdr_Outdoor["xIndrTemp_H"] = luc.CnvertActTemperature(pl_Ttl[7]);
		}

		/// <summary>Empties the capacities of the outdoor row and of the indoor rows.</summary>
		private void Clear_Results(DataRow pdr_Outdoor, DataTable pdt_Indoor)
		{
			foreach (string ls in new string[] { "ActCapa_C", "ActCapa_H", "ActCapa_SC" })
			{
				pdr_Outdoor[ls] = DBNull.Value;
			}
			foreach (string ls in new string[] { "xActCapa_C", "xActCapa_H", "xActCapa_SC", "xAct_IndrTC", "xAct_IndrSC", "xAct_IndrHC" })
			{
				pdr_Outdoor[ls] = "";
			}
			foreach (DataRow ldr in pdt_Indoor.Rows)
			{
				foreach (string ls in new string[] { "ActCapa_C", "ActCapa_SC", "ActCapa_H" })
				{
					ldr[ls] = DBNull.Value;
					ldr["x" + ls] = "";
				}
			}
		}

		/// <summary>Sets the error of the language id (shown with the values) and logs it; returns false.</summary>
		private bool Set_Error(int pi_LangID, params object[] po_Values)
		{
			Utils._errorIndex = -pi_LangID;
			Utils._errorMessage = String.Format(STC_GLB.mgo_Dba.Get_Language(pi_LangID), po_Values);
			SubMessageOut(1, Utils._errorMessage);
			return false;
		}

		/// <summary>Model name of the outdoor spec in the preference's brand (0: F, 1: G, other: X).</summary>
		private string get_OutdoorName(DataRow pdr_Spec)
		{
			int li_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
			string ls_Col = (li_Brand == 0) ? "OutDR_Name_F" : ((li_Brand == 1) ? "OutDR_Name_G" : "OutDR_Name_X");
			return pdr_Spec[ls_Col].ToString();
		}

		/// <summary>Number in the column; pd_Default when the column is empty.</summary>
		private double get_Value(DataRow pdr, string ps_Column, double pd_Default)
		{
			string ls_Value = pdr[ps_Column].ToString().Trim();
			if (ls_Value == "") return pd_Default;
			return STC_GLB.Cnvrt_Double(ls_Value);
		}
		#endregion

		#region *** Capacities ***
		/// <summary>
		/// Required capacities of an indoor row (its rated ones): [0] cooling, [1] sensible,
		/// [2] heating (kW), [3] model code. A cooling-only or heating-only unit, or outdoor kind
		/// pi_OutCHFlag, leaves the other mode 0.
		/// </summary>
		private double[] Get_IndoorRequiredCapa(DataRow pdr_Indoor, int pi_OutCHFlag)
		{
			double[] ld_Req = new double[4];
			DataTable ldt_Spec = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, pdr_Indoor["INDR_Model"].ToString()));
			if (ldt_Spec.Rows.Count == 0) return ld_Req;
			int li_CH = STC_GLB.Cnvrt_int(0, pdr_Indoor["CHFlag"].ToString());
			ld_Req[3] = STC_GLB.Cnvrt_Double(ldt_Spec.Rows[0]["INDR_ModelCD"].ToString());
			if (li_CH != (int)enm_IndrType_CHFlag.Heat && pi_OutCHFlag != (int)enm_OutdrType_CHFlag.Heat)
			{
				ld_Req[0] = STC_GLB.Cnvrt_Double(ldt_Spec.Rows[0]["C_Capa"].ToString());
				ld_Req[1] = STC_GLB.Cnvrt_Double(ldt_Spec.Rows[0]["SC_Capa"].ToString());
			}
			if (li_CH != (int)enm_IndrType_CHFlag.Cool && pi_OutCHFlag != (int)enm_OutdrType_CHFlag.Cool)
			{
				ld_Req[2] = STC_GLB.Cnvrt_Double(ldt_Spec.Rows[0]["H_Capa"].ToString());
			}
			return ld_Req;
		}

		/// <summary>
		/// Totals of the indoor units of pdt_Indoor on the outdoor unit of type pi_OutType (row
		/// pdr_Outdoor), 23 entries:
		///  0 units, 1 model code total, 2 connection ratio (%) on the row's model (0 without one),
		///  3 / 4 / 5 required cooling / heating / sensible capacity (kW),
		///  6 indoor cooling WBT, 7 indoor heating DBT, 8 indoor cooling DBT (°C),
		///  9 / 10 model code total of the cooling / heating units, 11 / 12 their numbers,
		///  13 future units, 14 their model code total,
		///  15 outdoor cooling DBT, 16 outdoor heating DBT, 17 outdoor heating WBT (°C),
		///  18 model code of the row's outdoor model (0 without one),
		///  19 least share (%) of their required capacity the units may be cut to (type's Capa_LowPct),
		///  20 cooling/heating kind of the type, 21 / 22 least cooling / heating capacity (kW).
		/// </summary>
		private List<double> CalcTotalCapacity(DataTable pdt_Indoor, int pi_OutType, DataRow pdr_Outdoor)
		{
			UnitConversion luc = new UnitConversion();
			double[] ld_Ttl = new double[23];
			int li_OutCH = DA.Get_OutdoorType_CHFlag(pi_OutType.ToString());
			foreach (DataRow ldr in pdt_Indoor.Rows)
			{
				double[] ld_Req = Get_IndoorRequiredCapa(ldr, li_OutCH);
				ld_Ttl[0] += 1;
				ld_Ttl[1] += ld_Req[3];
				ld_Ttl[3] += ld_Req[0];
				ld_Ttl[4] += ld_Req[2];
				ld_Ttl[5] += ld_Req[1];
				if (ld_Req[0] > 0)
				{
					ld_Ttl[9] += ld_Req[3];
					ld_Ttl[11] += 1;
				}
				if (ld_Req[2] > 0)
				{
					ld_Ttl[10] += ld_Req[3];
					ld_Ttl[12] += 1;
				}
				if (STC_GLB.Cnvrt_int(0, ldr["FutureFlag"].ToString()) == 1)
				{
					ld_Ttl[13] += 1;
					ld_Ttl[14] += ld_Req[3];
				}
			}
			ld_Ttl[8] = get_Value(pdr_Outdoor, "IndrTemp_C", cd_IndrTempC);
			ld_Ttl[6] = STC_GLB.Cnvrt_Double(luc.getDafaultDBT2WBT("C", ld_Ttl[8]));
			ld_Ttl[7] = get_Value(pdr_Outdoor, "IndrTemp_H", cd_IndrTempH);
			ld_Ttl[15] = get_Value(pdr_Outdoor, "Temp_C", cd_OutTempC);
			ld_Ttl[16] = get_Value(pdr_Outdoor, "Temp_H", cd_OutTempH);
			ld_Ttl[17] = STC_GLB.Cnvrt_Double(luc.getDafaultDBT2WBT("H", ld_Ttl[16]));

			DataTable ldt_Spec = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Model"].ToString()));
			if (ldt_Spec.Rows.Count > 0)
			{
				ld_Ttl[18] = STC_GLB.Cnvrt_Double(ldt_Spec.Rows[0]["C_Capa"].ToString()) * 10.0;
				ld_Ttl[2] = Calc_ConnectPct(ld_Ttl[1], ldt_Spec.Rows[0]);
			}
			DataTable ldt_Type = STC_GLB.mgo_Dba.Get_Default_Outdoor_Type(Utils._Series, pi_OutType);
			if (ldt_Type.Rows.Count > 0)
			{
				ld_Ttl[19] = STC_GLB.Cnvrt_Double(ldt_Type.Rows[0]["Capa_LowPct"].ToString());
			}
			ld_Ttl[20] = li_OutCH;
			ld_Ttl[21] = ld_Ttl[3] * ld_Ttl[19] / 100.0;
			ld_Ttl[22] = ld_Ttl[4] * ld_Ttl[19] / 100.0;
			return new List<double>(ld_Ttl);
		}

		/// <summary>
		/// Actual cooling and heating capacity (kW) of the outdoor unit before the pipe-length
		/// coefficients: the rated capacity of the model (pi_OutdrNos 0) or of its first
		/// pi_OutdrNos modules, times the type's temperature coefficient (cooling: outdoor DBT and
		/// indoor WBT; heating: outdoor WBT and indoor DBT) and the over-connection coefficient
		/// (pd_ValvePct, the ratio floored at 100, up to the type's Capa_MaxPct). pd_RealPct, the
		/// ratio itself, is not needed by this rule. A capacity is 0 where the temperature is out
		/// of the type's table or the type does not run that mode.
		/// </summary>
		private void CalcOutdoorActualCapa(int pi_OutType, DataRow pdr_Spec, double pd_ValvePct, double pd_RealPct,
										   double pd_TempC, double pd_OutWBT, double pd_IndrWBT_C, double pd_IndrDBT_H,
										   out double pd_CapaC, out double pd_CapaH, int pi_OutdrNos)
		{
			double ld_RateC = STC_GLB.Cnvrt_Double(pdr_Spec["C_Capa"].ToString());
			double ld_RateH = STC_GLB.Cnvrt_Double(pdr_Spec["H_Capa"].ToString());
			if (pi_OutdrNos > 0)
			{
				DataTable ldt_Comb = STC_GLB.mgo_Dba.Get_OutdoorCombSpec(pdr_Spec["Outdr_Model"].ToString());
				if (ldt_Comb.Rows.Count >= pi_OutdrNos)
				{
					ld_RateC = 0.0;
					ld_RateH = 0.0;
					for (int i = 0; i < pi_OutdrNos; i++)
					{
						ld_RateC += STC_GLB.Cnvrt_Double(ldt_Comb.Rows[i]["C_Capa"].ToString());
						ld_RateH += STC_GLB.Cnvrt_Double(ldt_Comb.Rows[i]["H_Capa"].ToString());
					}
				}
			}

			double ld_MaxPct = 100.0;
			DataTable ldt_Type = STC_GLB.mgo_Dba.Get_Default_Outdoor_Type(Utils._Series, pi_OutType);
			if (ldt_Type.Rows.Count > 0)
			{
				ld_MaxPct = Math.Max(100.0, STC_GLB.Cnvrt_Double(ldt_Type.Rows[0]["Capa_MaxPct"].ToString()));
			}
			double ld_Connect = Math.Min(Math.Max(pd_ValvePct, 100.0), ld_MaxPct) / 100.0;

			int li_CH = DA.Get_OutdoorType_CHFlag(pi_OutType.ToString());
			double ld_CoeffC = 0.0;
			double ld_CoeffH = 0.0;
			if (li_CH != (int)enm_OutdrType_CHFlag.Heat)
			{
				ld_CoeffC = STC_GLB.mgo_Dba.Get_CapaTempCoeff(Utils._Series, pi_OutType, "C", pd_TempC, pd_IndrWBT_C);
			}
			if (li_CH != (int)enm_OutdrType_CHFlag.Cool)
			{
				ld_CoeffH = STC_GLB.mgo_Dba.Get_CapaTempCoeff(Utils._Series, pi_OutType, "H", pd_OutWBT, pd_IndrDBT_H);
			}
			pd_CapaC = ld_RateC * Math.Max(ld_CoeffC, 0.0) * ld_Connect;
			pd_CapaH = ld_RateH * Math.Max(ld_CoeffH, 0.0) * ld_Connect;
		}

		/// <summary>
		/// Cooling capacity of each cooling unit of the table: its required capacity, or, when the
		/// outdoor capacity is below the required total, its share of the outdoor capacity by model
		/// code (pd_TtlModelCD is the cooling units' total), scaled by the unit's permission
		/// factor and capped at its required capacity; the sensible capacity follows in the same
		/// ratio. Returns 0, or -1 (nothing written) when there is no capacity or model code to
		/// share or the outdoor capacity is below pd_MinCapa, the least the units may be cut to.
		/// </summary>
		private int IndoorReDistribution(DataTable pdt_Indoor, double pd_OutCapa, double pd_TtlCapa, double pd_TtlModelCD,
										 double pd_MinCapa, double pd_Permission)
		{
			if (pd_OutCapa <= 0 || pd_TtlModelCD <= 0 || pd_OutCapa < pd_MinCapa) return -1;
			foreach (DataRow ldr in pdt_Indoor.Rows)
			{
				double[] ld_Req = Get_IndoorRequiredCapa(ldr, (int)enm_OutdrType_CHFlag.Both);
				if (ld_Req[0] <= 0) continue;
				double ld_Act = ld_Req[0];
				if (pd_OutCapa < pd_TtlCapa)
				{
					double ld_Share = pd_OutCapa * ld_Req[3] / pd_TtlModelCD * IndoorType_permissionUnit(ldr, pd_Permission);
					ld_Act = Math.Min(ld_Req[0], ld_Share);
				}
				ldr["ActCapa_C"] = ld_Act;
				ldr["ActCapa_SC"] = ld_Req[1] * ld_Act / ld_Req[0];
			}
			return 0;
		}

		/// <summary>
		/// Heating capacity of each heating unit of the table, as IndoorReDistribution does for
		/// cooling (without a permission factor).
		/// </summary>
		private int IndoorReDistributionHC(DataTable pdt_Indoor, double pd_OutCapa, double pd_TtlCapa, double pd_TtlModelCD, double pd_MinCapa)
		{
			if (pd_OutCapa <= 0 || pd_TtlModelCD <= 0 || pd_OutCapa < pd_MinCapa) return -1;
			foreach (DataRow ldr in pdt_Indoor.Rows)
			{
				double[] ld_Req = Get_IndoorRequiredCapa(ldr, (int)enm_OutdrType_CHFlag.Both);
				if (ld_Req[2] <= 0) continue;
				double ld_Act = ld_Req[2];
				if (pd_OutCapa < pd_TtlCapa)
				{
					ld_Act = Math.Min(ld_Req[2], pd_OutCapa * ld_Req[3] / pd_TtlModelCD);
				}
				ldr["ActCapa_H"] = ld_Act;
			}
			return 0;
		}
		#endregion
	}
}

/*
 * Fills this form's labels and status strip with details of the selected outdoor or indoor unit,
 * and keeps a set of menu display flags in step with the piping data. disp_OutdoorInfo reads the
 * shared Utils._dtRowOutdoor row and the spec table for its model. It writes the rated capacities
 * back into that row before showing them. It also sets gi_SmMLFlag, which disp_indoor_Spec reads
 * later, so the outdoor display should run before indoor specs are shown. disp_IndoorInfo finds an
 * indoor row by index and series, then hands its model to disp_indoor_Spec.
 */
using NewVRF;
using ClsSTC_GLB;
using NewVRF.Forms;
using NewVRF.Modure;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VRF_ML.Resources;

namespace VRF_ML
{
	public partial class ML_Outdoor_Form : J_Base_Form
	{
		/// <summary>
		/// Designer components are disposed only on an explicit dispose, and the base call runs in
		/// either case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// An outdoor row with a DBNull Outdr_Index gets only its name and comment shown before
		/// initOutdoorData resets the form and the method returns.
		/// </summary>
		private void disp_OutdoorInfo()
		{
			UnitConversion unitConversion = new UnitConversion();
			this.lbl_Name.Text = Utils._dtRowOutdoor["Outdr_UName"].ToString();
			this.lbl_Comment.Text = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
			if (Utils._dtRowOutdoor["Outdr_Index"] == DBNull.Value)
			{
				this.initOutdoorData();
				return;
			}
			// Reset first so the kind capacity stays 0 when no spec row is found below.
			this.gi_Outdoor_KindCapa = 0;
			// A gi_SmMLFlag value of 2 or 3 later makes disp_indoor_Spec drop the unit suffix from
			// the indoor cooling capacity.
			this.gi_SmMLFlag = this.DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());
			this.gi_V3Flag = this.DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());
			this.lbl_Refrigerant.Text = Utils._dtRowOutdoor["Refrigerant"].ToString();
			this.lbl_Type.Text = STC_GLB.mgo_Dba.Get_OutdoorTypeName(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString());
			int modelCode = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
			DataTable outdoorSpec = STC_GLB.mgo_Dba.Get_OutdoorSpec(modelCode);
			if (outdoorSpec.Rows.Count > 0)
			{
				int brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
				// A brand of 0 selects OutDR_Name_F and 1 selects OutDR_Name_G; any other value,
				// such as 2, falls through to OutDR_Name_X.
				this.lbl_Model.Text = ((brand == 0) ? outdoorSpec.Rows[0]["OutDR_Name_F"].ToString() : ((brand == 1) ? outdoorSpec.Rows[0]["OutDR_Name_G"].ToString() : outdoorSpec.Rows[0]["OutDR_Name_X"].ToString()));
				this.lbl_PS.Text = outdoorSpec.Rows[0]["PS"].ToString();
				Image image = this.CM.get_OutdoorPictureImage(outdoorSpec.Rows[0]["Pict_FileName"].ToString());
				// A missing picture hides the box, so an image from a previous unit is not left on
				// show.
				if (image == null)
				{
					this.pcbx_Unit.Visible = false;
				}
				else
				{
					this.pcbx_Unit.BackgroundImage = image;
					this.pcbx_Unit.BackgroundImageLayout = ImageLayout.Stretch;
					this.pcbx_Unit.Visible = true;
				}
				this.lbl_outrName_model.Text = this.lbl_Name.Text + "  " + this.lbl_Model.Text;
				// The spec capacities are stored first as a fallback. Each is replaced below only
				// when the rated capacity computed from the connected indoor units is a non-empty
				// string. The labels further down read these row fields, so this order decides
				// what is displayed.
				Utils._dtRowOutdoor["xRer_TC"] = unitConversion.CnvertActCapacity(STC_GLB.Cnvrt_Double(outdoorSpec.Rows[0]["C_Capa"].ToString()));
				Utils._dtRowOutdoor["xRer_HC"] = unitConversion.CnvertActCapacity(STC_GLB.Cnvrt_Double(outdoorSpec.Rows[0]["H_Capa"].ToString()));
				DataTable connectedIndoors = this.DA.Get_Connected_IndoorUnit(1, Utils._dtRowOutdoor["Outdr_Index"].ToString());
				string[] ratedCapa = this.DA.Get_Outroor_Rated_Capa_ML(true, Utils._dtRowOutdoor, connectedIndoors);
				if (ratedCapa[0] != "")
				{
					Utils._dtRowOutdoor["xRer_TC"] = ratedCapa[0];
				}
				if (ratedCapa[1] != "")
				{
					Utils._dtRowOutdoor["xRer_HC"] = ratedCapa[1];
				}
				this.gi_Outdoor_KindCapa = STC_GLB.Cnvrt_int(0, outdoorSpec.Rows[0]["Kind_Capa"].ToString());
			}
			else
			{
				this.lbl_Model.Text = "";
				this.lbl_PS.Text = "";
				// Both image properties are cleared here, but the box's visibility is left as it
				// was.
				this.pcbx_Unit.Image = null;
				this.pcbx_Unit.BackgroundImage = null;
			}
			DataRow preference = Utils._dtPrefernce.Rows[0];
			this.lbl_Comb_act.Text = Utils._dtRowOutdoor["ActConnect"].ToString() + "%";
			this.lbl_Comb_Max.Text = Utils._dtRowOutdoor["Connect"].ToString() + "%";
			// int.Parse throws if the preference field does not hold an integer; the same holds
			// for the temperature and length fields below.
			string unitText = Utils.getUnitDescription(4, int.Parse(preference["Capacity"].ToString()));
			this.lbl_Capa_C.Text = Utils._dtRowOutdoor["xRer_TC"].ToString() + " " + unitText;
			this.lbl_Capa_H.Text = Utils._dtRowOutdoor["xRer_HC"].ToString() + " " + unitText;
			this.lbl_ActCapa_C.Text = Utils._dtRowOutdoor["xActCapa_C"].ToString() + " " + unitText;
			this.lbl_ActCapa_H.Text = Utils._dtRowOutdoor["xActCapa_H"].ToString() + " " + unitText;
			this.lbl_IndrNos.Text = this.macs_TreeView1.selectedChildNos.ToString();
			this.lbl_TC.Text = Utils._dtRowOutdoor["xAct_IndrTC"].ToString() + " " + unitText;
			this.lbl_HC.Text = Utils._dtRowOutdoor["xAct_IndrHC"].ToString() + " " + unitText;
			unitText = Utils.getUnitDescription(1, int.Parse(preference["Temperature"].ToString()));
			this.lbl_OutTmp_C.Text = Utils._dtRowOutdoor["xTemp_C"].ToString() + unitText;
			this.lbl_OutTmp_H.Text = Utils._dtRowOutdoor["xTemp_H"].ToString() + unitText;
			this.lbl_InTmp_C.Text = Utils._dtRowOutdoor["xIndrTemp_C"].ToString() + unitText;
			this.lbl_InTmp_H.Text = Utils._dtRowOutdoor["xIndrTemp_H"].ToString() + unitText;
			unitText = Utils.getUnitDescription(3, int.Parse(preference["Length"].ToString()));
			// Pipe length and height difference are rounded in the base unit first and then
			// converted for display.
			this.lbl_pLength.Text = unitConversion.CnvertActLemgth(unitConversion.round_Baselength(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString()))) + unitText;
			this.lbl_pHeight.Text = unitConversion.CnvertActLemgth(unitConversion.round_Baselength(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString()))) + unitText;
			this.Control_Visible_Cooling();
			string errorMessage = "";
			// Status "2" yields one of two messages: the cooling-temperature message when Temp_C
			// is below -5 °C converted to the standard unit, otherwise the pipe-length message.
			// Status "3" reports pipe height. The early returns keep initStsStrp from clearing the
			// error.
			if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")
			{
				if (STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["Temp_C"].ToString()) < unitConversion.CnvertTempDegC2Std(-5.0))
				{
					errorMessage = Utils.get_ErrorMessage(ErrorMessageType.CoolingTemperatureExceededLimits, new string[0]);
				}
				else
				{
					errorMessage = Utils.get_ErrorMessage(ErrorMessageType.InstallPipeLengthExceedsNormalRange, new string[0]);
				}
				STC_GLB.StsStrp_NG(this.stsStrip, errorMessage);
				return;
			}
			if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "3")
			{
				errorMessage = Utils.get_ErrorMessage(ErrorMessageType.InstallPipeHeightExceedsNormalRange, new string[0]);
				STC_GLB.StsStrp_NG(this.stsStrip, errorMessage);
				return;
			}
			STC_GLB.initStsStrp(this.stsStrip);
		}

		/// <summary>
		/// Rows.Find with two key values needs the table's primary key to be index and series in
		/// that order. When no row matches, nothing is updated and the labels keep their previous
		/// contents.
		/// </summary>
		private void disp_IndoorInfo(string ps_IndrIdx)
		{
			DataRow indoorRow = Utils._dstIndoor.Tables[0].Rows.Find(new object[]
			{
				ps_IndrIdx,
				Utils._Series
			});
			if (indoorRow != null)
			{
				this.pcbx_Indoor.Image = ResourceGifML.img_indoor_mark;
				this.lbl_IndrName.Text = indoorRow["INDR_UName"].ToString();
				this.lbl_IndrComment.Text = indoorRow["INDR_Comment"].ToString();
				this.lbl_IndrType.Text = STC_GLB.mgo_Dba.Get_IndoorTypeName(indoorRow["Series"].ToString(), indoorRow["INDR_Type"].ToString());
				this.lbl_IndrModel.Text = STC_GLB.mgo_Dba.Get_IndoorModelName(indoorRow["INDR_Model"].ToString(), int.Parse(Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
				this.disp_indoor_Spec(indoorRow["INDR_Model"].ToString());
				Image image = this.CM.get_IndoorPictureImage(indoorRow["INDR_Model"].ToString());
				if (image == null)
				{
					this.pcbx_Unit.Visible = false;
				}
				else
				{
					this.pcbx_Unit.BackgroundImage = image;
					this.pcbx_Unit.BackgroundImageLayout = ImageLayout.Stretch;
					this.pcbx_Unit.Visible = true;
				}
				string errorMessage = "";
				// An Indr_Status of "2" shows the pipe-length error and returns; any other status
				// resets the strip.
				if (indoorRow["Indr_Status"].ToString() == "2")
				{
					errorMessage = Utils.get_ErrorMessage(ErrorMessageType.InstalledPipeLength_IndrLessThan_id, new string[0]);
					STC_GLB.StsStrp_NG(this.stsStrip, errorMessage);
					return;
				}
				STC_GLB.initStsStrp(this.stsStrip);
			}
		}

		/// <summary>
		/// The labels are left untouched when the model has no spec row.
		/// </summary>
		private void disp_indoor_Spec(string ps_INDR_Model)
		{
			UnitConversion unitConversion = new UnitConversion();
			DataTable indoorSpec = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, ps_INDR_Model));
			if (indoorSpec.Rows.Count > 0)
			{
				double value = STC_GLB.Cnvrt_Double(indoorSpec.Rows[0]["C_Capa"].ToString());
				string lowText = unitConversion.CnvertActCapacity(value);
				// With gi_SmMLFlag at 2 or 3, only the converted number is shown, without the unit
				// and language text 535.
				string displayText = lowText + " " + unitConversion.dspUnitCapa + " " + STC_GLB.mgo_Dba.Get_Language(535);
				if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3)
				{
					displayText = lowText;
				}
				this.lbl_ReqTC.Text = displayText;
				value = STC_GLB.Cnvrt_Double(indoorSpec.Rows[0]["FanAirFlow_H"].ToString());
				string highText = unitConversion.CnvertActFlow(value);
				value = STC_GLB.Cnvrt_Double(indoorSpec.Rows[0]["FanAirFlow_L"].ToString());
				lowText = unitConversion.CnvertActFlow(value);
				// The airflow range is shown low first, then high, followed by the flow unit;
				// lbl_ActTC receives this text.
				displayText = lowText + " - " + highText + " " + unitConversion.dspUnitFlow;
				this.lbl_ActTC.Text = displayText;
				highText = indoorSpec.Rows[0]["Sound_H"].ToString();
				lowText = indoorSpec.Rows[0]["Sound_L"].ToString();
				// lbl_ReqSC receives the sound range in dB(A), and lbl_ReqHC receives the power in
				// W.
				displayText = lowText + " - " + highText + " dB(A)";
				this.lbl_ReqSC.Text = displayText;
				highText = indoorSpec.Rows[0]["Power"].ToString();
				displayText = highText + " W";
				this.lbl_ReqHC.Text = displayText;
			}
		}

		private void disp_special_Label()
		{
			this.LalObj(27).Text = STC_GLB.mgo_Dba.Get_Language(166);
			this.LalObj(30).Text = STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 30);
			this.LalObj(31).Text = STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 31);
			this.LalObj(32).Text = STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 32);
			this.LalObj(33).Text = STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 17);
			this.LalObj(50).Text = STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 61);
			this.LalObj(51).Text = STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 62);
			// Each indoor slot uses three consecutive label numbers starting at 35, and slots
			// after index 4 are shifted by 2. Slot 4 uses 47 to 49 and slot 5 uses 52 to 54, so 50
			// and 51, set above, are not overwritten.
			for (int i = 0; i < this.gi_MxIndooNos; i++)
			{
				int offset = 0;
				if (i > 4)
				{
					offset = 2;
				}
				this.LalObj(35 + i * 3 + offset).Text = STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 18);
				this.LalObj(36 + i * 3 + offset).Text = STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 19);
				this.LalObj(37 + i * 3 + offset).Text = STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 20);
			}
			this.button1.Text = STC_GLB.mgo_Dba.Get_Language(32, 5, 2, 3);
		}

		/// <summary>
		/// With a piping system present, flags 3 to 6 are raised from 0 to 1 while any non-zero
		/// value is kept. Without one, all four are forced to 0. Either way the menu buttons are
		/// recoloured for the current DisplayNo.
		/// </summary>
		public void WatchDisplayStatus()
		{
			if (Utils.IsExistPipingSystem() > 0)
			{
				if (Utils._displayStatus[3] == 0)
				{
					Utils._displayStatus[3] = 1;
				}
				if (Utils._displayStatus[4] == 0)
				{
					Utils._displayStatus[4] = 1;
				}
				if (Utils._displayStatus[5] == 0)
				{
					Utils._displayStatus[5] = 1;
				}
				if (Utils._displayStatus[6] == 0)
				{
					Utils._displayStatus[6] = 1;
				}
				this.ChangeMenuBtnBackColor(this.DisplayNo);
				return;
			}
			Utils._displayStatus[3] = 0;
			Utils._displayStatus[4] = 0;
			Utils._displayStatus[5] = 0;
			Utils._displayStatus[6] = 0;
			this.ChangeMenuBtnBackColor(this.DisplayNo);
		}
	}
}

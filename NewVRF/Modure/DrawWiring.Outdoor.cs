/*
 * Draws the outdoor-unit part of a wiring diagram twice at once: each shape or string goes onto
 * the GDI+ surface _g and, at matching coordinates, into DXF output through the paired DXF_ call.
 * draw_Outdoor stacks one picture per combined sub-unit with a name box and numbered component
 * rows below them. draw_Outdoor_SN draws one picture and one component row, then power-line
 * comments. draw_Outdoor_ML draws a single outdoor box sized from the indoor count, with power,
 * MCA and cable text and nozzle labels, and records nozzle points in gp_Nzl. The private helpers
 * draw per-unit power zigzags, H1/H2 labels and the outdoor-to-indoor signal lines; the entry
 * points read Utils._dtRowOutdoor and set gs_OutdrIdx, gs_OutDR_Model and gi_OutdrNos before
 * DXF_Size and any drawing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Data;

namespace NewVRF.Modure
{
	public partial class DrawWiring
	{
        /// <summary>
        /// Each sub-unit of the current outdoor model sits in a vertical slot gi_OutrBitwn apart,
        /// and the info box begins right under the last slot, so the box moves down as the sub-unit
        /// count grows.
        /// </summary>
        public void draw_Outdoor()
		{
			/// <summary>
			/// 외산에 사용하는 function
			/// </summary>
			string[] ls_PictFileName = { "", "","", "" };
			// ls_PictFileName above has four slots, indexed by sub-unit position i in the first
			// loop.
			int[] lAy_DxfInfo = new int[4];
			System.Drawing.Image limgPicture;

			string ls_OutdrIdx = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            gs_OutdrIdx = ls_OutdrIdx;

			string ls_OutDR_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            set_drawTypePs(Utils._dtRowOutdoor["Outdr_Type"].ToString());
			gs_OutDR_Model = ls_OutDR_Model;

			// The row count of this combination table becomes gi_OutdrNos and drives both loops
			// and the box heights.
			System.Data.DataTable lDt_OutdoorSub = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(ls_OutDR_Model);

			int li_Cnt = lDt_OutdoorSub.Rows.Count;
			gi_OutdrNos = li_Cnt;

			// Rows are read through a view sorted by Conpo_No, so index i follows component order
			// in every loop; the table's own row order is not used.
			System.Data.DataView lDv_OutdoorSub = new System.Data.DataView(lDt_OutdoorSub);
			lDv_OutdoorSub.Sort = "Conpo_No";

            for (int i = 0; i < li_Cnt; i++)
			{
				ls_PictFileName[i] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorPict_FileName(lDv_OutdoorSub[i]["OutDR_SubModel"].ToString());
			}

			// DXF_Size is called after gi_OutdrNos has been set and before the first DXF_ drawing
			// call.
			DXF_Size();

            string ls_ModlName = "";
			SizeF lsz_FontSize = new SizeF();

			Pen lp_BluePen = Bluepen[0];

			// Slot i has its top at gi_OutDrBiasY + gi_OutrBitwn * i; with a bias of 100 and a
			// spacing of 150, the third sub-unit (i = 2) starts at 400.
			for (int i = 0; i < li_Cnt; i++)
			{
				limgPicture = CM.get_OutdoorPictureImage(ls_PictFileName[i]);
				// A missing image only skips the bitmap; the DXF outline, blue frame and unit DXF
				// data below are still produced for that slot.
				if (limgPicture != null) 
					_g.DrawImage(limgPicture, gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwn * i), gi_OutdrWidth, gi_Outdrheight);

				DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwn * i), gi_OutdrWidth, gi_Outdrheight);

				_g.DrawRectangle(lp_BluePen, gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwn * i), gi_OutdrWidth, gi_Outdrheight);
				DXF_Rectangle(gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwn * i), gi_OutdrWidth, gi_Outdrheight, false, lAy_DxfInfo);

				// The outdoor type is looked up per sub-model, so each slot can receive different
				// DXF unit data.
				string outdoorType = DA.get_OutdoorTypeFromModel(Utils._Series, lDv_OutdoorSub[i]["OutDR_SubModel"].ToString());
				System.Data.DataTable ldt_indrotdrDxfData = DA.Get_IndrOutdr_DXFData(Utils._Series, 1, outdoorType);
				// The Y offset is passed negated here, while DXF_Rectangle above takes the
				// positive screen Y.
				DXF_InOutRdUnit(ldt_indrotdrDxfData, gi_OutDrBiasX, -(gi_OutDrBiasY + (gi_OutrBitwn * i)));
			}

			/// <summary>
			/// 각각의 Out Door Unit 명으로 연결 박스 그리기( Head 1/Head2)
			/// </summary> 
			int[] li_DxfInfo = new int[4];
			int li_DrawBX = 0;
			// With two sub-units, a bias of 100 and a spacing of 150, the box top is 400, just
			// under the second slot.
			int li_DrawBY = gi_OutDrBiasY + (gi_OutrBitwn * li_Cnt);
			int li_DrawBX2 = 0;
			// Line mode 1 aligns the box with the pictures' left edge; any other mode moves it 40
			// units to the left.
			if (gi_LineMode == 1)
			{
				li_DrawBX2 = gi_OutDrBiasX;
			}
			else
            {
				li_DrawBX2 = gi_OutDrBiasX - 40;
			}
			li_DrawBX = 125;
			int li_DrawBT = 60;
			// Box height is a 75-unit header plus 60 per component; two components give 195.
			_g.DrawRectangle(Bluepen[0], li_DrawBX2, li_DrawBY, li_DrawBX, 75 + (li_DrawBT * li_Cnt));
            DXF_Rectangle(li_DrawBX2, li_DrawBY, li_DrawBX, 75 + (li_DrawBT * li_Cnt), false, lAy_DxfInfo);
            li_DrawBY = li_DrawBY + 10;
			
			//= Outdoor Unit Name
			ls_ModlName = Utils._dtRowOutdoor["Outdr_UName"].ToString();
			_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 2, li_DrawBY);
            DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 2, li_DrawBY, li_DxfInfo);
            lsz_FontSize = _g.MeasureString(ls_ModlName, g_fntX);
			//= Outdoor Model Name
			ls_ModlName = Utils._dtRowOutdoor["xModelName"].ToString();
			// Each header line moves down by the measured height of the line above plus 4, so long
			// fonts push the lines apart.
			li_DrawBY = li_DrawBY + Convert.ToInt32(lsz_FontSize.Height) + 4;
			_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 2, li_DrawBY);
            DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 2, li_DrawBY, li_DxfInfo);
            lsz_FontSize = _g.MeasureString(ls_ModlName, g_fntX);
			//= Outdoor comments
			ls_ModlName = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
			li_DrawBY = li_DrawBY + Convert.ToInt32(lsz_FontSize.Height) + 4;
			_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 2, li_DrawBY);
            DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 2, li_DrawBY, li_DxfInfo);

            // Component rows start a fixed 75 below the box top, however far the three header
            // lines reached.
            li_DrawBY = gi_OutDrBiasY + (gi_OutrBitwn * li_Cnt) + 75;
            System.Data.DataView lDV_OutdrSub = new System.Data.DataView(lDt_OutdoorSub);
			lDV_OutdrSub.Sort = "Conpo_No";

			for (int i = 0; i < li_Cnt; i++)
			{
				// Row i starts 60 * i below the first row and is inset 4 on the left; width 118
				// and height 57 leave a 3-unit gap between rows.
				int li_DrawBTY = li_DrawBY + (i * li_DrawBT);
				_g.DrawRectangle(Bluepen[0], li_DrawBX2 + 4, li_DrawBTY, li_DrawBX - 7, li_DrawBT - 3);
                DXF_Rectangle(li_DrawBX2 + 4, li_DrawBTY, li_DrawBX - 7, li_DrawBT - 3, false, lAy_DxfInfo);

                //= H1/H2 COmponent No, Component Model
                _g.DrawString((i + 1).ToString(), g_fntX2, g_Brush, li_DrawBX2 + 5, li_DrawBTY + 14);
                // The DXF copy of the row number sits 3 units further right than the screen copy.
                DXF_MLTEXT((i + 1).ToString(), g_fntX2, g_Brush, li_DrawBX2 + 8, li_DrawBTY + 14, li_DxfInfo);

                // The first preference row's Brand picks the name column: 0 gives OutDR_Name_F, 1
                // gives OutDR_Name_G, any other value OutDR_Name_X.
                int lFlg_Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
				if(lFlg_Brand == 0)
					ls_ModlName = lDV_OutdrSub[i]["OutDR_Name_F"].ToString();
				else if (lFlg_Brand == 1)
					ls_ModlName = lDV_OutdrSub[i]["OutDR_Name_G"].ToString();
				else
					ls_ModlName = lDV_OutdrSub[i]["OutDR_Name_X"].ToString();

				_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 18, li_DrawBTY + 2);
                DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 18, li_DrawBTY + 2, li_DxfInfo);
                lsz_FontSize = _g.MeasureString(ls_ModlName, g_fntX);

				// A single-unit set gets a blank second line; otherwise row 0 gets language text
				// 171 and row i gets text 172 followed by i, so i = 2 appends "2".
				if (li_Cnt == 1)
					ls_ModlName = " ";
				else if (i == 0)
					ls_ModlName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(171);
				else
					ls_ModlName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(172) + i.ToString();

				// The second line sits under the model name at that name's measured height plus 1.
				_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 18, li_DrawBTY + Convert.ToInt32(lsz_FontSize.Height) + 1);
                DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 18, li_DrawBTY + Convert.ToInt32(lsz_FontSize.Height) + 1, li_DxfInfo);
            }
        }
		
        /// <summary>
        /// Only the first spec row supplies the picture and component name, but the box Y and
        /// height still count every spec row.
        /// </summary>
        public void draw_Outdoor_SN()
		{

			int[] lAy_DxfInfo = new int[4];
			string ls_PictFileName = "";
			System.Drawing.Image limgPicture;

			string ls_OutdrIdx = Utils._dtRowOutdoor["Outdr_Index"].ToString();
			gs_OutdrIdx = ls_OutdrIdx;

			string ls_OutDR_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
			set_drawTypePs(Utils._dtRowOutdoor["Outdr_Type"].ToString());
			gs_OutDR_Model = ls_OutDR_Model;
                        
			// The model string is converted with Cnvrt_int, and the spec rows are fetched by that
			// number.
			System.Data.DataTable lDt_OutdoorSub = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_OutDR_Model));

			int li_Cnt = lDt_OutdoorSub.Rows.Count;
			gi_OutdrNos = li_Cnt;

			// Rows[0] is read without a count check, so this needs at least one spec row.
			ls_PictFileName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorPict_FileName(
				lDt_OutdoorSub.Rows[0]["OutDR_Model"].ToString());

			DXF_Size();

            string ls_ModlName = "";
			SizeF lsz_FontSize = new SizeF();

			limgPicture = CM.get_OutdoorPictureImage(ls_PictFileName);
			// Unlike draw_Outdoor, a missing image also skips the DXF outdoor shape and the unit
			// DXF data.
			if (limgPicture != null)
			{
				_g.DrawImage(limgPicture, gi_OutDrBiasX, gi_OutDrBiasY, gi_OutdrWidth, gi_Outdrheight);
				DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY, gi_OutdrWidth, gi_Outdrheight);

				// Model-specific DXF data is tried first; a null result falls back to the series
				// and outdoor type lookup.
				System.Data.DataTable ldt_indrotdrDxfData = DA.Get_IndrOutdr_Model_DXFData(1, ls_OutDR_Model);
				if (ldt_indrotdrDxfData == null)
				{
					ldt_indrotdrDxfData = DA.Get_IndrOutdr_DXFData(Utils._Series, 1, Utils._dtRowOutdoor["OutDR_Type"].ToString());
				}
				DXF_InOutRdUnit(ldt_indrotdrDxfData, gi_OutDrBiasX, -gi_OutDrBiasY);
			}

			/// <summary>
			/// 각각의 Out Door Unit 명으로 연결 박스 그리기( Head 1/Head2)
			/// </summary> 
			int[] li_DxfInfo = new int[4];
			int li_DrawBX = 0;
			int li_DrawBY = gi_OutDrBiasY + (gi_OutrBitwn * li_Cnt);
			int li_DrawBX2 = 0;

			// The box is always aligned with the outdoor left edge; gi_LineMode is not consulted
			// here.
			li_DrawBX2 = gi_OutDrBiasX;
			li_DrawBX = 125;
			int li_DrawBT = 60;
			_g.DrawRectangle(Bluepen[0], li_DrawBX2, li_DrawBY, li_DrawBX, 75 + (li_DrawBT * li_Cnt));
			DXF_Rectangle(li_DrawBX2, li_DrawBY, li_DrawBX, 75 + (li_DrawBT * li_Cnt), false, lAy_DxfInfo);
			li_DrawBY = li_DrawBY + 10;

			//= Outdoor Unit Name
			ls_ModlName = Utils._dtRowOutdoor["Outdr_UName"].ToString();
			_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 2, li_DrawBY);
			DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 2, li_DrawBY, li_DxfInfo);
			lsz_FontSize = _g.MeasureString(ls_ModlName, g_fntX);
			//= Outdoor Model Name
			ls_ModlName = Utils._dtRowOutdoor["xModelName"].ToString();
			li_DrawBY = li_DrawBY + Convert.ToInt32(lsz_FontSize.Height) + 4;
			_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 2, li_DrawBY);
			DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 2, li_DrawBY, li_DxfInfo);
			lsz_FontSize = _g.MeasureString(ls_ModlName, g_fntX);
			//= Outdoor comments
			ls_ModlName = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
			li_DrawBY = li_DrawBY + Convert.ToInt32(lsz_FontSize.Height) + 4;
			_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 2, li_DrawBY);
			DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 2, li_DrawBY, li_DxfInfo);

			// The single component row is placed like row 0 in draw_Outdoor, 75 below the box top.
			li_DrawBY = gi_OutDrBiasY + (gi_OutrBitwn * li_Cnt) + 75;

			int li_DrawBTY = li_DrawBY;
			_g.DrawRectangle(Bluepen[0], li_DrawBX2 + 4, li_DrawBTY, li_DrawBX - 7, li_DrawBT - 3);
			DXF_Rectangle(li_DrawBX2 + 4, li_DrawBTY, li_DrawBX - 7, li_DrawBT - 3, false, lAy_DxfInfo);

			//= Component Model

			int lFlg_Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
			if (lFlg_Brand == 0)
				ls_ModlName = lDt_OutdoorSub.Rows[0]["OutDR_Name_F"].ToString();
			else if (lFlg_Brand == 1)
				ls_ModlName = lDt_OutdoorSub.Rows[0]["OutDR_Name_G"].ToString();
			else
				ls_ModlName = lDt_OutdoorSub.Rows[0]["OutDR_Name_X"].ToString();

			_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 18, li_DrawBTY + 2);
			DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DrawBX2 + 18, li_DrawBTY + 2, li_DxfInfo);
			lsz_FontSize = _g.MeasureString(ls_ModlName, g_fntX);

			// The power-line text column is 160 right of the box's left edge (60 + 100), and the
			// power lines start 10 left of gi_BiasX.
			int li_PwBiasX = gi_BiasX - 10;
			int li_CmtBiasX = li_DrawBX2 + li_DrawBT + 100;
			PowerLine_Comments(li_PwBiasX, li_CmtBiasX);
		}

		/// <summary>
		/// Draws a three-segment zigzag from the outdoor left edge at unit pi_idx's mid-height: a
		/// diagonal rising gi_LnBiasY to column pi_PosX, a vertical leg, then a diagonal back to
		/// the left edge. With a spacing of 150 and a rise of 10, the leg is 150 - 20 = 130, so the
		/// total rise of 10 + 130 + 10 equals one spacing and the line ends at the mid-height of
		/// unit pi_idx - 1.
		/// </summary>
		private void draw_eachOntdr_PwLine(int pi_idx, int pi_PosX, Pen wPen)
		{
			int[] li_DxfInfo = {1, 0, 0, 0};
			
			int li_PosY = gi_OutDrBiasY + (gi_OutrBitwn * pi_idx) + (gi_Outdrheight / 2);
			int li_FirY = li_PosY - gi_LnBiasY;
			_g.DrawLine(wPen, gi_OutDrBiasX, li_PosY, pi_PosX, li_FirY);
			DXF_SignalLine(gi_OutDrBiasX, li_PosY, pi_PosX, li_FirY, li_DxfInfo);

			li_PosY= li_FirY - (gi_OutrBitwn - (gi_LnBiasY * 2));
			_g.DrawLine(wPen, pi_PosX, li_FirY, pi_PosX, li_PosY);
			DXF_SignalLine(pi_PosX, li_FirY, pi_PosX, li_PosY, li_DxfInfo);

			li_FirY = li_PosY - gi_LnBiasY;
			_g.DrawLine(wPen, pi_PosX, li_PosY, gi_OutDrBiasX, li_FirY);
			DXF_SignalLine(pi_PosX, li_PosY, gi_OutDrBiasX, li_FirY, li_DxfInfo);
		}

		/// <summary>
		/// The label is right-aligned so that its text ends at pi_PosX, and its top is at unit
		/// pi_idx's mid-height; the unit index also goes into the third DXF info slot.
		/// </summary>
		private void draw_Outdr_H1H2(int pi_idx, int pi_PosX )
		{
			int li_PosY = gi_OutDrBiasY + (gi_OutrBitwn * pi_idx) + (gi_Outdrheight / 2);
			string ls_H1H2 = "H1,H2";
			SizeF lsz_FontSize = _g.MeasureString(ls_H1H2, g_fntX);
			int li_PosX = (int)(pi_PosX - lsz_FontSize.Width);
			_g.DrawString(ls_H1H2, g_fntX, g_Brush, li_PosX, li_PosY);

			int[] lAy_DxfInfo = { 6, 0, pi_idx, 0 };      
			DXF_MLTEXT(ls_H1H2, g_fntX, g_Brush, li_PosX, li_PosY, lAy_DxfInfo);
		}

		/// <summary>
		/// Draws the signal path from the outdoor unit to the indoor column, the vertical green
		/// line and, per indoor row, a zigzag back to the row above; every drawing step here runs
		/// only when gi_drawType is 0.
		/// </summary>
		private void draw_Outdoor2Indoor(Pen p_Pen)
		{
			int[] li_DxfInfo = new int[4];
			li_DxfInfo[0] = 3;
			SizeF lsz_FontSize = new SizeF();

			int li_SrtX;
			int li_DstX;

			int li_SrtY;
			int li_DstY;

			li_SrtX = gi_OutDrBiasX + gi_OutdrWidth;
			li_DstX = gi_BiasX + gi_BiasIndrX;

			li_SrtY = gi_OutDrBiasY + (gi_Outdrheight / 2);
			// The horizontal line runs at the outdoor mid-height from its right edge to gi_BiasX +
			// gi_BiasIndrX, shortened by gi_LnBiasX when the first indoor has FutureFlag 1.
			li_DstY = 0;
			//= Master indoor X, Y를 위해 최초 1회 실행
			if (gi_drawType == 0)
			{
				li_DxfInfo[2] = 0;		// = index is Indoor index
				
				li_DxfInfo[1] = 400;		// 외부로 연결되는 track(out door PCB)

				if (g_IndrUnit[0].FutureFlag == 1)
				{
					li_DstX = li_DstX - gi_LnBiasX;
					li_DxfInfo[1] = 300;    // 외부로 연결되는 track(out door PCB)
				}

				_g.DrawLine(p_Pen, li_SrtX, li_SrtY, li_DstX, li_SrtY);
				DXF_SignalLine(li_SrtX, li_SrtY, li_DstX, li_SrtY, li_DxfInfo);

				li_SrtX = gi_OutDrBiasX + gi_OutdrWidth;
				li_SrtY = gi_OutDrBiasY + (gi_Outdrheight / 2);
				lsz_FontSize = _g.MeasureString(gs_LN, g_fntX);
				// The gs_LN label is lifted by its own height so it sits above the line; its DXF
				// copy is 4 units lower.
				li_SrtY = li_SrtY - (int)lsz_FontSize.Height;
				_g.DrawString(gs_LN, g_fntX, g_Brush, li_SrtX + 2, li_SrtY);

				int[] li_DxfInfo2 = new int[4];
                DXF_MLTEXT(gs_LN, g_fntX, g_Brush, li_SrtX + 2, li_SrtY + 4, li_DxfInfo2);   
            }

			// The first DXF info slot is set to 0 for the green vertical line and back to 3 for
			// the indoor zigzags.
			li_DxfInfo[0] = 0;

			li_SrtX = gi_OutDrBiasX + gi_OutdrWidth + (gi_AutoPosx );
			li_DstX = li_SrtX;
			// The green line starts three quarters of the way down the unit at gi_AutoPosx right
			// of its edge and runs straight down.
			li_SrtY = gi_OutDrBiasY + ((gi_Outdrheight * 3) / 4); 

			li_DstY = gi_OutDrBiasY + 500;
			// With more than three outdoors, the line ends at gi_OutDrBiasY + 620 instead of +
			// 500.
			if (gi_OutdrNos > 3 && li_DstY < (gi_OutDrBiasY + 620))		// Program setting 3 outdoors case, Does not show grid 
				li_DstY = gi_OutDrBiasY + 620;

			if (gi_drawType == 0)
			{
				_g.DrawLine(Greenpen[1], li_SrtX, li_SrtY, li_DstX, li_DstY);
				DXF_SignalLine(li_SrtX, li_SrtY, li_DstX, li_DstY, li_DxfInfo);
			}

			// gi_WiredAuto is refreshed from the outdoor row even when gi_drawType is not 0 and
			// nothing is drawn.
			gi_WiredAuto = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["WiredAuto"].ToString());
			if (gi_drawType == 0)
			{
				drawAutoAdressLine(gi_WiredAuto);
				li_DxfInfo[0] = 3;

				int li_YMiddle = gi_OutDrBiasY + (gi_Outdrheight / 2);
				int li_XMiddle = gi_BiasX + (gi_BiasIndrX);
				// The zigzag column sits gi_LnBiasX left of the indoor column li_XMiddle.
				li_SrtX = li_XMiddle - gi_LnBiasX;

				for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
				{
					li_DxfInfo[2] = ii;	// = index is Indoor index
					li_SrtY = gi_BiasY + (gi_PHeight * ii);
					// Zigzags are drawn only from the second indoor on, when gi_HrFlag is not 1
					// and HasRealIndoor_AfterMe holds. Each one rises exactly gi_PHeight
					// (gi_LnBiasY + gi_PHeight - 2 * gi_LnBiasY + gi_LnBiasY), from row ii's
					// mid-height to row ii - 1's.
					if (gi_HrFlag != 1 && ii != 0 && HasRealIndoor_AfterMe(ii) == true)
					{
						li_SrtY = li_YMiddle + (gi_PHeight * ii);
						li_DstY = li_SrtY - gi_LnBiasY;

						// For a future unit the end segment stays vertical on the offset column,
						// so it never reaches li_XMiddle at that row; a real unit gets a diagonal
						// from li_XMiddle.
						if (g_IndrUnit[ii].FutureFlag == 1)
						{// Future Unit not line connecting indoorUnit			
							_g.DrawLine(p_Pen, li_SrtX, li_SrtY, li_SrtX, li_DstY);
							li_DxfInfo[1] = 0;
							DXF_SignalLine(li_SrtX, li_SrtY, li_SrtX, li_DstY, li_DxfInfo);
						}
						else
						{
							_g.DrawLine(p_Pen, li_XMiddle, li_SrtY, li_SrtX, li_DstY);
							li_DxfInfo[1] = 0;
							DXF_SignalLine(li_XMiddle, li_SrtY, li_SrtX, li_DstY, li_DxfInfo);
						}

						li_SrtY = li_DstY - (gi_PHeight - (gi_LnBiasY * 2));

						_g.DrawLine(p_Pen, li_SrtX, li_DstY, li_SrtX, li_SrtY);
						// Only the middle vertical segment carries a track number, 500 + ii (503
						// for ii = 3); both diagonals get 0.
						li_DxfInfo[1] = 500 + ii;	// 외부로 연결되는 track(out door PCB)
						DXF_SignalLine(li_SrtX, li_DstY, li_SrtX, li_SrtY, li_DxfInfo);
						li_DstY = li_SrtY - gi_LnBiasY;

						// The upper end is checked against the previous indoor (ii - 1), since
						// that segment ends on its row.
						if (g_IndrUnit[ii - 1].FutureFlag == 1)
						{// Future Unit not line connecting indoorUnit						
							_g.DrawLine(p_Pen, li_SrtX, li_SrtY, li_SrtX, li_DstY);
							li_DxfInfo[1] = 0;
							DXF_SignalLine(li_SrtX, li_SrtY, li_SrtX, li_DstY, li_DxfInfo);
						}
						else
						{
							_g.DrawLine(p_Pen, li_SrtX, li_SrtY, li_XMiddle, li_DstY);
							li_DxfInfo[1] = 0;
							DXF_SignalLine(li_SrtX, li_SrtY, li_XMiddle, li_DstY, li_DxfInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws one outdoor box, whose size follows the indoor and nozzle layout, with its texts,
		/// power box and nozzle labels, and fills gp_Nzl with one point per indoor row.
		/// </summary>
		public void draw_Outdoor_ML(List<_IndrInfo> p_IndrInfo)
		{
			/// <summary>
			/// 1 Outdoor만 존재 한다는 가정 하에 그림
			/// </summary>
			int[] lAy_DxfInfo = new int[4];
			int[] li_DxfInfo = new int[4];

			//= Draw 연결점의 위치 Clear
			gp_Nzl.Clear();

			string ls_PictFileName = "";
			System.Drawing.Image limgPicture;

			string ls_OutdrIdx = Utils._dtRowOutdoor["Outdr_Index"].ToString();
			gs_OutdrIdx = ls_OutdrIdx;

			string ls_OutDR_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
			set_drawTypePs(Utils._dtRowOutdoor["Outdr_Type"].ToString());
			gs_OutDR_Model = ls_OutDR_Model;

			int li_Cnt = 1;
			gi_OutdrNos = li_Cnt;
			DXF_Size();

			string ls_ModlName = "";
			SizeF lsz_FontSize = new SizeF();

			int li_DxfX; 
			int li_DxfY; 
			int li_DxfY2;

         /// <summary>
			/// //////////////////////////////////////연결 박스 그리기////////////
			/// </summary>
			int[] li_DxfInfo2 = new int[4];
			li_DxfX = gi_OutDrBiasX + 2;     //Out Door 의 Text 시작 점
			li_DxfY = gi_OutDrBiasY + 2;     //Out Door 의 Text 시작 점
			
			//= Outdoor Unit Name
			ls_ModlName = Utils._dtRowOutdoor["Outdr_UName"].ToString();
			_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DxfX, li_DxfY);
			DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DxfX, li_DxfY, li_DxfInfo2);
			lsz_FontSize = _g.MeasureString(ls_ModlName, g_fntX);
			//= Outdoor Model Name
			ls_ModlName = Utils._dtRowOutdoor["xModelName"].ToString();
			li_DxfY = li_DxfY + Convert.ToInt32(lsz_FontSize.Height) + 2;
			_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DxfX, li_DxfY);
			DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DxfX, li_DxfY, li_DxfInfo2);
			lsz_FontSize = _g.MeasureString(ls_ModlName, g_fntX);
			//= Outdoor comments
			ls_ModlName = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
			li_DxfY = li_DxfY + Convert.ToInt32(lsz_FontSize.Height) + 2;
			_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DxfX, li_DxfY);
			DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DxfX, li_DxfY, li_DxfInfo2);
			lsz_FontSize = _g.MeasureString(ls_ModlName, g_fntX);

			// The picture goes 5 below the last header line and 5 inside the left edge.
			li_DxfY = li_DxfY + Convert.ToInt32(lsz_FontSize.Height) + 5;
			li_DxfX = gi_OutDrBiasX + 5;

			string ls_PS = "";
			double ld_MCA = 0;
			string ls_CblSize = "";
			string ls_MFA = "";

			// When the spec table is null, the picture and wiring values are skipped: PS, cable
			// size and MFA stay empty and MCA stays 0.
			System.Data.DataTable ldt_Outdoor = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(
				ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_OutDR_Model));

            if (ldt_Outdoor != null)
            {
                //= Outdoor Picture Image 그리기
                ls_PictFileName = ldt_Outdoor.Rows[0]["Pict_FileName"].ToString();
                limgPicture = CM.get_OutdoorPictureImage(ls_PictFileName);
                if (limgPicture != null)
                {
                    _g.DrawImage(limgPicture, li_DxfX, li_DxfY, gi_OutdrWidth, gi_Outdrheight);

                    // The DXF outline is 5 units lower and 10 narrower than the screen image.
                    DXF_Outdoor(li_DxfX, li_DxfY + 5, gi_OutdrWidth - 10, gi_Outdrheight);

                    System.Data.DataTable ldt_indrotdrDxfData =
						DA.Get_IndrOutdr_Model_DXFData(1, ls_OutDR_Model);
					if (ldt_indrotdrDxfData == null)
					{
						ldt_indrotdrDxfData = DA.Get_IndrOutdr_DXFData(Utils._Series,
							1, Utils._dtRowOutdoor["Outdr_Type"].ToString());
					}
				    DXF_InOutRdUnit(ldt_indrotdrDxfData , li_DxfX, -(li_DxfY + 5));
                }

				// Power supply, MCA, cable size and MFA come from the first wiring-outdoor entry,
				// when one exists.
				if (gLst_WrngOutrs.Count != 0 && gLst_WrngOutrs[0] != null)
				{
					ls_PS = gLst_WrngOutrs[0]["PS"].ToString();
					ld_MCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(gLst_WrngOutrs[0]["MCA"].ToString());
					ls_CblSize = gLst_WrngOutrs[0]["Cable_Size"].ToString();
					ls_MFA = gLst_WrngOutrs[0]["MFA"].ToString();
				}
            }

			lsz_FontSize = _g.MeasureString(ls_ModlName, g_fntX);

			// With a nozzle X pitch of 20, 4 indoors max and an indoor X bias of 30, lCT_V1 is 90;
			// a gi_BiasX of 400 and an outdoor X bias of 50 then give a box width of 260.
			int lCT_V1 = (gi_HNzlX * (gi_MxIndooNos - 1)) + gi_BiasIndrX;
	        int li_DrawBX = ((gi_BiasX - lCT_V1) - gi_OutDrBiasX);
			// The box height is gi_PHeight less the indoor box spacing and gi_LnBiasX, plus one
			// nozzle Y pitch per possible indoor.
			int li_DrawBY = gi_PHeight - gi_IndoorBoxSpace - gi_LnBiasX + (gi_HNzlY * gi_MxIndooNos);

            _g.DrawRectangle(Bluepen[0], gi_OutDrBiasX, gi_OutDrBiasY, li_DrawBX, li_DrawBY);

			lAy_DxfInfo[0] = 5;
			DXF_Rectangle(gi_OutDrBiasX, gi_OutDrBiasY, li_DrawBX, li_DrawBY, false, lAy_DxfInfo);

			ls_ModlName = ls_PS;
			lsz_FontSize = _g.MeasureString(ls_ModlName, g_fntX);
			li_DxfX = gi_OutDrBiasX + 2; //Out Door 의 Text 시작 점
			// The PS text is bottom-aligned: its top sits its own height plus 4 above the box's
			// lower edge.
			li_DxfY = gi_OutDrBiasY + li_DrawBY - (Convert.ToInt32(lsz_FontSize.Height) + 4);
			_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DxfX, li_DxfY);
			DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DxfX, li_DxfY, li_DxfInfo2);

			// For gi_SmlMLFlag 2 or 3 with at least one indoor, gs_L1L2L3N is replaced by the
			// first series parameter for the first indoor's type; otherwise it keeps its earlier
			// value.
			if (gi_SmlMLFlag == 2 || gi_SmlMLFlag == 3)
			{
				if (g_dtViwIndr.Count > 0)
				{
					string[] ls_Info = DA.Get_Series_Para(gs_Series, g_dtViwIndr[0]["INDR_Type"].ToString());
					gs_L1L2L3N = ls_Info[0];
				}
			}
			ls_ModlName = gs_L1L2L3N;
			lsz_FontSize = _g.MeasureString(ls_ModlName, g_fntX);
			li_DxfX = gi_OutDrBiasX + 2;    //Out Door 의 Text 시작 점
			// The phase text is stacked just above the PS text, and the dashed power route starts
			// from its top.
			li_DxfY = li_DxfY - (Convert.ToInt32(lsz_FontSize.Height) + 2);
			_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DxfX, li_DxfY);
			DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DxfX, li_DxfY, li_DxfInfo2);

			//= Dash line
			/// <summary>
			/// //////////////////////////////////////전원 박스 그리기////////////
			/// </summary>
			int li_PwLineX = 10;
			// The dashed route runs from x = 10 to the box's left edge, down 60, then right by the
			// box width; a width of 260 ends it at x = 270.
			li_DxfY2 = li_DxfY + 60;
			_g.DrawLine(dashBluPen, li_PwLineX, li_DxfY, gi_OutDrBiasX, li_DxfY);
			DXF_DashLine(li_PwLineX, li_DxfY, gi_OutDrBiasX, li_DxfY, li_DxfInfo);

			_g.DrawLine(dashBluPen, li_PwLineX, li_DxfY, li_PwLineX, li_DxfY2);
			DXF_DashLine(li_PwLineX, li_DxfY, li_PwLineX, li_DxfY2, li_DxfInfo);

			_g.DrawLine(dashBluPen, li_PwLineX, li_DxfY2, li_PwLineX + li_DrawBX, li_DxfY2);
			DXF_DashLine(li_PwLineX, li_DxfY2, li_PwLineX + li_DrawBX, li_DxfY2, li_DxfInfo);

			// The displayed sum is the indoor MCA total plus the outdoor MCA.
			double ld_SumMCA =  Calc_IndoorSumMCA();
			ld_SumMCA = ld_SumMCA + ld_MCA;

			string ls_strMCALmt = "";
			// With gi_SmlMLFlag 6: PercialFlg 0 shows the outdoor MCA alone; a non-zero flag with
			// a limit string shows the limit value; a non-zero flag without one keeps the sum.
			// Language text 2932 and "*" are appended in all three cases.
			if (gi_SmlMLFlag == 6)
			{
				int li_PercialFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PercialFlg"].ToString());
				string ls_MCA = DIF.Get_MCALimit(li_PercialFlg);
				if (li_PercialFlg != 0 && ls_MCA != null)
				{
					ld_SumMCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_MCA);
				}
				if (li_PercialFlg == 0) ld_SumMCA = ld_MCA;
				ls_strMCALmt = " " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2932) + "*";	//* Is MCA limitation
			}
			
			//= _SUM MCA (A)
			if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) != 0)
			{
				// With the breaker display on, only the rounded sum and "A" are shown, and only
				// when dsp_MCA is 0.
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
				{
					ls_PS = Utils.RoundNumber(ld_SumMCA, 2) + eum_Amp.A.ToString();
				}
				else
					ls_PS = "";
			}
			else
			{
				// With the breaker display off, an MFA of "20" gives "20A/" followed by the
				// rounded sum and "A", or just "20A" when dsp_MCA is non-zero.
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
				{
					ls_PS = ls_MFA + eum_Amp.A.ToString() + "/" + Utils.RoundNumber(ld_SumMCA, 2) + eum_Amp.A.ToString();
				}
				else
					ls_PS = ls_MFA + eum_Amp.A.ToString();
			}
			// The limit suffix is appended even when the current text is empty.
			ls_PS += ls_strMCALmt;
			lsz_FontSize = _g.MeasureString(ls_PS, g_fntX);

			li_DxfX = li_PwLineX + 5;
			// The current text sits just above the lower dashed segment, and the cable size just
			// below it.
			li_DxfY = li_DxfY2 - (Convert.ToInt32(lsz_FontSize.Height) + 2);

			_g.DrawString(ls_PS, g_fntX, g_Brush, li_DxfX, li_DxfY);
			DXF_MLTEXT(ls_PS, g_fntX, g_Brush, li_DxfX, li_DxfY, li_DxfInfo2);

			//= CBL Size

			ls_PS = "";
			// Cable size is shown only when dsp_Cable is 0; otherwise an empty string is drawn.
			if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
			{
				ls_PS = ls_CblSize;
			}
			lsz_FontSize = _g.MeasureString(ls_PS, g_fntX);

			li_DxfX = li_PwLineX + 10;
			li_DxfY = li_DxfY2 + 2;

			_g.DrawString(ls_PS, g_fntX, g_Brush, li_DxfX, li_DxfY);
			DXF_MLTEXT(ls_PS, g_fntX, g_Brush, li_DxfX, li_DxfY, li_DxfInfo2);

			//= Power box의 2,4,6 
			ls_ModlName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(228);
			lsz_FontSize = _g.MeasureString(ls_ModlName, g_fntX);
			// The label is right-aligned 8 units inside the box, 1.5 font heights plus 2 above the
			// first nozzle row; it is skipped for gi_SmlMLFlag 2 and 3.
			li_DxfX = gi_OutDrBiasX + li_DrawBX - (Convert.ToInt32(lsz_FontSize.Width) + 8);
			li_DxfY = gi_BiasY + gi_PHeight - gi_IndoorBoxSpace - gi_LnBiasX - (Convert.ToInt32(lsz_FontSize.Height * 1.5) + 2);
			if (gi_SmlMLFlag != 2 && gi_SmlMLFlag != 3)
			{
				_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DxfX, li_DxfY);
				DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DxfX, li_DxfY, li_DxfInfo2);
			}
			//= Nozzle
			li_DxfY = gi_BiasY + gi_PHeight - gi_IndoorBoxSpace - gi_LnBiasX;

			// p_IndrInfo needs at least as many entries as g_dtViwIndr. Each label is
			// right-aligned 5 inside the box and vertically centred on nozzle row li_DxfY +
			// gi_HNzlY * ii; rows after the fifth are raised 5 more.
			for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
			{
				ls_ModlName = p_IndrInfo[ii].text;
				lsz_FontSize = _g.MeasureString(ls_ModlName, g_fntX);
				li_DxfX = gi_OutDrBiasX + li_DrawBX - (Convert.ToInt32(lsz_FontSize.Width) + 5);
				li_DxfY2 = li_DxfY + (gi_HNzlY * ii) - Convert.ToInt32(lsz_FontSize.Height / 2d);
				// 5개 넘게 차면 내려주자
				if (ii > 4) li_DxfY2 -= 5;
				_g.DrawString(ls_ModlName, g_fntX, g_Brush, li_DxfX, li_DxfY2);
				DXF_MLTEXT(ls_ModlName, g_fntX, g_Brush, li_DxfX, li_DxfY2, li_DxfInfo2);
				
				Point sp_Nzl;
				sp_Nzl = new Point();
				// The nozzle point lies on the box's right edge at the row's unshifted Y, so the
				// 5-unit text lift does not move it.
				sp_Nzl.X = gi_OutDrBiasX + li_DrawBX;
				sp_Nzl.Y = li_DxfY + (gi_HNzlY * ii);
				gp_Nzl.Add(sp_Nzl);
			}
			// The total power-line note is drawn last, after gp_Nzl holds every nozzle point.
			Power_TotalLine_explanation(300, false, true);
		}
	}
}

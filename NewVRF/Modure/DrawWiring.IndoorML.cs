/*
 * Draws each indoor-unit row of the wiring diagram on the screen Graphics and emits a matching DXF
 * entity for every box, line and text it draws. draw_IndoorPicture_ML walks the rows of
 * g_dtViwIndr and places the picture, the box, the labels and the cyan power run that ends at the
 * box's left edge, then passes every row to draw_eachRCWire_ML. When gi_SmlMLFlag is 2 or 3, the
 * per-row nozzle lines and LN labels are left out and terminal squares are drawn at each run end.
 * After the loop, one dashed branch box is drawn around the first and last run ends, with its feed
 * line and a left terminal block. The power-line comments are placed last, below the rows.
 */
using System;
using System.Data;
using System.Drawing;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
	public partial class DrawWiring
	{
		/// <summary>
		/// With pb_DspFlg true, box outlines are not drawn on screen, each unit's Location is
		/// recorded, and the comment position comes from the last unit's Location. With it false,
		/// outlines are drawn and the position comes from the last drawn box. The DXF rectangle is
		/// emitted in both cases.
		/// </summary>
		public void draw_IndoorPicture_ML(bool pb_DspFlg = false)
		{
			// Holds the top-left of the most recent box drawn. If no row has a picture it stays
			// (0,0), and with pb_DspFlg false the comment Y then rests on it.
			Point lp_BoxTopLeft = new Point(0, 0);
			this.Make_WiringRcInfo_Datatable();
			this.gi_WrngErr = -1;
			// li_BoxDxfInfo, li_LineDxfInfo and li_TextDxfInfo are reused DXF tag buffers; their slots
			// are overwritten per element, so a slot set for one call stays set for later calls
			// unless reset.
			int[] li_BoxDxfInfo = new int[4];
			int[] li_LineDxfInfo = new int[4];
			// First and last run ends are recorded only under gi_SmlMLFlag 2 or 3. They stay 0 if
			// no such row is drawn.
			int li_FirstEndX = 0;
			int li_FirstEndY = 0;
			int li_LastEndX = 0;
			int li_LastEndY = 0;
			int[] li_TextDxfInfo = new int[4];
			for (int i = 0; i < this.g_dtViwIndr.Count; i++)
			{
				// A row whose picture lookup returns null skips all drawing below, but still
				// reaches draw_eachRCWire_ML.
				Image indoorPictureImage = this.CM.get_IndoorPictureImage(this.g_dtViwIndr[i]["INDR_Model"].ToString());
				if (indoorPictureImage != null)
				{
					int li_UsableHeight = this.gi_PHeight - this.gi_IndoorBoxSpace;
					// Every row shares this one left x, so the boxes stack in a single column.
					int li_BoxLeft = this.gi_SmlBiasX + this.gi_BiasX + this.gi_Pwidth;
					// li_CenterY is the vertical centre of the row's usable height (row height minus the
					// gap between boxes); the picture is centred on it.
					int li_CenterY = this.gi_BiasY + this.gi_PHeight * i + li_UsableHeight / 2;
					int li_TopY = li_CenterY - this.gi_Indrheight / 2;
					this._g.DrawImage(indoorPictureImage, li_BoxLeft, li_TopY, this.gi_IndrWidth, this.gi_Indrheight);
					// Looks up model-specific DXF data first. If that returns null, it falls back
					// to the data for the series and unit type.
					DataTable ldt_DxfData = this.DA.Get_IndrOutdr_Model_DXFData(0, this.g_IndrUnit[i].INDR_Model);
					if (ldt_DxfData == null)
					{
						ldt_DxfData = this.DA.Get_IndrOutdr_DXFData(Utils._Series, 0, this.g_IndrUnit[i].INDR_Type.ToString());
					}
					// The DXF block is inserted 10 right of and 15 below the picture's top-left,
					// with the y value passed negated.
					this.DXF_InOutRdUnit(ldt_DxfData, li_BoxLeft + 10, -(li_TopY + 15));
					int li_BoxHeight = this.gi_PHeight - this.gi_IndoorBoxSpace;
					// li_TopY is reused: from here it is the top of the row's box instead of the top
					// of the picture.
					li_TopY = this.gi_BiasY + this.gi_PHeight * i;
					if (!pb_DspFlg)
					{
						this._g.DrawRectangle(this.Bluepen[0], li_BoxLeft, li_TopY, this.gi_IndrBoxWidth, li_BoxHeight);
					}
					// Box tag slot 0 is 1 and slot 2 is the row index. Slots 1 and 3 keep whatever
					// value was last written to them.
					li_BoxDxfInfo[0] = 1;
					li_BoxDxfInfo[2] = i;
					this.DXF_Rectangle(li_BoxLeft, li_TopY, this.gi_IndrBoxWidth, li_BoxHeight, false, li_BoxDxfInfo);
					if (pb_DspFlg)
					{
						this.g_IndrUnit[i].Location = new Point(li_BoxLeft, li_TopY);
					}
					lp_BoxTopLeft = new Point(li_BoxLeft, li_TopY);
					string ls_Label = this.g_IndrUnit[i].Y1Y2Y3;
					SizeF lsz_TextSize = this._g.MeasureString(ls_Label, this.g_fntX);
					// Right-aligns the label 10 units inside the box's right edge. For example, a
					// box right edge of 400 and a text width of 30 give x = 360.
					int li_LabelX = this.gi_SmlBiasX + this.gi_BiasX + this.gi_Pwidth + this.gi_IndrBoxWidth - Convert.ToInt32(lsz_TextSize.Width) - 10;
					int li_LabelY = this.gi_BiasY + this.gi_PHeight * i + 2;
					this._g.DrawString(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY);
					this.DXF_MLTEXT(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY, li_TextDxfInfo);
					if (this.g_IndrUnit[i].Can_Cnnect_UART)
					{
						ls_Label = "UART";
						lsz_TextSize = this._g.MeasureString(ls_Label, this.g_fntX);
						li_LabelX = this.gi_SmlBiasX + this.gi_BiasX + this.gi_Pwidth + this.gi_IndrBoxWidth - Convert.ToInt32(lsz_TextSize.Width) - 10;
						// Places UART flush with the box bottom: box top plus box height minus the
						// text height.
						li_LabelY = this.gi_BiasY + this.gi_PHeight * i + li_BoxHeight - Convert.ToInt32(lsz_TextSize.Height);
						this._g.DrawString(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY);
						this.DXF_MLTEXT(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY, li_TextDxfInfo);
					}
					ls_Label = this.g_dtViwIndr[i]["INDR_UName"].ToString();
					lsz_TextSize = this._g.MeasureString(ls_Label, this.g_fntX);
					li_LabelX = li_BoxLeft + this.gi_IndrWidth + 4;
					// The name, model and comment lines start 1.5 text heights above the row
					// centre. Each next line is one text height plus 2 lower, and all three use
					// the height measured for the name.
					li_LabelY = li_CenterY - Convert.ToInt32(lsz_TextSize.Height * 1.5);
					this._g.DrawString(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY);
					this.DXF_MLTEXT(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY, li_TextDxfInfo);
					li_LabelY += Convert.ToInt32(lsz_TextSize.Height) + 2;
					ls_Label = this.g_dtViwIndr[i]["xModel"].ToString();
					this._g.DrawString(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY);
					this.DXF_MLTEXT(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY, li_TextDxfInfo);
					li_LabelY += Convert.ToInt32(lsz_TextSize.Height) + 2;
					ls_Label = this.g_dtViwIndr[i]["INDR_Comment"].ToString();
					this._g.DrawString(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY);
					this.DXF_MLTEXT(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY, li_TextDxfInfo);
					// The run sits gi_LnBiasY above the box bottom. For example, BiasY 50, PHeight
					// 100, i 1, box space 10 and LnBiasY 15 give 225, with the box spanning 150 to
					// 240.
					int li_LineY = this.gi_BiasY + this.gi_PHeight * (i + 1) - this.gi_IndoorBoxSpace - this.gi_LnBiasY;
					// Horizontal nozzle offset. With gi_HNzlX 20 and gi_MxIndooNos 4, rows 0 and 1
					// get 60, row 2 gets 40 and row 3 gets 20. Under flag 2 or 3, every row gets
					// 60.
					int li_NzlOffsetX = 0;
					if (this.gi_SmlMLFlag == 2 || this.gi_SmlMLFlag == 3)
					{
						li_NzlOffsetX = this.gi_HNzlX * (this.gi_MxIndooNos - 1);
					}
					else if (i == 0)
					{
						li_NzlOffsetX = this.gi_HNzlX * (this.gi_MxIndooNos - 1);
					}
					else
					{
						li_NzlOffsetX = this.gi_HNzlX * (this.gi_MxIndooNos - i);
					}
					if (this.gi_SmlMLFlag != 2 && this.gi_SmlMLFlag != 3)
					{
						this._g.DrawLine(this.CyanPen, this.gp_Nzl[i].X, this.gp_Nzl[i].Y, this.gp_Nzl[i].X + li_NzlOffsetX, this.gp_Nzl[i].Y);
						// Line tag slot 1 tells the three run segments apart: 0 for the horizontal
						// nozzle line, 1 for the vertical drop, 2 for the run to the box. Slot 2
						// carries the row index.
						li_LineDxfInfo[0] = 20;
						li_LineDxfInfo[1] = 0;
						li_LineDxfInfo[2] = i;
						this.DXF_DashColorLine(this.gp_Nzl[i].X, this.gp_Nzl[i].Y, this.gp_Nzl[i].X + li_NzlOffsetX, this.gp_Nzl[i].Y, li_LineDxfInfo, "4");
					}
					ls_Label = this.gs_LN;
					lsz_TextSize = this._g.MeasureString(ls_Label, this.g_fntX);
					li_LabelX = this.gp_Nzl[i].X + 2;
					li_LabelY = this.gp_Nzl[i].Y - Convert.ToInt32(lsz_TextSize.Height) - 2;
					if (this.gi_SmlMLFlag != 2 && this.gi_SmlMLFlag != 3)
					{
						// From the sixth row on, the LN label moves 30 left and 20 down.
						if (i > 4)
						{
							li_LabelX -= 30;
							li_LabelY += 20;
						}
						this._g.DrawString(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY);
						this.DXF_MLTEXT(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY, li_TextDxfInfo);
						this._g.DrawLine(this.CyanPen, this.gp_Nzl[i].X + li_NzlOffsetX, this.gp_Nzl[i].Y, this.gp_Nzl[i].X + li_NzlOffsetX, li_LineY);
						li_LineDxfInfo[0] = 20;
						li_LineDxfInfo[1] = 1;
						li_LineDxfInfo[2] = i;
						this.DXF_DashColorLine(this.gp_Nzl[i].X + li_NzlOffsetX, this.gp_Nzl[i].Y, this.gp_Nzl[i].X + li_NzlOffsetX, li_LineY, li_LineDxfInfo, "4");
					}
					// The run's left end includes gi_SmlBiasX, while the vertical drop above does
					// not. This x is also where the terminal squares are drawn under flag 2 or 3.
					int li_LineEndX = this.gi_SmlBiasX + this.gp_Nzl[i].X + li_NzlOffsetX;
					this._g.DrawLine(this.CyanPen, this.gi_SmlBiasX + this.gp_Nzl[i].X + li_NzlOffsetX, li_LineY, li_BoxLeft, li_LineY);
					li_LineDxfInfo[0] = 20;
					li_LineDxfInfo[1] = 2;
					li_LineDxfInfo[2] = i;
					this.DXF_DashColorLine(this.gi_SmlBiasX + this.gp_Nzl[i].X + li_NzlOffsetX, li_LineY, li_BoxLeft, li_LineY, li_LineDxfInfo, "4");
					// The cable size shows only when the project's dsp_Cable is "0". Otherwise an
					// empty string is still measured, drawn and written to DXF.
					if (Utils._dtProject.Rows[0]["dsp_Cable"].ToString() == "0")
					{
						ls_Label = this.g_IndrUnit[i].CableSize;
					}
					else
					{
						ls_Label = "";
					}
					lsz_TextSize = this._g.MeasureString(ls_Label, this.g_fntX);
					// A fixed column taken from the first nozzle point, so the cable and MCA
					// labels line up across all rows. The cable label sits below the run, the MCA
					// label above it.
					li_LabelX = this.gi_SmlBiasX + this.gp_Nzl[0].X + this.gi_HNzlX * 4 + 5;
					li_LabelY = li_LineY + 2;
					this._g.DrawString(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY);
					this.DXF_MLTEXT(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY, li_TextDxfInfo);
					// MCA shows only when dsp_MCA is "0". It reads "-" for an MCA of 0, otherwise
					// the value followed by the enum name A, for example "12A".
					if (Utils._dtProject.Rows[0]["dsp_MCA"].ToString() == "0")
					{
						if (this.g_IndrUnit[i].MCA.ToString() == "0")
						{
							ls_Label = "-";
						}
						else
						{
							ls_Label = this.g_IndrUnit[i].MCA.ToString() + eum_Amp.A.ToString();
						}
					}
					else
					{
						ls_Label = "";
					}
					lsz_TextSize = this._g.MeasureString(ls_Label, this.g_fntX);
					li_LabelX = this.gi_SmlBiasX + this.gp_Nzl[0].X + this.gi_HNzlX * 4 + 5;
					li_LabelY = li_LineY - Convert.ToInt32(lsz_TextSize.Height) - 2;
					this._g.DrawString(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY);
					this.DXF_MLTEXT(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY, li_TextDxfInfo);
					ls_Label = this.gs_x1x2;
					// Under flag 2 or 3, every row after the first is labelled "1,2" instead of
					// gs_x1x2.
					if ((this.gi_SmlMLFlag == 2 || this.gi_SmlMLFlag == 3) && i > 0)
					{
						ls_Label = "1,2";
					}
					lsz_TextSize = this._g.MeasureString(ls_Label, this.g_fntX);
					li_LabelX = li_BoxLeft - Convert.ToInt32(lsz_TextSize.Width) - 2;
					li_LabelY = li_LineY + 2;
					this._g.DrawString(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY);
					// Tag 1 applies to this text only. Slot 0 is reset to 0 because the same
					// buffer tags every later text.
					li_TextDxfInfo[0] = 1;
					this.DXF_MLTEXT(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY, li_TextDxfInfo);
					li_TextDxfInfo[0] = 0;
					if (this.gi_SmlMLFlag == 2 || this.gi_SmlMLFlag == 3)
					{
						// Row 0 fixes the first end. Each later row overwrites the last end, so
						// after the loop it holds the final row drawn.
						this.Draw_SimulML_BranchBox_Tanshi_Right(i, li_LineEndX, li_LineY);
						if (i == 0)
						{
							li_FirstEndX = li_LineEndX;
							li_FirstEndY = li_LineY;
						}
						li_LastEndX = li_LineEndX;
						li_LastEndY = li_LineY;
					}
				}
				// Called for every index, including rows whose picture was not found.
				this.draw_eachRCWire_ML(i, this.Bluepen[1]);
			}
			if (this.gi_SmlMLFlag == 2 || this.gi_SmlMLFlag == 3)
			{
				this.Draw_SimulML_BranchBox(li_FirstEndX, li_FirstEndY, li_LastEndX, li_LastEndY);
			}
			int li_CommentX = this.gi_BiasX - 80;
			// Uses dtViwIndoor's count to pick the last unit and puts the comments 80 below that
			// unit's bottom.
			int li_CommentY = this.g_IndrUnit[this.dtViwIndoor.Count - 1].Location.Y + this.g_IndrUnit[this.dtViwIndoor.Count - 1].Height + 80;
			if (!pb_DspFlg)
			{
				li_CommentY = lp_BoxTopLeft.Y + this.g_IndrUnit[0].Height + 80;
			}
			// Each network beyond the first pushes the comments down by one PHeight.
			if (this.NetworkNos > 1)
			{
				li_CommentY += this.PHeight * (this.NetworkNos - 1);
			}
			this.PowerLine_Comments(li_CommentX, li_CommentY);
		}

		private int Add_NetworkHeight()
		{
			int li_Height = 0;
			if (this.NetworkNos > 0)
			{
				int biasY = this.BiasY;
				int pHeight = this.PHeight;
				int length = this.g_IndrUnit.Length;
			}
			return li_Height;
		}

		/// <summary>
		/// Draws numbered terminal squares just left of a run end, their side being the height of
		/// "9" plus 4. Row 0 gets three squares, starting one and a half sides above pi_posY, so
		/// the middle one is centred on the run. For example, a text height of 12 gives a side of
		/// 16 and squares from posY-24 to posY+24. Every other row gets two squares that meet at
		/// pi_posY.
		/// </summary>
		private void Draw_SimulML_BranchBox_Tanshi_Right(int pi_idx, int pi_posX, int pi_posY)
		{
			string ls_Label = "9";
			SizeF lsz_TextSize = this._g.MeasureString(ls_Label, this.g_fntX);
			int li_Pad = 4;
			int li_Side = (int)lsz_TextSize.Height + li_Pad;
			int li_Count = 0;
			int li_SquareX = pi_posX - li_Side - li_Pad * 2;
			int li_TopY = 0;
			int[] li_TextDxfInfo = new int[4];
			int[] li_BoxDxfInfo = new int[4];
			if (pi_idx == 0)
			{
				li_Count = 3;
				li_TopY = pi_posY - (li_Side / 2 + li_Side);
			}
			else
			{
				li_Count = 2;
				li_SquareX = pi_posX - li_Side - li_Pad * 2;
				li_TopY = pi_posY - li_Side;
			}
			for (int i = 0; i < li_Count; i++)
			{
				int li_SquareY = li_TopY + li_Side * i;
				this._g.DrawRectangle(this.BlackPen1, li_SquareX, li_SquareY, li_Side, li_Side);
				this.DXF_Rectangle(li_SquareX, li_SquareY, li_Side, li_Side, false, li_BoxDxfInfo);
				ls_Label = (i + 1).ToString();
				int li_LabelX = li_SquareX + 1;
				int li_LabelY = li_SquareY + 3;
				this._g.DrawString(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY);
				this.DXF_MLTEXT(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY, li_TextDxfInfo);
			}
		}

		/// <summary>
		/// Always draws three numbered squares, 8 right of pi_posX, with the middle square centred
		/// on pi_posY. The square size is worked out the same way as in the right-hand variant.
		/// </summary>
		private void Draw_SimulML_BranchBox_Tanshi_Left(int pi_posX, int pi_posY)
		{
			string ls_Label = "9";
			SizeF lsz_TextSize = this._g.MeasureString(ls_Label, this.g_fntX);
			int li_Pad = 4;
			int li_Side = (int)lsz_TextSize.Height + li_Pad;
			int li_Count = 3;
			int li_SquareX = pi_posX + li_Pad * 2;
			int li_TopY = pi_posY - (li_Side / 2 + li_Side);
			int[] li_TextDxfInfo = new int[4];
			int[] li_BoxDxfInfo = new int[4];
			for (int i = 0; i < li_Count; i++)
			{
				int li_SquareY = li_TopY + li_Side * i;
				this._g.DrawRectangle(this.BlackPen1, li_SquareX, li_SquareY, li_Side, li_Side);
				this.DXF_Rectangle(li_SquareX, li_SquareY, li_Side, li_Side, false, li_BoxDxfInfo);
				ls_Label = (i + 1).ToString();
				int li_LabelX = li_SquareX + 1;
				int li_LabelY = li_SquareY + 3;
				this._g.DrawString(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY);
				this.DXF_MLTEXT(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY, li_TextDxfInfo);
			}
		}

		/// <summary>
		/// The dashed box is 80 wide and its right edge sits at the first run end's x. It reaches
		/// 30 above the first run end and 30 below the last one, so first Y 200 and last Y 400 give
		/// a height of 260. pi_posXe is not read. Box and captions carry DXF tag 11.
		/// </summary>
		private void Draw_SimulML_BranchBox(int pi_posXf, int pi_posYf, int pi_posXe, int pi_posYe)
		{
			int[] li_TextDxfInfo = new int[4];
			int[] li_BoxDxfInfo = new int[4];
			int[] li_LineDxfInfo = new int[4];
			int li_Margin = 30;
			int li_BoxWidth = 80;
			int li_BoxHeight = pi_posYe - pi_posYf + li_Margin * 2;
			int li_BoxLeft = pi_posXf - li_BoxWidth;
			int li_BoxTop = pi_posYf - li_Margin;
			this._g.DrawRectangle(this.dashGreenPen, li_BoxLeft, li_BoxTop, li_BoxWidth, li_BoxHeight);
			li_BoxDxfInfo[0] = 11;
			this.DXF_Rectangle(li_BoxLeft, li_BoxTop, li_BoxWidth, li_BoxHeight, false, li_BoxDxfInfo);
			// The two captions come from language entries 1314 and 1315. They start 20 left of the
			// box and 20 below it.
			string ls_Label = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1314);
			SizeF lsz_TextSize = this._g.MeasureString(ls_Label, this.g_fntX);
			int li_LabelX = li_BoxLeft - 20;
			int li_LabelY = li_BoxTop + li_BoxHeight + 20;
			this._g.DrawString(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY);
			li_TextDxfInfo[0] = 11;
			this.DXF_MLTEXT(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY, li_TextDxfInfo);
			ls_Label = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1315);
			lsz_TextSize = this._g.MeasureString(ls_Label, this.g_fntX);
			li_LabelX = li_BoxLeft - 20;
			// The second caption goes one text height below the first.
			li_LabelY += (int)lsz_TextSize.Height;
			this._g.DrawString(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY);
			li_TextDxfInfo[0] = 11;
			this.DXF_MLTEXT(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY, li_TextDxfInfo);
			li_TextDxfInfo[0] = 0;
			// The feed line enters at the box's vertical middle.
			int li_FeedY = li_BoxTop + li_BoxHeight / 2;
			// gi_OutDrBiasX cancels out, so the feed x is gi_BiasX minus
			// gi_HNzlX*(gi_MxIndooNos-1) minus gi_BiasIndrX. For example, 300 - 20*3 - 40 gives
			// 200.
			int li_FeedOffsetX = this.gi_BiasX - (this.gi_HNzlX * (this.gi_MxIndooNos - 1) + this.gi_BiasIndrX) - this.gi_OutDrBiasX;
			int li_FeedX = this.gi_OutDrBiasX + li_FeedOffsetX;
			this._g.DrawLine(this.CyanPen, li_BoxLeft, li_FeedY, li_FeedX, li_FeedY);
			li_LineDxfInfo[0] = 20;
			li_LineDxfInfo[2] = 0;
			this.DXF_DashColorLine(li_FeedX, li_FeedY, li_BoxLeft, li_FeedY, li_LineDxfInfo, "4");
			// The left terminal block sits just inside the box's left edge, centred on the feed
			// line.
			this.Draw_SimulML_BranchBox_Tanshi_Left(li_BoxLeft, li_FeedY);
			ls_Label = this.gs_LN;
			lsz_TextSize = this._g.MeasureString(ls_Label, this.g_fntX);
			li_LabelX = li_FeedX + 2;
			li_LabelY = li_FeedY - (int)lsz_TextSize.Height - 2;
			this._g.DrawString(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY);
			this.DXF_MLTEXT(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY, li_TextDxfInfo);
			// The feed's cable label uses the first unit's CableSize and follows the same
			// dsp_Cable rule as the rows.
			if (Utils._dtProject.Rows[0]["dsp_Cable"].ToString() == "0")
			{
				ls_Label = this.g_IndrUnit[0].CableSize;
			}
			else
			{
				ls_Label = "";
			}
			lsz_TextSize = this._g.MeasureString(ls_Label, this.g_fntX);
			li_LabelX = li_FeedX + 4;
			li_LabelY = li_FeedY + 2;
			this._g.DrawString(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY);
			this.DXF_MLTEXT(ls_Label, this.g_fntX, this.g_Brush, li_LabelX, li_LabelY, li_TextDxfInfo);
		}
	}
}

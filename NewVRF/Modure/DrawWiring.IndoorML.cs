using System;
using System.Data;
using System.Drawing;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
	public partial class DrawWiring
	{
		/// <summary>
		/// Draws each indoor unit's picture, box, labels and power line, mirroring every element
		/// into the CAD export; pb_DspFlg true also records each unit's Location and skips the
		/// on-screen box outline.
		/// </summary>
		public void draw_IndoorPicture_ML(bool pb_DspFlg = false)
		{
			Point point = new Point(0, 0);
			this.Make_WiringRcInfo_Datatable();
			this.gi_WrngErr = -1;
			// array, array2 and array3 are reused tag buffers passed to the DXF calls; their slots
			// are overwritten per element, so a slot set for one call stays set for later calls
			// unless reset.
			int[] array = new int[4];
			int[] array2 = new int[4];
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			int num4 = 0;
			int[] array3 = new int[4];
			// A unit whose picture is not found gets no box, labels or power line, but its
			// remote-control wire is still drawn below.
			for (int i = 0; i < this.g_dtViwIndr.Count; i++)
			{
				Image indoorPictureImage = this.CM.get_IndoorPictureImage(this.g_dtViwIndr[i]["INDR_Model"].ToString());
				if (indoorPictureImage != null)
				{
					int num5 = this.gi_PHeight - this.gi_IndoorBoxSpace;
					int num6 = this.gi_SmlBiasX + this.gi_BiasX + this.gi_Pwidth;
					int this_IndrWidth = num6;
					// num7 is the vertical centre of the row's usable height (row height minus the
					// gap between boxes); the picture is centred on it.
					int num7 = this.gi_BiasY + this.gi_PHeight * i + num5 / 2;
					int num8 = num7 - this.gi_Indrheight / 2;
					this._g.DrawImage(indoorPictureImage, this_IndrWidth, num8, this.gi_IndrWidth, this.gi_Indrheight);
					DataTable dataTable = this.DA.Get_IndrOutdr_Model_DXFData(0, this.g_IndrUnit[i].INDR_Model);
					// Falls back to the series/type DXF outline when no model-specific outline is
					// found.
					if (dataTable == null)
					{
						dataTable = this.DA.Get_IndrOutdr_DXFData(Utils._Series, 0, this.g_IndrUnit[i].INDR_Type.ToString());
					}
					// The DXF export uses an upward Y axis, hence the negated Y offset.
					this.DXF_InOutRdUnit(dataTable, this_IndrWidth + 10, -(num8 + 15));
					int num9 = this.gi_PHeight - this.gi_IndoorBoxSpace;
					// num8 is reused: from here it is the top of the row's box instead of the top
					// of the picture.
					num8 = this.gi_BiasY + this.gi_PHeight * i;
					if (!pb_DspFlg)
					{
						this._g.DrawRectangle(this.Bluepen[0], this_IndrWidth, num8, this.gi_IndrBoxWidth, num9);
					}
					array[0] = 1;
					array[2] = i;
					this.DXF_Rectangle(this_IndrWidth, num8, this.gi_IndrBoxWidth, num9, false, array);
					if (pb_DspFlg)
					{
						// Only in display mode is Location stored; the bottom-label position below
						// relies on it when pb_DspFlg is true.
						this.g_IndrUnit[i].Location = new Point(this_IndrWidth, num8);
					}
					point = new Point(this_IndrWidth, num8);
					string text = this.g_IndrUnit[i].Y1Y2Y3;
					SizeF sizeF = this._g.MeasureString(text, this.g_fntX);
					// Right-aligns the label 10 px inside the box's right edge using the measured
					// text width.
					int this_IndrBoxWidth = this.gi_SmlBiasX + this.gi_BiasX + this.gi_Pwidth + this.gi_IndrBoxWidth - Convert.ToInt32(sizeF.Width) - 10;
					int num10 = this.gi_BiasY + this.gi_PHeight * i + 2;
					this._g.DrawString(text, this.g_fntX, this.g_Brush, (float)this_IndrBoxWidth, (float)num10);
					this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, this_IndrBoxWidth, num10, array3);
					if (this.g_IndrUnit[i].Can_Cnnect_UART)
					{
						text = "UART";
						sizeF = this._g.MeasureString(text, this.g_fntX);
						this_IndrBoxWidth = this.gi_SmlBiasX + this.gi_BiasX + this.gi_Pwidth + this.gi_IndrBoxWidth - Convert.ToInt32(sizeF.Width) - 10;
						// UART label sits at the bottom-right of the box, one text height above
						// the bottom edge.
						num10 = this.gi_BiasY + this.gi_PHeight * i + num9 - Convert.ToInt32(sizeF.Height);
						this._g.DrawString(text, this.g_fntX, this.g_Brush, (float)this_IndrBoxWidth, (float)num10);
						this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, this_IndrBoxWidth, num10, array3);
					}
					text = this.g_dtViwIndr[i]["INDR_UName"].ToString();
					sizeF = this._g.MeasureString(text, this.g_fntX);
					this_IndrBoxWidth = num6 + this.gi_IndrWidth + 4;
					// Three label lines start 1.5 text heights above the picture centre and step
					// down by one text height plus 2 px.
					num10 = num7 - Convert.ToInt32((double)sizeF.Height * 1.5);
					this._g.DrawString(text, this.g_fntX, this.g_Brush, (float)this_IndrBoxWidth, (float)num10);
					this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, this_IndrBoxWidth, num10, array3);
					num10 += Convert.ToInt32(sizeF.Height) + 2;
					text = this.g_dtViwIndr[i]["xModel"].ToString();
					this._g.DrawString(text, this.g_fntX, this.g_Brush, (float)this_IndrBoxWidth, (float)num10);
					this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, this_IndrBoxWidth, num10, array3);
					num10 += Convert.ToInt32(sizeF.Height) + 2;
					text = this.g_dtViwIndr[i]["INDR_Comment"].ToString();
					this._g.DrawString(text, this.g_fntX, this.g_Brush, (float)this_IndrBoxWidth, (float)num10);
					this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, this_IndrBoxWidth, num10, array3);
					int num11 = num6;
					int num12 = this.gi_BiasY + this.gi_PHeight * (i + 1) - this.gi_IndoorBoxSpace - this.gi_LnBiasY;
					int num13 = 0;
					// In simultaneous mode (flag 2 or 3) every unit uses the full horizontal
					// offset; otherwise the first and second units share the same offset and each
					// later unit steps in by one gi_HNzlX, so the vertical drops do not overlap.
					// E.g. with 4 units: i=0 and 1 → 3·gi_HNzlX, i=2 → 2·gi_HNzlX, i=3 → gi_HNzlX.
					if (this.gi_SmlMLFlag == 2 || this.gi_SmlMLFlag == 3)
					{
						num13 = this.gi_HNzlX * (this.gi_MxIndooNos - 1);
					}
					else if (i == 0)
					{
						num13 = this.gi_HNzlX * (this.gi_MxIndooNos - 1);
					}
					else
					{
						num13 = this.gi_HNzlX * (this.gi_MxIndooNos - i);
					}
					// In simultaneous mode the nozzle stub and vertical drop are not drawn per
					// unit; the branch box drawn after the loop replaces them.
					if (this.gi_SmlMLFlag != 2 && this.gi_SmlMLFlag != 3)
					{
						this._g.DrawLine(this.CyanPen, this.gp_Nzl[i].X, this.gp_Nzl[i].Y, this.gp_Nzl[i].X + num13, this.gp_Nzl[i].Y);
						array2[0] = 20;
						array2[1] = 0;
						array2[2] = i;
						this.DXF_DashColorLine(this.gp_Nzl[i].X, this.gp_Nzl[i].Y, this.gp_Nzl[i].X + num13, this.gp_Nzl[i].Y, array2, "4");
					}
					text = this.gs_LN;
					sizeF = this._g.MeasureString(text, this.g_fntX);
					this_IndrBoxWidth = this.gp_Nzl[i].X + 2;
					num10 = this.gp_Nzl[i].Y - Convert.ToInt32(sizeF.Height) - 2;
					if (this.gi_SmlMLFlag != 2 && this.gi_SmlMLFlag != 3)
					{
						// From the sixth unit on, the line label is moved left and down.
						if (i > 4)
						{
							this_IndrBoxWidth -= 30;
							num10 += 20;
						}
						this._g.DrawString(text, this.g_fntX, this.g_Brush, (float)this_IndrBoxWidth, (float)num10);
						this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, this_IndrBoxWidth, num10, array3);
						this._g.DrawLine(this.CyanPen, this.gp_Nzl[i].X + num13, this.gp_Nzl[i].Y, this.gp_Nzl[i].X + num13, num12);
						array2[0] = 20;
						array2[1] = 1;
						array2[2] = i;
						this.DXF_DashColorLine(this.gp_Nzl[i].X + num13, this.gp_Nzl[i].Y, this.gp_Nzl[i].X + num13, num12, array2, "4");
					}
					int num14 = this.gi_SmlBiasX + this.gp_Nzl[i].X + num13;
					int num15 = num12;
					this._g.DrawLine(this.CyanPen, this.gi_SmlBiasX + this.gp_Nzl[i].X + num13, num12, num11, num12);
					array2[0] = 20;
					array2[1] = 2;
					array2[2] = i;
					this.DXF_DashColorLine(this.gi_SmlBiasX + this.gp_Nzl[i].X + num13, num12, num11, num12, array2, "4");
					// A "0" project setting means show the value; anything else leaves an empty
					// label so the layout stays the same.
					if (Utils._dtProject.Rows[0]["dsp_Cable"].ToString() == "0")
					{
						text = this.g_IndrUnit[i].CableSize;
					}
					else
					{
						text = "";
					}
					sizeF = this._g.MeasureString(text, this.g_fntX);
					// Cable and current labels sit in a fixed column four nozzle steps right of
					// the first nozzle, for every unit.
					this_IndrBoxWidth = this.gi_SmlBiasX + this.gp_Nzl[0].X + this.gi_HNzlX * 4 + 5;
					num10 = num12 + 2;
					this._g.DrawString(text, this.g_fntX, this.g_Brush, (float)this_IndrBoxWidth, (float)num10);
					this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, this_IndrBoxWidth, num10, array3);
					if (Utils._dtProject.Rows[0]["dsp_MCA"].ToString() == "0")
					{
						// A zero MCA is shown as "-" rather than "0A".
						if (this.g_IndrUnit[i].MCA.ToString() == "0")
						{
							text = "-";
						}
						else
						{
							text = this.g_IndrUnit[i].MCA.ToString() + eum_Amp.A.ToString();
						}
					}
					else
					{
						text = "";
					}
					sizeF = this._g.MeasureString(text, this.g_fntX);
					this_IndrBoxWidth = this.gi_SmlBiasX + this.gp_Nzl[0].X + this.gi_HNzlX * 4 + 5;
					num10 = num12 - Convert.ToInt32(sizeF.Height) - 2;
					this._g.DrawString(text, this.g_fntX, this.g_Brush, (float)this_IndrBoxWidth, (float)num10);
					this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, this_IndrBoxWidth, num10, array3);
					text = this.gs_x1x2;
					// Units after the first in simultaneous mode connect to branch-box terminals
					// 1,2 instead of the normal terminal label.
					if ((this.gi_SmlMLFlag == 2 || this.gi_SmlMLFlag == 3) && i > 0)
					{
						text = "1,2";
					}
					sizeF = this._g.MeasureString(text, this.g_fntX);
					this_IndrBoxWidth = num11 - Convert.ToInt32(sizeF.Width) - 2;
					num10 = num12 + 2;
					this._g.DrawString(text, this.g_fntX, this.g_Brush, (float)this_IndrBoxWidth, (float)num10);
					// Slot 0 is set only for this text and reset straight after so later labels
					// are unaffected.
					array3[0] = 1;
					this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, this_IndrBoxWidth, num10, array3);
					array3[0] = 0;
					if (this.gi_SmlMLFlag == 2 || this.gi_SmlMLFlag == 3)
					{
						this.Draw_SimulML_BranchBox_Tanshi_Right(i, num14, num15);
						// Remembers the first and last unit's line endpoints so the branch box can
						// span from the first to the last.
						if (i == 0)
						{
							num = num14;
							num2 = num15;
						}
						num3 = num14;
						num4 = num15;
					}
				}
				this.draw_eachRCWire_ML(i, this.Bluepen[1]);
			}
			if (this.gi_SmlMLFlag == 2 || this.gi_SmlMLFlag == 3)
			{
				this.Draw_SimulML_BranchBox(num, num2, num3, num4);
			}
			int num16 = this.gi_BiasX - 80;
			// Starts the power-line comments 80 px below the last unit when Locations were stored;
			// otherwise below the last drawn box position, and then shifted down one row height
			// per extra network.
			int num17 = this.g_IndrUnit[this.dtViwIndoor.Count - 1].Location.Y + this.g_IndrUnit[this.dtViwIndoor.Count - 1].Height + 80;
			if (!pb_DspFlg)
			{
				num17 = point.Y + this.g_IndrUnit[0].Height + 80;
			}
			if (this.NetworkNos > 1)
			{
				num17 += this.PHeight * (this.NetworkNos - 1);
			}
			this.PowerLine_Comments(num16, num17);
		}

		/// <summary>
		/// Always returns 0; the locals are read but not used.
		/// </summary>
		private int Add_NetworkHeight()
		{
			int num = 0;
			if (this.NetworkNos > 0)
			{
				int biasY = this.BiasY;
				int pHeight = this.PHeight;
				int length = this.g_IndrUnit.Length;
			}
			return num;
		}

		/// <summary>
		/// Draws a column of numbered terminal squares at the right end of a unit's line: three for
		/// the first unit, two for the others, vertically centred on the line.
		/// </summary>
		private void Draw_SimulML_BranchBox_Tanshi_Right(int pi_idx, int pi_posX, int pi_posY)
		{
			string text = "9";
			SizeF sizeF = this._g.MeasureString(text, this.g_fntX);
			int num = 4;
			// Square size is the height of a digit plus 4 px padding.
			int num2 = (int)sizeF.Height + num;
			int width = num2;
			int num3 = 0;
			int num4 = pi_posX - width - num * 2;
			int num5 = 0;
			int[] array = new int[4];
			int[] array2 = new int[4];
			if (pi_idx == 0)
			{
				num3 = 3;
				num5 = pi_posY - (num2 / 2 + num2);
			}
			else
			{
				num3 = 2;
				num4 = pi_posX - width - num * 2;
				num5 = pi_posY - num2;
			}
			for (int i = 0; i < num3; i++)
			{
				int num6 = num5 + num2 * i;
				this._g.DrawRectangle(this.BlackPen1, num4, num6, width, num2);
				this.DXF_Rectangle(num4, num6, width, num2, false, array2);
				text = (i + 1).ToString();
				int num7 = num4 + 1;
				int num8 = num6 + 3;
				this._g.DrawString(text, this.g_fntX, this.g_Brush, (float)num7, (float)num8);
				this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, num7, num8, array);
			}
		}

		/// <summary>
		/// Draws three numbered terminal squares just inside the left side of the branch box,
		/// centred on the incoming line.
		/// </summary>
		private void Draw_SimulML_BranchBox_Tanshi_Left(int pi_posX, int pi_posY)
		{
			string text = "9";
			SizeF sizeF = this._g.MeasureString(text, this.g_fntX);
			int num = 4;
			int num2 = (int)sizeF.Height + num;
			int width = num2;
			int num3 = 3;
			int num4 = pi_posX + num * 2;
			int num5 = pi_posY - (num2 / 2 + num2);
			int[] array = new int[4];
			int[] array2 = new int[4];
			for (int i = 0; i < num3; i++)
			{
				int num6 = num5 + num2 * i;
				this._g.DrawRectangle(this.BlackPen1, num4, num6, width, num2);
				this.DXF_Rectangle(num4, num6, width, num2, false, array2);
				text = (i + 1).ToString();
				int num7 = num4 + 1;
				int num8 = num6 + 3;
				this._g.DrawString(text, this.g_fntX, this.g_Brush, (float)num7, (float)num8);
				this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, num7, num8, array);
			}
		}

		/// <summary>
		/// Draws a dashed box around all units' terminals (30 px margin above the first and below
		/// the last, 80 px wide to the left of them), its two captions, and the single feed line
		/// entering on the left.
		/// </summary>
		private void Draw_SimulML_BranchBox(int pi_posXf, int pi_posYf, int pi_posXe, int pi_posYe)
		{
			int[] array = new int[4];
			int[] array2 = new int[4];
			int[] array3 = new int[4];
			int num = 30;
			int num2 = 80;
			int num3 = pi_posYe - pi_posYf + num * 2;
			int num4 = pi_posXf - num2;
			int num5 = pi_posYf - num;
			this._g.DrawRectangle(this.dashGreenPen, num4, num5, num2, num3);
			array2[0] = 11;
			this.DXF_Rectangle(num4, num5, num2, num3, false, array2);
			string text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1314);
			SizeF sizeF = this._g.MeasureString(text, this.g_fntX);
			int this_IndrBoxWidth = num4 - 20;
			int num6 = num5 + num3 + 20;
			this._g.DrawString(text, this.g_fntX, this.g_Brush, (float)this_IndrBoxWidth, (float)num6);
			array[0] = 11;
			this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, this_IndrBoxWidth, num6, array);
			text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1315);
			sizeF = this._g.MeasureString(text, this.g_fntX);
			this_IndrBoxWidth = num4 - 20;
			// The second caption goes one text height below the first.
			num6 += (int)sizeF.Height;
			this._g.DrawString(text, this.g_fntX, this.g_Brush, (float)this_IndrBoxWidth, (float)num6);
			array[0] = 11;
			this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, this_IndrBoxWidth, num6, array);
			array[0] = 0;
			int num7 = num4;
			int num8 = num5 + num3 / 2;
			// Feed line starts at the same X as the outdoor side, taken from the full nozzle span
			// of gi_MxIndooNos units.
			int num9 = this.gi_BiasX - (this.gi_HNzlX * (this.gi_MxIndooNos - 1) + this.gi_BiasIndrX) - this.gi_OutDrBiasX;
			int num10 = this.gi_OutDrBiasX + num9;
			this._g.DrawLine(this.CyanPen, num7, num8, num10, num8);
			array3[0] = 20;
			array3[2] = 0;
			this.DXF_DashColorLine(num10, num8, num7, num8, array3, "4");
			this.Draw_SimulML_BranchBox_Tanshi_Left(num7, num8);
			text = this.gs_LN;
			sizeF = this._g.MeasureString(text, this.g_fntX);
			this_IndrBoxWidth = num10 + 2;
			num6 = num8 - (int)sizeF.Height - 2;
			this._g.DrawString(text, this.g_fntX, this.g_Brush, (float)this_IndrBoxWidth, (float)num6);
			this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, this_IndrBoxWidth, num6, array);
			if (Utils._dtProject.Rows[0]["dsp_Cable"].ToString() == "0")
			{
				// The feed line is labelled with the first unit's cable size.
				text = this.g_IndrUnit[0].CableSize;
			}
			else
			{
				text = "";
			}
			sizeF = this._g.MeasureString(text, this.g_fntX);
			this_IndrBoxWidth = num10 + 4;
			num6 = num8 + 2;
			this._g.DrawString(text, this.g_fntX, this.g_Brush, (float)this_IndrBoxWidth, (float)num6);
			this.DXF_MLTEXT(text, this.g_fntX, this.g_Brush, this_IndrBoxWidth, num6, array);
		}
	}
}

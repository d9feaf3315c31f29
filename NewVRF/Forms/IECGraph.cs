/*
 * Charts how much refrigerant charge each protection level allows as floor area grows, and marks
 * where the current room sits against those curves. The constructor copies the room parameters
 * into the shared ClsIEC object, builds line series for the zone limits, a system-maximum line and
 * a room marker, then calls plot. plot samples the ClsIEC limit functions from 0 to 100 m2 and
 * sets both axes. Values stay in SI inside ClsIEC and are converted to ft2 or lbs only at the
 * chart boundary through cnvAr and cnvWt. Clicking the chart moves the room marker and reports its
 * zone in lblSafe.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using ClsSTC_GLB;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    public partial class IECGraph : Form
    {
        private const bool cb_NoUnitUS = false;

        private const double cd_cpoint = 0d;
        /// <summary>
        /// Step between sampled areas; plot takes 1001 steps of 0.1 m2, covering 0 to 100 m2.
        /// </summary>
        private const double cd_interval = 0.1d;          //[m2]
        private const double cd_range = 2d;
        /// <summary>
        /// Number of major intervals on each axis: setAxis_J always sets the axis maximum to the
        /// chosen interval times this.
        /// </summary>
        private const double cd_div = 5d;                 //[-]
        /// <summary>
        /// Smallest X-axis maximum in m2, raised by setGraMax for larger rooms; addLim doubles it
        /// to end the horizontal limit lines.
        /// </summary>
        private const double cd_area = 50d;               //[m2]
        /// <summary>
        /// Candidate X major intervals in ascending order; setAxis_J takes the first that is at
        /// least a fifth of the axis maximum in display units.
        /// </summary>
        private static double[] cd_axisXint = new double[] { 5d, 10d, 12.5d, 15d, 20d, 25d, 40d, 50d, 100d, 125d, 150d, 200d, 250d, 400d, 500d, 1000d };
        /// <summary>
        /// Smallest Y-axis maximum in kg, raised by setGraMax when the room's reference charge is
        /// larger.
        /// </summary>
        private const double cd_charge = 10d;             //[kg]
        /// <summary>
        /// Candidate Y major intervals, searched the same way as cd_axisXint.
        /// </summary>
        private static double[] cd_axisYint = new double[] { 0.5d, 1d, 2d, 2.5d, 4d, 5d, 10d, 20d ,25d, 40d, 50d, 100d, 200d };
        private const double cd_height = 2.2d;            //[m]

        /// <summary>
        /// Axis maxima in SI units (m2 and kg); setAxis_J converts them before choosing intervals.
        /// </summary>
        private double gd_GraMaxX;
        private double gd_GraMaxY;
        
        public UnitConversion _uc = new UnitConversion();
        /// <summary>
        /// Holds the room parameters and limit functions; setIECpara writes into it, so the
        /// caller's object is changed as well.
        /// </summary>
        public ClsIEC _IEC;
        /// <summary>
        /// One series per enum_IEC member, indexed by the member's int value.
        /// </summary>
        public Series[] gsr_charges;
        public Series gsr_chargeMax;
        public Series gsr_room;
        /// <summary>
        /// Single DataPoint reused for the room marker; RoomPoint rewrites its values and label in
        /// place, and it is re-added to gsr_room after each clear.
        /// </summary>
        public DataPoint gdp_room;

        /// <summary>
        /// True when area is shown in ft2 and weight in lbs respectively; set from preferences in
        /// setUnit and flipped together by unit_Click.
        /// </summary>
        public bool gb_lnft;
        public bool gb_wtlbs;

        public IECGraph(ClsIEC p_IEC, IECpara p_IECp)
        {
            InitializeComponent();
            _IEC = p_IEC;
            gdp_room = new DataPoint();
            initSeries();
            // setUnit must run before setIECpara, because setIECpara places the room point through
            // cnvAr and cnvWt, which read the unit flags.
            setUnit();
            setIECpara(p_IECp);
            // setGraMax must precede plot, since setAxis_J reads the maxima it sets.
            setGraMax(p_IECp);
            btnClose.Click += close_Click;
            btnPlot.Click += unit_Click;
            cIEC.MouseClick += cIEC_Click;
            // Draws once here; unit_Click calls plot again, while chart clicks only move the room
            // marker.
            plot();
            btnPlot.Visible = false;
        }

        //set axis max
        private void setGraMax(IECpara p_IECp)
        {
            // Example: a 63 m2 room with a 4 kg reference charge gives maxima of 63 and 10.
            gd_GraMaxX = cd_area;
            gd_GraMaxY = cd_charge;
            if (gd_GraMaxX < p_IECp.Area) gd_GraMaxX = p_IECp.Area;
            if (gd_GraMaxY < p_IECp.RefCharge) gd_GraMaxY = p_IECp.RefCharge;
        }

        //draw chart
        private void plot()
        {
            // Stops drawing if any series is missing; on success the series it cleared are ready
            // to be refilled.
            if (!checkSeries())
            {
                return;
            }

            // Upper bound for the zone curves: points at or above it are dropped, and the Forbid
            // line is drawn at this value.
            double ld_limRef = _IEC.RefLimit;
            
            //plot
            for (int i = 0; i <= 1000; i++)                                        //[1] for area
            {
                //area
                double ld_area = i * cd_interval;

                //limit
                double ld_limAtel = _IEC.RefLimit_ATEL(ld_area);
                // Limits are computed for the SI area; cnvAr and cnvWt convert only when points
                // are added.
                double ld_limZ1 = _IEC.RefLimit_Z1(ld_area);
                double ld_limZ2 = _IEC.RefLimit_Z2(ld_area);
                double ld_limNoSM = _IEC.RefLimit_NoSM(ld_area);

                //Legend selection
                if (vldCirc() && ld_limNoSM <= ld_limZ1 && ld_limNoSM < ld_limRef)
                {
                    // NoSafety is drawn only for circulated rooms with a low mounting height
                    // (vldCirc) and only where it does not exceed the Z1 limit.
                    gsr_charges[(int)enum_IEC.NoSafety].Points.AddXY(cnvAr(ld_area), cnvWt(ld_limNoSM));
                }
                if (ld_limZ1 < ld_limRef)
                {
                    gsr_charges[(int)enum_IEC.LFL_Z1].Points.AddXY(cnvAr(ld_area), cnvWt(ld_limZ1));
                }
                if (ld_limZ2 < ld_limRef)
                {
                    gsr_charges[(int)enum_IEC.LFL_Z2].Points.AddXY(cnvAr(ld_area), cnvWt(ld_limZ2));
                }
                if (0d < ld_limAtel && ld_limAtel < ld_limRef)
                {
                    // The ATEL curve is added as LFL_Z3 only where it is positive, below the
                    // reference limit and above the Z2 limit, or, in US mode, above the Z1 limit.
                    if (ld_limZ2 < ld_limAtel || (_IEC.US && ld_limZ1 < ld_limAtel))
                    {
                        gsr_charges[(int)enum_IEC.LFL_Z3].Points.AddXY(cnvAr(ld_area), cnvWt(ld_limAtel));
                    }
                }
            }

            //add end limits
            addLim(gsr_charges[(int)enum_IEC.Forbid], ld_limRef);
            // Both horizontal lines span from 0 to twice cd_area in display units, the same span
            // plot samples, whatever the axis maximum.
            addLim(gsr_chargeMax, _IEC.gd_RefLimitSystem);

            //add room data
            if (gdp_room.XValue != 0 && gdp_room.YValues[0] != 0)
            {
                // A zero area or charge keeps the marker off the chart, for example when
                // setIECpara received Area 0.
                gsr_room.Points.Add(gdp_room);
            }

            //define Chart.series (legend) order
            cIEC.Series.Clear();
            // Series are cleared and re-added in a fixed order, which sets the legend order;
            // series left out here are not shown even if they hold points.
            cIEC.Titles.Clear();
            cIEC.Titles.Add(_IEC.gs_Room);
            cIEC.Series.Add(gsr_charges[(int)enum_IEC.Forbid]);
            cIEC.Series.Add(gsr_chargeMax);
            // A zero room height, as set when no area is given, leaves out the LFL_Z3 line.
            if (_IEC.gd_H != 0)
            {
                cIEC.Series.Add(gsr_charges[(int)enum_IEC.LFL_Z3]);
            }
            // US mode omits the Z2 line.
            if (!_IEC.US)
            {
                cIEC.Series.Add(gsr_charges[(int)enum_IEC.LFL_Z2]);
            }
            cIEC.Series.Add(gsr_charges[(int)enum_IEC.LFL_Z1]);
            if (vldCirc())
            {
                cIEC.Series.Add(gsr_charges[(int)enum_IEC.NoSafety]);
            }
            cIEC.Series.Add(gsr_room);

            cIEC.ChartAreas[0].BackColor = Color.White;
            // Axes are recomputed on every plot so a unit switch updates their ranges, formats and
            // titles.
            setAxis_J(cIEC.ChartAreas[0].AxisX, cIEC.ChartAreas[0].AxisY);
        }

        private bool vldCirc()
        {
            // Example: gb_Circ true with H0 1.5 gives true; H0 of 1.8 or more gives false.
            bool lb_height = _IEC.gd_H0 < 1.8d;
            return _IEC.gb_Circ && lb_height;
        }

        /// <summary>
        /// add line to series - NoSM, StandardMax
        /// </summary>
        /// <param name="p_ser"></param>
        /// <param name="pd_lim"></param>
        private void addLim(Series p_ser, double pd_lim)
        {
            if (p_ser == null) return;
            p_ser.Points.AddXY(cnvAr(0), cnvWt(pd_lim));
            // The end point is twice the converted cd_area, matching the span of plot's sampling.
            p_ser.Points.AddXY(cnvAr(cd_area) * 2, cnvWt(pd_lim));
        }

        private void setAxis_J(Axis pa_x, Axis pa_y)
        {
            if (pa_x == null || pa_y == null) return;
            
            //X Axis
            pa_x.MajorGrid.LineColor = Color.LightGray;
            // Labels follow the current unit flag rather than the stored preference, so they
            // change after unit_Click.
            pa_x.LabelStyle.Format = FormatAr(true);
            pa_x.Minimum = cnvAr(0);
            // Example: max 50 m2 gives ld_MinInterval = 10, so interval 10 and max 50. Max 63 m2
            // gives ld_MinInterval = 12.6, so interval 15 and max 75.
            double ld_MinInterval = cnvAr(gd_GraMaxX) / cd_div;
            foreach (double ld_Interval in cd_axisXint)
            {
                // If ld_MinInterval exceeds every entry, Interval keeps its previous value.
                if (ld_MinInterval <= ld_Interval)
                {
                    pa_x.Interval = ld_Interval;
                    break;
                }
            }
            pa_x.Maximum = pa_x.Interval * cd_div;
            pa_x.Title = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3111);
            // The title has the language text on one line and the unit in parentheses below it.
            pa_x.Title = pa_x.Title + "\n" + DispUnit(11, gb_lnft);

            //Y Axis
            pa_y.MajorGrid.LineColor = Color.LightGray;
            pa_y.LabelStyle.Format = FormatWt(true);
            pa_y.Minimum = cnvWt(0);
            // Example: 10 kg gives ld_MinInterval = 2, so interval 2 and max 10. In lbs, 22.05
            // gives 4.41, so interval 5 and max 25.
            ld_MinInterval = cnvWt(gd_GraMaxY) / cd_div;
            foreach (double ld_Interval in cd_axisYint)
            {
                if (ld_MinInterval <= ld_Interval)
                {
                    pa_y.Interval = ld_Interval;
                    break;
                }
            }
            // As on X, the Y maximum can exceed gd_GraMaxY, rounding up to five whole intervals.
            pa_y.Maximum = pa_y.Interval * cd_div;
            pa_y.Title = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3112);
            pa_y.Title = pa_y.Title + "\n" + DispUnit((int)UnitSelect.Weight, gb_wtlbs);
        }

        //set room parameter
        private void setIECpara(IECpara p_IECp)
        {
            //parameter setting
            if (_IEC == null || gdp_room == null) return;
            // Copies the room parameters into the shared ClsIEC so plot and setRoomPoint read them
            // from there.
            _IEC.gs_Room = p_IECp.RoomName;
            _IEC.gd_H0 = p_IECp.H0;
            _IEC.gd_H = 0;
            // Height is volume over area, e.g. 60 m3 over 25 m2 gives 2.4; with zero area it stays
            // 0 and lblSafe shows a message instead.
            if (p_IECp.Area != 0) _IEC.gd_H = p_IECp.Volume / p_IECp.Area;
            else lblSafe.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3127);
            _IEC.gd_RefCharge = p_IECp.RefCharge;
            _IEC.gd_RefLimitSystem = p_IECp.RefLimitSystem;
            _IEC.gb_Circ = p_IECp.Circ;
            // The room point is stored in display units; plot adds it only when both values are
            // nonzero.
            RoomPoint(cnvAr(p_IECp.Area), cnvWt(p_IECp.RefCharge));
        }
        
        /// <summary>
        /// stock lower value
        /// </summary>
        /// <param name="pd_val"></param>
        /// <param name="pd_max"></param>
        /// <returns></returns>
        private double limit(double pd_val, double pd_max)
        {
            // Returns the smaller of the two, e.g. limit(12, 10) is 10 and limit(8, 10) is 8.
            double ld_Val = pd_val;
            if (ld_Val > pd_max) ld_Val = pd_max;
            return ld_Val;
        }

        /// <summary>
        /// return room point
        /// </summary>
        /// <param name="pd_x"></param>
        /// <param name="pd_y"></param>
        /// <returns></returns>
        private DataPoint RoomPoint(double pd_x, double pd_y)
        {
            if (gdp_room == null) return null;

            // Arguments are already in display units; the label shows them as (area, charge) using
            // the unit-based formats.
            gdp_room.SetValueXY(pd_x, pd_y);
            gdp_room.Label = "(" + pd_x.ToString(FormatAr(true)) + ", " + pd_y.ToString(FormatWt(true)) + ")";
            return gdp_room;
        }

        /// <summary>
        /// check object series
        /// </summary>
        /// <returns></returns>
        private bool checkSeries()
        {
            try
            {
                // Every enum_IEC member must have a series; one null entry fails the check before
                // later series are checked or cleared.
                for (int i = 0; i < Enum.GetNames(typeof(enum_IEC)).Length; i++)
                {
                    if (gsr_charges[i] == null) return false;
                    switch (i)
                    {
                        // NoSafety and Forbid keep their existing points; every other zone series
                        // is emptied.
                        case (int)enum_IEC.NoSafety:
                        case (int)enum_IEC.Forbid:
                            break;
                        default:
                            gsr_charges[i].Points.Clear();
                            break;
                    }
                }

                // The system-maximum and room series are emptied too; plot re-adds the room
                // marker.
                if (gsr_chargeMax == null) return false;
                gsr_chargeMax.Points.Clear();

                if (gsr_room == null) return false;
                gsr_room.Points.Clear();

                return true;
            }
            catch (ArgumentException EE)
            {
                System.Console.WriteLine(string.Format("checkSeries failed: {0}", EE.Message));
                return false;
            }
        }

        /// <summary>
        /// inital for series and pointers
        /// </summary>
        /// <returns></returns>
        private bool initSeries()
        {
            try
            {
                //Spec Limit
                gsr_charges = new Series[Enum.GetNames(typeof(enum_IEC)).Length];
                // The array is sized by the number of enum_IEC names and indexed by each member's
                // int value, so those values must stay below that count. Series names come from
                // language strings and become the legend text.
                gsr_charges[(int)enum_IEC.NoSafety] = new Series(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3117)); //1-1               //RefrigerantSpec without SafetyMeasures
                gsr_charges[(int)enum_IEC.NoSafety].Color = Color.Blue;
                gsr_charges[(int)enum_IEC.NoSafety].ChartType = SeriesChartType.Line;
                gsr_charges[(int)enum_IEC.NoSafety].BorderDashStyle = ChartDashStyle.Dash;

                gsr_charges[(int)enum_IEC.LFL_Z1] = new Series(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3116)); //1-2               //RefrigerantSpec at LFL_Z1
                gsr_charges[(int)enum_IEC.LFL_Z1].Color = Color.LightGreen;
                gsr_charges[(int)enum_IEC.LFL_Z1].ChartType = SeriesChartType.Line;

                gsr_charges[(int)enum_IEC.LFL_Z2] = new Series(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3115)); //1-3               //RefrigerantSpec at LFL_Z2
                gsr_charges[(int)enum_IEC.LFL_Z2].Color = Color.Green;
                gsr_charges[(int)enum_IEC.LFL_Z2].ChartType = SeriesChartType.Line;

                gsr_charges[(int)enum_IEC.LFL_Z3] = new Series(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3134)); //1-4              //RefrigerantSpec at LFL_Z3
                gsr_charges[(int)enum_IEC.LFL_Z3].Color = Color.Tomato;
                gsr_charges[(int)enum_IEC.LFL_Z3].ChartType = SeriesChartType.Line;

                gsr_charges[(int)enum_IEC.Forbid] = new Series(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3113)); //1-5               //RefrigerantSpec at Forbid
                gsr_charges[(int)enum_IEC.Forbid].Color = Color.Red;
                gsr_charges[(int)enum_IEC.Forbid].ChartType = SeriesChartType.Line;
                gsr_charges[(int)enum_IEC.Forbid].BorderDashStyle = ChartDashStyle.Dash;

                // Black dashed line for the system reference limit, drawn by addLim.
                gsr_chargeMax = new Series(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3138));                         //StandardMax
                gsr_chargeMax.Color = Color.Black;
                gsr_chargeMax.ChartType = SeriesChartType.Line;
                gsr_chargeMax.BorderDashStyle = ChartDashStyle.Dash;

                gsr_room = new Series(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3128));                               //RoomVolume
                gsr_room.Color = Color.DarkGray;
                gsr_room.MarkerSize = 8;
                gsr_room.MarkerStyle = MarkerStyle.Circle;
                // The room is a single labelled point rather than a line; setRoomPoint later
                // recolours it to show the zone.
                gsr_room.ChartType = SeriesChartType.Point;
                gsr_room.IsValueShownAsLabel = true;
                gsr_room.LabelForeColor = Color.Gray;
                gsr_room.CustomProperties = "LabelStyle = BottomRight";

                return true;
            }
            catch (ArgumentException EE)
            {
                System.Console.WriteLine(string.Format("initSeries failed: {0}", EE.Message));
                return false;
            }
        }

        //set unit preference
        private void setUnit()
        {
            // Column 5 of the first preference row selects area units and column 10 weight units;
            // only the value 1 switches to ft2 or lbs, and neither flag is reset to false here.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][5].ToString()) == 1) gb_lnft = true;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][10].ToString()) == 1) gb_wtlbs = true;
        }

        //get unit name
        private string get_dspUnitDensity()
        {
            // Unit index 1 is chosen when the matching flag is set, 0 otherwise; the result is the
            // weight unit over the unit for code 12.
            string ls_wt = Utils.getUnitDescription((int)UnitSelect.Weight, 0);
            string ls_vol = Utils.getUnitDescription(12, 0);
            if (gb_wtlbs) ls_wt = Utils.getUnitDescription((int)UnitSelect.Weight, 1);
            if (gb_lnft) ls_vol = Utils.getUnitDescription(12, 1);
            return ls_wt + "/" + ls_vol;
        }

        //get Axis X (Area) string Format
        private string FormatAr(bool pb_iter = false)
        {
            // Without pb_iter the format follows the stored preference; with it, the current
            // gb_lnft flag, which differs after unit_Click.
            if (!pb_iter) return Utils.ConvertLocalDecimalSeparator(_uc.formatDegit(enm_Preference.enm_Length, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][5].ToString())));
            int li_Unit = 0;
            if (gb_lnft) li_Unit = 1;
            return Utils.ConvertLocalDecimalSeparator(_uc.formatDegit(enm_Preference.enm_Length, li_Unit));
        }

        //get Axis Y (Weight) string Format
        private string FormatWt(bool pb_iter = false)
        {
            // Same rule as FormatAr, using preference column 10 and gb_wtlbs.
            if (!pb_iter) return Utils.ConvertLocalDecimalSeparator(_uc.formatDegit(enm_Preference.enm_Weight, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][10].ToString())));
            int li_Unit = 0;
            if (gb_wtlbs) li_Unit = 1;
            return Utils.ConvertLocalDecimalSeparator(_uc.formatDegit(enm_Preference.enm_Weight, li_Unit));
        }

        //click close button
        private void close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //click unit change button
        private void unit_Click(object sender, EventArgs e)
        {
            // Converts the marker back to SI under the old flags (pb_rev set to the flag), then
            // flips both flags so setRoomPoint and plot redraw in the other units; area and weight
            // always switch together.
            double ld_AR = cnvAr(gdp_room.XValue, gb_lnft);
            double ld_WT = cnvWt(gdp_room.YValues[0], gb_wtlbs);
            gb_lnft = !gb_lnft;
            gb_wtlbs = !gb_wtlbs;
            setRoomPoint(ld_AR, ld_WT);
            plot();
        }

        //click chart area
        private void cIEC_Click(object sender, MouseEventArgs e)
        {
            // Pixel positions become display-unit axis values and then SI before setRoomPoint;
            // gsr_room is already in the chart, so its new point shows without calling plot.
            double ld_ar = cIEC.ChartAreas[0].AxisX.PixelPositionToValue(e.X);
            double ld_wt = cIEC.ChartAreas[0].AxisY.PixelPositionToValue(e.Y);
            setRoomPoint(cnvAr(ld_ar, true), cnvWt(ld_wt, true));
        }

        //set room point position (area, reflimit)
        private void setRoomPoint(double pd_area, double pd_ref)
        {
            // Indexed by enum_IEC int values, so this order must match the enum.
            string[] ls_ZoneNames = new string[] { ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3117), ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3131), ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3132), ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3133), ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3128)};
            string ls_zone = "-";
            if (gsr_room == null) return;

            gsr_room.Points.Clear();
            // pd_area and pd_ref are in SI here; RoomPoint receives the display-unit values.
            RoomPoint(cnvAr(pd_area), cnvWt(pd_ref));
            gsr_room.Points.Add(gdp_room);

            // A charge above the system reference limit greys the marker, shows "-" and skips the
            // zone lookup.
            if (_IEC.gd_RefLimitSystem < pd_ref)
            {
                //over height
                gsr_room.Color = Color.LightGray;
                gsr_room.LabelForeColor = Color.LightGray;
                lblSafe.Text = ls_zone;
                return;
            }
            else
            {
                // Starts gray; a zone the switch does not list keeps gray and "-".
                gsr_room.Color = Color.Gray;
                gsr_room.LabelForeColor = Color.Gray;
            }

            //get zone
            switch (_IEC.determineZone(pd_area, pd_ref))
            {
                case enum_IEC.NoSafety:
                    ls_zone = ls_ZoneNames[(int)enum_IEC.NoSafety];
                    gsr_room.Color = Color.Blue;
                    gsr_room.LabelForeColor = Color.Blue;
                    break;
                case enum_IEC.LFL_Z1:
                    ls_zone = ls_ZoneNames[(int)enum_IEC.LFL_Z1];
                    gsr_room.Color = Color.LightGreen;
                    gsr_room.LabelForeColor = Color.LightGreen;
                    break;
                case enum_IEC.LFL_Z2:
                    ls_zone = ls_ZoneNames[(int)enum_IEC.LFL_Z2];
                    gsr_room.Color = Color.Green;
                    gsr_room.LabelForeColor = Color.Green;
                    break;
                case enum_IEC.LFL_Z3:
                    ls_zone = ls_ZoneNames[(int)enum_IEC.LFL_Z3];
                    gsr_room.Color = Color.Orange;
                    gsr_room.LabelForeColor = Color.Orange;
                    break;
                case enum_IEC.Forbid:
                    ls_zone = ls_ZoneNames[(int)enum_IEC.Forbid];
                    gsr_room.Color = Color.Black;
                    gsr_room.LabelForeColor = Color.Black;
                    break;
            }
            lblSafe.Text = ls_zone;

            //safty
            if (_IEC.IsOverLFL(pd_area, pd_ref))
            {
                // Exceeding the LFL overrides the zone colour with red but keeps the zone name in
                // lblSafe.
                gsr_room.Color = Color.Red;
                gsr_room.LabelForeColor = Color.Red;
            }
        }

        /// <summary>
        /// returns dispaly unit
        /// </summary>
        /// <param name="pi_unitCD"></param>
        /// <param name="pb_unitCH"></param>
        /// <returns></returns>
        private string DispUnit(int pi_unitCD, bool pb_unitCH)
        {
            string ls_disp;
            int li_Unit = 0;
            if (pb_unitCH) li_Unit = 1;
            // Index 1 is used when pb_unitCH is set; the description is wrapped in parentheses for
            // the second line of the axis title.
            ls_disp = Utils.getUnitDescription(pi_unitCD, li_Unit);
            return "(" + ls_disp + ")";
        }

        /// <summary>
        /// returns graph X value
        /// </summary>
        /// <param name="pd_val"></param>
        /// <param name="pb_rev">true: English-to-SI / false: SI-to-English </param>
        /// <returns></returns>
        private double cnvAr(double pd_val, bool pb_rev = false)
        {
            // With gb_lnft false the value passes through in both directions, so callers convert
            // without checking the flag.
            if (!gb_lnft) return pd_val;
            if (!pb_rev) return _uc.m2toft2(pd_val);
            else return _uc.ft2tom2(pd_val);
        }

        /// <summary>
        /// returns graph Y value
        /// </summary>
        /// <param name="pd_val"></param>
        /// <param name="pb_rev">true: English-to-SI / false: SI-to-English </param>
        /// <returns></returns>
        private double cnvWt(double pd_val, bool pb_rev = false)
        {
            // Same rule as cnvAr for weight: kg to lbs by default, lbs to kg with pb_rev,
            // unchanged when gb_wtlbs is false.
            if (!gb_wtlbs) return pd_val;
            if (!pb_rev) return _uc.kg2lbsDec(pd_val);
            else return _uc.lbs2kgDec(pd_val);
        }
    }
}

// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's assembly throws NotImplementedException):
// only the members that IECGraph uses. This file holds the chart elements, their collections and the enums;
// they keep every value the code sets, and Chart.cs paints them.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Line,
        Point
    }

    public enum ChartDashStyle
    {
        Solid,
        Dash
    }

    public enum MarkerStyle
    {
        None,
        Circle
    }

    /// <summary>A list of chart elements that repaints its chart when items are added or cleared.</summary>
    public class ChartCollection<T> : Collection<T>
    {
        private readonly Chart _owner;

        internal ChartCollection(Chart owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            ChartArea area = item as ChartArea;
            if (area != null) area.Chart = _owner;
            base.InsertItem(index, item);
            _owner.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _owner.Invalidate();
        }
    }

    public class TitleCollection : ChartCollection<Title>
    {
        internal TitleCollection(Chart owner) : base(owner)
        {
        }

        /// <summary>Adds a title showing the text and returns it.</summary>
        public Title Add(string text)
        {
            Title title = new Title(text);
            Add(title);
            return title;
        }
    }

    public class Title
    {
        public Title(string text)
        {
            Text = text ?? "";
        }

        public string Text { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; } = "";
    }

    public class ChartArea
    {
        public ChartArea()
        {
            AxisX = new Axis(this, true);
            AxisY = new Axis(this, false);
        }

        public string Name { get; set; } = "";
        public Color BackColor { get; set; } = Color.Empty;
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }

        /// <summary>The chart whose ChartAreas holds this area, or null.</summary>
        internal Chart Chart { get; set; }
    }

    public class Grid
    {
        public Color LineColor { get; set; } = Color.Black;
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
    }

    public class Axis
    {
        private readonly ChartArea _area;

        internal Axis(ChartArea area, bool isX)
        {
            _area = area;
            IsX = isX;
        }

        internal bool IsX { get; private set; }

        public Grid MajorGrid { get; } = new Grid();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public double Interval { get; set; }
        public string Title { get; set; } = "";

        /// <summary>
        /// Maps a pixel position in the chart control to the axis value, using the plot rectangle that
        /// painting uses (X: left is Minimum; Y: bottom is Minimum). NaN when the area is in no chart.
        /// </summary>
        public double PixelPositionToValue(double position)
        {
            if (_area.Chart == null) return double.NaN;
            Rectangle plot = _area.Chart.GetPlotRectangle();
            double span = RangeMax - Minimum;
            if (IsX) return Minimum + (position - plot.Left) * span / plot.Width;
            return Minimum + (plot.Bottom - position) * span / plot.Height;
        }

        internal float ValueToPixel(double value, Rectangle plot)
        {
            double f = (value - Minimum) / (RangeMax - Minimum);
            return IsX ? (float)(plot.Left + f * plot.Width) : (float)(plot.Bottom - f * plot.Height);
        }

        /// <summary>Maximum, or Minimum + 1 when Maximum is not above Minimum.</summary>
        private double RangeMax
        {
            get { return Maximum > Minimum ? Maximum : Minimum + 1d; }
        }

        /// <summary>Minimum + k * Interval up to Maximum; none unless Interval &gt; 0 and Maximum &gt; Minimum.</summary>
        internal List<double> GetTicks()
        {
            List<double> ticks = new List<double>();
            if (!(Interval > 0d) || !(Maximum > Minimum)) return ticks;
            for (int k = 0; k <= 1000; k++)
            {
                double v = Minimum + k * Interval;
                if (v > Maximum + Interval * 1e-9) break;
                ticks.Add(v);
            }
            return ticks;
        }

        internal string FormatLabel(double value)
        {
            return string.IsNullOrEmpty(LabelStyle.Format) ? value.ToString() : value.ToString(LabelStyle.Format);
        }
    }

    public class DataPoint
    {
        public DataPoint()
        {
            YValues = new double[1];
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public string Label { get; set; } = "";

        public void SetValueXY(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new double[] { yValue };
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>Adds a point at (x, y) and returns its index.</summary>
        public int AddXY(double xValue, double yValue)
        {
            DataPoint point = new DataPoint();
            point.SetValueXY(xValue, yValue);
            Add(point);
            return Count - 1;
        }
    }

    public class Series
    {
        public Series()
        {
        }

        public Series(string name)
        {
            Name = name ?? "";
        }

        public string Name { get; set; } = "";
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public Color Color { get; set; } = Color.Empty;
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public int MarkerSize { get; set; } = 5;
        public MarkerStyle MarkerStyle { get; set; } = MarkerStyle.None;
        public bool IsValueShownAsLabel { get; set; }
        public Color LabelForeColor { get; set; } = Color.Black;
        /// <summary>Kept only; labels are always drawn to the lower right of their point.</summary>
        public string CustomProperties { get; set; } = "";
        public DataPointCollection Points { get; } = new DataPointCollection();
    }
}

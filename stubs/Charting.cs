// Stand-in for System.Windows.Forms.DataVisualization.Charting, whose Mono build is unfinished
// (BeginInit and ChartAreas.Add throw). A plain renderer with the members StarterView uses: it keeps
// the series it is given and draws each as a line over its axis view.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartImageFormat { Jpeg, Png, Bmp, Gif, Tiff }

    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }

    public enum DateTimeIntervalType { Auto, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds, Milliseconds, NotSet }

    public enum SeriesChartType { Point, Line }

    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }

    public enum ChartValueType { Auto, Double, DateTime }

    /// <summary>
    /// Unlike the library's Chart, this stub paints only the first ChartArea and the first Title
    /// and never draws Legends. It also ignores ChartType, MarkerStyle and dash styles, so every
    /// series, Point ones included, is drawn as a line.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        /// <summary>Margins of the plot area inside the control, in pixels.</summary>
        internal const int MarginLeft = 60, MarginTop = 30, MarginRight = 20, MarginBottom = 40;

        public Chart()
        {
            ChartAreas = new ChartAreaCollection(this);
            Printing = new PrintingManager(this);
            DoubleBuffered = true;
        }

        public ChartAreaCollection ChartAreas { get; }
        public Collection<Series> Series { get; } = new Collection<Series>();
        public Collection<Legend> Legends { get; } = new Collection<Legend>();
        public Collection<Title> Titles { get; } = new Collection<Title>();
        public PrintingManager Printing { get; }

        public void BeginInit() { }
        public void EndInit() { }

        internal Rectangle PlotArea(Rectangle bounds)
        {
            return new Rectangle(bounds.X + MarginLeft, bounds.Y + MarginTop, Math.Max(1, bounds.Width - MarginLeft - MarginRight), Math.Max(1, bounds.Height - MarginTop - MarginBottom));
        }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    Draw(g, new Rectangle(0, 0, bmp.Width, bmp.Height));
                // The stub's ChartImageFormat lacks the Emf values that the library's enum has.
                // Any value not matched here is saved as JPEG.
                ImageFormat f = format == ChartImageFormat.Png ? ImageFormat.Png : format == ChartImageFormat.Bmp ? ImageFormat.Bmp :
                    format == ChartImageFormat.Gif ? ImageFormat.Gif : format == ChartImageFormat.Tiff ? ImageFormat.Tiff : ImageFormat.Jpeg;
                bmp.Save(imageFileName, f);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        internal void Draw(Graphics g, Rectangle bounds)
        {
            g.FillRectangle(Brushes.White, bounds);
            if (ChartAreas.Count == 0) return;
            ChartArea area = ChartAreas[0];
            Rectangle plot = PlotArea(bounds);
            g.DrawRectangle(Pens.Black, plot);
            if (Titles.Count > 0)
                g.DrawString(Titles[0].Text, Font, Brushes.Black, bounds.X + MarginLeft, bounds.Y + 8);
            g.DrawString(area.AxisX.Title, Font, Brushes.Black, plot.X, plot.Bottom + 20);
            g.DrawString(area.AxisY.Title, Font, Brushes.Black, bounds.X + 2, plot.Y - 16);
            double xMin = area.AxisX.ScaleView.ViewMinimum, xMax = area.AxisX.ScaleView.ViewMaximum;
            double yMin = area.AxisY.ScaleView.ViewMinimum, yMax = area.AxisY.ScaleView.ViewMaximum;
            g.DrawString(yMax.ToString("G5"), Font, Brushes.Black, bounds.X + 2, plot.Y);
            g.DrawString(yMin.ToString("G5"), Font, Brushes.Black, bounds.X + 2, plot.Bottom - 14);
            if (xMax <= xMin || yMax <= yMin) return;
            Func<double, double, PointF> toPixel = (x, y) => new PointF(
                (float)(plot.X + (x - xMin) / (xMax - xMin) * plot.Width),
                (float)(plot.Bottom - (y - yMin) / (yMax - yMin) * plot.Height));
            Region clip = g.Clip;
            g.SetClip(plot);
            foreach (Series s in Series)
            {
                PointF[] pts = s.Points.Select(p => toPixel(p.XValue, p.YValues[0])).ToArray();
                using (Pen pen = new Pen(s.Color.IsEmpty ? Color.Blue : s.Color))
                {
                    if (pts.Length > 1) g.DrawLines(pen, pts);
                    else if (pts.Length == 1) g.DrawEllipse(pen, pts[0].X - 2, pts[0].Y - 2, 4, 4);
                }
            }
            // The stub draws both cursor lines on every paint, even at the default NaN position,
            // whereas the library draws no cursor line while Position is NaN.
            PointF c = toPixel(area.CursorX.Position, area.CursorY.Position);
            using (Pen pen = new Pen(area.CursorX.LineColor, area.CursorX.LineWidth))
                g.DrawLine(pen, c.X, plot.Y, c.X, plot.Bottom);
            using (Pen pen = new Pen(area.CursorY.LineColor, area.CursorY.LineWidth))
                g.DrawLine(pen, plot.X, c.Y, plot.Right, c.Y);
            g.Clip = clip;
        }
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
        readonly Chart chart;

        internal ChartAreaCollection(Chart chart) { this.chart = chart; }

        protected override void InsertItem(int index, ChartArea item)
        {
            item.Chart = chart;
            base.InsertItem(index, item);
        }
    }

    public class ChartArea
    {
        public ChartArea()
        {
            AxisX = new Axis(this, true);
            AxisY = new Axis(this, false);
            AxisY2 = new Axis(this, false);
        }

        internal Chart Chart { get; set; }
        public string Name { get; set; }
        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Axis AxisY2 { get; }
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();

        public void RecalculateAxesScale()
        {
            Chart?.Invalidate();
        }
    }

    public class Axis
    {
        readonly ChartArea area;
        internal readonly bool isX;

        internal Axis(ChartArea area, bool isX)
        {
            this.area = area;
            this.isX = isX;
            ScaleView = new AxisScaleView(this);
        }

        public string Title { get; set; } = "";
        public bool IsStartedFromZero { get; set; } = true;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public ChartDashStyle LineDashStyle { get; set; }
        public float MaximumAutoSize { get; set; } = 75;
        public AxisScaleView ScaleView { get; }

        /// <summary>The lowest and highest value of the chart's data on this axis.</summary>
        internal void DataRange(out double min, out double max)
        {
            double[] values = (area.Chart?.Series ?? Enumerable.Empty<Series>())
                .SelectMany(s => s.Points).Select(p => isX ? p.XValue : p.YValues[0]).ToArray();
            min = values.Length > 0 ? values.Min() : 0;
            max = values.Length > 0 ? values.Max() : 1;
            if (IsStartedFromZero && !isX) { min = Math.Min(0, min); max = Math.Max(0, max); }
            if (max <= min) max = min + 1;
        }

        public double PixelPositionToValue(double position)
        {
            if (area.Chart == null) throw new InvalidOperationException("The chart area is on no chart.");
            Rectangle plot = area.Chart.PlotArea(area.Chart.ClientRectangle);
            double min = ScaleView.ViewMinimum, max = ScaleView.ViewMaximum;
            return isX ? min + (position - plot.X) / plot.Width * (max - min)
                       : min + (plot.Bottom - position) / plot.Height * (max - min);
        }

        internal void Changed()
        {
            area.Chart?.Invalidate();
        }
    }

    public class AxisScaleView
    {
        readonly Axis axis;
        double zoomMin, zoomMax;
        bool zoomed;

        internal AxisScaleView(Axis axis) { this.axis = axis; }

        public double ViewMinimum
        {
            get
            {
                if (zoomed) return zoomMin;
                axis.DataRange(out double min, out double max);
                return min;
            }
        }

        public double ViewMaximum
        {
            get
            {
                if (zoomed) return zoomMax;
                axis.DataRange(out double min, out double max);
                return max;
            }
        }

        public void Zoom(double viewStart, double viewEnd)
        {
            zoomMin = Math.Min(viewStart, viewEnd);
            zoomMax = Math.Max(viewStart, viewEnd);
            zoomed = zoomMax > zoomMin;
            axis.Changed();
        }

        public void ZoomReset()
        {
            zoomed = false;
            axis.Changed();
        }
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public bool IsStaggered { get; set; }
    }

    public class Cursor
    {
        public double Position { get; set; } = double.NaN;
        public Color LineColor { get; set; } = Color.Red;
        public ChartDashStyle LineDashStyle { get; set; }
        public int LineWidth { get; set; } = 1;
    }

    public class Series
    {
        public Series(string name)
        {
            Name = name;
            Points = new DataPointCollection(this);
        }

        public string Name { get; set; }
        public SeriesChartType ChartType { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public string Legend { get; set; }
        public string ChartArea { get; set; }
        public Color Color { get; set; }
        public Color MarkerColor { get; set; }
        public int MarkerSize { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public SmartLabelStyle SmartLabelStyle { get; } = new SmartLabelStyle();
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public DataPointCollection Points { get; }
    }

    public class SmartLabelStyle
    {
        public bool Enabled { get; set; } = true;
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        readonly Series series;

        internal DataPointCollection(Series series) { this.series = series; }

        public int AddXY(object xValue, params object[] yValue)
        {
            double x = xValue is DateTime d ? d.ToOADate() : Convert.ToDouble(xValue);
            Add(new DataPoint(series) { XValue = x, YValues = yValue.Select(Convert.ToDouble).ToArray() });
            return Count - 1;
        }
    }

    public class DataPoint
    {
        readonly Series series;
        Color color;

        internal DataPoint(Series series) { this.series = series; }

        public double XValue { get; set; }
        public double[] YValues { get; set; }

        /// <summary>The point's own colour, else its series' colour.</summary>
        public Color Color
        {
            get { return color.IsEmpty ? series.Color : color; }
            set { color = value; }
        }
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class Title
    {
        public string Name { get; set; }
        public string Text { get; set; } = "";
    }

    public class PrintingManager
    {
        readonly Chart chart;

        internal PrintingManager(Chart chart) { this.chart = chart; }

        PrintDocument Document()
        {
            PrintDocument doc = new PrintDocument();
            doc.PrintPage += (s, e) => chart.Draw(e.Graphics, e.MarginBounds);
            return doc;
        }

        public void Print(bool showPrintDialog)
        {
            PrintDocument doc = Document();
            if (showPrintDialog)
            {
                using (PrintDialog dialog = new PrintDialog { Document = doc })
                    if (dialog.ShowDialog() != DialogResult.OK) return;
            }
            doc.Print();
        }

        public void PrintPreview()
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = Document() })
                dialog.ShowDialog();
        }
    }
}

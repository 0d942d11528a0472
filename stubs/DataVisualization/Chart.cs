// Stand-in for System.Windows.Forms.DataVisualization.Charting, the charting assembly that Mono
// lacks (its assembly of that name is an empty shell). It holds only the types and members that
// IFASCalibrator calls: it keeps what the program sets and reads, and draws it plainly: chart
// areas stacked top to bottom, Line, FastPoint/Point and Column series, axes with titles and
// custom labels, titles and a legend. Other chart types (BoxPlot) are kept but not drawn.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Chart gives its collections an Owner delegate that returns the chart itself, and each Series
    /// gives its Points one that returns its chart, so any add, remove, set or clear on them
    /// repaints the control once the series sits in a chart. Every draw, pixel conversion and hit
    /// test reruns LayoutAreas, which takes each unset axis range from the data at that moment.
    /// </summary>
    public enum Docking { Top, Right, Bottom, Left }
    public enum SeriesChartType { Point, FastPoint, Line, Column, BoxPlot }
    public enum ChartValueType { Auto, Double, Int32, DateTime }
    public enum AxisType { Primary, Secondary }
    public enum IntervalAutoMode { FixedCount, VariableCount }
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }
    public enum ChartElementType { Nothing, DataPoint }
    public enum ChartImageFormat { Jpeg, Png, Bmp }

    /// <summary>A collection whose changes redraw the chart that owns it.</summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        internal Func<Chart> Owner = () => null;

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }

        private void Changed()
        {
            Chart chart = Owner();
            if (chart != null) chart.Invalidate();
        }
    }

    public class ChartNamedElementCollection<T> : ChartElementCollection<T> where T : class
    {
        private readonly Func<T, string> nameOf;

        internal ChartNamedElementCollection(Func<T, string> nameOf) { this.nameOf = nameOf; }

        public T this[string name]
        {
            // A name that matches no element makes First throw InvalidOperationException here,
            // while the real named collections throw ArgumentException.
            get { return this.First(item => nameOf(item) == name); }
        }

        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
                if (nameOf(this[i]) == name) return i;
            return -1;
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection() : base(s => s.Name) { }

        /// <summary>
        /// This stub does not check whether a series with the same name is already present, while
        /// the real collection throws ArgumentException on a duplicate name; here the name indexer
        /// then returns the first match.
        /// </summary>
        protected override void InsertItem(int index, Series item)
        {
            item.Chart = Owner();
            base.InsertItem(index, item);
        }

        public Series Add(string name)
        {
            Series series = new Series(name);
            Add(series);
            return series;
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection() : base(a => a.Name) { }

        protected override void InsertItem(int index, ChartArea item)
        {
            item.Chart = Owner();
            base.InsertItem(index, item);
        }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection() : base(l => l.Name) { }
    }

    public class TitleCollection : ChartElementCollection<Title>
    {
        public Title Add(string text)
        {
            Title title = new Title { Text = text };
            Add(title);
            return title;
        }
    }

    public class Title
    {
        public string Text = "";
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 9f);
    }

    public class Legend
    {
        public string Name { get; set; } = "Legend1";
        public Docking Docking { get; set; }
        public StringAlignment Alignment { get; set; }
        public Color BorderColor { get; set; }
        public Color BackColor { get; set; } = Color.White;
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
        public int LineWidth { get; set; } = 1;
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
    }

    public class CustomLabel
    {
        public double FromPosition, ToPosition;
        public string Text;
    }

    public class CustomLabelsCollection : Collection<CustomLabel>
    {
        public CustomLabel Add(double fromPosition, double toPosition, string text)
        {
            CustomLabel label = new CustomLabel { FromPosition = fromPosition, ToPosition = toPosition, Text = text };
            Add(label);
            return label;
        }
    }

    public class Axis
    {
        internal ChartArea Area;
        internal bool Vertical;
        internal bool Secondary;
        // The last layout: the value Low sits at pixel Start, High at End.
        internal float Start, End;
        internal double Low, High;

        public string Title { get; set; } = "";
        public double Interval { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public bool IsReversed { get; set; }
        public Grid MajorGrid { get; } = new Grid();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public CustomLabelsCollection CustomLabels { get; } = new CustomLabelsCollection();

        private double minimum = double.NaN, maximum = double.NaN;

        /// <summary>The value set, else one taken from the data of the series on this axis.</summary>
        public double Minimum
        {
            get { return double.IsNaN(minimum) ? DataRange().Item1 : minimum; }
            set { minimum = value; }
        }

        public double Maximum
        {
            get { return double.IsNaN(maximum) ? DataRange().Item2 : maximum; }
            set { maximum = value; }
        }

        private Tuple<double, double> DataRange()
        {
            IEnumerable<DataPoint> points = Area.SeriesHere()
                .Where(s => Vertical ? (s.YAxisType == AxisType.Secondary) == Secondary : true)
                .SelectMany(s => s.Points);
            List<double> values = points.Select(p => Vertical ? p.YValues[0] : p.XValue).ToList();
            if (values.Count == 0) return Tuple.Create(0.0, 1.0);
            double min = values.Min(), max = values.Max();
            if (Vertical && min > 0) min = 0;
            if (max <= min) max = min + 1;
            return Tuple.Create(min, max);
        }

        public double ValueToPixelPosition(double value)
        {
            Area.Chart.LayoutAreas();
            return Pixel(value);
        }

        internal double Pixel(double value)
        {
            double share = High == Low ? 0 : (value - Low) / (High - Low);
            if (IsReversed) share = 1 - share;
            return Start + share * (End - Start);
        }

        public double PixelPositionToValue(double position)
        {
            Area.Chart.LayoutAreas();
            double share = End == Start ? 0 : (position - Start) / (End - Start);
            if (IsReversed) share = 1 - share;
            return Low + share * (High - Low);
        }

        internal string Label(double value, bool dates)
        {
            if (dates) return DateTime.FromOADate(value).ToString(LabelStyle.Format == "" ? "MM/dd HH:mm" : LabelStyle.Format);
            return value.ToString(LabelStyle.Format == "" ? "G4" : LabelStyle.Format);
        }
    }

    public class ChartArea
    {
        internal Chart Chart;
        internal Rectangle PlotArea;

        public string Name { get; set; } = "ChartArea1";
        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Axis AxisY2 { get; }

        public ChartArea()
        {
            AxisX = new Axis { Area = this };
            AxisY = new Axis { Area = this, Vertical = true };
            AxisY2 = new Axis { Area = this, Vertical = true, Secondary = true };
        }

        internal IEnumerable<Series> SeriesHere()
        {
            return Chart == null ? Enumerable.Empty<Series>() : Chart.Series.Where(s => s.ChartArea == Name);
        }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[1];
        public Color MarkerColor { get; set; }
        public int MarkerSize { get; set; }

        public DataPoint() { }

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues[0] = yValue;
        }

        public void SetValueXY(object xValue, params object[] yValue)
        {
            XValue = ToDouble(xValue);
            YValues = yValue.Select(ToDouble).ToArray();
        }

        internal static double ToDouble(object value)
        {
            return value is DateTime ? ((DateTime)value).ToOADate() : Convert.ToDouble(value);
        }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint point = new DataPoint();
            point.SetValueXY(xValue, yValue);
            Add(point);
            return Count - 1;
        }
    }

    public class Series
    {
        private readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();
        internal Chart Chart;

        public string Name { get; set; }
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        /// <summary>
        /// Every series gets this one fixed color, so series look alike unless their Color is set.
        /// The real chart leaves Color empty and fills it from its palette, which gives each series
        /// its own color.
        /// </summary>
        public Color Color { get; set; } = Color.SteelBlue;
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        /// <summary>
        /// This value is kept but never read. Point and FastPoint series are always drawn as filled
        /// circles and Line series get no markers, while the real chart draws the chosen marker
        /// style.
        /// </summary>
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public Color MarkerColor { get; set; }
        public Color MarkerImageTransparentColor { get; set; }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public AxisType YAxisType { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        /// <summary>
        /// This flag is kept but never read, so no value labels are drawn, unlike the real chart.
        /// </summary>
        public bool IsValueShownAsLabel { get; set; }
        public string XValueMember { get; set; } = "";
        public string YValueMembers { get; set; } = "";
        public DataPointCollection Points { get; } = new DataPointCollection();

        public Series() : this("Series") { }

        public Series(string name)
        {
            Name = name;
            Points.Owner = () => Chart;
        }

        public string this[string name]
        {
            get { string value; return customProperties.TryGetValue(name, out value) ? value : null; }
            set { customProperties[name] = value; }
        }
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public Series Series { get; internal set; }
        public int PointIndex { get; internal set; } = -1;
    }

    public class Chart : Control, ISupportInitialize
    {
        private const int HitDistance = 5;

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public TitleCollection Titles { get; } = new TitleCollection();
        public object DataSource { get; set; }

        public Chart()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            ChartAreas.Owner = Series.Owner = Legends.Owner = Titles.Owner = () => this;
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Fills each series that names its members with one point an item of DataSource.</summary>
        public void DataBind()
        {
            IEnumerable items = DataSource as IEnumerable;
            if (items == null) return;
            foreach (Series series in Series.Where(s => s.XValueMember != "" && s.YValueMembers != ""))
            {
                series.Points.Clear();
                foreach (object item in items)
                {
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                    series.Points.AddXY(properties[series.XValueMember].GetValue(item), properties[series.YValueMembers].GetValue(item));
                }
            }
        }

        /// <summary>The point nearest to (x, y) within a few pixels, or a point whose line passes there.</summary>
        public HitTestResult HitTest(int x, int y)
        {
            LayoutAreas();
            foreach (Series series in Series.Reverse())
            {
                ChartArea area = AreaOf(series);
                if (area == null) continue;
                PointF[] pixels = Pixels(area, series);
                for (int i = 0; i < pixels.Length; i++)
                {
                    bool onLine = series.ChartType == SeriesChartType.Line && i + 1 < pixels.Length
                        && DistanceToSegment(new PointF(x, y), pixels[i], pixels[i + 1]) <= HitDistance;
                    if (Distance(new PointF(x, y), pixels[i]) <= HitDistance || onLine)
                        return new HitTestResult { ChartElementType = ChartElementType.DataPoint, Series = series, PointIndex = i };
                }
            }
            return new HitTestResult();
        }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            int width = Width > 0 ? Width : 640, height = Height > 0 ? Height : 480;
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    Draw(graphics, new Size(width, height));
                }
                bitmap.Save(imageFileName, format == ChartImageFormat.Png ? ImageFormat.Png : format == ChartImageFormat.Bmp ? ImageFormat.Bmp : ImageFormat.Jpeg);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientSize);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        private ChartArea AreaOf(Series series)
        {
            int index = ChartAreas.IndexOf(series.ChartArea);
            return index >= 0 ? ChartAreas[index] : ChartAreas.FirstOrDefault();
        }

        private int HeaderHeight()
        {
            return 20 * Titles.Count + (Legends.Count > 0 ? 20 : 0) + 5;
        }

        /// <summary>Stacks the areas top to bottom under the titles and legend, and sets each axis' pixel span.</summary>
        internal void LayoutAreas(Size? size = null)
        {
            Size client = size ?? (ClientSize.Width > 0 ? ClientSize : Size);
            int top = HeaderHeight();
            int areaHeight = ChartAreas.Count == 0 ? 0 : (client.Height - top) / ChartAreas.Count;
            for (int i = 0; i < ChartAreas.Count; i++)
            {
                ChartArea area = ChartAreas[i];
                Rectangle plot = new Rectangle(70, top + i * areaHeight + 10, Math.Max(client.Width - 140, 10), Math.Max(areaHeight - 50, 10));
                area.PlotArea = plot;
                area.AxisX.Start = plot.Left;
                area.AxisX.End = plot.Right;
                foreach (Axis axis in new[] { area.AxisY, area.AxisY2 })
                {
                    axis.Start = plot.Bottom;
                    axis.End = plot.Top;
                }
                foreach (Axis axis in new[] { area.AxisX, area.AxisY, area.AxisY2 })
                {
                    axis.Low = axis.Minimum;
                    axis.High = axis.Maximum;
                }
            }
        }

        private PointF[] Pixels(ChartArea area, Series series)
        {
            Axis y = series.YAxisType == AxisType.Secondary ? area.AxisY2 : area.AxisY;
            return series.Points.Select(p => new PointF((float)area.AxisX.Pixel(p.XValue), (float)y.Pixel(p.YValues[0]))).ToArray();
        }

        private void Draw(Graphics graphics, Size size)
        {
            graphics.Clear(BackColor);
            LayoutAreas(size);
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                float top = 5;
                foreach (Title title in Titles)
                {
                    SizeF textSize = graphics.MeasureString(title.Text, title.Font);
                    graphics.DrawString(title.Text, title.Font, Brushes.Black, (size.Width - textSize.Width) / 2, top);
                    top += 20;
                }
                if (Legends.Count > 0) DrawLegend(graphics, font, size, top);
                foreach (ChartArea area in ChartAreas) DrawArea(graphics, font, area);
            }
        }

        /// <summary>
        /// The legend is drawn from the right edge along the top, listing every series that is
        /// visible in the legend. It ignores the Legend's Docking, Alignment, BorderColor and
        /// BackColor and each series' Legend name. The real chart places the legend by Docking and
        /// lists each series in the legend it names.
        /// </summary>
        private void DrawLegend(Graphics graphics, Font font, Size size, float top)
        {
            float x = size.Width - 10;
            foreach (Series series in Series.Where(s => s.IsVisibleInLegend).Reverse())
            {
                x -= graphics.MeasureString(series.Name, font).Width + 20;
                using (Brush brush = new SolidBrush(series.Color)) graphics.FillRectangle(brush, x, top + 4, 12, 8);
                graphics.DrawString(series.Name, font, Brushes.Black, x + 14, top);
            }
        }

        private void DrawArea(Graphics graphics, Font font, ChartArea area)
        {
            Rectangle plot = area.PlotArea;
            List<Series> series = area.SeriesHere().ToList();
            bool dates = series.Any(s => s.XValueType == ChartValueType.DateTime);
            graphics.DrawRectangle(Pens.Black, plot);
            DrawAxis(graphics, font, area.AxisX, plot, dates);
            DrawAxis(graphics, font, area.AxisY, plot, false);
            if (series.Any(s => s.YAxisType == AxisType.Secondary)) DrawAxis(graphics, font, area.AxisY2, plot, false);

            System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
            graphics.SetClip(plot);
            foreach (Series s in series) DrawSeries(graphics, area, s);
            graphics.Restore(state);
        }

        private void DrawAxis(Graphics graphics, Font font, Axis axis, Rectangle plot, bool dates)
        {
            List<Tuple<double, string>> labels = axis.CustomLabels.Count > 0
                ? axis.CustomLabels.Select(l => Tuple.Create((l.FromPosition + l.ToPosition) / 2, l.Text)).ToList()
                : Ticks(axis).Select(v => Tuple.Create(v, axis.Label(v, dates))).ToList();
            using (Pen grid = new Pen(Color.LightGray, axis.MajorGrid.LineWidth))
            {
                // Only the Dot style is honoured; Dash, DashDot and DashDotDot grids come out
                // solid here, while the real chart draws each style.
                if (axis.MajorGrid.LineDashStyle == ChartDashStyle.Dot) grid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                foreach (Tuple<double, string> label in labels)
                {
                    float p = (float)axis.Pixel(label.Item1);
                    SizeF textSize = graphics.MeasureString(label.Item2, font);
                    if (!axis.Vertical)
                    {
                        if (axis.MajorGrid.Enabled) graphics.DrawLine(grid, p, plot.Top, p, plot.Bottom);
                        graphics.DrawString(label.Item2, font, Brushes.Black, p - textSize.Width / 2, plot.Bottom + 2);
                    }
                    else
                    {
                        if (axis.MajorGrid.Enabled && !axis.Secondary) graphics.DrawLine(grid, plot.Left, p, plot.Right, p);
                        float x = axis.Secondary ? plot.Right + 2 : plot.Left - textSize.Width - 2;
                        graphics.DrawString(label.Item2, font, Brushes.Black, x, p - textSize.Height / 2);
                    }
                }
            }
            if (axis.Vertical)
                graphics.DrawString(axis.Title, font, Brushes.Black, axis.Secondary ? plot.Right + 60 - graphics.MeasureString(axis.Title, font).Width : 2, plot.Top - 14);
            else
                graphics.DrawString(axis.Title, font, Brushes.Black, plot.Left + (plot.Width - graphics.MeasureString(axis.Title, font).Width) / 2, plot.Bottom + 16);
        }

        private static IEnumerable<double> Ticks(Axis axis)
        {
            double min = axis.Minimum, max = axis.Maximum;
            // A set Interval is used only when it gives at most 50 steps; otherwise the span is
            // cut into five, and IntervalAutoMode is ignored throughout. The real axis keeps the
            // set Interval. For example, minimum 0, maximum 1000 and Interval 10 give 100 steps,
            // so the ticks here fall every 200 instead.
            double step = axis.Interval > 0 && (max - min) / axis.Interval <= 50 ? axis.Interval : (max - min) / 5;
            if (!(step > 0)) yield break;
            for (double v = min; v <= max + step / 1000; v += step) yield return v;
        }

        private void DrawSeries(Graphics graphics, ChartArea area, Series series)
        {
            PointF[] pixels = Pixels(area, series);
            if (pixels.Length == 0) return;
            using (Pen pen = new Pen(series.Color, Math.Max(series.BorderWidth, 1)))
            using (Brush brush = new SolidBrush(series.Color))
            {
                switch (series.ChartType)
                {
                    case SeriesChartType.Line:
                        if (pixels.Length > 1) graphics.DrawLines(pen, pixels);
                        break;
                    case SeriesChartType.Column:
                        Axis y = series.YAxisType == AxisType.Secondary ? area.AxisY2 : area.AxisY;
                        float baseline = (float)y.Pixel(Math.Max(y.Minimum, 0));
                        float width = Math.Max(area.PlotArea.Width / (float)pixels.Length * 0.8f, 1);
                        foreach (PointF p in pixels)
                            graphics.FillRectangle(brush, p.X - width / 2, Math.Min(p.Y, baseline), width, Math.Abs(baseline - p.Y));
                        break;
                    case SeriesChartType.Point:
                    case SeriesChartType.FastPoint:
                        // Only the series' MarkerSize and Color are used here, and each
                        // DataPoint's own MarkerColor and MarkerSize are ignored, unlike the real
                        // chart, where a point's own setting overrides its series.
                        int size = series.MarkerSize;
                        foreach (PointF p in pixels.Where(p => size > 0))
                            graphics.FillEllipse(brush, p.X - size / 2f, p.Y - size / 2f, size, size);
                        break;
                }
            }
        }

        private static double Distance(PointF a, PointF b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        private static double DistanceToSegment(PointF p, PointF a, PointF b)
        {
            double length = (b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y);
            double t = length == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * (b.X - a.X) + (p.Y - a.Y) * (b.Y - a.Y)) / length));
            return Distance(p, new PointF((float)(a.X + t * (b.X - a.X)), (float)(a.Y + t * (b.Y - a.Y))));
        }
    }
}

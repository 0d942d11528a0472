namespace IFASCalibrator.DataAnalysis
{
    /// <summary>
    /// One point of a parameter bar in the data-analysis chart: X and Y are bound to the chart's
    /// first series and, with the parameter name N and the bar type M ("min" or "max"), to the
    /// selected-parameter grid.
    /// </summary>
    public class GraphXYData
    {
        public double X { get; set; }
        public double Y { get; set; }
        public string N { get; set; }
        public string M { get; set; }

        public GraphXYData(double x, double y)
        {
            X = x;
            Y = y;
        }

        public GraphXYData(double x, double y, string n, string m) : this(x, y)
        {
            N = n;
            M = m;
        }
    }
}

/*
 * Reads a whitespace-separated numeric text file and plots one chosen column as an orange line of
 * error against iteration number, optionally marking one iteration with a green point. The
 * constructor parses each line in turn. It caches the values for later marker lookups and tracks
 * the minimum (with its 1-based trial) and the maximum. The maximum is rounded up by
 * getGoodMaxValue to set the Y-axis top and the base class's default Y range. SetNowTrial reuses
 * the cached values to move or create the marker. Read errors are logged and rethrown, while
 * marker errors are only logged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.Text.RegularExpressions;
using System.Text;
using System.IO;

namespace IFASCalibrator
{
    public class LinechartErrorClass : LinechartBaseClass
    {
        public static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 1-based trial of the smallest value; ties keep the earliest trial because the comparison
        /// is strict, and it stays 0 for an empty file.
        /// </summary>
        public int min_index;
        private double min_value;
        private double max_value;

        /// <summary>
        /// Entry i is plotted at X = i + 1, which is why marker lookups use index - 1.
        /// </summary>
        private List<double> values = new List<double>();

        public LinechartErrorClass(string DataPath, int readIndex, string errorType, int nowTrial = 0)
        {
            ChartArea ca = new ChartArea();
            Series series1 = new Series();

            ((System.ComponentModel.ISupportInitialize)(this.LineChart)).BeginInit();

            // 
            // ChartArea1
            // 
            ca.Name = "ChartArea1";

            LineChart.ChartAreas.Add(ca);

            // 
            // chart1
            // 
            LineChart.Location = new System.Drawing.Point(16, 13);
            LineChart.Name = "chart1";
            LineChart.Titles.Add("Error");

            LineChart.Titles[0].Font = new System.Drawing.Font(LineChart.Titles[0].Font, System.Drawing.FontStyle.Bold);
            LineChart.ChartAreas[0].AxisX.Title = "Iteration";
            LineChart.ChartAreas[0].AxisY.Title = "Error";

            //série1 is error data
            series1.ChartArea = "ChartArea1";
            series1.Name = "Error";

            string line = string.Empty;
            min_index = 0;
            min_value = double.MaxValue;
            max_value = double.MinValue;

            try
            {

                using (StreamReader sr = new StreamReader(DataPath, Encoding.GetEncoding("Shift_JIS")))
                {
                    int trial = 0;
                    while (sr.Peek() >= 0)
                    {
                        trial += 1;

                        line = sr.ReadLine();
                        // Collapsing whitespace runs to one space makes Split(' ') give one field
                        // per column; a line with leading whitespace yields an empty first field,
                        // so readIndex counts it as column 0.
                        Regex rg = new Regex(@"\s+");
                        line = rg.Replace(line, " ");
                        // Parsed as Single and widened to double, so precision is limited to
                        // float; a non-numeric field or a short line throws into the catch below.
                        double data = System.Single.Parse(line.Split(' ')[readIndex]);
                        values.Add(data);

                        series1.Points.AddXY(trial, data);

                        if (data < this.min_value)
                        {
                            this.min_index = trial;
                            this.min_value = data;
                        }
                        if (data > this.max_value)
                        {
                            this.max_value = data;
                        }
                    }

                    LineChart.ChartAreas[0].AxisX.Minimum = 1;
                    // The X axis spans 1 to the number of lines read.
                    LineChart.ChartAreas[0].AxisX.Maximum = trial;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                logger.Fatal(e, "誤差データ読み込みエラー");
                throw;
            }

            // Example: a maximum of 0.0347 gives an axis top of 0.04, and 250 gives 300.
            double max_value_by_calc = this.getGoodMaxValue(max_value);

            // nowTrial is 1-based and 0 means no marker; a trial beyond the data throws here,
            // outside the try block.
            if (nowTrial != 0)
            {
                Series series_select = new Series("Selected Trial");
                series_select.ChartType = SeriesChartType.Point;
                series_select.Color = System.Drawing.Color.Green;
                series_select.ChartArea = "ChartArea1";
                series_select.BorderWidth = 2;
                series_select.Points.AddXY(nowTrial, values[nowTrial-1]);
                
                LineChart.Series.Add(series_select);
                
            }

            // Short runs label every iteration; longer ones aim for about five intervals by
            // integer division, e.g. 23 points give an interval of 4.
            if(values.Count < 10)
            {
                LineChart.ChartAreas[0].AxisX.Interval = 1;
            }
            else
            {
                LineChart.ChartAreas[0].AxisX.Interval = values.Count / 5;
            }

            LineChart.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            LineChart.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            LineChart.ChartAreas[0].AxisX.MajorGrid.LineWidth = 1;
            series1.ChartType = SeriesChartType.Line;
            series1.Color = System.Drawing.Color.Orange;
            series1.BorderWidth = 2;
            
            LineChart.Series.Add(series1);
            LineChart.ChartAreas[0].AxisY.Maximum = max_value_by_calc;

            // The rounded maximum and zero are kept on the base class as the default Y range.
            this.DefaultAxisYMax = max_value_by_calc;
            this.DefaultAxisYMin = 0;

            LineChart.Size = new System.Drawing.Size(550, 236);
            LineChart.Text = "chart1";
            ((System.ComponentModel.ISupportInitialize)(this.LineChart)).EndInit();
        }

        /// <summary>
        /// Rounds v up at its leading digit: del is the power of ten of that digit, v is scaled to
        /// a single leading digit, ceiled, then scaled back, e.g. 0.0347 → del -2 → ceil(3.47) = 4
        /// → 0.04.
        /// </summary>
        private double getGoodMaxValue(double v)//上限値の計算
        {
            double del = Math.Floor(Math.Log10(v));

            return Math.Ceiling(v * Math.Pow(10, del * -1))  * Math.Pow(10, del);
        }

        /// <param name="index">print index(not array, start from 1)</param>
        public void SetNowTrial(int index)
        {
            try
            {
                Series series_select = null;
                // Finding the marker by name lets repeated calls move the one existing point
                // instead of stacking new series.
                int isIndex = LineChart.Series.IndexOf("Selected Trial");
                if (isIndex != -1)
                {
                    series_select = LineChart.Series[isIndex];
                    // The marker series holds exactly one point, so Points[0] is moved in place.
                    series_select.Points[0].SetValueXY(index, values[index-1]);
                }
                else
                {
                    series_select = new Series("Selected Trial");
                    series_select.ChartType = SeriesChartType.Point;
                    series_select.Color = System.Drawing.Color.Green;
                    series_select.ChartArea = "ChartArea1";
                    series_select.BorderWidth = 2;
                    series_select.Points.AddXY(index, values[index-1]);

                    LineChart.Series.Add(series_select);
                }
                LineChart.Refresh();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Errors such as an out-of-range index are logged but not rethrown, leaving the
                // previous marker as it was.
                logger.Fatal(e, "現在の試行番号表示エラー");
            }
        }
    }
}

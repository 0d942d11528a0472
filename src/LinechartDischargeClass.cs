/*
 * Builds a hydrograph chart of observed and simulated discharge, with optional rainfall drawn as
 * columns on a reversed secondary axis, and can later reload the simulated series from another
 * output file. The constructor reads each file line by line, parsing a yyyyMMddHHmm timestamp and
 * one value per line, and tracks value ranges that scale the axes when rain is shown. A read error
 * is logged per file and leaves that series with the points read before it, while the chart is
 * still built. SetSimulationDischargeXY finds the simulated series by the name the constructor
 * gives it and refills only its points.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using NLog;
using System.Linq;
using System.Text;

namespace IFASCalibrator
{
    public class LinechartDischargeClass : LinechartBaseClass
    {
        /// <summary>
        /// Shared by all instances; read failures are logged at Fatal level and not rethrown.
        /// </summary>
        public static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// readIndex picks the simulated value column readIndex + 1, since field 0 is the
        /// timestamp. A null rainFilePath adds no rain series and leaves the Y axis maximum unset.
        /// </summary>
        public LinechartDischargeClass(string observedDischargePath, string simulatedDischargePath, int readIndex, string rainFilePath)
        {
            ChartArea chartArea1 = new ChartArea();
            Series observedSeries = new Series();

            ((System.ComponentModel.ISupportInitialize)(LineChart)).BeginInit();


            //ChartAreaプロパティの初期値を設定
            chartArea1.Name = "ChartArea1";
            LineChart.ChartAreas.Add(chartArea1);



            // Earliest and latest timestamps of the observed (first pair) and simulated (second
            // pair) files; only the earliest ones are used, to start the X axis.
            DateTime xmin_temp = DateTime.MaxValue;
            DateTime xmax_temp = DateTime.MinValue;

            DateTime xmin_temp2 = DateTime.MaxValue;
            DateTime xmax_temp2 = DateTime.MinValue;

            LineChart.Location = new System.Drawing.Point(16, 13);
            LineChart.Name = "chart1";



            observedSeries.ChartArea = "ChartArea1";
            observedSeries.Name = "Observed discharge (m3/s)";

            LineChart.Titles.Add("Hydro Graph");
            LineChart.Titles[0].Font = new System.Drawing.Font(LineChart.Titles[0].Font, System.Drawing.FontStyle.Bold);

            LineChart.ChartAreas[0].AxisX.Title = "Date and Time";
            LineChart.ChartAreas[0].AxisY.Title = "Discharge (m3/s)";

            string tempObsStr = string.Empty;
            string tempSimStr = string.Empty;
            string tempRainStr = string.Empty;

            // Value ranges of observed, simulated and rain data; only the maximums feed the axis
            // scaling, and only when rain is shown.
            double minValue = double.MaxValue;
            double maxValue = double.MinValue;

            double minValue2 = double.MaxValue;
            double maxValue2 = double.MinValue;

            double minValue3 = double.MaxValue;
            double maxValue3 = double.MinValue;


            //--------観測流量読み込み---------
            try
            {
                using (StreamReader sr = new StreamReader(observedDischargePath, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    int m = 0;
                    while (sr.Peek() >= 0)
                    {
                        m++;
                        tempObsStr = sr.ReadLine();
                        // Runs of spaces or tabs collapse to one space so the split gives the date
                        // first and the value second; a line starting with whitespace would put an
                        // empty field first and fail the date parse.
                        Regex regex = new Regex(@"\s+");
                        tempObsStr = regex.Replace(tempObsStr, @" ");


                        string[] splitStr = tempObsStr.Split(new char[] { ' ' });
                        // Timestamps are twelve digits from year to minute with no separators.
                        DateTime dt = System.DateTime.ParseExact(splitStr[0],
                                             "yyyyMMddHHmm",
                                             null);

                        if (xmin_temp > dt)
                        {
                            xmin_temp = dt;
                        }
                        if (xmax_temp < dt)
                        {
                            xmax_temp = dt;
                        }
                        // The second field is the observed discharge; later fields are ignored.
                        float discharge = float.Parse(splitStr[1]);
                        observedSeries.Points.AddXY(dt, discharge);
                        if (discharge < minValue)
                        {
                            minValue = discharge;
                        }
                        if (maxValue < discharge)
                        {
                            maxValue = discharge;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                logger.Fatal(ex, "観測流量読み込みエラー");
            }

            Series simulateSeries = new Series();
            simulateSeries.ChartArea = "ChartArea1";
            simulateSeries.Name = "Simulated discharge (m3/s)";

            //--------計算流量読み込み---------
            try
            {
                using (StreamReader sr = new StreamReader(simulatedDischargePath, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    // Starts at -1 so the first line gets m == 0 and is skipped as the title.
                    int m = -1;
                    while (sr.Peek() >= 0)
                    {
                        m++;
                        tempSimStr = sr.ReadLine();
                        if (m == 0)
                        {
                            //ファイルのタイトル部分なのでスルー
                            continue;
                        }
                        Regex regex = new Regex(@"\s+");
                        tempSimStr = regex.Replace(tempSimStr, @" ");


                        string[] splitStr = tempSimStr.Split(new char[] { ' ' });
                        DateTime dt = System.DateTime.ParseExact(splitStr[0],
                                             "yyyyMMddHHmm",
                                             null);

                        if (xmin_temp2 > dt)
                        {
                            xmin_temp2 = dt;
                        }
                        if (xmax_temp2 < dt)
                        {
                            xmax_temp2 = dt;
                        }

                        // With readIndex 2, the fourth field is read.
                        float discharge = float.Parse(splitStr[readIndex + 1]);
                        simulateSeries.Points.AddXY(dt, discharge);
                        if (discharge < minValue2)
                        {
                            minValue2 = discharge;
                        }
                        if (maxValue2 < discharge)
                        {
                            maxValue2 = discharge;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                logger.Fatal(ex, "計算流量読み込みエラー");
            }

            Series rainSeries = null;


            if (rainFilePath != null)
            {
                rainSeries = new Series();
                rainSeries.ChartArea = "ChartArea1";
                rainSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
                rainSeries.Color = System.Drawing.Color.Blue;
                rainSeries.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                rainSeries.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
                rainSeries.YAxisType = AxisType.Secondary;
                rainSeries.BorderWidth = 5;
    
                // Reversed so rain columns hang from the top of the chart while discharge lines
                // rise from the bottom.
                LineChart.ChartAreas[0].AxisY2.IsReversed = true;
                rainSeries.Name = "Rainfall (mm/h)";

                //--------雨量読み込み---------
                try
                {
                    using (StreamReader sr = new StreamReader(rainFilePath, System.Text.Encoding.GetEncoding("Shift_JIS")))
                    {
                        int m = 0;
                        while (sr.Peek() >= 0)
                        {
                            m++;
                            // Rain lines are comma-separated, unlike the whitespace-separated
                            // discharge files, and have no title line.
                            string[] splitStr = sr.ReadLine().Split(new char[] { ',' });
          
                            DateTime dt = System.DateTime.ParseExact(splitStr[0],
                                                 "yyyyMMddHHmm",
                                                 null);



                            float value = float.Parse(splitStr[1]);
                            rainSeries.Points.AddXY(dt, value);

                            if (value < minValue3)
                            {
                                minValue3 = value;
                            }
                            if (value > maxValue3)
                            {
                                maxValue3 = value;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    logger.Fatal(ex, "雨量データ読込エラー");
                }
            }


            // The X axis starts at the earlier of the two discharge files' first timestamps; rain
            // does not affect it, and the maximum is left to the chart.
            DateTime minDate = xmin_temp < xmin_temp2 ? xmin_temp : xmin_temp2;
            LineChart.ChartAreas[0].AxisX.Minimum = minDate.ToOADate();

            //チャートエリアのプロパティを設定
            LineChart.ChartAreas[0].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            LineChart.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            LineChart.ChartAreas[0].AxisX.MajorGrid.LineWidth = 1;
            LineChart.ChartAreas[0].AxisX.LabelStyle.Format = @"MM/dd HH:mm";

            //ChartSeriesのタイプを設定
            observedSeries.ChartType = SeriesChartType.Line;
            simulateSeries.ChartType = SeriesChartType.Line;

            //ChartSeriesの色を設定
            observedSeries.Color = System.Drawing.Color.Firebrick;
            simulateSeries.Color = System.Drawing.Color.DarkBlue;
            observedSeries.BorderWidth = 2;
            simulateSeries.BorderWidth = 2;

            //ChartにChartSeriesを追加
            LineChart.Series.Add(observedSeries);
            LineChart.Series.Add(simulateSeries);

            if (rainSeries != null)
            {
                LineChart.ChartAreas[0].AxisY2.MajorGrid.Enabled = false;
                LineChart.ChartAreas[0].AxisY2.Title = "Rainfall (mm/h)";
                LineChart.ChartAreas[0].AxisY2.IntervalAutoMode = IntervalAutoMode.VariableCount;
                LineChart.ChartAreas[0].AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
                LineChart.Series.Add(rainSeries);

                // Doubling the larger discharge peak puts it near mid-height; the rain axis is
                // doubled too, so the hanging columns reach about half way down and the two rarely
                // overlap. Peaks 6543 and 4000 give 13086, rounded down to 13000.
                double ysuggestMax = Math.Max(maxValue, maxValue2) * 2.0;
                double goodYMaxValue = getGoodMaxValue(ysuggestMax);
                LineChart.ChartAreas[0].AxisY.Maximum = goodYMaxValue;
                // These defaults are set only here, when rain is shown.
                DefaultAxisYMax = goodYMaxValue;
                DefaultAxisYMin = 0;

                // With no rain read, or rain always zero, the rain axis would get no span, so 10 is
                // used instead, giving a maximum of 20.
                if (maxValue3 <= 0)
                {
                    maxValue3 = 10;
                }
                // A rain peak of 15 gives a reversed axis from 0 to 30.
                LineChart.ChartAreas[0].AxisY2.Maximum = maxValue3 * 2;
                LineChart.ChartAreas[0].AxisY2.Minimum = 0;
            }

            //LineChartのプロパティを設定
            LineChart.Size = new System.Drawing.Size(550, 236);
            LineChart.Text = "chart1";
            ((System.ComponentModel.ISupportInitialize)(LineChart)).EndInit();
        }

        /// <summary>
        /// Rounds an axis maximum to a readable value. For example, 123456 has 4 as its exponent
        /// minus one, and becomes 12 × 10^4 = 120000. Values from 1 to below 10000 are only
        /// floored, e.g. 987.6 becomes 987; values below 1 are kept, so the axis does not end at 0.
        /// </summary>
        private double getGoodMaxValue(double v)
        {
            double result = v;
            //みやすい最大値に設定
            double subscriptLenght = Math.Floor(Math.Log10(result)) - 1;
            if (subscriptLenght > 2)
            {
                result = double.Parse(result.ToString().Substring(0, 2)) * Math.Pow(10, subscriptLenght);
            }
            else if (result >= 1)
            {
                result = Math.Floor(result);
            }

            return result;
        }

        /// <summary>
        /// Refills the simulated series from a file in the constructor's format, reading column
        /// readIndex + 1; axis limits are not recalculated. Nothing happens if no series carries
        /// the constructor's simulated name.
        /// </summary>
        public void SetSimulationDischargeXY(string file, int readIndex)
        {
            try
            {
                int simIndex = LineChart.Series.IndexOf("Simulated discharge (m3/s)");
                if (simIndex != -1)
                {
                    Series simulateSeries = LineChart.Series[simIndex];


                    // Cleared before reading, so a failure part way leaves only the points read so
                    // far, and the error is logged.
                    simulateSeries.Points.Clear();



                    //--------計算流量読み込み---------
                    using (StreamReader sr = new StreamReader(file, System.Text.Encoding.GetEncoding("Shift_JIS")))
                    {
                        string tempStr = string.Empty;
                        int m = -1;
                        while (sr.Peek() >= 0)
                        {
                            m++;
                            tempStr = sr.ReadLine();
                            if (m == 0)
                            {
                                //ファイルのタイトル部分なのでスルー
                                continue;
                            }
                            Regex regex = new Regex(@"\s+");
                            tempStr = regex.Replace(tempStr, @" ");


                            string[] splitStr = tempStr.Split(new char[] { ' ' });
                            DateTime dt = System.DateTime.ParseExact(splitStr[0],
                                                 "yyyyMMddHHmm",
                                                 null);
                            float discharge = float.Parse(splitStr[readIndex + 1]);
                            simulateSeries.Points.AddXY(dt, discharge);
                        }
                    }
                    // Redraws the chart with the new points.
                    LineChart.Refresh();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                logger.Fatal(ex, "計算流量読み込みエラー");
            }
        }
    }
}

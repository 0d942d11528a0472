/*
 * Lets the user narrow parameter ranges by looking at a set of model runs. The upper chart area
 * draws each run's discharge hydrograph next to the observed series. The lower area plots every
 * run's parameters on a 0.1 to 0.9 normalized scale, a box plot per parameter, and a draggable min
 * bar and max bar per parameter. Mouse down picks a bar, mouse move drags it, and mouse up or a
 * grid edit redraws the bar and calls Data_line_OnOff. That method hides runs with any parameter
 * outside its bars and writes the bars' real values into a table that can be saved as CSV.
 */
using IFASCalibrator.DataAnalysis;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IFASCalibrator.DataAnalysis
{
    public class GraphParamRefineForm : Form
    {
        /// <summary>
        /// Source of all series and counts: run hydrographs, observed hydrograph, dates, parameter
        /// names and per-run parameter values.
        /// </summary>
        private ResultHydroParamClass results;

        /// <summary>
        /// Bar geometry in normalized units: CBar[0] holds the single drag-handle point, and for
        /// parameter i (0-based) CBar[2i+1] is its min bar and CBar[2i+2] its max bar, each with
        /// two points sharing one Y.
        /// </summary>
        private List<BindingList<GraphXYData>> CBar = new List<BindingList<GraphXYData>>();

        /// <summary>
        /// Set to the hit point's index on MouseDown and back to -1 on MouseUp.
        /// </summary>
        private int draggedPointIndex = -1;

        /// <summary>
        /// True from a MouseDown on any data point until MouseUp; MouseMove moves the selected bar
        /// only while it is set.
        /// </summary>
        private bool isDraggingPoint = false;


        /// <summary>
        /// 0 selects the min bar and 1 the max bar; it indexes the {"min","max"} name arrays and is
        /// the offset in CBar index 2*(ONmouse_Index-1)+Min_or_MAX+1.
        /// </summary>
        int Min_or_MAX = 1;

        /// <summary>
        /// Per-parameter largest value across all runs, filled in customTableAndGraphInitialization
        /// and used for both normalization and back-conversion.
        /// </summary>
        List<double> Max_ort = new List<double>();

        /// <summary>
        /// Per-parameter smallest value across all runs, paired index for index with Max_ort.
        /// </summary>
        List<double> Min_ort = new List<double>();

        /// <summary>
        /// 1-based parameter number of the bar chosen on MouseDown, 0 when none; it is cleared only
        /// by the next MouseDown, so later grid edits still target the last chosen bar.
        /// </summary>
        private int ONmouse_Index;

        /// <summary>
        /// Run count; this and the next two defaults are replaced in initializeParameters before
        /// any use.
        /// </summary>
        private int Data_NUM = 5;

        private int Data_length = 5;

        private int Para_NUM = 40;

        /// <summary>
        /// Paras[run][parameter] holds normalized values, read by Data_line_OnOff to test each run
        /// against the bars.
        /// </summary>
        private List<List<double>> Paras = new List<List<double>>();

        /// <summary>
        /// Semicolon-separated names of the param_u series that feed the box plot.
        /// </summary>
        private string boxchart;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn N;
        private System.Windows.Forms.DataGridViewTextBoxColumn M;
        private System.Windows.Forms.DataGridViewTextBoxColumn X;
        private System.Windows.Forms.DataGridViewTextBoxColumn Y;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.SplitContainer verticalSplitContainer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonSaveCSV;
        private System.Windows.Forms.DataGridView dataGridViewParamMinMax;
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// Expects pramsList to hold at least hydroList.Count entries with paramNameList.Count
        /// parameters each, and each hydro series and hydro_obs[0] to have dateList.Count discharge
        /// values; they are indexed without checks.
        /// </summary>
        public GraphParamRefineForm(ResultHydroParamClass results)
        {
            this.results = results;

            // Must run first, because initializeParameters reads chart.ChartAreas[1].
            InitializeComponent();
            initializeParameters();
            // CBar must exist before the next call draws the bar series from it.
            initializeGraphDataBindingList();
            customTableAndGraphInitialization();
            // Must follow customTableAndGraphInitialization, which fills Max_ort and Min_ort;
            // called earlier, the table loop would index empty lists.
            createParameterMinMaxTable();
        }

        /// <summary>
        /// Replaces the default counts with the real ones and fixes the lower area's Y axis to 0–1,
        /// so the 0.1–0.9 points and the 0.05/0.95 starting bars fit.
        /// </summary>
        private void initializeParameters()
        {
            Data_NUM = results.hydroList.Count;
            Data_length = results.dateList.Count;
            Para_NUM = results.paramNameList.Count;

            ChartArea ca1 = this.chart.ChartAreas[1];
            ca1.AxisY.Maximum = 1.0;
            ca1.AxisY.Minimum = 0.0;

            for (int i = 1; i <= Para_NUM; i++)
            {
                string text = results.paramNameList[i - 1];
                // The label for parameter i spans i-0.5 to i+0.5 and is centred on x=i, where that
                // parameter's points sit; for i=1 that is 0.5 to 1.5.
                ca1.AxisX.CustomLabels.Add(0.5 + (i - 1), 1.5 + (i - 1), text);
            }
        }

        /// <summary>
        /// Each bar spans x from i+0.7 to i+1.3 around its parameter's column at x=i+1. For i=0,
        /// CBar[1] runs (0.7,0.05)–(1.3,0.05) and CBar[2] runs (0.7,0.95)–(1.3,0.95). Starting
        /// outside 0.1–0.9 lets every run pass the filter at first.
        /// </summary>
        private void initializeGraphDataBindingList()
        {
            this.CBar.Add(new BindingList<GraphXYData>());
            this.CBar[0].Add(new GraphXYData(0.0, 0.0));

            for (int i = 0; i < Para_NUM; i++)
            {
                string paramName = this.results.paramNameList[i];

                CBar.Add(new BindingList<GraphXYData>());
                this.CBar[2 * i + 1].Add(new GraphXYData(0.7 + i, 0.05, paramName, "min"));
                this.CBar[2 * i + 1].Add(new GraphXYData(1.3 + i, 0.05, paramName, "min"));

                CBar.Add(new BindingList<GraphXYData>());
                this.CBar[2 * i + 2].Add(new GraphXYData(0.7 + i, 0.95, paramName, "max"));
                this.CBar[2 * i + 2].Add(new GraphXYData(1.3 + i, 0.95, paramName, "max"));
            }
        }

        /// <summary>
        /// Rows are added in parameter order, so the row index equals the parameter index that
        /// updateParameterTableItem writes to.
        /// </summary>
        private void createParameterMinMaxTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Min");
            table.Columns.Add("Max");
            dataGridViewParamMinMax.DataSource = table;

            for (int i = 0; i < Para_NUM; i++)
            {
                string text = results.paramNameList[i];
                // The starting bars map slightly past the observed extremes: with min 2 and max
                // 10, 0.05 gives 1.5 and 0.95 gives 10.5.
                double min = nomaralizedValue2realValue(0.05, Max_ort[i], Min_ort[i]);
                double max = nomaralizedValue2realValue(0.95, Max_ort[i], Min_ort[i]);
                addParameterTableItem(text, min, max);
            }
        }

        private void addParameterTableItem(string name, double min, double max)
        {
            DataTable table = (DataTable)dataGridViewParamMinMax.DataSource;
            DataRow row = table.NewRow();
            row[0] = name;
            row[1] = min;
            row[2] = max;

            table.Rows.Add(row);
        }

        /// <summary>
        /// v is a bar's normalized Y. A null type changes nothing, "min" writes the Min column and
        /// any other text writes the Max column.
        /// </summary>
        private void updateParameterTableItem(int pramIndex, string type, double v)
        {
            if (type == null)
            {
                return;
            }

            double value = nomaralizedValue2realValue(v, Max_ort[pramIndex], Min_ort[pramIndex]);

            if (type.Equals("min"))
            {
                dataGridViewParamMinMax.Rows[pramIndex].Cells[1].Value = value;
            }
            else
            {
                dataGridViewParamMinMax.Rows[pramIndex].Cells[2].Value = value;
            }
        }

        /// <summary>
        /// Inverts the normalization v = 0.1 + 0.8*(p-min)/(max-min) used for plotting, so 0.1
        /// gives min and 0.9 gives max. With min 2 and max 10, v=0.5 gives 2+0.5*8=6. When every
        /// run shares one value, any v returns that value.
        /// </summary>
        private double nomaralizedValue2realValue(double v, double max, double min)
        {
            if (max - min == 0)
            {
                return min;
            }

            return ((v - 0.1) / 0.8) * (max - min) + min;
        }

        private void customTableAndGraphInitialization()
        {
            //Configure data table
            this.dataGridView.Columns[0].DataPropertyName = "N";
            // Binds the grid columns to the N, M, X and Y properties of the GraphXYData items in
            // CBar[0].
            this.dataGridView.Columns[1].DataPropertyName = "M";
            this.dataGridView.Columns[2].DataPropertyName = "X";
            this.dataGridView.Columns[3].DataPropertyName = "Y";

            int i = 1;

            //Add specific and not user editable series

            this.chart.Series[0].IsVisibleInLegend = false;
            // Series[0], the designer's "Series1", becomes the drag handle: it takes X and Y from
            // CBar[0] on DataBind and is moved to ChartArea2 further down.
            this.chart.Series[0].XValueMember = "X";
            this.chart.Series[0].YValueMembers = "Y";
            this.chart.Titles.Add("Hydro Graph");
            this.chart.ChartAreas[0].AxisX.Title = "Date and Time";
            this.chart.ChartAreas[0].AxisY.Title = "Discharge (m3/s)";
            this.chart.ChartAreas[1].AxisY.Title = "Normalized value";
            this.chart.ChartAreas[0].AxisX.LabelStyle.Format = "MM/dd HH:mm";

            // One line series per run, named data1..dataN, which Data_line_OnOff later finds by
            // name. Dates go in as OLE Automation values to match the DateTime X type.
            for (i = 1; i <= Data_NUM; i++)
            {
                string input1 = "data" + i.ToString();
                chart.Series.Add(input1);
                chart.Series[input1].ChartType = SeriesChartType.Line;
                chart.Series[input1].XValueType = ChartValueType.DateTime;
                chart.Series[input1].IsValueShownAsLabel = false;
                chart.Series[input1].BorderWidth = 2;
                chart.Series[input1].MarkerStyle = MarkerStyle.Circle;
                chart.Series[input1].Color = System.Drawing.Color.Blue;
                chart.Series[input1].MarkerImageTransparentColor = System.Drawing.Color.Blue;
                chart.Series[input1].MarkerSize = 0;
                chart.Series[input1].IsVisibleInLegend = false;
                chart.Series[input1].ChartArea = "ChartArea1";
                for (int j = 0; j < Data_length; j++)
                {
                    chart.Series[input1].Points.Add(new DataPoint(results.dateList[j].ToOADate(), results.hydroList[i - 1].Discharge[j]));
                }
            }



            // The observed line uses only hydro_obs[0].
            string input2 = "Observed discharge(m3/s)";
            chart.Series.Add(input2);
            chart.Series[input2].ChartType = SeriesChartType.Line;
            chart.Series[input2].XValueType = ChartValueType.DateTime;
            chart.Series[input2].IsValueShownAsLabel = false;
            chart.Series[input2].BorderWidth = 2;
            chart.Series[input2].MarkerStyle = MarkerStyle.Square;
            chart.Series[input2].Color = System.Drawing.Color.Red;
            chart.Series[input2].MarkerImageTransparentColor = System.Drawing.Color.Red;
            chart.Series[input2].MarkerSize = 0;
            chart.Series[input2].IsVisibleInLegend = true;
            chart.Series[input2].ChartArea = "ChartArea1";
            for (int j = 0; j < Data_length; j++)
            {
                chart.Series[input2].Points.Add(new DataPoint(results.dateList[j].ToOADate(), results.hydro_obs[0].Discharge[j]));
            }

            //Simulated time series data
            string input3 = "Simulated discharge(m3/s)";
            // The simulated series gets styling here but no points.
            chart.Series.Add(input3);
            chart.Series[input3].ChartType = SeriesChartType.Line;
            chart.Series[input3].XValueType = ChartValueType.DateTime;
            chart.Series[input3].IsValueShownAsLabel = false;
            chart.Series[input3].BorderWidth = 2;
            chart.Series[input3].MarkerStyle = MarkerStyle.Square;
            chart.Series[input3].Color = System.Drawing.Color.Blue;
            chart.Series[input3].MarkerImageTransparentColor = System.Drawing.Color.Blue;
            chart.Series[input3].MarkerSize = 0;
            chart.Series[input3].IsVisibleInLegend = true;
            chart.Series[input3].ChartArea = "ChartArea1";

            //loop to define parameteres points
            for (i = 1; i <= Para_NUM; i++)
            {
                string input = "param_u" + i.ToString();
                chart.Series.Add(input);
                chart.Series[input].ChartType = SeriesChartType.FastPoint;
                chart.Series[input].IsValueShownAsLabel = false;
                chart.Series[input].BorderWidth = 0;
                chart.Series[input].MarkerSize = 0;
                chart.Series[input].IsVisibleInLegend = false;
                chart.Series[input].ChartArea = "ChartArea2";
                boxchart += input; if (i < Para_NUM) { boxchart += ";"; }
            }
            //Normalized parameter group data
            for (i = 1; i <= Para_NUM; i++)
            {
                double maxValue = results.pramsList[0].Parameters[i - 1];
                double minValue = results.pramsList[0].Parameters[i - 1];
                for (int j = 2; j <= Data_NUM; j++)
                {
                    if (results.pramsList[j - 1].Parameters[i - 1] > maxValue) { maxValue = results.pramsList[j - 1].Parameters[i - 1]; }
                    if (results.pramsList[j - 1].Parameters[i - 1] < minValue) { minValue = results.pramsList[j - 1].Parameters[i - 1]; }
                }
                Max_ort.Add(maxValue);
                Min_ort.Add(minValue);
            }
            // For each run, a visible marker series param{i} gets one point per parameter at x=j.
            // The same value is appended to param_u{j}, so point n of param_u{j} belongs to run n.
            for (i = 1; i <= Data_NUM; i++)
            {
                string input = "param" + i.ToString();
                chart.Series.Add(input);
                chart.Series[input].ChartType = SeriesChartType.FastPoint;
                chart.Series[input].IsValueShownAsLabel = false;
                chart.Series[input].BorderWidth = 3;
                chart.Series[input].MarkerStyle = MarkerStyle.Circle;
                chart.Series[input].Color = System.Drawing.Color.Blue;
                chart.Series[input].MarkerImageTransparentColor = System.Drawing.Color.Blue;
                chart.Series[input].MarkerSize = 10;
                chart.Series[input].IsVisibleInLegend = false;
                chart.Series[input].ChartArea = "ChartArea2";
                double v; string input1;
                for (int j = 1; j <= Para_NUM; j++)
                {
                    // With min 2, max 10 and value 6, v = 0.1+0.8*4/8 = 0.5. When the extremes are
                    // equal, v is fixed at 0.5 so there is no division by zero.
                    if (Max_ort[j - 1] - Min_ort[j - 1] == 0) { v = 0.5; } else { v = 0.1 + 0.8 * (results.pramsList[i - 1].Parameters[j - 1] - Min_ort[j - 1]) / (Max_ort[j - 1] - Min_ort[j - 1]); }
                    input1 = "param_u" + j.ToString();
                    chart.Series[input].Points.Add(new DataPoint(j, v));
                    chart.Series[input1].Points.Add(new DataPoint(j, v));
                }
            }
            // Rebuilds Paras[run][param] from the param_u series, relying on runs having been
            // appended in order.
            for (int j = 0; j < Data_NUM; j++)
            {
                List<double> normalizedValues = new List<double>();
                for (i = 1; i <= Para_NUM; i++)
                {
                    double v;
                    string input = "param_u" + i.ToString();
                    v = chart.Series[input].Points[j].YValues[0];
                    normalizedValues.Add(v);
                }
                Paras.Add(normalizedValues);
            }


            chart.Series.Add("BoxPlotSeries");
            chart.Series["BoxPlotSeries"].IsVisibleInLegend = false;
            chart.Series["BoxPlotSeries"].ChartType = SeriesChartType.BoxPlot;
            // The BoxPlotSeries custom attribute names the source series; one box is drawn per
            // listed series.
            chart.Series["BoxPlotSeries"]["BoxPlotSeries"] = boxchart;
            chart.Series["BoxPlotSeries"].ChartArea = "ChartArea2";
            // Whiskers sit at the 15th and 85th percentiles of each parameter's run values.
            chart.Series["BoxPlotSeries"]["BoxPlotWhiskerPercentile"] = "15";
            chart.Series["BoxPlotSeries"].MarkerColor = System.Drawing.Color.Black;
            chart.Series["BoxPlotSeries"].BorderColor = System.Drawing.Color.Black;
            chart.Series["BoxPlotSeries"].BorderWidth = 3;
            // An alpha of 10 leaves the boxes almost clear, so the run markers under them stay
            // visible.
            chart.Series["BoxPlotSeries"].Color = System.Drawing.Color.FromArgb(10, System.Drawing.Color.White);
            chart.Series["BoxPlotSeries"]["BoxPlotShowAverage"] = "true";
            chart.Series["BoxPlotSeries"]["BoxPlotShowMedian"] = "true";
            chart.Series["BoxPlotSeries"]["BoxPlotShowUnusualValues"] = "true";



            // The handle stays invisible (marker size 0) until MouseDown enlarges it.
            chart.Series[0].Color = System.Drawing.Color.DarkBlue;
            chart.Series[0].ChartType = SeriesChartType.FastPoint;
            chart.Series[0].MarkerStyle = MarkerStyle.Cross;
            chart.Series[0].MarkerColor = System.Drawing.Color.Red;
            chart.Series[0].BorderWidth = 5;
            chart.Series[0].MarkerSize = 0;
            chart.Series[0].ChartArea = "ChartArea2";

            //Update x and y data table
            chart.DataSource = CBar[0];
            dataGridView.DataSource = CBar[0];
            chart.DataBind();

            //loop to draw parameter ranging lines
            string[] minMax = { "min", "max" };
            // k=0 draws min1..minP and k=1 draws max1..maxP, reading CBar[2*i1+k+1] to match the
            // layout.
            for (int k = 0; k < 2; k++)
            {
                for (int i1 = 0; i1 < Para_NUM; i1++)
                {
                    string seriesName;

                    seriesName = minMax[k] + (i1 + 1).ToString();
                    chart.Series.Add(seriesName);
                    chart.Series[seriesName].Color = System.Drawing.Color.DarkBlue;
                    chart.Series[seriesName].ChartType = SeriesChartType.Line;
                    chart.Series[seriesName].MarkerStyle = MarkerStyle.Triangle;
                    chart.Series[seriesName].BorderWidth = 3;
                    chart.Series[seriesName].MarkerColor = System.Drawing.Color.Blue;
                    chart.Series[seriesName].MarkerSize = 0;
                    chart.Series[seriesName].IsVisibleInLegend = false;
                    chart.Series[seriesName].ChartArea = "ChartArea2";
                    for (int k1 = 0; k1 < 2; k1++)
                    {
                        chart.Series[seriesName].Points.Add(new DataPoint(CBar[2 * i1 + k + 1][k1].X, CBar[2 * i1 + k + 1][k1].Y));
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the user edits the handle row. DataBind pushes the new Y into Series[0], and
        /// that Y is then copied into both points of the chosen bar. With ONmouse_Index 3 and
        /// Min_or_MAX 1, that is CBar[6], the third parameter's max bar. The bar's series is
        /// removed and re-added to redraw it before the runs are filtered again.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string[] name = { "min", "max" };

            chart.DataBind();

            if (ONmouse_Index > 0)
            {
                string input2;

                input2 = name[Min_or_MAX] + (ONmouse_Index).ToString();
                chart.Series.Remove(chart.Series[input2]);
                chart.Series.Add(input2);
                for (int k1 = 0; k1 < 2; k1++)
                {
                    CBar[2 * (ONmouse_Index - 1) + Min_or_MAX + 1][k1].Y = chart.Series[0].Points[0].YValues[0];
                    chart.Series[input2].Points.Add(new DataPoint(CBar[2 * (ONmouse_Index - 1) + Min_or_MAX + 1][k1].X, CBar[2 * (ONmouse_Index - 1) + Min_or_MAX + 1][k1].Y));
                }
                chart.Series[input2].ChartType = SeriesChartType.Line;
                chart.Series[input2].Color = System.Drawing.Color.DarkBlue;
                chart.Series[input2].BorderWidth = 3;
                chart.Series[input2].IsVisibleInLegend = false;
                chart.Series[input2].ChartArea = "ChartArea2";
                Data_line_OnOff();
            }
        }

        /// <summary>
        /// Acts only while a bar is chosen. PixelPositionToValue turns the pointer row into
        /// ChartArea2's normalized Y, which is written to the handle point, to CBar[0] and to both
        /// ends of the chosen bar. The bar line itself is redrawn on MouseUp.
        /// </summary>
        private void chart_MouseMove(object sender, MouseEventArgs e)
        {
            if (ONmouse_Index > 0)
            {
                // Setting each point's marker size to 0 hides the size-20 marker from MouseDown at
                // the first move.
                foreach (DataPoint point in chart.Series[0].Points)
                {
                    dataPointResetAppearance(point);
                }
                if (isDraggingPoint)
                {
                    chart.Series[0].Color = System.Drawing.Color.Red;
                    for (int i = 0; i < 1; i++)
                    {
                        chart.Series[0].Points[i].YValues[0] = chart.ChartAreas[1].AxisY.PixelPositionToValue(e.Y);
                    }
                    CBar[0][0].Y = chart.ChartAreas[1].AxisY.PixelPositionToValue(e.Y);
                    for (int i = 0; i < 2; i++)
                    {
                        CBar[2 * (ONmouse_Index - 1) + (Min_or_MAX) + 1][i].Y = chart.ChartAreas[1].AxisY.PixelPositionToValue(e.Y);
                    }

                }

            }
        }

        /// <summary>
        /// Proceeds only when the click hits some data point. For each parameter, the min bar wins
        /// if the pointer is nearer it than the max bar, within 0.5 and inside the bar's x span.
        /// Otherwise the max bar wins on a tie or when nearer. With bars at 0.05 and 0.95, a click
        /// at (1.1, 0.3) picks parameter 1's min bar (0.25 against 0.65). The first matching
        /// parameter wins.
        /// </summary>
        private void chart_MouseDown(object sender, MouseEventArgs e)
        {
            ONmouse_Index = 0;
            var result = chart.HitTest(e.X, e.Y);
            double x = chart.ChartAreas[1].AxisX.PixelPositionToValue(e.X);
            double y = chart.ChartAreas[1].AxisY.PixelPositionToValue(e.Y);
            if (result.ChartElementType == ChartElementType.DataPoint)
            {
                draggedPointIndex = result.PointIndex;
                isDraggingPoint = true;
                for (int i = 0; i < Para_NUM; i++)
                {
                    if (Math.Abs(y - CBar[2 * i + 2][0].Y) > (Math.Abs(y - CBar[2 * i + 1][0].Y)) && (Math.Abs(y - CBar[2 * i + 1][0].Y) <= 0.5))
                    {
                        if (x >= CBar[2 * i + 1][0].X && x <= CBar[2 * i + 1][1].X)
                        {
                            // Adding 0.3 moves the handle from the bar's left end to its centre,
                            // e.g. 0.7 to 1.0.
                            CBar[0][0].X = CBar[2 * i + 1][0].X + 0.3;
                            CBar[0][0].Y = CBar[2 * i + 1][0].Y;
                            CBar[0][0].N = CBar[2 * i + 1][0].N; CBar[0][0].M = CBar[2 * i + 1][0].M;
                            chart.DataSource = CBar[0];
                            dataGridView.DataSource = CBar[0];
                            chart.DataBind();
                            // The highlight lasts until MouseUp re-creates the series in DarkBlue.
                            chart.Series["min" + (i + 1).ToString()].Color = Color.YellowGreen;
                            Min_or_MAX = 0; ONmouse_Index = i + 1;
                            break;
                        }
                    }
                    if ((Math.Abs(y - CBar[2 * i + 2][0].Y) <= (Math.Abs(y - CBar[2 * i + 1][0].Y)) && (Math.Abs(y - CBar[2 * i + 2][0].Y) <= 0.5)) && (x >= CBar[2 * i + 2][0].X && x <= CBar[2 * i + 2][1].X))
                    {

                        CBar[0][0].X = CBar[2 * i + 2][0].X + 0.3;
                        CBar[0][0].Y = CBar[2 * i + 2][0].Y;
                        CBar[0][0].N = CBar[2 * i + 2][0].N; CBar[0][0].M = CBar[2 * i + 2][0].M;
                        chart.DataSource = CBar[0];
                        dataGridView.DataSource = CBar[0];
                        chart.DataBind();
                        chart.Series["max" + (i + 1).ToString()].Color = Color.YellowGreen;
                        Min_or_MAX = 1; ONmouse_Index = i + 1;
                        break;
                    }
                }
                chart.Series[0].MarkerSize = 20;

            }
        }

        /// <summary>
        /// Ends the drag and rebuilds the chosen bar's series from CBar, picking up the dragged Y
        /// and the DarkBlue colour, then filters the runs again.
        /// </summary>
        private void chart_MouseUp(object sender, MouseEventArgs e)
        {
            draggedPointIndex = -1;
            isDraggingPoint = false;
            string[] name = { "min", "max" };
            if (ONmouse_Index > 0)
            {
                string input2;
                input2 = name[Min_or_MAX] + (ONmouse_Index).ToString();
                chart.Series.Remove(chart.Series[input2]);
                chart.Series.Add(input2);
                for (int k1 = 0; k1 < 2; k1++)
                {
                    chart.Series[input2].Points.Add(new DataPoint((CBar[2 * (ONmouse_Index - 1) + (Min_or_MAX) + 1][k1].X), CBar[2 * (ONmouse_Index - 1) + (Min_or_MAX) + 1][k1].Y));
                }
                chart.Series[input2].ChartType = SeriesChartType.Line;
                chart.Series[input2].Color = System.Drawing.Color.DarkBlue;
                chart.Series[input2].BorderWidth = 3;
                chart.Series[input2].IsVisibleInLegend = false;
                chart.Series[input2].ChartArea = "ChartArea2";
                Data_line_OnOff();
            }
        }

        /// <summary>
        /// A run stays shown only if every parameter lies within its min and max bars, bounds
        /// included. Once happy is false it stays false, so with bars at 0.2 and 0.8 a run at 0.1
        /// in any parameter is hidden. Hidden runs get a fully transparent line and size-0 markers.
        /// A min bar dragged above its max bar hides all runs.
        /// </summary>
        private void Data_line_OnOff()
        {
            for (int i = 1; i <= Data_NUM; i++)
            {
                string data = "data" + i.ToString();
                bool happy = true;
                for (int j = 0; j < Para_NUM; j++)
                {
                    if (((Paras[i - 1][j] >= CBar[2 * j + 1][0].Y) & (Paras[i - 1][j] <= CBar[2 * j + 2][0].Y)) & happy==true) { happy = true; } else { happy = false; };
                    // Inside the run loop, so the same real values are written once per run.
                    updateParameterTableItem(j, "min", CBar[2 * j + 1][0].Y);
                    updateParameterTableItem(j, "max", CBar[2 * j + 2][0].Y);
                }
                if (happy == true)
                {
                    chart.Series[data].Color = System.Drawing.Color.Blue;
                    chart.Series[data].MarkerImageTransparentColor = System.Drawing.Color.Blue;
                    chart.Series[data].MarkerSize = 0;
                    chart.Series["param" + (i).ToString()].MarkerSize = 10;
                }
                else
                {
                    chart.Series[data].Color = System.Drawing.Color.FromArgb(0, System.Drawing.Color.White);
                    chart.Series[data].MarkerImageTransparentColor = System.Drawing.Color.WhiteSmoke;
                    chart.Series[data].MarkerSize = 0;
                    chart.Series["param" + (i).ToString()].MarkerSize = 0;
                }
            }

            // Hides the handle marker again after the bar is released.
            chart.Series[0].MarkerSize = 0;

        }
        /// <summary>
        /// MouseMove calls this on each handle point.
        /// </summary>
        private void dataPointResetAppearance(DataPoint point)
        {
            point.MarkerColor = System.Drawing.Color.Brown;
            point.MarkerSize = 0;
        }

        private void dataPointSetMouseOverAppearance(DataPoint point)
        {
            point.MarkerColor = System.Drawing.Color.Red;
            point.MarkerSize = 0;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes one "name,min,max" line per table row in display order, with no header line,
        /// using each cell's ToString. Nothing is written unless the dialog returns OK.
        /// </summary>
        private void buttonSaveCSV_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileSaveDialog = new SaveFileDialog();
            fileSaveDialog.FileName = "parameter.csv";
            fileSaveDialog.Filter = "CSV File(*.csv)|*.csv|All Files(*.*)|*.*";

            if (fileSaveDialog.ShowDialog() == DialogResult.OK)
            {
                var csv = new System.Text.StringBuilder();
                foreach (DataGridViewRow dr in dataGridViewParamMinMax.Rows)
                {
                    string[] row = new string[] { dr.Cells[0].Value.ToString(), dr.Cells[1].Value.ToString(), dr.Cells[2].Value.ToString() };
                    csv.AppendLine(string.Join(",", row));
                }
                System.IO.File.WriteAllText(fileSaveDialog.FileName, csv.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ChartArea1 is added first (index 0, hydrographs) and ChartArea2 second (index 1,
        /// parameters); the ChartAreas[1] lookups elsewhere depend on this order. The designer's
        /// "Series1" becomes the drag handle, and the three mouse handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.N = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.M = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.X = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Y = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.closeButton = new System.Windows.Forms.Button();
            this.verticalSplitContainer = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonSaveCSV = new System.Windows.Forms.Button();
            this.dataGridViewParamMinMax = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalSplitContainer)).BeginInit();
            this.verticalSplitContainer.Panel1.SuspendLayout();
            this.verticalSplitContainer.Panel2.SuspendLayout();
            this.verticalSplitContainer.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParamMinMax)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart
            // 
            chartArea1.AxisX.Title = "Time";
            chartArea1.Name = "ChartArea1";
            chartArea2.AxisX.MajorGrid.Enabled = false;
            chartArea2.AxisX.Title = "Parameter";
            chartArea2.Name = "ChartArea2";
            this.chart.ChartAreas.Add(chartArea1);
            this.chart.ChartAreas.Add(chartArea2);
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Alignment = System.Drawing.StringAlignment.Far;
            legend1.BackColor = System.Drawing.Color.White;
            legend1.BorderColor = System.Drawing.Color.Black;
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend1.Name = "Legend1";
            this.chart.Legends.Add(legend1);
            this.chart.Location = new System.Drawing.Point(3, 3);
            this.chart.Name = "chart";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart.Series.Add(series1);
            this.chart.Size = new System.Drawing.Size(743, 506);
            this.chart.TabIndex = 0;
            this.chart.Text = "chart1";
            this.chart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chart_MouseDown);
            this.chart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart_MouseMove);
            this.chart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chart_MouseUp);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.N,
            this.M,
            this.X,
            this.Y});
            this.dataGridView.Location = new System.Drawing.Point(6, 18);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new System.Drawing.Size(622, 41);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            // 
            // N
            // 
            this.N.DataPropertyName = "N";
            this.N.HeaderText = "Name";
            this.N.Name = "N";
            this.N.Width = 59;
            // 
            // M
            // 
            this.M.DataPropertyName = "M";
            this.M.HeaderText = "MinMax";
            this.M.Name = "M";
            this.M.Width = 69;
            // 
            // X
            // 
            this.X.DataPropertyName = "X";
            this.X.HeaderText = "Index";
            this.X.Name = "X";
            this.X.Width = 57;
            // 
            // Y
            // 
            this.Y.DataPropertyName = "Y";
            this.Y.HeaderText = "Value";
            this.Y.Name = "Y";
            this.Y.Width = 59;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(658, 46);
            this.closeButton.MaximumSize = new System.Drawing.Size(75, 21);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 21);
            this.closeButton.TabIndex = 0;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // verticalSplitContainer
            // 
            this.verticalSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.verticalSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.verticalSplitContainer.Name = "verticalSplitContainer";
            this.verticalSplitContainer.Panel1.Controls.Add(this.groupBox2);
            this.verticalSplitContainer.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.verticalSplitContainer.Size = new System.Drawing.Size(1023, 589);
            this.verticalSplitContainer.SplitterDistance = 270;
            this.verticalSplitContainer.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonSaveCSV);
            this.groupBox2.Controls.Add(this.dataGridViewParamMinMax);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(270, 589);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Parameters";
            // 
            // buttonSaveCSV
            // 
            this.buttonSaveCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveCSV.Location = new System.Drawing.Point(167, 561);
            this.buttonSaveCSV.Name = "buttonSaveCSV";
            this.buttonSaveCSV.Size = new System.Drawing.Size(97, 23);
            this.buttonSaveCSV.TabIndex = 2;
            this.buttonSaveCSV.Text = "Save as CSV";
            this.buttonSaveCSV.UseVisualStyleBackColor = true;
            this.buttonSaveCSV.Click += new System.EventHandler(this.buttonSaveCSV_Click);
            // 
            // dataGridViewParamMinMax
            // 
            this.dataGridViewParamMinMax.AllowUserToAddRows = false;
            this.dataGridViewParamMinMax.AllowUserToDeleteRows = false;
            this.dataGridViewParamMinMax.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewParamMinMax.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewParamMinMax.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewParamMinMax.Location = new System.Drawing.Point(9, 18);
            this.dataGridViewParamMinMax.Name = "dataGridViewParamMinMax";
            this.dataGridViewParamMinMax.ReadOnly = true;
            this.dataGridViewParamMinMax.RowHeadersVisible = false;
            this.dataGridViewParamMinMax.RowTemplate.Height = 21;
            this.dataGridViewParamMinMax.Size = new System.Drawing.Size(255, 537);
            this.dataGridViewParamMinMax.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.chart, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(749, 589);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.closeButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 515);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(743, 71);
            this.panel2.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.dataGridView);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(638, 65);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Selected Parameter";
            // 
            // GraphParamRefineForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1023, 589);
            this.Controls.Add(this.verticalSplitContainer);
            this.Name = "GraphParamRefineForm";
            this.Text = "Data Analysis Graph";
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.verticalSplitContainer.Panel1.ResumeLayout(false);
            this.verticalSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.verticalSplitContainer)).EndInit();
            this.verticalSplitContainer.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParamMinMax)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

/*
 * Builds a small result folder by hand and opens it through the main window's result view and data
 * analysis buttons. It checks the trial list, the error and hydrograph charts, and a dragged range
 * bar hiding trials, and it also reads the results without any form. The folder holds saved
 * settings, a var file for SKF_1 and SNF_1, three trials in the data file and one simulated
 * discharge file per trial. Each simulated file scales the observed series, so every expected
 * number can be traced back to the data written here.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IFASCalibrator.DataAnalysis;
using Xunit;

namespace IFASCalibrator.Tests
{
    public class ResultTests
    {
        /// <summary>
        /// One rain value per observed hourly step, 24 in all.
        /// </summary>
        private static readonly double[] Rain = { 0, 0, 0, 1, 3, 6, 10, 8, 5, 3, 2, 1, 0.5, 0, 0, 0, 0.5, 1, 0.5, 0, 0, 0, 0, 0 };

        /// <summary>
        /// A result folder of three trials of two parameters on the sample project's two targets:
        /// errors of the first target 3.7, 0.5, 1.2; trial t simulates the observed discharge times
        /// 0.5 + t / 4.
        /// </summary>
        private static ColleoParamClass MakeResultFolder()
        {
            string project = Ui.CopySampleProject();
            string result = Path.Combine(Path.GetDirectoryName(project), "result");
            ColleoParamClass cpc = new ColleoParamClass();
            cpc.ResultFolderPath = result;
            cpc.DataFilePath = Path.Combine(result, Constants.DataFileName);
            cpc.VarFilePath = Path.Combine(result, Constants.VarFileName);
            cpc.RVKFolder = Path.Combine(result, Constants.RvkOutFolderName);
            cpc.EvaluationFunction = Constants.ErrorTypeMeanSquareError;
            // Each data line holds these two parameter values followed by one error per target.
            cpc.inputParamsNumber = 2;
            cpc.enableTagets = 2;
            foreach (int row in new[] { 3, 1 })
            {
                cpc.TargetPointList.Add(new ColleoParamClass.TargetPointClass { Col = 3, Row = row, enable = true, ErrorWeight = 1,
                    DischargeFile = Path.Combine(project, "OBS", "Q_3_" + row + ".txt") });
            }
            Directory.CreateDirectory(cpc.RVKFolder);
            Directory.CreateDirectory(Path.Combine(result, Constants.RainSeriesFolder));
            Assert.True(ColleoParamClass.SaveColleoParam(Path.Combine(result, Constants.ColleoParamFileName), cpc));

            File.WriteAllLines(cpc.VarFilePath, new[] { "SKF_1   0.001 0.1 0.01", "SNF_1   0.3 1.5 0.7" });
            // Each data line holds SKF_1, SNF_1, the first target's error and the second's.
            File.WriteAllLines(cpc.DataFilePath, new[] { "0.01 0.7 3.7 0.1", "0.05 1.1 0.5 0.9", "0.09 0.4 1.2 0.2" });
            string[][] observed = cpc.TargetPointList.Select(t => File.ReadAllLines(t.DischargeFile)).ToArray();
            for (int trial = 1; trial <= 3; trial++)
            {
                // Every line keeps the observed time stamp and writes one scaled value per target,
                // in target order, under the Q1 Q2 header.
                File.WriteAllLines(Path.Combine(cpc.RVKFolder, trial + ".dat"), new[] { "DATE Q1 Q2" }.Concat(observed[0].Select((line, i) =>
                    line.Split(' ')[0] + " " + string.Join(" ", observed.Select(o => double.Parse(o[i].Split(' ')[1]) * (0.5 + trial / 4.0))))));
            }
            File.WriteAllLines(Path.Combine(result, Constants.ObservedDischargeFileName), observed[0]);
            // Rain is written for the first target only, as time,value per line.
            File.WriteAllLines(Path.Combine(result, Constants.RainSeriesFolder, "3_3.csv"), observed[0].Select((line, i) => line.Split(' ')[0] + "," + Rain[i]));
            return cpc;
        }

        private static TForm OpenFromMainForm<TForm>(string resultFolder, string button) where TForm : Form
        {
            // Deleting the settings file keeps earlier saved choices out of the new main window.
            File.Delete(Constants.UserSettingFileName);
            return Ui.Do(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                Ui.Find<TextBox>(form, "textBoxResultFolder").Text = resultFolder;
                Ui.Find<Button>(form, button).PerformClick();
                return Ui.OpenForm<TForm>();
            });
        }

        [Fact]
        public void ResultViewListsTrialsByErrorAndDrawsErrorAndHydrograph()
        {
            Ui.Messages.Clear();
            ColleoParamClass cpc = MakeResultFolder();
            ResultViewForm rvf = OpenFromMainForm<ResultViewForm>(cpc.ResultFolderPath, "buttonResultView");

            ComboBox trials = Ui.Find<ComboBox>(rvf, "comboCalcNum");
            // Trials are listed by ascending first-target error: 0.5, 1.2, 3.7 gives 2, 3, 1.
            Assert.Equal(new object[] { 2, 3, 1 }, trials.Items.Cast<object>());
            DataGridView grid = Ui.Find<DataGridView>(rvf, "gridParam");
            Assert.Equal(new object[] { "SKF_1", "SNF_1" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            // The grid starts on the best trial, 2: SKF_1 0.05 and SNF_1 1.1.
            Assert.Equal(new[] { 0.05, 1.1 }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToDouble(r.Cells[1].Value)));

            // The error chart: the smallest error at trial 2, the axis up to 4 (from 3.7), trial 2 marked.
            LinechartErrorClass error = Ui.Field<LinechartErrorClass>(rvf, "lineChartError");
            Assert.Equal(2, error.min_index);
            // The largest error, 3.7, gives an axis top of 4.
            Assert.Equal(4, error.GetAxisYMaximum());
            Assert.Equal(new[] { 2.0, 0.5 }, new[] { error.LineChart.Series["Selected Trial"].Points[0].XValue, error.LineChart.Series["Selected Trial"].Points[0].YValues[0] });
            Assert.Same(error.LineChart, Ui.Find<Panel>(rvf, "panel1").Controls[0]);

            // Picking trial 3 refills the grid with its values and moves the marker to x = 3.
            Ui.Do(() => trials.SelectedItem = 3);
            Assert.Equal(new[] { 0.09, 0.4 }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToDouble(r.Cells[1].Value)));
            Assert.Equal(3, error.LineChart.Series["Selected Trial"].Points[0].XValue);

            Ui.Do(() => Ui.Find<RadioButton>(rvf, "chkDischarge").Checked = true);
            LinechartDischargeClass hydrograph = Ui.Field<LinechartDischargeClass>(rvf, "lineChartDischarge");
            Assert.Same(hydrograph.LineChart, Ui.Find<Panel>(rvf, "panel1").Controls[0]);
            Series observed = hydrograph.LineChart.Series["Observed discharge (m3/s)"];
            Series simulated = hydrograph.LineChart.Series["Simulated discharge (m3/s)"];
            Series rain = hydrograph.LineChart.Series["Rainfall (mm/h)"];
            Assert.Equal(24, observed.Points.Count);
            // Trial 3 is still selected, so simulated equals observed times 0.5 + 3/4 = 1.25.
            Assert.Equal(observed.Points[7].YValues[0] * 1.25, simulated.Points[7].YValues[0], 2);
            Assert.Equal(AxisType.Secondary, rain.YAxisType);
            // Rain hangs from the top on a reversed secondary axis; a peak of 10 still gives a
            // maximum of 20.
            Assert.True(hydrograph.LineChart.ChartAreas[0].AxisY2.IsReversed);
            Assert.Equal(20, hydrograph.LineChart.ChartAreas[0].AxisY2.Maximum);
            // An empty rain file gives the same rain axis as rain that is always zero.
            string observedFile = Path.Combine(cpc.ResultFolderPath, Constants.ObservedDischargeFileName), emptyRain = Path.GetTempFileName();
            // A rain file with no lines is read from a fresh temporary file.
            Assert.Equal(20, new LinechartDischargeClass(observedFile, Path.Combine(cpc.RVKFolder, "1.dat"), 0, emptyRain).LineChart.ChartAreas[0].AxisY2.Maximum);
            // A data file that cannot be read is reported as such, not as a missing trial.
            Assert.Throws<FileNotFoundException>(() => new LinechartErrorClass(cpc.DataFilePath + ".missing", 2, cpc.EvaluationFunction, 2));

            // The option dialog sets the hydrograph's vertical maximum to 50.
            Ui.Do(() => Ui.Field<ToolStripMenuItem>(rvf, "optionToolStripMenuItem").PerformClick(), dialog =>
            {
                Ui.Find<TextBox>(dialog, "textBoxMax").Text = "50";
                Ui.Find<Button>(dialog, "buttonOK").PerformClick();
            });
            Assert.Equal(50, hydrograph.GetAxisYMaximum());
            Assert.Empty(Ui.Messages);
            Ui.Do(() => rvf.Close());
        }

        [Fact]
        public void DataAnalysisDrawsTrialsAndHidesThoseOutsideADraggedRange()
        {
            Ui.Messages.Clear();
            ColleoParamClass cpc = MakeResultFolder();
            GraphParamRefineForm gprf = OpenFromMainForm<GraphParamRefineForm>(cpc.ResultFolderPath, "buttonDataAnalysis");
            Chart chart = Ui.Find<Chart>(gprf, "chart");
            DataGridView table = Ui.Find<DataGridView>(gprf, "dataGridViewParamMinMax");

            // One point per time step: 24.
            Assert.Equal(24, chart.Series["data3"].Points.Count);
            // SKF_1 runs 0.01 to 0.09, drawn 0.1 to 0.9; the bars at 0.05 and 0.95 lie beyond.
            Assert.Equal(new[] { 0.1, 0.5, 0.9 }, new[] { 1, 2, 3 }.Select(t => Math.Round(chart.Series["param" + t].Points[0].YValues[0], 6)));
            Assert.Equal(0.005, Convert.ToDouble(table.Rows[0].Cells[1].Value), 6);
            // The bars map back the same way: (0.05 - 0.1) / 0.8 * 0.08 + 0.01 = 0.005 and (0.95 -
            // 0.1) / 0.8 * 0.08 + 0.01 = 0.095.
            Assert.Equal(0.095, Convert.ToDouble(table.Rows[0].Cells[2].Value), 6);

            // Drag SKF_1's max bar from 0.95 down to 0.4: trials 2 and 3 fall outside.
            Axis x = chart.ChartAreas[1].AxisX, y = chart.ChartAreas[1].AxisY;
            // Positions are taken on the second chart area, where x = 1.0 is SKF_1's axis.
            int px = (int)x.ValueToPixelPosition(1.0), from = (int)y.ValueToPixelPosition(0.95), to = (int)y.ValueToPixelPosition(0.4);
            Ui.Do(() =>
            {
                // The drag is driven by calling the chart's protected mouse handlers directly with
                // left-button events at these pixels.
                Mouse(chart, "OnMouseDown", px, from);
                Mouse(chart, "OnMouseMove", px, to);
                Mouse(chart, "OnMouseUp", px, to);
            });
            double max = Convert.ToDouble(table.Rows[0].Cells[2].Value);
            // 0.4 maps back to (0.4 - 0.1) / 0.8 * 0.08 + 0.01 = 0.04; pixel rounding shifts it a
            // little, hence the range check.
            Assert.Equal((y.PixelPositionToValue(to) - 0.1) / 0.8 * 0.08 + 0.01, max, 6);
            Assert.InRange(max, 0.035, 0.045);
            // Trial 1 (0.01) stays opaque, while trials 2 (0.05) and 3 (0.09) lie above the new
            // max, turn fully transparent and lose their markers.
            Assert.Equal(new[] { 255, 0, 0 }, new[] { 1, 2, 3 }.Select(t => (int)chart.Series["data" + t].Color.A));
            Assert.Equal(new[] { 10, 0, 0 }, new[] { 1, 2, 3 }.Select(t => chart.Series["param" + t].MarkerSize));
            Assert.Empty(Ui.Messages);
            Ui.Do(() => gprf.Close());
        }

        /// <summary>
        /// Calls Control's non-public handler named by handler, passing a single left-button event
        /// at (x, y).
        /// </summary>
        private static void Mouse(Control control, string handler, int x, int y)
        {
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void DataAnalysisWithoutASettingsFileSaysSoAndOpensNothing()
        {
            Ui.Messages.Clear();
            string folder = Path.GetDirectoryName(Ui.CopySampleProject());
            // Counts the open analysis forms before the click so the check below is unaffected by
            // forms from other tests.
            int before = Ui.Do(() => Application.OpenForms.OfType<GraphParamRefineForm>().Count());
            // The folder has no settings file; MainForm is the type looked up because no analysis
            // form should appear.
            OpenFromMainForm<MainForm>(folder, "buttonDataAnalysis");
            Assert.Single(Ui.Messages, m => m.StartsWith("Cannot read"));
            Assert.Equal(before, Ui.Do(() => Application.OpenForms.OfType<GraphParamRefineForm>().Count()));
        }

        [Fact]
        public void ResultHydroParamReadsTrialsSimulationsAndObservationOfAPoint()
        {
            ColleoParamClass cpc = MakeResultFolder();
            // Point index 1 selects the second target's column in each trial file.
            ResultHydroParamClass results = new ResultHydroParamClass(new[] { cpc }, 1);

            Assert.Equal(new[] { "SKF_1", "SNF_1" }, results.paramNameList);
            Assert.Equal(24, results.dateList.Count);
            // 24 hourly steps ending at 23:00.
            Assert.Equal(new DateTime(2026, 7, 1, 23, 0, 0), results.dateList.Last());
            Assert.Equal(new[] { 1, 2, 3 }, results.pramsList.Select(p => p.Index));
            Assert.Equal(new[] { 0.05, 1.1 }, results.pramsList[1].Parameters);
            Assert.Equal(new[] { 1, 2, 3 }, results.hydroList.Select(h => h.Index));
            // The second point's column, trial 1: observed times 0.75.
            double[] observed = File.ReadAllLines(cpc.TargetPointList[1].DischargeFile).Select(l => double.Parse(l.Split(' ')[1])).ToArray();
            Assert.Equal(observed[7] * 0.75, results.hydroList[0].Discharge[7], 3);
            // The observation carries ResultIndex -1 and Index 4, one past the three trials.
            Assert.Equal(-1, results.hydro_obs.Single().ResultIndex);
            Assert.Equal(4, results.hydro_obs.Single().Index);
            Assert.Equal(observed, results.hydro_obs.Single().Discharge);
        }
    }
}

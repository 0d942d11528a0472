/*
 * Shows calibration results from one result folder: a chart of either the per-trial values or
 * simulated against observed discharge, beside a grid of one trial's parameters. The constructor
 * only stores the folder and target index. The Load handler builds the paths, loads
 * ColleoParamClass, and reads the parameter labels and the data file, which fills the trial combo
 * box. Choosing a trial updates the existing chart. Switching the radio option rebuilds the chart
 * through drawGraph. Both refresh the grid. The context menu changes the Y-axis range or saves the
 * current chart as a PNG.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using NLog;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
namespace IFASCalibrator
{
    public partial class ResultViewForm : Form
    {
        public static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// These paths are set in the Load handler from resultFolder; rvkFolder holds one
        /// simulation file per trial, named "&lt;trial number&gt;.dat".
        /// </summary>
        string resultFolder;
        int targetIndex;
        string rvkFolder;
        string msRvkFilePath;
        string dataFilePath;
        string colleoParamFilePath;

        int rvkFileNumber;

        /// <summary>
        /// labels holds one name per line of the var file; values has one row per data-file line
        /// (trial number minus one) and one column per label.
        /// </summary>
        List<string> labels;
        double[,] values;


        LinechartDischargeClass lineChartDischarge;
        LinechartErrorClass lineChartError;
        ColleoParamClass colleoParam;

        /// <summary>
        /// 結果を表示するフォーム
        /// </summary>
        /// <param name="resultFolder">結果出力フォルダ</param>
        /// <param name="targetIndex">フィッティング対象時刻リストの選択インデックス</param>
        public ResultViewForm(string resultFolder,int targetIndex)
        {
            InitializeComponent();

            this.resultFolder = resultFolder;
            this.targetIndex = targetIndex;
        }

        //フォームのロードイベント
        private void ResultViewForm_Load(object sender, EventArgs e)
        {
            try
            {
                dataFilePath = Path.Combine(resultFolder, Constants.DataFileName);
                rvkFolder = Path.Combine(resultFolder, Constants.RvkOutFolderName);
                msRvkFilePath = Path.Combine(resultFolder, Constants.MsRvkOutFile);
                colleoParamFilePath = Path.Combine(resultFolder, Constants.ColleoParamFileName);

                colleoParam = ColleoParamClass.LoadColleoParam(colleoParamFilePath);

                // Data is read and the controls enabled only when the rvk output folder has files;
                // otherwise no chart is drawn. A missing folder makes Directory.GetFiles throw,
                // which ends in the catch below.
                if (Directory.GetFiles(rvkFolder).Length != 0)
                {
                    rvkFileNumber = File.ReadAllLines(colleoParam.DataFilePath).Length;

                    chkError.Enabled = true;
                    chkDischarge.Enabled = true;
                    comboCalcNum.Enabled = true;
                    labelCombo.Enabled = true;

                    // readVarFile must run first, because readDataFile sizes the values array from
                    // labels.Count.
                    readVarFile(colleoParam.VarFilePath);
                    readDataFile(dataFilePath);

                    //問題なければ表示
                    comboCalcNum.SelectedIndex = 0;

                    // Setting SelectedIndex has already fired the index handler, but that only
                    // updates an existing chart and none exists yet, so the chart is built here.
                    ChartSelect_CheckedChanged(null, null);
                }
                else
                {
                    chkError.Enabled = false;
                    chkDischarge.Enabled = false;
                    comboCalcNum.Enabled = false;
                    labelCombo.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Any load failure is shown and logged, and the form stays open with whatever
                // state was reached.
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "ResultViewForm_Load error");
            }
        }

        /// <summary>
        /// Setting SelectedItem fires the index handler. Checking Hydro Graph unchecks Error, which
        /// fires ChartSelect_CheckedChanged and rebuilds the discharge chart. If Hydro Graph was
        /// already checked, only the index handler's series swap runs.
        /// </summary>
        public void LoadFromParetoChart(int trialNum)
        {
            comboCalcNum.SelectedItem = trialNum;
            chkDischarge.Checked = true;
            this.Activate();
        }

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        //誤差をグラフに表示
        private void LinecharError(string dataFilePath, int trial=0)
        {
            // The previous chart is disposed and removed first so that only one chart fills the panel.
            foreach (Control c in panel1.Controls.Cast<Control>().ToArray()) c.Dispose();
            // Clearing happens before the existence check, so a missing data file leaves the panel
            // empty.
            panel1.Controls.Clear();

            if (File.Exists(dataFilePath))
            {
                // The column is the input parameter count plus the enabled targets before
                // targetIndex. For example, 5 parameters, with targets 0 and 2 enabled and
                // targetIndex 3, give column 7.
                int col = colleoParam.inputParamsNumber;
                for (int i = 0; i < targetIndex; i++)
                {
                    if (colleoParam.TargetPointList[i].enable)
                        col++;
                }
                LinechartErrorClass lce = new LinechartErrorClass(dataFilePath,
                    col, colleoParam.EvaluationFunction, trial);
                lce.LineChart.Dock = DockStyle.Fill;
                panel1.Controls.Add(lce.LineChart);

                lineChartError = lce;
            }

        }

        //流量をグラフに表示
        private void LinecharDischarge(string ms_rvk, string simuout)
        {
            foreach (Control c in panel1.Controls.Cast<Control>().ToArray()) c.Dispose();
            panel1.Controls.Clear();
            if (File.Exists(ms_rvk) && File.Exists(simuout))
            {
                // The rain series file is named "<Col>_<Row>.csv" under the configured result
                // folder's rain folder. It is passed as null when absent.
                string rainFile = colleoParam.TargetPointList[targetIndex].Col
                + "_" + colleoParam.TargetPointList[targetIndex].Row + ".csv";
                string rain = Path.Combine(colleoParam.ResultFolderPath, Constants.RainSeriesFolder, rainFile);
                if (!File.Exists(rain))
                    rain = null;

                // Here the column counts only enabled targets before targetIndex, with no
                // parameter offset. With targets 0 and 2 enabled and targetIndex 3, it is 2.
                int col = 0;
                for (int i = 0; i < targetIndex; i++)
                {
                    if (colleoParam.TargetPointList[i].enable)
                        col++;
                }

                LinechartDischargeClass lcd = new LinechartDischargeClass(ms_rvk, simuout, col, rain);
                lcd.LineChart.Dock = DockStyle.Fill;
                panel1.Controls.Add(lcd.LineChart);

                lineChartDischarge = lcd;
            }
        }



        /// <summary>
        /// Wraps drawGraph so a failure shows a message instead of ending the program. It is also
        /// called directly from Load with null arguments.
        /// </summary>
        private void ChartSelect_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                drawGraph();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "ResultViewForm ChartSelect_CheckedChanged");

            }
        }

        //計算数を変更したときのイベント
        private void comboCalcNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string num = comboCalcNum.SelectedItem.ToString();

                //誤差表示
                if (chkError.Checked && lineChartError != null)
                {
                    // In error mode only the highlighted trial on the existing chart changes; the
                    // chart is not rebuilt. A non-numeric item falls back to trial 0.
                    int c = 0;
                    if (!int.TryParse(comboCalcNum.SelectedItem.ToString(), out c))
                        c = 0;

                    lineChartError.SetNowTrial(c);
                }
                //流量表示
                else if (chkDischarge.Checked)
                {
                    // In discharge mode the chart built earlier by drawGraph keeps its observed
                    // series, and only the simulated series is replaced from the chosen trial's
                    // file.
                    string simuout = Path.Combine(rvkFolder, num + ".dat");
                    int col = 0;
                    for (int i = 0; i < targetIndex; i++)
                    {
                        if (colleoParam.TargetPointList[i].enable)
                            col++;
                    }

                    lineChartDischarge.SetSimulationDischargeXY(simuout, col);
                }

                showParamgrid();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "ResultViewForm comboCalcNum_SelectedIndexChanged");
            }
        }




        //グラフを書く
        private void drawGraph()
        {
            // Throws when nothing is selected; both callers catch and report it.
            string num = comboCalcNum.SelectedItem.ToString();

            // Unlike the index handler, this rebuilds the whole chart for the checked option.
            if (chkError.Checked)
            {
                int c = 0;
                if (!int.TryParse(comboCalcNum.SelectedItem.ToString(), out c))
                    c = 0;
                LinecharError(dataFilePath, c);
            }
            else if (chkDischarge.Checked)
            {
                string simuout = Path.Combine(rvkFolder, num + ".dat");
                // Observed discharge comes from the configured result folder and is paired with
                // the chosen trial's simulation file.
                LinecharDischarge(
                    Path.Combine(colleoParam.ResultFolderPath, Constants.ObservedDischargeFileName)
                    ,simuout);
            }

            showParamgrid();
        }

        //Var.datファイル読み込み
        private void readVarFile(string path)
        {
            labels = new List<string>();

            string[] vars = File.ReadAllLines(path);
            foreach (string v in vars)
            {
                //スペースが2つ以上の時は削除
                string line = v;
                // Runs of spaces are collapsed so Split yields the name as the first token. For
                // example, "ALPHA   0.5" becomes "ALPHA 0.5", giving the label "ALPHA". A line
                // starting with a space gives an empty label.
                while (line.Contains("  "))
                {
                    line = line.Replace("  ", " ");
                }
                string[] strs = line.Split(' ');
                labels.Add(strs[0]);
            }

        }

        //datafile.txt読み込み
        private void readDataFile(string path)
        {
            // Each line is one trial, with fields separated by single spaces. Doubled spaces
            // produce empty fields that make double.Parse throw.
            string[] lines = File.ReadAllLines(path);

            values = new double[lines.Length, labels.Count];
            int enableTarget = colleoParam.enableTagets;
            Dictionary<int, double> pair = new Dictionary<int, double>();

            int ii = colleoParam.inputParamsNumber;
            for (int i = 0; i < targetIndex; i++)
            {
                if (colleoParam.TargetPointList[i].enable)
                    ii++;
            }

            for (int i = 0; i < lines.Length; i++)
            {
                string[] ss = lines[i].Split(' ');

                // Only the leading parameter fields are stored, dropping the last enableTarget
                // fields. Their count must not exceed labels.Count, or the array write throws.
                for (int j = 0; j < ss.Length - enableTarget; j++)
                {
                    values[i, j] = double.Parse(ss[j]);
                }
                // Trial numbers start at 1 and are keyed to the selected target's field, at the
                // same column the error chart uses.
                pair.Add(i + 1, double.Parse(ss[ii]));
            }

            // The combo box lists trial numbers in ascending order of that field, with ties kept
            // in file order. For example, fields 3.2, 1.5 and 2.0 give items 2, 3, 1.
            var sortDic = pair.OrderBy(KeySelector);

            comboCalcNum.Items.Clear();
            foreach (var p in sortDic)
            {
                comboCalcNum.Items.Add(p.Key);
            }
        }

        static double KeySelector(KeyValuePair<int, double> pair)
        {
            return pair.Value;
        }

        //パラメータのグリッドを表示
        private void showParamgrid()
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("Name");
            dt.Columns.Add("Value");

            // The selected trial number, minus one, is the values row. Item 3 reads row 2.
            int num = int.Parse(comboCalcNum.SelectedItem.ToString()) - 1;
            for (int i = 0; i < labels.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr[0] = labels[i];
                // Values are shown as decimal; a NaN or infinite value makes this cast throw.
                dr[1] = (decimal)values[num, i];
                dt.Rows.Add(dr);
            }
            this.gridParam.DataSource = dt;
        }

        /// <summary>
        /// Opens the option dialog with the current chart's Y range and applies the new range only
        /// on OK.
        /// </summary>
        private void optionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkError.Checked && lineChartError != null)
                {
                    GraphOptionForm gf = new GraphOptionForm(lineChartError.GetAxisYMaximum(), lineChartError.GetAxisYMinimum());
                    if (gf.ShowDialog() == DialogResult.OK)
                    {
                        lineChartError.SetAxisY(gf.MaxValue, gf.MinValue);
                    }
                    gf.Dispose();
                }
                else if (chkDischarge.Checked && lineChartDischarge != null)
                {
                    GraphOptionForm gf = new GraphOptionForm(lineChartDischarge.GetAxisYMaximum(), lineChartDischarge.GetAxisYMinimum());
                    if (gf.ShowDialog() == DialogResult.OK)
                    {
                        lineChartDischarge.SetAxisY(gf.MaxValue, gf.MinValue);
                    }
                    gf.Dispose();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "ResultViewForm optionToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// The PNG is written from whichever chart matches the checked option. If that chart was
        /// never built, nothing is saved even after OK.
        /// </summary>
        private void saveImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.FileName = "image.png";
                sfd.Filter = "PNG File(*.png)|*.png|All File(*.*)|*.*";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    if (chkError.Checked && lineChartError != null)
                        lineChartError.LineChart.SaveImage(sfd.FileName, ChartImageFormat.Png);
                    else if (chkDischarge.Checked && lineChartDischarge != null)
                        lineChartDischarge.LineChart.SaveImage(sfd.FileName, ChartImageFormat.Png);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "ResultViewForm saveImageToolStripMenuItem_Click");
            }
        }

    }
}

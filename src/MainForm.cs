/*
 * Collects a calibration setup for an IFAS model and runs ColleoApi's Optimizer on it: the project
 * and simulation model, parameter settings, target points with observed discharge files, the
 * period, and the solver and evaluation choices. At load, the last run's settings refill the
 * controls. openProject builds the IfasHandler, choosing a model creates its model instance, and
 * the parameter dialog fills the shared parameters field. Run turns the controls into a
 * ColleoParamClass, writes every input file into the result folder through prepareRun, and saves
 * the settings. The optimizer then runs on a worker task with the controls disabled. The result
 * buttons open viewers on the result folder for the target chosen in the grid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ColleoApi;
using IFASCalibrator.DataAnalysis;
using NLog;

namespace IFASCalibrator
{
    public partial class MainForm : Form
    {
        public static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Every date the form reads or writes uses this layout: a four-digit year, then month,
        /// day, hour and minute at two digits each, with no separators and no seconds. This applies
        /// to saved settings, discharge files and rain lists.
        /// </summary>
        private const string DateFormat = "yyyyMMddHHmm";

        /// <summary>
        /// Null until a project is opened, and replaced on each openProject. The parameter and run
        /// buttons refuse to act while it or its HasIfasModel is null.
        /// </summary>
        private IfasHandler ifasHandler;
        /// <summary>
        /// Null until the parameter dialog returns OK or saved settings supply it. It is cleared
        /// when the chosen model's MP.txt path differs from its own, and buttonRun refuses to start
        /// while it is null.
        /// </summary>
        private IfasParameterClass parameters;

        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Column 1 of each ErrorsTypesArray row is the text shown and column 0 is the code
                // saved in settings, so combo index i always matches array row i.
                for (int i = 0; i < Constants.ErrorsTypesArray.GetLength(0); i++)
                {
                    comboEvaluation.Items.Add(Constants.ErrorsTypesArray[i, 1]);
                }
                comboEvaluation.SelectedIndex = 0;
                comboSolver.SelectedIndex = 0;
                comboMethod.SelectedIndex = 0;

                // The settings of the last run refill the window.
                if (File.Exists(Constants.UserSettingFileName))
                {
                    // If this gives null, the defaults set above stay, because loadSetting returns
                    // at once.
                    loadSetting(ColleoParamClass.LoadColleoParam(Constants.UserSettingFileName));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "MainForm Form_Load");
            }
        }

        /// <summary>
        /// The order matters. openProject comes first because it creates the handler and fills the
        /// model combo that selecting a model needs. Selecting a model fires
        /// comboModel_SelectedIndexChanged, which may clear parameters, so the saved parameters are
        /// set only after it.
        /// </summary>
        private void loadSetting(ColleoParamClass cpc)
        {
            if (cpc == null)
            {
                return;
            }
            openProject(cpc.IfasProjectPath);
            // The combo holds file names only, so the saved full path is cut to its name before
            // matching.
            comboModel.SelectedItem = Path.GetFileName(cpc.IfasSimulationModelPath);
            if (cpc.IfasParameters != null && cpc.IfasParameters.ParameterLists != null)
            {
                // The parameters are rebuilt only when the saved base has a parameter list;
                // otherwise the field keeps its current value.
                parameters = IfasParameterClass.GetIfasParameterByBase(cpc.IfasParameters);
            }

            foreach (ColleoParamClass.TargetPointClass tpc in cpc.TargetPointList)
            {
                // This cell order must match the columns getColleoParam reads back: name, column,
                // row, discharge file, weight, enabled.
                gridTargets.Rows.Add(tpc.PointName, tpc.Col, tpc.Row, tpc.DischargeFile, tpc.ErrorWeight, tpc.enable);
            }
            // ParseExact throws if the saved text is not in DateFormat. The Load handler's catch
            // then reports it, and the settings after this point stay unfilled.
            dateTimeStart.Value = DateTime.ParseExact(cpc.CalibrationStartDateTime, DateFormat, null);
            dateTimeEnd.Value = DateTime.ParseExact(cpc.CalibrationEndDateTime, DateFormat, null);
            for (int i = 0; i < Constants.ErrorsTypesArray.GetLength(0); i++)
            {
                // The saved code is matched against column 0; with no match, the evaluation combo
                // keeps index 0.
                if (Constants.ErrorsTypesArray[i, 0] == cpc.EvaluationFunction)
                {
                    comboEvaluation.SelectedIndex = i;
                }
            }
            comboSolver.SelectedItem = cpc.Solver;
            comboMethod.SelectedItem = cpc.Method;
            numericAttempts.Value = cpc.AttemptLimits;
            numericPopulation.Value = cpc.MaxPop;
            numericGeneration.Value = cpc.MaxGen;
            textBoxResultFolder.Text = cpc.ResultFolderPath;
        }

        #region IFASモデル

        private void buttonProjectFolder_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.SelectedPath = textBoxProjectFolder.Text;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    openProject(fbd.SelectedPath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "MainForm buttonProjectFolder_Click");
            }
        }

        /// <summary>
        /// Lists the models of the project's SIMU folder in the model combo.
        /// </summary>
        private void openProject(string projectPath)
        {
            textBoxProjectFolder.Text = projectPath;
            // Clearing first means a project without the SIMU folder leaves an empty model list
            // while ifasHandler already points at the new project.
            comboModel.Items.Clear();
            ifasHandler = new IfasHandler(projectPath);

            string[] models = ifasHandler.GetSimulationModels();
            // A missing folder is reported here as a message rather than as an exception.
            if (models == null)
            {
                MessageBox.Show("No " + IfasHandler.SimuFolderName + " folder in " + projectPath);
                return;
            }
            // Only file names are listed; comboModel_SelectedIndexChanged passes the chosen name
            // back to the handler.
            comboModel.Items.AddRange(models.Select(Path.GetFileName).ToArray());
        }

        private void comboModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // This creates the model instance that HasIfasModel returns, which the parameter
                // dialog, getColleoParam and prepareRun all read.
                ifasHandler.CreateIfasModelInstance(comboModel.SelectedItem.ToString());
                // Parameters read from another model's MP.txt no longer apply.
                if (parameters != null && parameters.MpTxtPath != ifasHandler.HasIfasModel.MPtxtFilePath)
                {
                    parameters = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "MainForm comboModel_SelectedIndexChanged");
            }
        }

        private void buttonParameterSetting_Click(object sender, EventArgs e)
        {
            try
            {
                if (ifasHandler == null || ifasHandler.HasIfasModel == null)
                {
                    MessageBox.Show("Choose a model first.");
                    return;
                }
                // The dialog gets the handler so it can read the chosen model. Earlier parameters
                // are handed in so editing starts from them.
                ParameterSettingForm psf = new ParameterSettingForm(ifasHandler);
                if (parameters != null)
                {
                    psf.Parameters = parameters;
                }
                // Cancel keeps the previous parameters unchanged.
                if (psf.ShowDialog() == DialogResult.OK)
                {
                    parameters = psf.Parameters;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "MainForm buttonParameterSetting_Click");
            }
        }

        #endregion

        private void buttonResultFolder_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.SelectedPath = textBoxResultFolder.Text;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    textBoxResultFolder.Text = fbd.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "MainForm buttonResultFolder_Click");
            }
        }

        #region キャリブレーション実行

        private void buttonRun_Click(object sender, EventArgs e)
        {
            try
            {
                // All checks come before anything is written, so a refused run leaves the result
                // folder and saved settings untouched.
                if (ifasHandler == null || ifasHandler.HasIfasModel == null)
                {
                    MessageBox.Show("Choose a model first.");
                    return;
                }
                if (parameters == null)
                {
                    MessageBox.Show("Set the parameters first.");
                    return;
                }
                // getColleoParam reads HasIfasModel and parameters, so it may only run after the
                // two checks above.
                ColleoParamClass cpc = getColleoParam();
                if (cpc.enableTagets == 0)
                {
                    MessageBox.Show("Enable at least one target point.");
                    return;
                }
                // Every run file is placed under this folder, so a path that does not exist is
                // refused here.
                if (!Directory.Exists(cpc.ResultFolderPath))
                {
                    MessageBox.Show("Choose an existing result folder.");
                    return;
                }

                // The inputs are written before the settings are saved, so an exception in
                // prepareRun leaves the last saved settings as they were.
                prepareRun(cpc);
                // buttonDataAnalysis later reads back the copy saved in the result folder. The
                // copy under UserSettingFileName refills the form at the next start.
                ColleoParamClass.SaveColleoParam(Path.Combine(cpc.ResultFolderPath, Constants.ColleoParamFileName), cpc);
                ColleoParamClass.SaveColleoParam(Constants.UserSettingFileName, cpc);

                Optimizer optimizer = new Optimizer(cpc.ConditionFilePath);
                // The controls are disabled before the task starts, so the settings cannot change
                // during the run.
                setRunning(true);
                // The optimizer runs on a pool thread. ContinueWith fires whether the task
                // succeeds or faults, and BeginInvoke moves runFinished back to the UI thread,
                // where controls may be touched.
                Task.Run(() => optimizer.Run()).ContinueWith(t => BeginInvoke((Action)(() => runFinished(t))));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "MainForm buttonRun_Click");
            }
        }

        private void runFinished(Task run)
        {
            setRunning(false);
            // A faulted task carries an AggregateException, whose InnerException is the first
            // exception thrown by optimizer.Run.
            if (run.Exception != null)
            {
                MessageBox.Show(run.Exception.InnerException.Message);
                logger.Fatal(run.Exception.InnerException, "MainForm calibration run");
            }
            else
            {
                MessageBox.Show("The calibration has finished.");
            }
        }

        private void setRunning(bool running)
        {
            // Only top-level controls are toggled; in WinForms, disabling a container also
            // disables every control inside it.
            foreach (Control control in Controls)
            {
                control.Enabled = !running;
            }
            Cursor = running ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>
        /// The settings of the window, with the paths of every file the run writes in the result
        /// folder and of the app tool and model in the program folder.
        /// </summary>
        private ColleoParamClass getColleoParam()
        {
            ColleoParamClass cpc = new ColleoParamClass();
            cpc.IfasProjectPath = ifasHandler.IfasProjectPath;
            cpc.IfasSimulationModelPath = ifasHandler.HasIfasModel.IfasModelPath;
            cpc.ResultFolderPath = textBoxResultFolder.Text;
            cpc.Solver = comboSolver.SelectedItem.ToString();
            cpc.Method = comboMethod.SelectedItem.ToString();
            // The code from column 0 is stored, not the shown text, because loadSetting matches on
            // that code.
            cpc.EvaluationFunction = Constants.ErrorsTypesArray[comboEvaluation.SelectedIndex, 0];
            // The dates are stored as DateFormat strings, which drops any seconds.
            cpc.CalibrationStartDateTime = dateTimeStart.Value.ToString(DateFormat);
            cpc.CalibrationEndDateTime = dateTimeEnd.Value.ToString(DateFormat);
            cpc.AttemptLimits = (int)numericAttempts.Value;
            cpc.MaxPop = (int)numericPopulation.Value;
            cpc.MaxGen = (int)numericGeneration.Value;

            foreach (DataGridViewRow row in gridTargets.Rows)
            {
                // The grid's blank entry row is skipped, so it never becomes a target.
                if (row.IsNewRow)
                {
                    continue;
                }
                ColleoParamClass.TargetPointClass tpc = new ColleoParamClass.TargetPointClass();
                // Convert turns a null cell into an empty string, 0 or false. A row with empty
                // cells therefore becomes a disabled target at column 0, row 0 rather than
                // failing, while text that is not a number throws.
                tpc.PointName = Convert.ToString(row.Cells[0].Value);
                tpc.Col = Convert.ToInt32(row.Cells[1].Value);
                tpc.Row = Convert.ToInt32(row.Cells[2].Value);
                tpc.DischargeFile = Convert.ToString(row.Cells[3].Value);
                tpc.ErrorWeight = Convert.ToDouble(row.Cells[4].Value);
                tpc.enable = Convert.ToBoolean(row.Cells[5].Value);
                cpc.TargetPointList.Add(tpc);
            }
            // This counts the enabled rows. buttonRun refuses a count of 0, and prepareRun writes
            // the count as the number of targets.
            cpc.enableTagets = cpc.TargetPointList.Count(t => t.enable);

            // Every run file sits in the result folder or in its MP and work subfolders, so two
            // runs given the same result folder overwrite each other's files.
            string result = cpc.ResultFolderPath;
            cpc.ConditionFilePath = Path.Combine(result, Constants.CondtionFileName);
            cpc.AppToolOpPath = Path.Combine(result, Constants.AppToolOpFileName);
            cpc.DataFilePath = Path.Combine(result, Constants.DataFileName);
            cpc.VarFilePath = Path.Combine(result, Constants.VarFileName);
            cpc.ObservedDischargePath = Path.Combine(result, Constants.ObservedDischargeFileName);
            cpc.AppInFilePath = Path.Combine(result, Constants.ColleoAppinFileName);
            cpc.AppOutFilePath = Path.Combine(result, Constants.ColleoAppoutFileName);
            cpc.RVKFolder = Path.Combine(result, Constants.RvkOutFolderName);
            cpc.MPFolder = Path.Combine(result, Constants.MPFolderName);
            cpc.MpSettingPath = Path.Combine(cpc.MPFolder, Constants.MPsettingFileName);
            cpc.MpValueOptionPath = Path.Combine(cpc.MPFolder, Constants.MPvalueOptionFileName);
            cpc.IfasEngineWorkFolder = Path.Combine(result, Constants.IfasEngineWorkFolder);
            // The app tool writes each trial's parameters here, inside the copy of the model input
            // that prepareRun fills.
            cpc.MpTxtPath = Path.Combine(cpc.IfasEngineWorkFolder, IfasHandler.SimuINFolderName, Constants.MPtxtFileName);

            // The app tool does the work of the parameter, model and error scripts itself.
            string programFolder = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
            cpc.ColleoScriptPath = Path.Combine(programFolder, Constants.ColleoScriptsFolder);
            // The tool's exe is named after its own folder, so a folder X gives X\X.exe. The
            // engine path below is built the same way.
            cpc.AppToolScriptPath = Path.Combine(cpc.ColleoScriptPath, Constants.ColleoScriptsFolder + ".exe");
            cpc.MakeParamScriptPath = cpc.AppToolScriptPath;
            cpc.OutParamScriptPath = cpc.AppToolScriptPath;
            cpc.R4IfasPath = cpc.AppToolScriptPath;
            cpc.DkmodelPath = Path.Combine(programFolder, Constants.IfasEngineFolder, Constants.IfasEngineFolder + ".exe");

            // parameters is non-null here only because buttonRun checks it before calling.
            cpc.IfasParameters = parameters.GetIfasParameterBase();
            cpc.inputParamsNumber = parameters.GetNinput();
            return cpc;
        }

        /// <summary>
        /// Writes the optimizer's, app tool's and model's input into the result folder.
        /// </summary>
        private void prepareRun(ColleoParamClass cpc)
        {
            // getColleoParam has just written both dates in DateFormat, so parsing them gives the
            // chosen times back without seconds.
            DateTime start = DateTime.ParseExact(cpc.CalibrationStartDateTime, DateFormat, null);
            DateTime end = DateTime.ParseExact(cpc.CalibrationEndDateTime, DateFormat, null);

            // A trial's number is its line in the data file and its file in rvk_out, so both start
            // empty.
            File.Delete(cpc.DataFilePath);
            if (Directory.Exists(cpc.RVKFolder))
            {
                Directory.Delete(cpc.RVKFolder, true);
            }
            // The folder is created empty even when no earlier run left one.
            Directory.CreateDirectory(cpc.RVKFolder);

            // The MP folder must exist before the setting and value-option files are written into
            // it. The var file goes to the result folder itself.
            Directory.CreateDirectory(cpc.MPFolder);
            parameters.CreateMPsettingFile(cpc.MpSettingPath);
            parameters.CreateMPvalueOptionFile(cpc.MpValueOptionPath);
            parameters.CreateVarFile(cpc.VarFilePath);

            // The model runs on a copy of its input in the work folder.
            IfasHandler.IfasModel model = ifasHandler.HasIfasModel;
            string workIn = Path.Combine(cpc.IfasEngineWorkFolder, IfasHandler.SimuINFolderName);
            string workOut = Path.Combine(cpc.IfasEngineWorkFolder, IfasHandler.SimuOUTFolderName);
            Directory.CreateDirectory(workIn);
            // Every file in the folder holding the model's fname file is copied, overwriting older
            // copies, so changes to the project's model reach each new run.
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(model.FnameFilePath)))
            {
                File.Copy(file, Path.Combine(workIn, Path.GetFileName(file)), true);
            }
            // The simulation ini goes to the root of the work folder, not to its input folder.
            File.Copy(model.SimulationIniFilePath, Path.Combine(cpc.IfasEngineWorkFolder, IfasHandler.SimulationIni), true);

            string fnames = Path.Combine(workIn, IfasHandler.FnameFileName);
            IfasHandler.CreateFNamesFile(fnames, cpc.IfasProjectPath, workOut, workIn);
            // The rain list path is the first tab-separated field of the third line of the fnames
            // file. That file needs at least three lines, or the indexing throws.
            string rainList = File.ReadAllLines(fnames)[2].Split('\t')[0];
            IfasHandler.ReplaceOutFolderPath(Path.Combine(workIn, IfasHandler.ResultCondFileName), cpc.IfasProjectPath, workOut);
            IfasHandler.ReplaceRainFolderPath(rainList, cpc.IfasProjectPath, start, end);
            IfasHandler.CreateIfasOutFolder(workOut);
            IfasHandler.CreateTIDFile(Path.Combine(workIn, IfasHandler.TIDtxtFileName), start, end);
            TargetDatFileClass.CreateTargetDatFile(cpc, Path.Combine(workIn, Constants.TargetDatFileName));

            // Only enabled targets go on, in grid order. Their places 0 to n-1 give both the OBS
            // columns and the order of the error weights, so these must stay aligned.
            List<ColleoParamClass.TargetPointClass> targets = cpc.TargetPointList.Where(t => t.enable).ToList();
            writeObservedDischarge(cpc, readObservedDischarge(targets, start, end));
            writeRainOfUpstream(cpc, targets, rainList, start, end);

            // Each key is a placeholder in the template, replaced by the text of its value.
            File.WriteAllText(cpc.ConditionFilePath, fillTemplate(Constants.ConditionFormatFilePath, new Dictionary<string, object> {
                { Constants.ConditionFileParamKey_Appinfile, cpc.AppInFilePath },
                { Constants.ConditionFileParamKey_Appoutfile, cpc.AppOutFilePath },
                { Constants.ConditionFileParamKey_Ninput, cpc.inputParamsNumber },
                { Constants.ConditionFileParamKey_Ntarget, cpc.enableTagets },
                { Constants.ConditionFileParamKey_Varfile, cpc.VarFilePath },
                { Constants.ConditionFileParamKey_Solver, cpc.Solver },
                { Constants.ConditionFileParamKey_Method, cpc.Method },
                { Constants.ConditionFileParamKey_MaxIter, cpc.AttemptLimits },
                { Constants.ConditionFileParamKey_MaxPop, cpc.MaxPop },
                { Constants.ConditionFileParamKey_MaxGen, cpc.MaxGen },
                { Constants.ConditionFileParamKey_DataFile, cpc.DataFilePath },
                { Constants.ConditionFileParamKey_AppTool, cpc.AppToolScriptPath },
                { Constants.ConditionFileParamKey_AppToolOp, cpc.AppToolOpPath },
            }));
            // The error weights are joined with spaces in enabled-target order; for example,
            // weights 1 and 0.5 give "1 0.5".
            File.WriteAllText(cpc.AppToolOpPath, fillTemplate(Constants.AppToolOpFormatFilePath, new Dictionary<string, object> {
                { Constants.AppToolOpFileParamKey_Dkmodel, cpc.DkmodelPath },
                { Constants.AppToolOpFileParamKey_R4ifas, cpc.R4IfasPath },
                { Constants.AppToolOpFileParamKey_MakeParaminFile, cpc.MakeParamScriptPath },
                { Constants.AppToolOpFileParamKey_MakeParamoutFile, cpc.OutParamScriptPath },
                { Constants.AppToolOpFileParamKey_Wdir, cpc.IfasEngineWorkFolder },
                { Constants.AppToolOpFileParamKey_Func, cpc.EvaluationFunction },
                { Constants.AppToolOpFileParamKey_RvkOutfolder, cpc.RVKFolder },
                { Constants.AppToolOpFileParamKey_Mfile, cpc.MpSettingPath },
                { Constants.AppToolOpFileParamKey_Sfile, cpc.MpTxtPath },
                { Constants.AppToolOpFileParamKey_Msfile, Path.Combine(cpc.ResultFolderPath, Constants.MsRvkOutFile) },
                { Constants.AppToolOpFileParamKey_ParaminFile, cpc.AppInFilePath },
                { Constants.AppToolOpFileParamKey_ParamoutFile, cpc.AppOutFilePath },
                { Constants.AppToolOpFileParamKey_MpValueOptionFile, cpc.MpValueOptionPath },
                { Constants.AppToolOpFileParamKey_CalibrationStart, cpc.CalibrationStartDateTime },
                { Constants.AppToolOpFileParamKey_CalibrationEnd, cpc.CalibrationEndDateTime },
                { Constants.AppToolOpFileParamKey_ErrorWeight, string.Join(" ", targets.Select(t => t.ErrorWeight)) },
            }));
        }

        /// <summary>
        /// Replaces each key, one after another, everywhere it occurs in the template text. Keys
        /// that do not occur are ignored.
        /// </summary>
        private static string fillTemplate(string templatePath, Dictionary<string, object> values)
        {
            string text = File.ReadAllText(templatePath);
            foreach (KeyValuePair<string, object> pair in values)
            {
                text = text.Replace(pair.Key, Convert.ToString(pair.Value));
            }
            return text;
        }

        /// <summary>
        /// The observed discharge of each enabled target within [start, end], keyed by its place
        /// among the enabled targets.
        /// </summary>
        private static ObservedDischarge readObservedDischarge(List<ColleoParamClass.TargetPointClass> targets, DateTime start, DateTime end)
        {
            ObservedDischarge observed = new ObservedDischarge();
            observed.fromDate = start;
            observed.toDate = end;
            for (int i = 0; i < targets.Count; i++)
            {
                // Each enabled target's series is stored under its index i, so it becomes column
                // OBS(i+1) in writeObservedDischarge.
                observed.Discharge[i] = new Dictionary<DateTime, decimal>();
                foreach (string line in File.ReadAllLines(targets[i].DischargeFile).Where(l => l.Trim() != ""))
                {
                    // Each line holds a DateFormat time and a discharge, separated by spaces or
                    // tabs. Any further fields are ignored, and a line with fewer than two fields
                    // throws.
                    string[] fields = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    DateTime time = DateTime.ParseExact(fields[0], DateFormat, null);
                    // Both bounds are inclusive, and a repeated time keeps the last value read.
                    if (time >= start && time <= end)
                    {
                        observed.Discharge[i][time] = decimal.Parse(fields[1]);
                    }
                }
            }
            return observed;
        }

        private static void writeObservedDischarge(ColleoParamClass cpc, ObservedDischarge observed)
        {
            StringBuilder first = new StringBuilder();
            StringBuilder all = new StringBuilder();
            // For two targets the header reads "DATE OBS1 OBS2".
            all.AppendLine("DATE " + string.Join(" ", observed.Discharge.Keys.Select(i => "OBS" + (i + 1))));
            // The times come from the first target only. Every other target must have a value at
            // each of those times, or the lookup throws KeyNotFoundException. Times found only in
            // other targets are dropped.
            foreach (KeyValuePair<DateTime, decimal> pair in observed.Discharge[0])
            {
                string time = pair.Key.ToString(DateFormat);
                first.AppendLine(time + " " + pair.Value);
                all.AppendLine(time + " " + string.Join(" ", observed.Discharge.Values.Select(d => d[pair.Key])));
            }
            // ObservedDischargePath gets the first target alone with no header. MsRvkOutFile gets
            // all targets under the header, and this is the ms file handed to the app tool.
            File.WriteAllText(cpc.ObservedDischargePath, first.ToString());
            File.WriteAllText(Path.Combine(cpc.ResultFolderPath, Constants.MsRvkOutFile), all.ToString());
        }

        /// <summary>
        /// RAIN/&lt;Col&gt;_&lt;Row&gt;.csv: the rain averaged over the cells upstream of each
        /// enabled target, for each rain grid within [start, end].
        /// </summary>
        private void writeRainOfUpstream(ColleoParamClass cpc, List<ColleoParamClass.TargetPointClass> targets, string rainList, DateTime start, DateTime end)
        {
            string rainFolder = Path.Combine(cpc.ResultFolderPath, Constants.RainSeriesFolder);
            Directory.CreateDirectory(rainFolder);
            // Each non-blank line is a time in DateFormat, a comma, then the path of a rain grid.
            string[] rains = File.ReadAllLines(rainList).Where(l => l.Trim() != "").ToArray();
            foreach (ColleoParamClass.TargetPointClass tpc in targets)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string line in rains)
                {
                    string[] fields = line.Split(',');
                    DateTime time = DateTime.ParseExact(fields[0].Trim(), DateFormat, null);
                    // The bounds are inclusive, matching readObservedDischarge.
                    if (time >= start && time <= end)
                    {
                        // A new AverageRainOfUpstream is built for each target and time step, and
                        // each is given the flow file and one rain grid.
                        AverageRainOfUpstream arus = new AverageRainOfUpstream(tpc.Col, tpc.Row, ifasHandler.GetFlowFilePath(), fields[1].Trim());
                        sb.AppendLine(fields[0].Trim() + "," + arus.ARUS);
                    }
                }
                // The file is named by column and row, so two targets on the same cell write the
                // same file and the later one wins.
                File.WriteAllText(Path.Combine(rainFolder, tpc.Col + "_" + tpc.Row + ".csv"), sb.ToString());
            }
        }

        #endregion

        #region 結果

        /// <summary>
        /// The target row chosen in the grid, else the first.
        /// </summary>
        private int selectedTargetIndex()
        {
            DataGridViewRow row = gridTargets.CurrentRow;
            return row != null && !row.IsNewRow ? row.Index : 0;
        }

        private void buttonResultView_Click(object sender, EventArgs e)
        {
            try
            {
                // The viewer reads whatever folder the box names now, which need not be the folder
                // of the last run.
                ResultViewForm rvf = new ResultViewForm(textBoxResultFolder.Text, selectedTargetIndex());
                rvf.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "MainForm buttonResultView_Click");
            }
        }

        private void buttonDataAnalysis_Click(object sender, EventArgs e)
        {
            try
            {
                // This reads the settings that buttonRun saved into that result folder.
                string path = Path.Combine(textBoxResultFolder.Text, Constants.ColleoParamFileName);
                ColleoParamClass cpc = ColleoParamClass.LoadColleoParam(path);
                if (cpc == null)
                {
                    MessageBox.Show("Cannot read " + path);
                    return;
                }
                GraphParamRefineForm gprf = new GraphParamRefineForm(new ResultHydroParamClass(new[] { cpc }, selectedTargetIndex()));
                gprf.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                logger.Fatal(ex, "MainForm buttonDataAnalysis_Click");
            }
        }

        #endregion
    }
}

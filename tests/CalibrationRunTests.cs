/*
 * Drives the main window end to end: it opens the sample project, accepts the parameter dialog
 * unchanged, enters two targets, a period and a small search size, then runs and waits for the
 * "finished" message. It then checks the files the run leaves in the result folder. It also opens
 * a second main window with no further input, which must show the same settings; since the
 * settings file is deleted beforehand, they can only come from what the run saved. The second case
 * checks that a missing result folder stops the run with one message and no settings file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IFASCalibrator.Tests
{
    public class CalibrationRunTests
    {
        /// <summary>A main window on the sample project's model, with a fresh start (no UserSetting.xml).</summary>
        internal static MainForm OpenOnSample(string project)
        {
            // Deleting the settings file first stops choices saved by an earlier test from filling
            // the new window.
            File.Delete(Constants.UserSettingFileName);
            return Ui.Do(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                // openProject is private to the form, so it is called by name; index 0 of
                // comboModel is the model the second window later shows as "Sample".
                Ui.Call(form, "openProject", project);
                Ui.Find<ComboBox>(form, "comboModel").SelectedIndex = 0;
                return form;
            });
        }

        [Fact]
        public void RunFillsTheResultFolderAndTheNextStartShowsTheSameSettings()
        {
            Ui.Messages.Clear();
            string project = Ui.CopySampleProject();
            string result = Path.Combine(Path.GetDirectoryName(project), "result");
            Directory.CreateDirectory(result);
            MainForm form = OpenOnSample(project);

            // The second delegate handles the dialog the click opens; pressing OK keeps its
            // defaults, which the checks below count as eight enabled parameters.
            Ui.Do(() => Ui.Find<Button>(form, "buttonParameterSetting").PerformClick(),
                  dialog => Ui.Find<Button>(dialog, "buttonOK").PerformClick());
            Ui.Do(() =>
            {
                DataGridView targets = Ui.Find<DataGridView>(form, "gridTargets");
                // Values go in the grid's column order, so reordering its columns breaks these
                // rows.
                targets.Rows.Add("outlet", 3, 3, Path.Combine(project, "OBS", "Q_3_3.txt"), 1.0, true);
                targets.Rows.Add("middle", 3, 1, Path.Combine(project, "OBS", "Q_3_1.txt"), 0.5, true);
                Ui.Find<DateTimePicker>(form, "dateTimeStart").Value = new DateTime(2026, 7, 1, 2, 0, 0);
                Ui.Find<DateTimePicker>(form, "dateTimeEnd").Value = new DateTime(2026, 7, 1, 20, 0, 0);
                Ui.Find<NumericUpDown>(form, "numericAttempts").Value = 2;
                Ui.Find<NumericUpDown>(form, "numericPopulation").Value = 3;
                Ui.Find<NumericUpDown>(form, "numericGeneration").Value = 2;
                Ui.Find<TextBox>(form, "textBoxResultFolder").Text = result;
                Ui.Find<Button>(form, "buttonRun").PerformClick();
            });
            // Blocks until the run reports "finished"; every check below needs all trials written.
            Ui.WaitForMessage("finished");

            foreach (string file in new[] { "IFASCalibrationParam.xml", "condfile.txt", "apptoolop.txt", "varfile.txt", "ObservedDischarge.txt",
                "ms-rvkout.dat", "MP_out/MPsetting.txt", "MP_out/MPvalueOption.txt", "RAIN/3_3.csv", "RAIN/3_1.csv",
                "WORK_OUT/Simulation.ini", "WORK_OUT/IN/target.dat", "WORK_OUT/IN/MP.txt", "WORK_OUT/OUT/STANK" })
            {
                // Some entries, such as WORK_OUT/OUT/STANK, are folders, so either a file or a
                // folder passes.
                Assert.True(File.Exists(Path.Combine(result, file)) || Directory.Exists(Path.Combine(result, file)), file);
            }
            // SKF, SNF, AUD and RNS of both cells are enabled by default: 8 parameters, 2 errors.
            string[] trials = File.ReadAllLines(Path.Combine(result, "datafile.txt"));
            // One line per trial: 2 attempts times population 3 times 2 generations gives 12.
            Assert.Equal(2 * 3 * 2, trials.Length);
            Assert.All(trials, t => Assert.Equal(10, t.Split(' ').Length));
            // Field 8 is the first target's error; more than one distinct value shows the trials
            // ran with different parameter sets.
            Assert.True(trials.Select(t => t.Split(' ')[8]).Distinct().Count() > 1);
            // Each trial leaves its own simulated discharge file in rvk_out, so the count matches
            // the trial lines.
            Assert.Equal(trials.Length, Directory.GetFiles(Path.Combine(result, "rvk_out"), "*.dat").Length);
            // Observed discharge within the period only: 02:00 to 20:00.
            Assert.Equal(19, File.ReadAllLines(Path.Combine(result, "ObservedDischarge.txt")).Length);
            Assert.StartsWith("202607010200 ", File.ReadAllLines(Path.Combine(result, "ms-rvkout.dat"))[1]);
            // The Run button is enabled again once the run has finished.
            Assert.True(Ui.Find<Button>(form, "buttonRun").Enabled);

            // No project is opened on this window, so everything it shows must come from the saved
            // settings.
            MainForm next = Ui.Do(() => { MainForm f = new MainForm(); f.Show(); return f; });
            Assert.Equal(project, Ui.Find<TextBox>(next, "textBoxProjectFolder").Text);
            Assert.Equal("Sample", Ui.Find<ComboBox>(next, "comboModel").SelectedItem);
            Assert.Equal(2, Ui.Find<DataGridView>(next, "gridTargets").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            Assert.Equal(3, Ui.Find<NumericUpDown>(next, "numericPopulation").Value);
            Assert.Equal(new DateTime(2026, 7, 1, 20, 0, 0), Ui.Find<DateTimePicker>(next, "dateTimeEnd").Value);
            Assert.Equal(result, Ui.Find<TextBox>(next, "textBoxResultFolder").Text);
            // parameters is a private field; its eight enabled inputs show that the parameter
            // choices were saved too.
            Assert.Equal(8, Ui.Field<IfasParameterClass>(next, "parameters").GetNinput());
            Ui.Do(() => { form.Close(); next.Close(); });
        }

        [Fact]
        public void RunStopsWithAMessageWithoutAResultFolder()
        {
            Ui.Messages.Clear();
            string project = Ui.CopySampleProject();
            MainForm form = OpenOnSample(project);
            Ui.Do(() => Ui.Find<Button>(form, "buttonParameterSetting").PerformClick(),
                  dialog => Ui.Find<Button>(dialog, "buttonOK").PerformClick());
            Ui.Do(() =>
            {
                Ui.Find<DataGridView>(form, "gridTargets").Rows.Add("outlet", 3, 3, Path.Combine(project, "OBS", "Q_3_3.txt"), 1.0, true);
                Ui.Find<TextBox>(form, "textBoxResultFolder").Text = Path.Combine(project, "missing");
                Ui.Find<Button>(form, "buttonRun").PerformClick();
                form.Close();
            });
            // Exactly one message is raised, naming the missing folder.
            Assert.Equal(new[] { "Choose an existing result folder." }, Ui.Messages);
            // No settings file exists, so the run stopped before saving anything.
            Assert.False(File.Exists(Constants.UserSettingFileName));
        }
    }
}

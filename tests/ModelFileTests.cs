/*
 * Exercises the file readers and writers a calibration run relies on, each against a copied sample
 * project or a temporary file. MP.txt is read into parameter layers. It is then written out as a
 * setting template with numbered placeholders, filled back and read again. target.dat, Fnames.txt,
 * ResultCond.txt and the rain list are written or rewritten toward new folders. The tests also
 * read ASCII grids, the basin table and upstream rain averages, and save and load the calibration
 * settings, including the null returned for a bad or missing file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace IFASCalibrator.Tests
{
    /// <summary>The files a run reads and writes: MP.txt and its writers, target.dat, the model's rewrites, the upstream rain.</summary>
    public class ModelFileTests
    {
        /// <summary>
        /// Copies the sample project and returns its model's MP.txt path; the copy's root comes
        /// back through project for extra files.
        /// </summary>
        private static string SampleMp(out string project)
        {
            project = Ui.CopySampleProject();
            return Path.Combine(project, "SIMU", "Sample", "IN", "MP.txt");
        }

        [Fact]
        public void MpTxtReaderTakesThreeTabLayersTheSubsurfaceValuesAndTheArea()
        {
            string project;
            IfasParameterClass parameters = new IfasParameterClass(SampleMp(out project));

            // The layer keys come out in ParameterLayers order, and the four counts below are per
            // layer in that order.
            Assert.Equal(IfasParameterClass.ParameterLayers, parameters.Parameters.Keys);
            Assert.Equal(new[] { 14, 8, 20, 16 }, parameters.Parameters.Values.Select(l => l.Count));
            Assert.Equal(10m, parameters.AreaValue);
            // River Course holds 20 beans for two cells, ten a cell, so index 12 is the third
            // value of cell 2, named RNS.
            IfasParameterBaseClass.ParameterBean rns2 = parameters.Parameters["River Course"][12];
            Assert.Equal(new object[] { "RNS", 2, 0.03m, true, 0.01m, 0.1m }, new object[] { rns2.Name, rns2.Number, rns2.InitValue, rns2.Enable, rns2.MinValue, rns2.MaxValue });
            // The last Subsurface bean belongs to cell 2 and is read but not enabled.
            IfasParameterBaseClass.ParameterBean sk0d = parameters.Parameters["Subsurface"].Last();
            Assert.Equal(new object[] { "SK0D", 2, 0.001m, false }, new object[] { sk0d.Name, sk0d.Number, sk0d.InitValue, sk0d.Enable });
            // Eight inputs: SKF, SNF, AUD and RNS for each of the two cells.
            Assert.Equal(8, parameters.GetNinput());

            // A file that ends inside a layer keeps only the layers read in full.
            string[] lines = File.ReadAllLines(parameters.MpTxtPath);
            string shortFile = Path.Combine(project, "short.txt");
            // Four lines keep the Surface layer and the next count line; the next layer is then
            // cut short, leaving "10" as the last line.
            File.WriteAllLines(shortFile, lines.Take(4).Concat(new[] { "10" }));
            Assert.Equal(new[] { "Surface" }, new IfasParameterClass(shortFile).Parameters.Keys);
        }

        [Fact]
        public void WritersNumberEnabledParametersAlikeAndMpSettingFillsBackIntoAnMpTxt()
        {
            string project;
            IfasParameterClass parameters = new IfasParameterClass(SampleMp(out project));
            // With log scale on, varfile writes SKF_1's range as base-10 exponents, so 0.001, 0.1
            // and 0.01 become -3, -1 and -2, and the option file marks it with 1.
            parameters.Parameters["Surface"][0].LogScale = true;
            string setting = Path.Combine(project, "MPsetting.txt"), var = Path.Combine(project, "varfile.txt"), option = Path.Combine(project, "option.txt");
            parameters.CreateMPsettingFile(setting);
            parameters.CreateVarFile(var);
            parameters.CreateMPvalueOptionFile(option);

            // Labels run layer by layer and, within a layer, cell by cell: SKF and SNF of cells 1
            // and 2, then AUD, then RNS.
            string[] labels = { "SKF_1", "SNF_1", "SKF_2", "SNF_2", "AUD_1", "AUD_2", "RNS_1", "RNS_2" };
            Assert.Equal(labels, File.ReadAllLines(var).Select(l => l.Split(' ')[0]));
            Assert.Equal("SKF_1   -3 -1 -2", File.ReadAllLines(var)[0]);
            Assert.Equal("SNF_1   0.3 1.5 0.7", File.ReadAllLines(var)[1]);
            Assert.Equal(new[] { "1", "0", "0", "0", "0", "0", "0", "0" }, File.ReadAllLines(option).Select(l => l.Split(' ').Last()));

            string text = File.ReadAllText(setting);
            // Enabled values become numbered placeholders such as {0}, while a following fixed
            // value is written with ten decimals after a tab.
            Assert.Contains("{0}\t0.2000000000", text);
            // Carriage returns are stripped so the check holds for either newline style.
            Assert.Contains(" 2  1\n0.001\n", text.Replace("\r", ""));
            // Placeholder i gets i + 1. In label order, SKF and SNF of both cells read back as 1
            // to 4, and RNS_1 and RNS_2 as 7 and 8.
            for (int i = 0; i < labels.Length; i++)
            {
                text = text.Replace("{" + i + "}", (i + 1).ToString());
            }
            string mp = Path.Combine(project, "MP.txt");
            File.WriteAllText(mp, text);
            IfasParameterClass filled = new IfasParameterClass(mp);
            Assert.Equal(new[] { 14, 8, 20, 16 }, filled.Parameters.Values.Select(l => l.Count));
            Assert.Equal(10m, filled.AreaValue);
            Assert.Equal(new[] { 1m, 2m, 3m, 4m }, filled.Parameters["Surface"].Where(p => p.Name == "SKF" || p.Name == "SNF").Select(p => p.InitValue));
            Assert.Equal(new[] { 7m, 8m }, filled.Parameters["River Course"].Where(p => p.Name == "RNS").Select(p => p.InitValue));
            // Subsurface has no enabled parameter, so its values pass through the template
            // unchanged.
            Assert.Equal(parameters.Parameters["Subsurface"].Select(p => p.InitValue), filled.Parameters["Subsurface"].Select(p => p.InitValue));
        }

        [Fact]
        public void TargetDatListsEnabledTargetsNumberedWithoutGaps()
        {
            ColleoParamClass cpc = new ColleoParamClass();
            cpc.enableTagets = 2;
            cpc.TargetPointList.Add(new ColleoParamClass.TargetPointClass { Col = 3, Row = 3, enable = true });
            cpc.TargetPointList.Add(new ColleoParamClass.TargetPointClass { Col = 1, Row = 1, enable = false });
            cpc.TargetPointList.Add(new ColleoParamClass.TargetPointClass { Col = 12, Row = 105, enable = true });
            string path = Path.GetTempFileName();
            TargetDatFileClass.CreateTargetDatFile(cpc, path);
            // Fixed-width fields: column and row take five characters each and the sequence number
            // ten. The disabled (1, 1) is skipped, so (12, 105) is numbered 2, not 3, and the
            // header counts 2.
            Assert.Equal(new[] { "    2", "    3    3         1", "   12  105         2" }, File.ReadAllLines(path));
        }

        [Fact]
        public void ModelInputRewritesMoveInputsOutputsAndRainUnderTheNewFolders()
        {
            string project = Ui.CopySampleProject();
            string input = Path.Combine(project, "SIMU", "Sample", "IN");
            string newIn = Path.Combine(project, "work", "IN"), newOut = Path.Combine(project, "work", "OUT");

            // A 35-line Fnames.txt loses its line at index 10.
            string fnames = Path.Combine(input, "Fnames.txt");
            List<string> lines = File.ReadAllLines(fnames).ToList();
            // Pads the file to 35 lines so the rewrite sees a full-length file.
            lines.AddRange(Enumerable.Range(0, 35 - lines.Count).Select(i => "line" + i));
            File.WriteAllLines(fnames, lines);
            IfasHandler.CreateFNamesFile(fnames, project, newOut, newIn);
            string[] rewritten = File.ReadAllLines(fnames);
            // The 35 lines lose one.
            Assert.Equal(34, rewritten.Length);
            Assert.DoesNotContain(lines[10], rewritten);
            // Each rewritten line keeps its tab-separated key after the new path.
            Assert.Equal(Path.Combine(newIn, "RainList.txt") + "\tRAIN", rewritten[2]);
            Assert.Equal(Path.Combine(newIn, "TID.txt") + "\tTID", rewritten[4]);
            // Folder entries such as STANK keep a trailing backslash before the tab.
            Assert.Equal(Path.Combine(newOut, "STANK") + "\\\tSTANK", rewritten[5]);
            Assert.Equal(Path.Combine(newOut, "rvkout.dat") + "\tRVKOUT", rewritten[9]);
            Assert.Equal(Path.Combine(project, "SIMU\\Sample\\IN\\MP.txt") + "\tMP", rewritten[0]);

            string resultCond = Path.Combine(input, "ResultCond.txt");
            IfasHandler.ReplaceOutFolderPath(resultCond, project, newOut);
            // In ResultCond.txt only the output folder moves; the IN line stays in the project,
            // and the STANK line keeps its extra field.
            Assert.Equal(new[] { Path.Combine(project, "SIMU\\Sample\\IN\\") + "\tIN", Path.Combine(newOut, "STANK") + "\\\tSTANK\t1" },
                File.ReadAllLines(resultCond).Take(2));

            string rainList = Path.Combine(input, "RainList.txt");
            // The widest possible period keeps every rain step, and the grid paths are pointed at
            // the project's RAIN folder.
            IfasHandler.ReplaceRainFolderPath(rainList, project, DateTime.MinValue, DateTime.MaxValue);
            Assert.Equal("202607010500," + Path.Combine(project, "SIMU\\Sample\\RAIN\\202607010500.asc"), File.ReadAllLines(rainList)[5]);

            string stale = Path.Combine(newOut, "STANK", "old.dat");
            Directory.CreateDirectory(Path.GetDirectoryName(stale));
            File.WriteAllText(stale, "");
            // Rebuilding the out folder leaves exactly the SimuOutputFolderNames subfolders and
            // removes stale files.
            IfasHandler.CreateIfasOutFolder(newOut);
            Assert.Equal(IfasHandler.SimuOutputFolderNames.OrderBy(n => n), Directory.GetDirectories(newOut).Select(Path.GetFileName).OrderBy(n => n));
            Assert.False(File.Exists(stale));
        }

        [Fact]
        public void GridReaderSplitsOnAnySeparatorAndBasinReaderMapsRiversToTheirCells()
        {
            string asc = Path.GetTempFileName();
            // Values are split on tabs, spaces and bars alike, a run of them counting once.
            File.WriteAllLines(asc, new[] { "ncols 3", "nrows 2", "xllcorner 0", "yllcorner 0", "cellsize 1", "NODATA_value -9999", "1\t2 | 3", " 4   5|6" });
            int[,] grid = IfasHandler.ReadAsc(asc);
            // The grid is indexed [column, row].
            Assert.Equal(new[] { 1, 3, 4, 6 }, new[] { grid[0, 0], grid[2, 0], grid[0, 1], grid[2, 1] });

            string basin = Path.GetTempFileName();
            // Columns are n, cellid, riverid and rgd, and the result maps river id to rgd to cell
            // id.
            File.WriteAllLines(basin, new[] { "n,cellid,riverid,rgd", "1,10,1,1", "2,11,1,2", "3,20,2,1" });
            Dictionary<int, Dictionary<int, int>> rivers = IfasHandler.ReadBasinald(basin);
            Assert.Equal(new[] { 1, 2 }, rivers.Keys);
            Assert.Equal(new[] { 10, 11, 20 }, new[] { rivers[1][1], rivers[1][2], rivers[2][1] });
            // A second cell with rgd 2 on river 1.
            File.AppendAllLines(basin, new[] { "4,12,1,2" });
            // A repeated rgd within one river must raise ArgumentException.
            Assert.Throws<ArgumentException>(() => IfasHandler.ReadBasinald(basin));
        }

        [Fact]
        public void UpstreamRainAveragesEveryCellDrainingToTheTargetButItself()
        {
            string project = Ui.CopySampleProject();
            string flow = new IfasHandler(project).GetFlowFilePath();
            // Rain x + 10 y on the sample's 4 x 4 grid, where rows flow east and the last column south.
            string rain = Path.Combine(project, "rain.asc");
            // The first six lines copy the flow file's header, so the rain grid has the flow
            // grid's size.
            File.WriteAllLines(rain, File.ReadAllLines(flow).Take(6).Concat(Enumerable.Range(0, 4).Select(y => string.Join(" ", Enumerable.Range(0, 4).Select(x => x + 10 * y)))));

            // Target (3, 1): row 0 flows east into (3, 0), which flows south into the target, and
            // row 1's first three cells flow east into it. That makes seven cells, and the
            // target's own 13 is left out.
            Assert.Equal((3 + 0 + 1 + 2 + 10 + 11 + 12) / 7.0, new AverageRainOfUpstream(3, 1, flow, rain).ARUS, 10);
            // Every cell drains to the corner (3, 3), so all 15 other cells count.
            Assert.Equal(Enumerable.Range(0, 15).Select(i => i % 4 + 10 * (i / 4)).Average(), new AverageRainOfUpstream(3, 3, flow, rain).ARUS, 10);
            // Nothing drains into the left edge cell (0, 2), so the average is 0.
            Assert.Equal(0, new AverageRainOfUpstream(0, 2, flow, rain).ARUS);

            // A no-data cell (1, 1) is left out of the sum and the count; (0, 1) above it still counts.
            File.WriteAllLines(rain, File.ReadAllLines(rain).Select((line, i) => i == 7 ? "10 -9999 12 13" : line));
            // Cell (1, 1), value 11, drops out, leaving six cells.
            Assert.Equal((3 + 0 + 1 + 2 + 10 + 12) / 6.0, new AverageRainOfUpstream(3, 1, flow, rain).ARUS, 10);
        }

        [Fact]
        public void CalibrationSettingsSaveAndLoadAndABadFileGivesNull()
        {
            string folder = Path.GetDirectoryName(Ui.CopySampleProject());
            string path = Path.Combine(folder, Constants.ColleoParamFileName);
            ColleoParamClass cpc = new ColleoParamClass { Solver = "GA", MaxGen = 4, CalibrationStartDateTime = "202607010200" };
            cpc.TargetPointList.Add(new ColleoParamClass.TargetPointClass { PointName = "outlet", Col = 3, ErrorWeight = 0.5, enable = true });
            cpc.IfasParameters = new IfasParameterClass(Path.Combine(folder, "SampleProject", "SIMU", "Sample", "IN", "MP.txt")).GetIfasParameterBase();
            // SaveColleoParam reports success as true.
            Assert.True(ColleoParamClass.SaveColleoParam(path, cpc));

            ColleoParamClass loaded = ColleoParamClass.LoadColleoParam(path);
            Assert.Equal(new object[] { "GA", 4, "202607010200", "outlet", 0.5, true }, new object[] { loaded.Solver, loaded.MaxGen,
                loaded.CalibrationStartDateTime, loaded.TargetPointList[0].PointName, loaded.TargetPointList[0].ErrorWeight, loaded.TargetPointList[0].enable });
            // The saved base form rebuilds into a full parameter set with the same layers and
            // eight inputs.
            IfasParameterClass parameters = IfasParameterClass.GetIfasParameterByBase(loaded.IfasParameters);
            Assert.Equal(IfasParameterClass.ParameterLayers, parameters.Parameters.Keys);
            Assert.Equal(8, parameters.GetNinput());

            // A non-numeric MaxGen makes the file unreadable as settings.
            File.WriteAllText(path, "<ColleoParamClass><MaxGen>many</MaxGen></ColleoParamClass>");
            Assert.Null(ColleoParamClass.LoadColleoParam(path));
            Assert.Null(ColleoParamClass.LoadColleoParam(Path.Combine(folder, "missing.xml")));
        }
    }
}

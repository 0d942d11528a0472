// Stand-in for the optimizer's "app tool", the script set that runs one model trial (it does the
// work of the makeparamfile, r4ifas and makeappoutfile scripts itself). Its argument is the
// apptoolop.txt that IFASCalibrator writes (one "key value" a line). It writes sfile (MP.txt) from
// mfile (MPsetting.txt) with {i} replaced by value i of paraminfile (10^value where mpvalue_option
// says 1), runs dkmodel in wdir, copies wdir/rvkout.dat to rvk_outfolder/<n + 1>.dat, and writes
// one weighted error a target to paramoutfile, comparing with ms_file over
// [calibration_st, calibration_ed] by func: ms, div or log.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Colleo
{
    internal static class Program
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        private static int Main(string[] args)
        {
            try
            {
                Dictionary<string, string> options = File.ReadAllLines(args[0]).Where(l => l.Trim() != "")
                    .Select(l => l.Trim().Split(new[] { ' ' }, 2))
                    .ToDictionary(p => p[0], p => p.Length > 1 ? p[1].Trim() : "");

                WriteModelParameters(options);
                RunModel(options["dkmodel"], options["wdir"]);

                string rvkOut = Path.Combine(options["wdir"], "rvkout.dat");
                Directory.CreateDirectory(options["rvk_outfolder"]);
                int trials = Directory.GetFiles(options["rvk_outfolder"], "*.dat").Length;
                File.Copy(rvkOut, Path.Combine(options["rvk_outfolder"], (trials + 1) + ".dat"), true);

                File.WriteAllLines(options["paramoutfile"], Errors(options, rvkOut).Select(e => e.ToString("R", Invariant)));
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        private static void WriteModelParameters(Dictionary<string, string> options)
        {
            double[] values = File.ReadAllLines(options["paraminfile"]).Where(l => l.Trim() != "")
                .Select(l => double.Parse(l, Invariant)).ToArray();
            string[] logScale = File.ReadAllLines(options["mpvalue_option"]).Where(l => l.Trim() != "")
                .Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Last()).ToArray();

            string mp = File.ReadAllText(options["mfile"]);
            for (int i = 0; i < values.Length; i++)
            {
                double value = logScale[i] == "1" ? Math.Pow(10, values[i]) : values[i];
                mp = mp.Replace("{" + i + "}", value.ToString("0.0000000000", Invariant));
            }
            File.WriteAllText(options["sfile"], mp);
        }

        private static void RunModel(string model, string workFolder)
        {
            ProcessStartInfo start = new ProcessStartInfo(model, "\"" + workFolder + "\"");
            start.UseShellExecute = false;
            start.WorkingDirectory = workFolder;
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("The model failed with exit code " + process.ExitCode);
            }
        }

        /// <summary>Rows after the header line: time, then one value a target.</summary>
        private static Dictionary<DateTime, double[]> ReadSeries(string path, bool header)
        {
            return File.ReadAllLines(path).Skip(header ? 1 : 0).Where(l => l.Trim() != "")
                .Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .ToDictionary(f => DateTime.ParseExact(f[0], "yyyyMMddHHmm", Invariant),
                              f => f.Skip(1).Select(v => double.Parse(v, Invariant)).ToArray());
        }

        private static IEnumerable<double> Errors(Dictionary<string, string> options, string rvkOut)
        {
            DateTime start = DateTime.ParseExact(options["calibration_st"], "yyyyMMddHHmm", Invariant);
            DateTime end = DateTime.ParseExact(options["calibration_ed"], "yyyyMMddHHmm", Invariant);
            double[] weights = options["errors_weight"].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(w => double.Parse(w, Invariant)).ToArray();
            Dictionary<DateTime, double[]> simulated = ReadSeries(rvkOut, true);
            List<KeyValuePair<DateTime, double[]>> observed = ReadSeries(options["ms_file"], true)
                .Where(o => o.Key >= start && o.Key <= end && simulated.ContainsKey(o.Key)).ToList();

            for (int target = 0; target < weights.Length; target++)
            {
                List<Tuple<double, double>> pairs = observed.Select(o => Tuple.Create(simulated[o.Key][target], o.Value[target])).ToList();
                IEnumerable<double> terms;
                switch (options["func"])
                {
                    case "ms":
                        terms = pairs.Select(p => (p.Item1 - p.Item2) * (p.Item1 - p.Item2));
                        break;
                    case "div":
                        terms = pairs.Where(p => p.Item2 != 0).Select(p => Math.Abs(p.Item1 - p.Item2) / p.Item2);
                        break;
                    case "log":
                        terms = pairs.Select(p => Math.Pow(Math.Log(p.Item1 + 1) - Math.Log(p.Item2 + 1), 2));
                        break;
                    default:
                        throw new ArgumentException("Unknown error function: " + options["func"]);
                }
                yield return (terms.Any() ? terms.Average() : 0) * weights[target];
            }
        }
    }
}

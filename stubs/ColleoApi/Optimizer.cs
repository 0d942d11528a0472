// Stand-in for the optimizer library that IFASCalibrator names as ColleoApi. It reads the
// condition file that the program writes (one "key value" a line) and the variable file
// ("LABEL min max init" a line), and runs a small genetic search: for maxiter attempts, maxgen
// generations of maxpop candidates within the bounds. Each trial writes the candidate to appinfile,
// runs apptool with the apptoolop path, reads ntarget errors from appoutfile and appends
// "p1 ... pn e1 ... ek" to datafile. Solvers and methods it knows: GA with BLX or Uniform.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ColleoApi
{
    public class Optimizer
    {
        private static readonly string[] Solvers = { "GA" };
        private static readonly string[] Methods = { "BLX", "Uniform" };

        private readonly Dictionary<string, string> conditions = new Dictionary<string, string>();
        private readonly Random random = new Random();
        private double[] minimum, maximum, initial;

        public Optimizer(string conditionFilePath)
        {
            foreach (string line in File.ReadAllLines(conditionFilePath).Where(l => l.Trim() != ""))
            {
                string[] pair = line.Trim().Split(new[] { ' ' }, 2);
                conditions[pair[0]] = pair.Length > 1 ? pair[1].Trim() : "";
            }
        }

        private int Number(string key)
        {
            return int.Parse(conditions[key], CultureInfo.InvariantCulture);
        }

        public void Run()
        {
            if (!Solvers.Contains(conditions["solver"]))
                throw new ArgumentException("Unknown solver: " + conditions["solver"]);
            if (!Methods.Contains(conditions["method"]))
                throw new ArgumentException("Unknown method: " + conditions["method"]);

            List<double[]> variables = File.ReadAllLines(conditions["varfile"]).Where(l => l.Trim() != "")
                .Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Skip(1)
                    .Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToList();
            minimum = variables.Select(v => v[0]).ToArray();
            maximum = variables.Select(v => v[1]).ToArray();
            initial = variables.Select(v => v[2]).ToArray();
            if (variables.Count != Number("ninput"))
                throw new InvalidDataException("The variable file holds " + variables.Count + " variables, not ninput " + Number("ninput"));

            int population = Number("maxpop");
            for (int attempt = 0; attempt < Number("maxiter"); attempt++)
            {
                List<double[]> candidates = Enumerable.Range(0, population)
                    .Select(i => attempt == 0 && i == 0 ? (double[])initial.Clone() : RandomCandidate()).ToList();
                for (int generation = 0; generation < Number("maxgen"); generation++)
                {
                    List<Tuple<double[], double>> scored = candidates.Select(c => Tuple.Create(c, Trial(c))).ToList();
                    List<double[]> parents = scored.OrderBy(s => s.Item2).Take(Math.Max(1, (population + 1) / 2)).Select(s => s.Item1).ToList();
                    candidates = parents.Concat(Enumerable.Range(0, population - parents.Count)
                        .Select(i => Child(parents[random.Next(parents.Count)], parents[random.Next(parents.Count)]))).ToList();
                }
            }
        }

        private double[] RandomCandidate()
        {
            return minimum.Select((min, i) => min + random.NextDouble() * (maximum[i] - min)).ToArray();
        }

        /// <summary>BLX: a value from the parents' span widened by half on each side; Uniform: a parent's value moved by up to a tenth of the range.</summary>
        private double[] Child(double[] a, double[] b)
        {
            return a.Select((value, i) =>
            {
                double child;
                if (conditions["method"] == "BLX")
                {
                    double low = Math.Min(value, b[i]), span = Math.Abs(value - b[i]);
                    child = low - 0.5 * span + random.NextDouble() * 2 * span;
                }
                else
                {
                    child = value + (random.NextDouble() - 0.5) * 0.2 * (maximum[i] - minimum[i]);
                }
                return Math.Max(minimum[i], Math.Min(maximum[i], child));
            }).ToArray();
        }

        /// <summary>Runs the app tool on one candidate, appends its datafile line and gives the sum of its errors.</summary>
        private double Trial(double[] candidate)
        {
            File.WriteAllLines(conditions["appinfile"], candidate.Select(v => v.ToString("R", CultureInfo.InvariantCulture)));
            File.Delete(conditions["appoutfile"]);

            ProcessStartInfo start = new ProcessStartInfo(conditions["apptool"], "\"" + conditions["apptoolop"] + "\"");
            start.UseShellExecute = false;
            start.WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(conditions["apptool"]));
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("The app tool failed with exit code " + process.ExitCode);
            }

            double[] errors = File.ReadAllLines(conditions["appoutfile"]).Where(l => l.Trim() != "")
                .Take(Number("ntarget")).Select(l => double.Parse(l, CultureInfo.InvariantCulture)).ToArray();
            if (errors.Length != Number("ntarget"))
                throw new InvalidDataException("The app tool wrote " + errors.Length + " errors, not ntarget " + Number("ntarget"));
            File.AppendAllText(conditions["datafile"], string.Join(" ", candidate.Concat(errors)
                .Select(v => v.ToString("R", CultureInfo.InvariantCulture))) + Environment.NewLine);
            return errors.Sum();
        }
    }
}

// Stand-in for the hydrological model engine, which cannot be had here. Its argument (or the
// current folder) is the work folder. It reads IN/Fnames.txt line 2 (the rain list:
// "yyyyMMddHHmm,<rain grid>" a line), IN/target.dat (count, then "col row n" a line) and IN/MP.txt,
// and for each time step and target gives the discharge of a linear reservoir fed by the rain at
// the target's cell: runoff share 1 - min(0.9, 5 SKF), time constant 1 + 5 SNF + 50 RNS + AUD hours
// (first cell's values), area from MP.txt's last line. It writes rvkout.dat in the work folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace DokenModel
{
    internal static class Program
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private static readonly char[] Blanks = { ' ', '\t' };

        /// <summary>The model files hold Windows paths.</summary>
        private static string LocalPath(string path)
        {
            return path.Trim().Replace('\\', Path.DirectorySeparatorChar);
        }

        private static string[] Fields(string line)
        {
            return line.Split(Blanks, StringSplitOptions.RemoveEmptyEntries);
        }

        private static int Main(string[] args)
        {
            try
            {
                string workFolder = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
                string input = Path.Combine(workFolder, "IN");

                string rainList = LocalPath(File.ReadAllLines(Path.Combine(input, "Fnames.txt"))[2].Split('\t')[0]);
                List<int[]> targets = File.ReadAllLines(Path.Combine(input, "target.dat")).Skip(1).Where(l => l.Trim() != "")
                    .Select(l => Fields(l).Take(2).Select(int.Parse).ToArray()).ToList();

                // MP.txt: a count line and one tab row a cell for each of the first three layers.
                string[] mp = File.ReadAllLines(Path.Combine(input, "MP.txt"));
                double[] surface = Fields(mp[1]).Select(v => double.Parse(v, Invariant)).ToArray();
                int aquiferAt = int.Parse(mp[0].Trim()) + 1;
                double[] aquifer = Fields(mp[aquiferAt + 1]).Select(v => double.Parse(v, Invariant)).ToArray();
                int riverAt = aquiferAt + int.Parse(mp[aquiferAt].Trim()) + 1;
                double[] river = Fields(mp[riverAt + 1]).Select(v => double.Parse(v, Invariant)).ToArray();
                double area = double.Parse(mp.Last(l => l.Trim() != ""), Invariant);

                double runoff = 1 - Math.Min(0.9, 5 * surface[0]);
                double hours = 1 + 5 * surface[4] + 50 * river[2] + aquifer[0];
                double[] storage = new double[targets.Count];

                List<string> output = new List<string> { "DATE " + string.Join(" ", targets.Select((t, i) => "Q" + (i + 1))) };
                foreach (string line in File.ReadAllLines(LocalPath(rainList)).Where(l => l.Trim() != ""))
                {
                    string[] entry = line.Split(',');
                    double[,] rain = ReadGrid(LocalPath(entry[1]));
                    List<string> row = new List<string> { entry[0].Trim() };
                    for (int i = 0; i < targets.Count; i++)
                    {
                        // mm/h over the area (km2) in m3/s.
                        storage[i] += rain[targets[i][0], targets[i][1]] * runoff * area / 3.6;
                        double discharge = storage[i] / hours;
                        storage[i] -= discharge;
                        row.Add(discharge.ToString("0.000", Invariant));
                    }
                    output.Add(string.Join(" ", row));
                }
                File.WriteAllLines(Path.Combine(workFolder, "rvkout.dat"), output);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        /// <summary>An ASCII grid: six header lines, then rows from the top; indexed [column, row].</summary>
        private static double[,] ReadGrid(string path)
        {
            string[] lines = File.ReadAllLines(path);
            int columns = int.Parse(Fields(lines[0])[1]), rows = int.Parse(Fields(lines[1])[1]);
            double[,] grid = new double[columns, rows];
            for (int y = 0; y < rows; y++)
            {
                string[] values = Fields(lines[6 + y]);
                for (int x = 0; x < columns; x++) grid[x, y] = double.Parse(values[x], Invariant);
            }
            return grid;
        }
    }
}

/*
 * Locates files inside an IFAS project folder, rewrites the paths written in a model's settings
 * text files so they point at a given project or output folder, recreates the simulation output
 * subfolders, and parses a grid ASCII file and the Basinald CSV. An instance carries only the
 * project path, fixed in the constructor, and HasIfasModel, which stays null until
 * CreateIfasModelInstance builds an IfasModel for one model under SIMU. The rewriting and reading
 * methods are static and take every path as an argument, so they run without an instance. Each
 * rewriting method reads a whole file with File.ReadAllLines, edits lines in memory and writes
 * them back over the same file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

namespace IFASCalibrator
{
    public class IfasHandler
    {
        /// <summary>
        /// Null until CreateIfasModelInstance runs; each call replaces it with a model for the
        /// given name.
        /// </summary>
        public IfasModel HasIfasModel;

        // FLOWに関連
        public const string FlowFolderName = "FLOW";
        public const string FlowFileName = "FLOW.asc";
        /// <summary>
        /// The 15 subfolders CreateIfasOutFolder wipes and recreates under a model output path; as
        /// a static mutable array, any change to it affects every later call.
        /// </summary>
        public static string[] SimuOutputFolderNames = { "STANK", "GTANK", "RTANK", "SFIN", "GWIN", "RVIN", "RVKIN", "SF2GW", "DQIN", "DQOUT", "DTOTAL", "EVPT", "SSTANK", "SSIN", "SS2GW", };

        // Model IN folder
        public const string FnameFileName = "Fnames.txt";
        public const string ResultCondFileName = "ResultCond.txt";
        public const string MPtxtFileName = "MP.txt";
        public const string RGDtxtFileName = "RGD.txt";
        public const string BasinaldFileName = "Basinald.dat"; //DBDATAフォルダ内basinaldからコピー
        public const string TIDtxtFileName = "TID.txt";
        public const string SimulationIni = "Simulation.ini";

        // IFASフォルダ内のフォルダ名
        public const string BasinFolderName = "Basin";
        public const string DbdataFolderName = "DBDATA";
        public const string SimuFolderName = "SIMU";
        public const string EvptFolderName = "EVPT";
        // モデルフォルダ内のフォルダ名
        public const string SimuINFolderName = "IN";
        public const string SimuOUTFolderName = "OUT";

        public string IfasProjectPath { get; private set; }

        /// <summary>
        /// IFASモデル
        /// </summary>
        public class IfasModel
        {
            #region プロパティ
            public string IfasModelName { get; private set; }
            public string IfasModelPath { get; private set; }
            public string FnameFilePath { get; private set; }
            public string ResultCondFilePath { get; private set; }
            public string MPtxtFilePath { get; private set; }
            public string RGDtxtFilePath { get; private set; }
            public string TIDtxtFilePath { get; private set; }
            public string SimulationIniFilePath { get; private set; }
            #endregion プロパティ



            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="ifasproj_path">IFASプロジェクトフォルダパス</param>
            /// <param name="model_name">モデル名</param>
            public IfasModel(string ifasproj_path, string model_name)
            {
                // モデル名
                this.IfasModelName = model_name;
                // モデルパス
                this.IfasModelPath = Path.Combine(ifasproj_path, SimuFolderName, model_name);
                // Fnamesファイルパス
                this.FnameFilePath = Path.Combine(IfasModelPath,SimuINFolderName, FnameFileName);
                // ResultCondファイルパス
                this.ResultCondFilePath = Path.Combine(IfasModelPath, SimuINFolderName, ResultCondFileName);
                // Every IN file sits in SIMU\<model>\IN; e.g. project C:\P and model M give
                // C:\P\SIMU\M\IN\MP.txt.
                this.MPtxtFilePath = Path.Combine(IfasModelPath, SimuINFolderName, MPtxtFileName);
                this.RGDtxtFilePath = Path.Combine(IfasModelPath, SimuINFolderName, RGDtxtFileName);
                this.TIDtxtFilePath = Path.Combine(IfasModelPath, SimuINFolderName, TIDtxtFileName);
                // Simulation.ini is taken from the model folder itself, one level above IN.
                this.SimulationIniFilePath = Path.Combine(IfasModelPath, SimulationIni);
            }

        }

        public IfasHandler(string ifasproj_path)
        {
            this.IfasProjectPath = ifasproj_path;
        }

        public string[] GetSimulationModels()
        {
            try
            {

                // Returns full folder paths such as C:\P\SIMU\M rather than bare model names.
                var simu_model_folder = Directory.GetDirectories(Path.Combine(this.IfasProjectPath, SimuFolderName));

                return simu_model_folder;
            }
            catch
            {
                // Any failure, including a missing SIMU folder, yields null rather than an empty
                // array, so callers must check for null.
                return null;
            }

        }

        public void CreateIfasModelInstance(string model_name)
        {
            HasIfasModel = new IfasModel(this.IfasProjectPath, model_name);
        }

        #region IFASモデル設定


        /// <summary>
        /// [IFASモデル]必要なファイル群を作るための関数
        /// </summary>
        /// <param name="targetFilePath"></param>
        public static void CreateFNamesFile(string targetFilePath,string ifasProjectPath,string newOutPath, string newInPath)
        {
            // The edits below rely on a fixed line layout by position rather than searching for
            // keys.
            var contents = File.ReadAllLines(targetFilePath);

            // A 35-entry array is shortened to 34 by dropping index 10: entries 11 to 34 shift up
            // one place and the last slot is cut, so the old index 11 becomes index 10. Any other
            // length is kept as is.
            if(contents.Length == 35)
            {
                for (int i = 10; i < contents.Length - 1; i++)
                {
                    contents[i] = contents[i + 1];
                }

                Array.Resize(ref contents, contents.Length - 1);
            }

            // Indexes 2 to 4 have their first tab field redirected to newInPath keeping only the
            // file name, e.g. X:\old\IN\rain.txt becomes newInPath\rain.txt. A file with fewer
            // than five lines throws IndexOutOfRangeException here.
            var line_rain = contents[2].Split('\t');
            line_rain[0] = Path.Combine(newInPath, Path.GetFileName(line_rain[0]));
            contents[2] = string.Join("\t", line_rain);

            var line_RGD = contents[3].Split('\t');
            line_RGD[0] = Path.Combine(newInPath, Path.GetFileName(line_RGD[0]));
            contents[3] = string.Join("\t", line_RGD);

            var line_CRED = contents[4].Split('\t');
            line_CRED[0] = Path.Combine(newInPath, Path.GetFileName(line_CRED[0]));
            contents[4] = string.Join("\t", line_CRED);

            // The doubled escapes yield regexes that match literal backslashes, e.g.
            // .+\\SIMU\\.+\\OUT\\.+; matching is case-sensitive and tests the whole line, not only
            // its first field.
            var out_pattern = ".+\\\\SIMU\\\\.+\\\\OUT\\\\.+";
            var in_pattern = ".+\\\\SIMU\\\\.+\\\\IN\\\\.+";
            // The EVPT patterns also require the text EVPT:in or EVPT:out on the line, which keeps
            // input and output evaporation entries apart.
            var evpt_in_pateern = ".+\\\\.+\\\\EVPT\\\\.+(EVPT:in)";
            var evpt_out_pattern = ".+\\\\.+\\\\EVPT\\\\.+(EVPT:out)";

            // Each test reads contents[i] as left by the branches before it, so a line already
            // rewritten by the OUT branch is tested against the later patterns in its new form.
            for (int i = 0; i < contents.Length; i++)
            {
                if (Regex.IsMatch(contents[i], out_pattern))
                {
                    var items = contents[i].Split('\t');
                    // Only the first tab field is changed; the other fields are rejoined
                    // untouched.
                    string pattern = @"[\\]$";

					string path = items[0].Trim();
                    //フォルダの場合
                    if (Regex.IsMatch(path, pattern))
                    {
                        // The trailing backslash is removed first because Path.GetFileName of a
                        // path ending in a separator returns an empty string; e.g.
                        // D:\X\SIMU\M\OUT\STANK\ becomes newOutPath\STANK\ with the backslash
                        // added back.
                        path = path.TrimEnd('\\');
                        path = Path.Combine(newOutPath, Path.GetFileName(path));
                        path += @"\";
                    }
                    //ファイルの場合
                    else
                    {
                        path = Path.Combine(newOutPath, Path.GetFileName(path));
                    }

                    //上書き
                    items[0] = path;
                    contents[i] = string.Join("\t", items);
                }

                if (Regex.IsMatch(contents[i], in_pattern))
                {
                    var items = contents[i].Split('\t');
                    var path = items[0].Trim();

                    // Applies only when SIMU occurs after the start: everything before its first
                    // occurrence is cut and replaced by ifasProjectPath, e.g.
                    // E:\old\proj\SIMU\M\IN\RGD.txt becomes ifasProjectPath\SIMU\M\IN\RGD.txt. A
                    // path that starts with SIMU, or lacks it, stays as is.
                    if (path.IndexOf(SimuFolderName) > 0)
                    {
                        path = path.Remove(0, path.IndexOf(SimuFolderName));
                        path = Path.Combine(ifasProjectPath, path);
                        items[0] = path;
                        contents[i] = string.Join("\t", items);
                    }
                }

                if (Regex.IsMatch(contents[i], evpt_in_pateern))
                {
                    var items = contents[i].Split('\t');
                    var path = items[0].Trim();

                    if (path.IndexOf(IfasHandler.EvptFolderName) > 0)
                    {
                        // Same re-rooting as for IN paths, keyed on the first EVPT in the path and
                        // rooted at the project folder.
                        path = path.Remove(0, path.IndexOf(IfasHandler.EvptFolderName));
                        path = Path.Combine(ifasProjectPath, path);
                        items[0] = path;
                        contents[i] = string.Join("\t", items);
                    }
                }

                if (Regex.IsMatch(contents[i], evpt_out_pattern))
                {
                    var items = contents[i].Split('\t');
                    var path = items[0].Trim();

                    if (path.IndexOf(IfasHandler.EvptFolderName) > 0)
                    {
                        path = path.Remove(0, path.IndexOf(IfasHandler.EvptFolderName));
                        // EVPT:out entries keep their EVPT\... tail but are rooted at newOutPath
                        // instead of the project folder.
                        path = Path.Combine(newOutPath, path);
                        items[0] = path;
                        contents[i] = string.Join("\t", items);
                    }
                }

                File.WriteAllLines(targetFilePath, contents);
            }
        }

        /// <summary>
        /// Fnames.txtやResultCond.txt内の出力先フォルダを置き換えます
        /// aaa/SIMU/model_name/OUT/foldername
        /// </summary>
        /// <param name="targetFilePath">Fnames.txtのパス</param>
        /// <param name="ifasProjectPath">IFASプロジェクトパス</param>
        /// <param name="newPath">newOut</param>
        public static void ReplaceOutFolderPath(string targetFilePath, string ifasProjectPath, string newPath)
        {
            // Unlike CreateFNamesFile, this makes no assumption about line order or count, and
            // writes the file once after the loop.
            var contents = File.ReadAllLines(targetFilePath);


            var out_pattern = @".+\\SIMU\\.+\\OUT\\.+";
            // in_pattern and basin_pattern have no trailing .+, so they match any line containing
            // SIMU\...\IN\ or SIMU\...\BASIN\ with a backslash after the folder; BASIN is matched
            // in upper case only.
            var in_pattern = @".+\\SIMU\\.+\\IN\\";
            var basin_pattern = @".+\\SIMU\\.+\\BASIN\\";

            for (int i = 0; i < contents.Length; i++)
            {
                if (Regex.IsMatch(contents[i], out_pattern))
                {

                    var items = contents[i].Split('\t');

                    string pattern = @"[\\]$";

                    string path = items[0].Trim();
                    //フォルダの場合
                    if (Regex.IsMatch(path, pattern))
                    {
                        path = path.TrimEnd('\\');
                        path = Path.Combine(newPath, Path.GetFileName(path));
                        path += @"\";
                    }
                    //ファイルの場合
                    else
                    {
                        path = Path.Combine(newPath, Path.GetFileName(path));
                    }

                    //上書き
                    items[0] = path;
                    contents[i] = string.Join("\t", items);
                }

                if (Regex.IsMatch(contents[i], in_pattern) || Regex.IsMatch(contents[i],basin_pattern))
                {
                    //Simulationフォルダより上の階層のパスが入っている場合、それをprojectフォルダ以下のパスに置き換える
                    var items = contents[i].Split('\t');
                    var path = items[0].Trim();

                    // Same rule as in CreateFNamesFile: the path is re-rooted at ifasProjectPath
                    // only when SIMU appears after its start.
                    if (path.IndexOf(SimuFolderName) > 0)
                    {
                        path = path.Remove(0, path.IndexOf(SimuFolderName));
                        path = Path.Combine(ifasProjectPath, path);
                        items[0] = path;
                        contents[i] = string.Join("\t", items);
                    }

                }

            }

            File.WriteAllLines(targetFilePath, contents);
        }


        /// <summary>
        /// 雨系列データフォルダを書き換えます
        /// </summary>
        /// <param name="targetFilePath"></param>
        public static void ReplaceRainFolderPath(string targetFilePath,string ifasProjectPath, DateTime startDateTime, DateTime endDateTime)
        {
            // Rain entries are comma separated with the path in the second field, so a matching
            // line without a comma throws IndexOutOfRangeException.
            var contents = File.ReadAllLines(targetFilePath);

            var pattern = @".+\\SIMU\\.+\\RAIN\\.+";

            for (int i = 0; i < contents.Length; i++)
            {
                if (Regex.IsMatch(contents[i], pattern))
                {
                    var items = contents[i].Split(',');
                    var path = items[1].Trim();

                    // E.g. old\SIMU\M\RAIN\r1.csv becomes ifasProjectPath\SIMU\M\RAIN\r1.csv; the
                    // other fields keep their text.
                    if (path.IndexOf(SimuFolderName) > 0)
                    {
                        path = path.Remove(0, path.IndexOf(SimuFolderName));
                        path = Path.Combine(ifasProjectPath, path);
                        items[1] = path;
                        contents[i] = string.Join(",", items);
                    }
                }
            }
            File.WriteAllLines(targetFilePath, contents);
        }

        /// <summary>
        /// 毎回新規でIFASのfunction_outフォルダを作成
        /// 確実に初期化するため if文によるチェック掛けずに必ず作成
        /// </summary>
        /// <param name="targetPath">target_outputモデルパス</param>
        public static void CreateIfasOutFolder(string targetPath)
        {

            //既に同名のフォルダが入っていたら、それを削除してからつくる
            foreach (var outfolder in SimuOutputFolderNames)
            {
                // Each listed folder ends up present and empty, whatever it held before.
                var outfolder_path = Path.Combine(targetPath, outfolder);

                if (Directory.Exists(outfolder_path))
                {
                    // Delete(true) removes the folder with all its files and subfolders;
                    // CreateDirectory then makes a new empty one.
                    DirectoryInfo di = new DirectoryInfo(outfolder_path);
                    //Read-Only属性なども無視して削除
                    di.Delete(true);
                }

                // フォルダ作成
                Directory.CreateDirectory(outfolder_path);
            }
        }

        #endregion


        #region IFAS設定ファイル　データフォルダ情報取得

        /// <summary>
        /// FLOW.ascのフルパスを渡す
        /// </summary>
        /// <returns></returns>
        public string GetFlowFilePath()
        {
            return Path.Combine(this.IfasProjectPath, FlowFolderName, FlowFileName);
        }

        /// <summary>
        /// RGD.txt（地域区分ファイル）のフルパスを渡す
        /// </summary>
        /// <param name="modelname"></param>
        /// <returns></returns>
        public string GetRGDtxtFilePath(string modelname)
        {
            // Builds the same path as IfasModel.RGDtxtFilePath for that model, without needing
            // HasIfasModel to be set.
            return Path.Combine(IfasProjectPath, SimuFolderName, modelname, SimuINFolderName, RGDtxtFileName);
        }
        /// <summary>
        /// basinald.datのフルパスを渡す
        /// </summary>
        /// <returns></returns>
        public string GetCellIDFilePath()
        {
            // Basinald.dat is read from the project's DBDATA folder, not from a model folder.
            return Path.Combine(IfasProjectPath, DbdataFolderName, BasinaldFileName);
        }


        /// <summary>
        /// asciiファイル読込
        /// </summary>
        /// <param name="filePath">filePath</param>
        /// <returns>取得したデータを2次元配列で返す</returns>
        public static int[,] ReadAsc(string filePath)
        {
            // Collapses runs of spaces, tabs and '|' (a literal inside the character class) to one
            // space, trims, then splits. A null line, as at end of file, gives a one-element array
            // holding an empty string, so indexing [1] on it throws.
            System.Func<string, string[]> toStringArray = (line) =>
            {
                // 先頭と終端のスペースを取り除いて分割
                string pattern = @"[ |\t]+";
                string space = " ";
                string[] lineArray = { string.Empty };

                if (line != null)
                {
                    line = Regex.Replace(line, pattern, space).Trim();
                    lineArray = line.Split(space.ToCharArray());
                }

                return lineArray;
            };

            int[,] ascFile = null;

            using (StreamReader sr = new StreamReader(filePath))
            {
                // The second token of the first two header lines gives the column count and then
                // the row count, e.g. ncols 120 and nrows 80 give a 120 by 80 grid; non-integer
                // text throws FormatException.
                int xSize = Convert.ToInt32(toStringArray(sr.ReadLine())[1]);
                int ySize = Convert.ToInt32(toStringArray(sr.ReadLine())[1]);
                int yIndex;

                // 使わない要素を削除
                for (int i = 0; i < 4; i++)
                {
                    sr.ReadLine();
                }

                // 列数でインスタンス化
                ascFile = new int[xSize, ySize];

                yIndex = 0;
                while (sr.Peek() >= 0)
                {
                    string[] numbers = toStringArray(sr.ReadLine());

                    // Only the first xSize tokens of each line are read; a shorter line, more data
                    // lines than ySize, a blank line or a non-integer value such as 1.5 throws.
                    for (int i = 0; i < xSize; ++i)
                    {
                        ascFile[i, yIndex] = Convert.ToInt32(numbers[i]);
                    }

                    yIndex++;
                }
            }

            return ascFile;
        }


        /// <summary>
        /// Basinald.datを読み込む
        /// </summary>
        /// <param name="filePath">Basinald.datのファイルパス</param>
        /// <returns>
        /// Key : riverid
        /// Key : rgd　Value : cellid
        /// </returns>
        public static Dictionary<Int32, Dictionary<Int32, Int32>> ReadBasinald(string filePath)
        {
            // Column 0 is ignored; a line a,15,3,2 stores ret_val[3][2] = 15.
            Dictionary<Int32, Dictionary<Int32, Int32>> ret_val = new Dictionary<int, Dictionary<int, int>>();
            using (StreamReader file = new StreamReader(filePath))
            {
                // The first line is treated as a header and skipped.
                file.ReadLine();
                string line;
                while ((line = file.ReadLine()) != null)
                {
                    string[] values = line.Split(',');
                    int cellid = int.Parse(values[1]);
                    int riverid = int.Parse(values[2]);
                    int rgd = int.Parse(values[3]);

                    if (!ret_val.ContainsKey(riverid))
                    {
                        ret_val.Add(riverid, new Dictionary<int, int>());
                    }
                    // A repeated rgd within one riverid makes Dictionary.Add throw
                    // ArgumentException; blank or non-numeric fields throw from int.Parse.
                    ret_val[riverid].Add(rgd, cellid);
                }
            }
            return ret_val;
        }

        #endregion

        #region シミュレーション設定ファイル TIDの変更
        /// <summary>
        /// TIDファイルを読み込み、そのまま書き戻す
        /// </summary>
        /// <param name="targetFilePath"></param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        internal static void CreateTIDFile(string targetFilePath, DateTime startDateTime, DateTime endDateTime)
        {
            // The text is kept, but File.WriteAllLines writes UTF-8 with platform line endings, so
            // a file stored in another encoding or newline style changes on disk.
            var lines = File.ReadAllLines(targetFilePath);

            File.WriteAllLines(targetFilePath, lines);
        }

        #endregion 


    }
}

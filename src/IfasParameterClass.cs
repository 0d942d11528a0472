/*
 * Loads the model's parameter file into four named layers of ParameterBean lists and writes them
 * back out as calibration input files. The constructor reads three tab-separated layers, each
 * after a line holding its cell count, then a fourth layer with one value per line, and takes the
 * final line as AreaValue. Enable flags and default bounds come from the Calibration settings.
 * CreateMPsettingFile, CreateVarFile and CreateMPvalueOptionFile walk layers, cells and names in
 * the same order and pick out the same enabled parameters, so the n-th placeholder in the settings
 * file matches the n-th line of the other two, and GetNinput counts them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Configuration;


namespace IFASCalibrator
{
    public class IfasParameterClass : IfasParameterBaseClass
    {
        /// <summary>
        /// Maps a layer name from ParameterLayers to its beans, one per name per cell, with Number
        /// as the 1-based cell index within the layer. Every writer looks layers up by
        /// ParameterLayers[index], so the dictionary's own order is never relied on; it holds only
        /// three entries when the file has no fourth-layer values.
        /// </summary>
        public Dictionary<string, List<ParameterBean>> Parameters;

        /// <summary>
        /// Index-aligned with ParameterNames: layer k is stored under ParameterLayers[k] and its
        /// columns are named by ParameterNames[k]. The constructor and GetIfasParameterByBase
        /// choose the next key by the dictionary's current Count or the list index, so layers must
        /// arrive in this order.
        /// </summary>
        public static string[] ParameterLayers = new string[] { "Surface", "Aquifer", "River Course", "Subsurface" };
        /// <summary>
        /// Column order per layer: each cell yields one bean per name, e.g. seven per Surface cell
        /// and eight per Subsurface cell.
        /// </summary>
        public static string[][] ParameterNames = new string[][] 
        { 
            new string[] { "SKF","HFMXD", "HFMND", "HFOD", "SNF", "FALFX", "HIFD"}, 
            new string[] { "AUD",  "AGD",  "HCGD", "HIGD" },
            new string[] { "RBW","RBS","RNS","RRID","RGWD","RHW","RHS","RBH","RBET","RLCOF" },
            new string[] { "SKD","SKX","HMXSD","STS","STW","SBD","HISD0_SS","SK0D"}
        };

        //Private Constructor
        private IfasParameterClass()
        {
        }


        /// <summary>
        /// Each line is handled by state: when targetList is null or the current layer is full
        /// (count reached cellCount), the line is a layer header; otherwise it is a row of the
        /// current layer. No parse here is guarded, so a missing file or a bad number throws.
        /// </summary>
        public IfasParameterClass(string mptxt_path)
        {
            MpTxtPath = mptxt_path;
            string[] lines = File.ReadAllLines(MpTxtPath);
            // The last line is the area value, read up front; the loop ends before it is treated
            // as parameter data.
            AreaValue = decimal.Parse(lines.Last());

            this.Parameters = new Dictionary<string, List<ParameterBean>>();
            int count = 0;
            int cellCount = -1;
            List<ParameterBean> targetList = null;
            for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
            {
                if (targetList == null || count >= cellCount)
                {
                    targetList = new List<ParameterBean>();
                    count = 0;

                    // The first three headers hold only the count; their rows then come one per
                    // loop pass through the else branch below.
                    if (this.Parameters.Count < 3)
                    {
                        cellCount = int.Parse(lines[lineIndex].Trim());
                    }
                    else
                    {
                        // If only the header and the area line remain, there are no fourth-layer
                        // values and the dictionary keeps three layers.
                        if (lines.Length - lineIndex <= 2) break;
                        // The fourth header can carry further fields, e.g. " 5  1" as
                        // CreateMPsettingFile writes it; only the first token is the cell count.
                        cellCount = int.Parse(lines[lineIndex].Trim().Split(' ')[0].Trim());
                        lineIndex++;
                        // Reads cellCount × names lines in one go, one value per line and cell by
                        // cell (5 cells × 8 names = 40 lines), advancing lineIndex here rather
                        // than through the outer loop.
                        for (int j = 0; j < cellCount; j++)
                        {
                            for (int i = 0; i < ParameterNames[this.Parameters.Count()].Count(); i++)
                            {
                                ParameterBean newBean = new ParameterBean();
                                newBean.Number = count + 1;
                                newBean.Name = ParameterNames[this.Parameters.Count()][i];
                                newBean.InitValue = decimal.Parse(lines[lineIndex]);
                                try
                                {
                                    // The settings lookup falls back from the per-cell key to the
                                    // per-name key: SKF in cell 3 tries SKF3_Enable, then
                                    // SKF_Enable, and otherwise is disabled. Min and max follow
                                    // the same order and fall back to 0, here and in the
                                    // tab-separated branch.
                                    newBean.Enable = (bool)Properties.Calibration.Default[newBean.Name + (count + 1) + "_Enable"];
                                }
                                catch (System.Configuration.SettingsPropertyNotFoundException ex)
                                {
                                    try
                                    {
                                        newBean.Enable = (bool)Properties.Calibration.Default[newBean.Name + "_Enable"];
                                    }
                                    catch (System.Configuration.SettingsPropertyNotFoundException ey) 
                                    {
                                        newBean.Enable = false;
                                    }

                                }
                                try
                                {
                                    newBean.MinValue = (decimal)Properties.Calibration.Default[newBean.Name + (count + 1) + "_DEF_MIN"];
                                }
                                catch (System.Configuration.SettingsPropertyNotFoundException ex)
                                {
                                    try
                                    {
                                        newBean.MinValue = (decimal)Properties.Calibration.Default[newBean.Name+ "_DEF_MIN"];
                                    }
                                    catch (System.Configuration.SettingsPropertyNotFoundException ey)
                                    {
                                        newBean.MinValue = 0;
                                    }
                                }
                                try
                                {
                                    newBean.MaxValue = (decimal)Properties.Calibration.Default[newBean.Name + (count + 1) + "_DEF_MAX"];
                                }
                                catch (System.Configuration.SettingsPropertyNotFoundException ex)
                                {
                                    try
                                    {
                                        newBean.MaxValue = (decimal)Properties.Calibration.Default[newBean.Name + "_DEF_MAX"];
                                    }
                                    catch (System.Configuration.SettingsPropertyNotFoundException ey)
                                    {
                                        newBean.MaxValue = 0;
                                    }
                                }
                                targetList.Add(newBean);
                                lineIndex++;
                            }
                            count++;
                        }
                        // Once the fourth layer is stored, the loop ends; the area value was
                        // already taken from the last line.
                        this.Parameters.Add(ParameterLayers[this.Parameters.Count()], targetList);
                        break;
                    }
                }
                else
                {
                    // Column i is named ParameterNames[layer][i], so a row may not have more
                    // columns than the layer has names. A row with fewer gives that cell fewer
                    // beans, and the writers' First lookup then throws.
                    string[] lineSp = lines[lineIndex].Split('\t');
                    for (int i = 0; i < lineSp.Count(); i++)
                    {
                        ParameterBean newBean = new ParameterBean();
                        // count is incremented only after the row, so Number is the 1-based row
                        // index within the layer.
                        newBean.Number = count + 1;
                        newBean.Name = ParameterNames[this.Parameters.Count()][i];
                        newBean.InitValue = decimal.Parse(lineSp[i]);
                        try
                        {
                            newBean.Enable = (bool)Properties.Calibration.Default[newBean.Name + (count + 1) + "_Enable"];
                        }
                        catch (System.Configuration.SettingsPropertyNotFoundException ex)
                        {
                            try
                            {
                                newBean.Enable = (bool)Properties.Calibration.Default[newBean.Name+ "_Enable"];
                            }
                            catch (System.Configuration.SettingsPropertyNotFoundException ey)
                            {
                                newBean.Enable = false;
                            }
                        }
                        try
                        {
                            newBean.MinValue = (decimal)Properties.Calibration.Default[newBean.Name + (count + 1) + "_DEF_MIN"];
                        }
                        catch (System.Configuration.SettingsPropertyNotFoundException ex)
                        {
                            try
                            {
                                newBean.MinValue = (decimal)Properties.Calibration.Default[newBean.Name+ "_DEF_MIN"];
                            }
                            catch (System.Configuration.SettingsPropertyNotFoundException ey)
                            {
                                newBean.MinValue = 0;
                            }
                        }
                        try
                        {
                            newBean.MaxValue = (decimal)Properties.Calibration.Default[newBean.Name + (count + 1) + "_DEF_MAX"];
                        }
                        catch (System.Configuration.SettingsPropertyNotFoundException ex)
                        {
                            try
                            {
                                newBean.MaxValue = (decimal)Properties.Calibration.Default[newBean.Name + "_DEF_MAX"];
                            }
                            catch (System.Configuration.SettingsPropertyNotFoundException ey)
                            {
                                newBean.MaxValue = 0;
                            }
                        }
                        targetList.Add(newBean);
                    }
                    count++;

                    // The layer is stored after its last row; the next pass then finds count >=
                    // cellCount and reads its line as the next header.
                    if (count == cellCount)
                    {
                        this.Parameters.Add(ParameterLayers[this.Parameters.Count()], targetList);
                    }
                }
            }
        }

        //mp_setting.txtの作成
        public void CreateMPsettingFile(string path)
        {
            // Placeholder numbers run across all layers and are not reset per layer; the first
            // enabled parameter becomes {0}.
            int count = 0;
            StringBuilder sb = new StringBuilder();
            for (int layer = 0; layer < this.Parameters.Count; layer++)
            {
                var targetList = this.Parameters[ParameterLayers[layer]]; 
                // The largest Number is the cell count. Max throws on an empty layer, and First
                // below throws if a cell lacks a bean for any of the layer's names.
                int cellCount = targetList.Max( p => p.Number);
                // Layers 0 to 2 are written as tab-separated lines of one row per cell. The fourth
                // layer (index 3) gets a count line with "  1" and one value per line, as the
                // constructor reads it.
                if (layer < 3)
                {
                    sb.AppendLine(" " + cellCount);
                }
                else
                {
                    sb.AppendLine(" " + cellCount + "  1");
                }

                for (int cellNumber = 1; cellNumber <= cellCount; cellNumber++)
                {
                    for (int i = 0; i < ParameterNames[layer].Length; i++)
                    {
                        var target = targetList.First(p => p.Number == cellNumber && p.Name == ParameterNames[layer][i]);
                        if (layer < 3)
                        {
                            string newStr;
                                // A disabled parameter keeps its initial value with ten decimals,
                                // e.g. 0.05 as 0.0500000000; an enabled one becomes a numbered
                                // placeholder such as {4}, in the order CreateVarFile writes its
                                // lines.
                                if (!target.Enable)
                                {
                                    newStr = target.InitValue.ToString("0.0000000000") + "\t";
                                }
                                else
                                {
                                    newStr = "{" + count + "}\t";
                                    count++;
                                }
                            // The last column drops its trailing tab and ends the row with a bare
                            // line feed rather than the AppendLine used for headers.
                            if (i == ParameterNames[layer].Length - 1)
                            {
                                newStr = newStr.TrimEnd() + "\n";
                            }
                            sb.Append(newStr);
                        }
                        else
                        {
                            if (!target.Enable)
                            {
                                // Fourth-layer values use the default decimal ToString, not the
                                // fixed ten-decimal format.
                                sb.AppendLine(target.InitValue.ToString());
                            }
                            else
                            {
                                sb.AppendLine("{"+ count +"}" );
                                count++;
                            }
                        }
                    }
                }
            }
            // The area value goes last, where the constructor reads it with lines.Last().
            sb.AppendLine(this.AreaValue.ToString());
            File.WriteAllText(path, sb.ToString());
        }

        //input_mp.varの作成
        public void CreateVarFile(string path)
        {
            // Writes one line per enabled parameter in the same layer, cell and name order as
            // CreateMPsettingFile, so line n describes placeholder {n}.
            var sb = new StringBuilder();
            for (int layer = 0; layer < this.Parameters.Count; layer++)
            {
                var targetList = this.Parameters[ParameterLayers[layer]];
                int cellCount = targetList.Max(p => p.Number);

                for (int cellNumber = 1; cellNumber <= cellCount; cellNumber++)
                {
                    for (int i = 0; i < ParameterNames[layer].Length; i++)
                    {
                        var target = targetList.First(p => p.Number == cellNumber && p.Name == ParameterNames[layer][i]);
                        if (target.Enable)
                        {
                            // The label joins name and cell number, e.g. SKF_3, padded with spaces
                            // to at least eight characters; longer labels are not cut.
                            string str = target.Name + "_" + target.Number;
                            sb.Append(str.PadRight(8));
                            float min = (float)target.MinValue;
                            float max = (float)target.MaxValue;
                            float init = (float)target.InitValue;

                            // A log-scale parameter has all three values written as base-10 logs,
                            // e.g. bounds 0.001 and 10 with init 0.1 become -3 1 -1.
                            if (target.LogScale)
                            {
                                min = (float)Math.Log10(min);
                                max = (float)Math.Log10(max);
                                init = (float)Math.Log10(init);
                            }

                            sb.Append(min.ToString() + " ");
                            sb.Append(max.ToString() + " ");
                            sb.AppendLine(init.ToString());
                        }
                    }
                }
            }
            File.WriteAllText(path, sb.ToString());
        }

        //input_mp.inpの作成
        public void CreateMPvalueOptionFile(string path)
        {
            // Lists each enabled parameter with 1 for log scale or 0 for linear, using the labels
            // and order of CreateVarFile.
            var sb = new StringBuilder();
            for (int layer = 0; layer < this.Parameters.Count; layer++)
            {
                List<ParameterBean> targetList = this.Parameters[ParameterLayers[layer]];
                int cellCount = targetList.Max(p => p.Number);

                for (int cellNumber = 1; cellNumber <= cellCount; cellNumber++)
                {
                    for (int i = 0; i < ParameterNames[layer].Length; i++)
                    {
                        var target = targetList.First(p => p.Number == cellNumber && p.Name == ParameterNames[layer][i]);
                        if (target.Enable)
                        {
                            string str = target.Name + "_" + target.Number;
                            sb.Append(str.PadRight(8));
                            sb.AppendLine(target.LogScale ? "1" : "0");
                        }
                    }
                }
            }
            File.WriteAllText(path, sb.ToString());
        }

        //input_mp.inpのアニーリング変数の数を返す
        public int GetNinput()
        {
            // The count of enabled beans over the stored layers equals the number of placeholders
            // CreateMPsettingFile writes and the line count of the other two files.
            var count = 0;
            for (int layer = 0; layer < this.Parameters.Count; layer++)
            {
                var targetList = this.Parameters[ParameterLayers[layer]];
                count += targetList.Count(p => p.Enable);
            }
            return count;
        }

        //IfasParameterBaseClassオブジェクトに変換する
        public IfasParameterBaseClass GetIfasParameterBase()
        {
            // ParameterLists[i] holds layer ParameterLayers[i]. The base object gets the same list
            // instances, not copies, so edits to beans or lists through either object show in
            // both.
            var tempbase = new IfasParameterBaseClass();
            tempbase.AreaValue = this.AreaValue;
            tempbase.MpTxtPath = this.MpTxtPath;
            tempbase.ParameterLists = new List<List<ParameterBean>>();


            for (int i = 0; i < this.Parameters.Count; i++)
            {
                tempbase.ParameterLists.Add(this.Parameters[ParameterLayers[i]]);
            }
            return tempbase;
        }

        //IfasParameterBaseClassオブジェクトから変換
        public static IfasParameterClass GetIfasParameterByBase(IfasParameterBaseClass b)
        {
            // Uses the private constructor, so no file is read. List i is stored under
            // ParameterLayers[i], so the base may hold at most four lists, and the lists are
            // shared rather than copied.
            var temp = new IfasParameterClass();
            temp.AreaValue = b.AreaValue;
            temp.MpTxtPath = b.MpTxtPath;
            temp.Parameters = new Dictionary<string, List<ParameterBean>>();

            for (int i = 0; i < b.ParameterLists.Count; i++)
            {
                temp.Parameters.Add(IfasParameterClass.ParameterLayers[i], b.ParameterLists[i]);
            }
            return temp;
        }

    }
}

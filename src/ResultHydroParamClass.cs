/*
 * Gathers the results of several calibration runs for one target point. Parameter names and output
 * timestamps come from the first configuration. Then, for each configuration, its parameter sets
 * and simulated discharge series are added, followed by the observed series for the point. Index
 * numbers run on across configurations, while ResultIndex records which configuration an entry
 * came from. The constructor's order matters: each reader sizes its arrays or numbers its entries
 * from lists filled by earlier steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

namespace IFASCalibrator
{
    public class ResultHydroParamClass
    {

        private ColleoParamClass[] cpcs;
        /// <summary>
        /// IFAS出力日時
        /// </summary>
        public List<DateTime> dateList;
        /// <summary>
        /// IFASパラメータ名リスト
        /// </summary>
        public List<string> paramNameList;
        /// <summary>
        /// 流量（IFAS出力以外の出力流量も含めて）
        /// </summary>
        public List<HydroGraphBean> hydro_obs;
        /// <summary>
        /// 流量（IFAS出力）
        /// </summary>
        public List<HydroGraphBean> hydroList;
        /// <summary>
        /// パラメータ
        /// </summary>
        public List<ParameterBean> pramsList;

        public ResultHydroParamClass(ColleoParamClass[] cpcs, int pointIndex)
        {
            this.cpcs = cpcs;
            // Must run before readDataFile, which sizes each parameter array by
            // paramNameList.Count.
            createParameterNames(cpcs[0]);//パラメータリストの生成
            dateList = readDateTimes(cpcs[0].RVKFolder);//IFAS出力日時の取得

            hydroList = new List<HydroGraphBean>();
            pramsList = new List<ParameterBean>();

            for (int i = 0; i < cpcs.Length; i++)
            {
                // If the first configuration yields 50 sets, the second configuration's first set
                // gets Index 51.
                pramsList.AddRange(readDataFile(i, cpcs[i]).ToArray());
                hydroList.AddRange(readRvkFiles(i, pointIndex, cpcs[i]).ToArray());
            }

            hydro_obs = new List<HydroGraphBean>();
            // Runs after all simulated series are added, so its Index follows the last one; only
            // the first configuration's target list is used.
            hydro_obs.AddRange(readObservedFile(pointIndex, cpcs[0]).ToArray());

        }

        /// <summary>
        /// パラメータリストを作るメソッド
        /// </summary>
        /// <param name="cpc">こるれおパラメータ</param>
        private void createParameterNames(ColleoParamClass cpc)
        {
            paramNameList = new List<string>();
            foreach (string line in File.ReadAllLines(cpc.VarFilePath))
            {
                string[] strs = line.Split(' ');
                paramNameList.Add(strs[0].Trim());
            }
        }

        /// <summary>
        /// パラメータファイルを読みこむメソッド
        /// </summary>
        /// <param name="index">ファイルのインデックス</param>
        private List<ParameterBean> readDataFile(int index,ColleoParamClass cpc)
        {
            List<ParameterBean> beans = new List<ParameterBean>();
            foreach (string line in File.ReadAllLines(cpc.DataFilePath))
            {
                ParameterBean bean = new ParameterBean();
                bean.Index = this.pramsList.Count+beans.Count+1;
                bean.ResultIndex = index;
                bean.Parameters = new double[this.paramNameList.Count];
                // The split is on single spaces, so a doubled space gives an empty token that
                // Double.Parse rejects; tokens beyond the number of names are ignored.
                string[] strs = line.Split(' ');
                for (int i = 0; i < this.paramNameList.Count; i++)
                {
                    bean.Parameters[i] = Double.Parse(strs[i].Trim());
                }
                beans.Add(bean);
            }
            return beans;
        }

        /// <summary>
        /// 流入量出力ファイルを読み込むメソッド
        /// </summary>
        private List<HydroGraphBean> readRvkFiles(int index,int pointindex,ColleoParamClass cpc)
        {
            List<HydroGraphBean> beans = new List<HydroGraphBean>();
            // Each file in the folder is one run, named by its trial number (its line in the data
            // file), and taken in that order so that run i pairs with parameter set i.
            foreach(string fpath in Directory.GetFiles(cpc.RVKFolder).OrderBy(f => Path.GetFileName(f).Length).ThenBy(f => f))
            {
                
                string[] lines=File.ReadAllLines(fpath);
                HydroGraphBean bean = new HydroGraphBean();
                bean.Index = hydroList.Count + beans.Count+1;
                bean.ResultIndex = index;
                // The first line is a header, so a file of 101 lines yields 100 values.
                bean.Discharge = new double[lines.Length-1];

                for (int i=1;i<lines.Length;i++)
                {
                    Regex reg = new Regex(@"\s+"); //正規表現
                    string[] strs = reg.Replace(lines[i], " ").Split(' '); 
                    // Column 0 holds the time and column 1 + pointindex holds that point's
                    // discharge, so point 0 reads column 1.
                    bean.Discharge[i-1] = Double.Parse(strs[1+pointindex]);
                }
                beans.Add(bean);
            }
            return beans;
        }

        /// <summary>
        /// 観測流量をパースするメソッド
        /// </summary>
        private List<HydroGraphBean> readObservedFile(int pointindex, ColleoParamClass cpc)
        {
            List<HydroGraphBean> beans = new List<HydroGraphBean>();
            string[] lines = File.ReadAllLines(cpc.TargetPointList[pointindex].DischargeFile);
            HydroGraphBean bean = new HydroGraphBean();
            bean.Index = hydroList.Count + beans.Count+1;
            // -1 marks the observed series, as opposed to a configuration index.
            bean.ResultIndex = -1;
            // Unlike the run files, no header line is skipped here, and the value is always taken
            // from the second column.
            bean.Discharge = new double[lines.Length];
            for (int i = 0; i < lines.Length; i++)
            {
                Regex reg = new Regex(@"\s+");
                string[] strs = reg.Replace(lines[i], " ").Split(' ');
                bean.Discharge[i]  = Double.Parse(strs[1]);
            }
            beans.Add(bean);
            return beans;
        }

        /// <summary>
        /// 日時文字列のパースを行うメソッド
        /// </summary>
        private List<DateTime> readDateTimes(string rvkFolder)
        {
            List<DateTime> dates = new List<DateTime>();
            // Times come from a single run file, so all run files are expected to share the same
            // time steps; the header row is skipped and token 0 must match yyyyMMddHHmm exactly.
            string[] lines = File.ReadAllLines(Directory.GetFiles(rvkFolder)[0]);
            for (int i = 1; i < lines.Length; i++)
            {
                Regex reg = new Regex(@"\s+"); //正規表現
                DateTime date = DateTime.ParseExact(reg.Replace(lines[i], " ").Split(' ')[0], "yyyyMMddHHmm", null);
                dates.Add(date);
            }
            return dates;
        }

        /// <summary>
        /// 流量を保持するクラス
        /// </summary>
        public class HydroGraphBean
        {
            /// <summary>
            /// 出力インデックス
            /// </summary>
            public int Index;
            /// <summary>
            /// 結果インデックス
            /// </summary>
            public int ResultIndex;
            /// <summary>
            /// 流入量（L/S）
            /// </summary>
            public double[] Discharge;

        }
        /// <summary>
        /// パラメータを保持するクラス
        /// </summary>
        public class ParameterBean
        {
            /// <summary>
            /// 出力インデックス
            /// </summary>
            public int Index;
            /// <summary>
            /// 結果インデックス
            /// </summary>
            public int ResultIndex;
            /// <summary>
            /// Values are in the same order as paramNameList.
            /// </summary>
            public double[] Parameters;
        }

    }


}

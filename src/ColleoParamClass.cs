/*
 * Holds the settings for a calibration run (paths, solver choices, target points, population and
 * generation limits) and saves or loads them as XML with XmlSerializer. Only public fields and
 * properties are written, so each field name doubles as its element name in saved files. Each
 * target point is described by a nested TargetPointClass. Saving reports any failure as false, and
 * loading reports it as null.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using ColleoApi;

namespace IFASCalibrator
{
    public class ColleoParamClass
    {
        #region "パスなど"

        public string IfasProjectPath;
        public string ResultFolderPath;
        public string IfasSimulationModelPath;
        public string ConditionFilePath;

        public string Solver;
        public string Method;
        public string EvaluationFunction;

        /// <summary>
        /// Each line of this file is read by ResultHydroParamClass as one space-separated parameter
        /// set.
        /// </summary>
        public string DataFilePath;
        /// <summary>
        /// ResultHydroParamClass takes the text before the first space on each line as a parameter
        /// name.
        /// </summary>
        public string VarFilePath;

        public string AppToolOpPath;

        public int inputParamsNumber;

        #endregion

        #region "使われないかもしれないパス"
        public string ColleoScriptPath;
        public string AppToolScriptPath;

        public string ObservedDischargePath;

        public string MakeParamScriptPath;
        public string OutParamScriptPath;

        public string MpSettingPath;
        public string MpTxtPath;
        public string MpValueOptionPath;
        public string DkmodelPath;
        public string R4IfasPath;
        #endregion

        #region "内部で使われるパス"
        /// <summary>
        /// ResultHydroParamClass reads every file in this folder as one run's discharge output.
        /// </summary>
        public string RVKFolder;
        public string MPFolder;
        public string AppInFilePath;
        public string AppOutFilePath;

        public string IfasEngineWorkFolder;
        #endregion

        public string CalibrationStartDateTime;
        public string CalibrationEndDateTime;

        public IfasParameterBaseClass IfasParameters;

        #region "目標地点の処理"

        public int enableTagets;

        public class TargetPointClass
        {
            public string PointName = "unnamed_point";
            public int Col;
            public int Row;

            public string DischargeFile;
            public double ErrorWeight;
            public double ErrorRate;

            public double TotalFlow;
            public double MaxFlow;

            public bool enable;

        }

        /// <summary>
        /// A position in this list is the pointIndex that ResultHydroParamClass uses to pick a
        /// discharge column and an observed-flow file.
        /// </summary>
        public List<TargetPointClass> TargetPointList = new List<TargetPointClass>();

        public bool enableMultiTargets = false;
        #endregion

        #region "初期値群個数"
        public string ProjectName = "Default";
        public int AttemptLimits = 1;

        public int MaxPop = 1;
        public int MaxGen = 1;



        #endregion

        #region "シリアライズ"
        /// <summary>
        /// Overwrites the file as UTF-8 without a byte-order mark; any exception, such as a bad
        /// path or a type the serializer cannot write, gives false.
        /// </summary>
        public static bool SaveColleoParam(string path, ColleoParamClass cpc)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ColleoParamClass));
                // The writer is closed on failure too, so the file is not left open.
                using (StreamWriter sw = new StreamWriter(path, false, new System.Text.UTF8Encoding(false)))
                {
                    serializer.Serialize(sw, cpc);
                    sw.Close();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the same encoding as SaveColleoParam; a missing file or malformed XML gives null
        /// instead of an exception, so callers must check the result.
        /// </summary>
        public static ColleoParamClass LoadColleoParam(string path)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ColleoParamClass));
                using (StreamReader sr = new StreamReader(path, new System.Text.UTF8Encoding(false)))
                {
                    ColleoParamClass cpc = (ColleoParamClass)serializer.Deserialize(sr);
                    sr.Close();
                    return cpc;
                }
            }
            catch
            {
                return null;
            }
        }

        #endregion
    }

}

/*
 * Collects the fixed file names, folder names and relative template paths the calibrator works
 * with, the brace-delimited placeholder keys grouped by their ConditionFileParamKey_ and
 * AppToolOpFileParamKey_ prefixes, and the short error-type codes. ErrorsTypesArray pairs each
 * error code with a readable label. Every member is const or static, so nothing here holds per-run
 * state.
 */
namespace IFASCalibrator
{
	public class Constants
	{
        public const string UserSettingFileName = "UserSetting.xml";
        public const string ColleoParamFileName = "IFASCalibrationParam.xml";

        /// <summary>
        /// These two paths start with .\, so they resolve against the process's current working
        /// directory, not the executable's folder; starting the program from another directory
        /// changes which FormatFiles folder is read.
        /// </summary>
        public const string ConditionFormatFilePath = ".\\FormatFiles\\condfile.txt";
        public const string AppToolOpFormatFilePath = ".\\FormatFiles\\apptoolop.txt";
        /// <summary>
        /// CondtionFileName and AppToolOpFileName repeat the file-name parts of the two template
        /// paths above, so renaming a template file means changing both constants.
        /// </summary>
        public const string CondtionFileName = "condfile.txt";
        public const string AppToolOpFileName = "apptoolop.txt";
        public const string DataFileName = "datafile.txt";
        public const string RvkOutFolderName = "rvk_out";
        public const string MPFolderName = "MP_out";
        public const string RvkOutFile = "rvkout.dat";
        public const string MsRvkOutFile = "ms-rvkout.dat";
        public const string TargetDatFileName = "target.dat";
        public const string ObservedDischargeFileName = "ObservedDischarge.txt";
        public const string IfasEngineWorkFolder = "WORK_OUT";
        public const string ColleoAppinFileName = "appinfile.txt";
        public const string ColleoAppoutFileName = "appoutfile.txt";
        public const string IfasEngineFolder = "DokenModel";
        public const string ColleoScriptsFolder = "Colleo";
        public const string MPsettingFileName = "MPsetting.txt";
        public const string MPvalueOptionFileName = "MPvalueOption.txt";
        /// <summary>
        /// Holds the same value as IfasHandler.MPtxtFileName, so a change to one should be mirrored
        /// in the other.
        /// </summary>
        public const string MPtxtFileName = "MP.txt";
        public const string VarFileName = "varfile.txt";
        public const string RainSeriesFolder = "RAIN";

        /// <summary>
        /// Each row is { code, label }: column 0 holds one of the ErrorType constants below and
        /// column 1 its display text, three rows in all. Referring to consts declared further down
        /// works because their values are fixed at compile time. readonly fixes only the array
        /// reference; its cells can still be overwritten.
        /// </summary>
        public static readonly string[,] ErrorsTypesArray = new string[,] {
            { ErrorTypeMeanSquareError, "Mean square error" },
            { ErrorTypeRelativeError, "Relative error"},
            { ErrorTypeLogOfMeanSquareError , "Log of Mean square error" }
        };

        public const string ConditionFileParamKey_Appinfile = "{appinfile}";
        public const string ConditionFileParamKey_Appoutfile = "{appoutfile}";
        public const string ConditionFileParamKey_Ninput = "{ninput}";
        public const string ConditionFileParamKey_Ntarget = "{ntarget}";
        public const string ConditionFileParamKey_Varfile = "{varfile}";
        public const string ConditionFileParamKey_Solver = "{solver}";
        public const string ConditionFileParamKey_Method = "{method}";
        public const string ConditionFileParamKey_MaxIter = "{maxiter}";
        public const string ConditionFileParamKey_MaxPop = "{maxpop}";
        public const string ConditionFileParamKey_MaxGen = "{maxgen}";
        public const string ConditionFileParamKey_DataFile = "{datafile}";
        public const string ConditionFileParamKey_AppTool = "{apptool}";
        public const string ConditionFileParamKey_AppToolOp = "{apptoolop}";

        public const string AppToolOpFileParamKey_Dkmodel = "{dkmodel}";
        public const string AppToolOpFileParamKey_R4ifas = "{r4ifas}";
        public const string AppToolOpFileParamKey_MakeParaminFile = "{makeparamfile}";
        public const string AppToolOpFileParamKey_MakeParamoutFile = "{makeappoutfile}";
        public const string AppToolOpFileParamKey_Wdir = "{wdir}";
        public const string AppToolOpFileParamKey_Func = "{func}";
        public const string AppToolOpFileParamKey_RvkOutfolder = "{rvk_outfolder}";
        public const string AppToolOpFileParamKey_Mfile = "{mfile}";
        public const string AppToolOpFileParamKey_Sfile = "{sfile}";
        public const string AppToolOpFileParamKey_Msfile = "{ms_file}";
        public const string AppToolOpFileParamKey_ParaminFile = "{paraminfile}";
        public const string AppToolOpFileParamKey_ParamoutFile = "{paramoutfile}";
        public const string AppToolOpFileParamKey_MpValueOptionFile = "{mpvalue_option}";
        public const string AppToolOpFileParamKey_CalibrationStart = "{calibration_st}";
        public const string AppToolOpFileParamKey_CalibrationEnd = "{calibration_ed}";
        public const string AppToolOpFileParamKey_ErrorWeight = "{errors_weight}";

        /// <summary>
        /// These codes fill column 0 of ErrorsTypesArray, e.g. "div" is paired with "Relative
        /// error".
        /// </summary>
        public const string ErrorTypeMeanSquareError = "ms";
        public const string ErrorTypeRelativeError = "div";
        public const string ErrorTypeLogOfMeanSquareError = "log";

    }
}

/*
 * Holds one parameter set: an MP.txt path, an area value and ParameterLists, a list of lists of
 * ParameterBean records, each carrying a number, a name, enable and log-scale flags, initial,
 * maximum and minimum values and an option code.
 */
using System.Collections.Generic;

namespace IFASCalibrator
{
    public class IfasParameterBaseClass
    {
        public string MpTxtPath { get; set; }
        public decimal AreaValue;

        /// <summary>
        /// The constructor leaves this null, so it must be assigned before use.
        /// </summary>
        public List<List<ParameterBean>> ParameterLists;

        public IfasParameterBaseClass()
        {

        }

        public class ParameterBean
        {
            // ReSharper disable once InconsistentNaming
            public int Number;
            public string Name;
            public bool Enable;
            public bool LogScale;
            public decimal InitValue;
            public decimal MaxValue;
            public decimal MinValue;
            public int Option;
            public ParameterBean()
            {
                Number = 0;
                Name = "";
                Enable = false;
                LogScale = false;
                InitValue = 0;
                MaxValue = 0;
                MinValue = 0;
                Option = 0;
            }

        }
    }
}

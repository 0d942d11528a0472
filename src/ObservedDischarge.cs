using System;
using System.Collections.Generic;

namespace IFASCalibrator
{
    /// <summary>
    /// Holds observed river discharge for a date range, keyed first by an integer id and then by
    /// timestamp.
    /// </summary>
    public class ObservedDischarge
    {
        /// <summary>
        /// fromDate
        /// </summary>
        public DateTime fromDate;
        /// <summary>
        /// toDate
        /// </summary>
        public DateTime toDate;
        /// <summary>
        /// Discharge
        /// </summary>
        public Dictionary<int, Dictionary<DateTime, decimal>> Discharge;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ObservedDischarge()
        {

            // Starts empty so callers can add entries without a null check.
            Discharge = new Dictionary<int, Dictionary<DateTime, decimal>>();
        }
    }
}

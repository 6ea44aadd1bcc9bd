/*
 * Holds one run's values in Util as strings: times as invariant text in TIME_FORMAT, the result as
 * an enum and the fail count as an int. Elapsed is derived from the two times and is not stored.
 */
using System;
using System.Globalization;
using GalraVex;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// The record of one run: a row of FB_JOB_STAT_T, which JobFactory reads and writes.
    /// </summary>
    public class JobStat : TransactionableData
    {
        /// <summary>
        /// Millisecond precision: a time that is set and then read back loses any ticks below a
        /// millisecond and comes back with Unspecified kind.
        /// </summary>
        private const string TIME_FORMAT = "yyyy-MM-dd HH:mm:ss.fff";

        [Item("JOB_ID")]
        public string JobId
        {
            get { return Util.ReadString("JOB_ID"); }
            set { Util.WriteString("JOB_ID", value); }
        }

        [Item("START_TIME")]
        public DateTime StartTime
        {
            get { return ReadTime("START_TIME"); }
            set { Util.WriteString("START_TIME", value.ToString(TIME_FORMAT, CultureInfo.InvariantCulture)); }
        }

        [Item("END_TIME")]
        public DateTime EndTime
        {
            get { return ReadTime("END_TIME"); }
            set { Util.WriteString("END_TIME", value.ToString(TIME_FORMAT, CultureInfo.InvariantCulture)); }
        }

        public TimeSpan Elapsed
        {
            // Example: a start of 10:00:00.000 and an end of 10:01:30.500 give 00:01:30.5. An
            // unset time counts as DateTime.MinValue, so a missing EndTime gives a negative span.
            get { return EndTime - StartTime; }
        }

        [Item("JOB_RESULT")]
        public JobResult JobResult
        {
            get { return (JobResult)Util.ReadEnum("JOB_RESULT", typeof(JobResult)); }
            set { Util.WriteEnum("JOB_RESULT", value); }
        }

        [Item("CONTINUED_FAIL_COUNT")]
        public int ContinuedFailCount
        {
            get { return Util.ReadInt("CONTINUED_FAIL_COUNT", 0); }
            set { Util.WriteInt("CONTINUED_FAIL_COUNT", value); }
        }

        private DateTime ReadTime(string key)
        {
            string s = Util.ReadString(key);
            // A missing key reads as DateTime.MinValue; text not in TIME_FORMAT makes ParseExact
            // throw a FormatException.
            return s == null ? DateTime.MinValue : DateTime.ParseExact(s, TIME_FORMAT, CultureInfo.InvariantCulture);
        }
    }
}

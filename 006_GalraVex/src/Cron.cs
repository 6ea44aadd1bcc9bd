using System;

namespace GalraVex
{
	/// <summary>
	/// Delegate CronNotifyHandler
	/// </summary>
	/// <param name="key"></param>
	public delegate void CronNotifyHandler(string key);
	/// <summary>
	/// One parsed schedule: a flag per minute, hour, day, month and weekday (1=Monday..7=Sunday),
	/// whether the part was given (not "*") and its "/n" step (0 when none).
	/// </summary>
	public class CronUtilScheduleEntry
	{
		public bool[] mm, HH, dd, MM, WW;
		public bool mmSpecified, HHSpecified, ddSpecified, MMSpecified, WWSpecified;
		public int mmInterval, HHInterval, ddInterval, MMInterval, WWInterval;
	}
}

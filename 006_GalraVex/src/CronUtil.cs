using System;
using System.Collections.Generic;
using System.Threading;


namespace GalraVex
{
	public class CronUtil
	{
		public event CronNotifyHandler OnSchedule;
		private bool bStopFlag = false;
		private Dictionary<string, CronUtilScheduleEntry[]> dictSchedules;
		public CronUtil(){
			dictSchedules = new Dictionary<string, CronUtilScheduleEntry[]>();
		}
		public void Add(string key, string schedules)
		{
			CronUtilScheduleEntry[] ss = ToEntries(schedules);
			if(ss != null && ss.Length > 0) {
				lock(dictSchedules) {
					if(dictSchedules.ContainsKey(key)) {
						dictSchedules[key] = ss;
					}
					else {
						dictSchedules.Add(key, ss);
					}
				}
			}
		}
		/// <summary>
		/// Parse schedules into an array of entries
		/// </summary>
		public static CronUtilScheduleEntry[] ToEntries(string schedules)
		{
			if(string.IsNullOrEmpty(schedules)) return new CronUtilScheduleEntry[]{};
			string[] ss = schedules.Split(new char[]{';'}, StringSplitOptions.RemoveEmptyEntries);
			List<CronUtilScheduleEntry> vc = new List<CronUtilScheduleEntry>();
			foreach(string s in ss) {
				vc.Add(ToEntry(s.Trim()));
			}
			return vc.ToArray();
		}
		/// <summary>
		/// Parse one schedule into a CronUtilScheduleEntry
		/// </summary>
		public static CronUtilScheduleEntry ToEntry(string schedule)
		{
			if(schedule.IndexOf(';') >= 0) throw new Exception("Mutiple scheudles strings found, please call ToEntries instead.");
			string[] parts = schedule.Split(new char[]{' ', '\t'}, StringSplitOptions.RemoveEmptyEntries);
			if(parts.Length != 5) throw new Exception("Invalidate format: " + schedule);
			CronUtilScheduleEntry sc = new CronUtilScheduleEntry();
			sc.mm = parseParts(parts[0], 60, 0, 59, out sc.mmSpecified, out sc.mmInterval);
			sc.HH = parseParts(parts[1], 24, 0, 23, out sc.HHSpecified, out sc.HHInterval);
			sc.dd = parseParts(parts[2], 32, 1, 31, out sc.ddSpecified, out sc.ddInterval);
			sc.MM = parseParts(parts[3], 13, 1, 12, out sc.MMSpecified, out sc.MMInterval);
			sc.WW = parseParts(parts[4], 8, 1, 7, out sc.WWSpecified, out sc.WWInterval);
			return sc;
		}
		/// <summary>
		/// Remove an schedule entry or schedule entries (multiple schedule entries sperate by semi-colon)
		/// </summary>
		public void Remove(string key)
		{
			lock(dictSchedules) {
				if(dictSchedules.ContainsKey(key)) {
					dictSchedules.Remove(key);
				}
			}
		}
		/// <summary>
		/// Start the cron util, it will check schedules every minute;
		/// This an Endless loop, can call Stop() to end the loop.
		/// </summary>
		public void start()
		{
			Log.Enter();
			bStopFlag = false;
			// The flag is read only between sleeps, so after Stop() the loop still finishes the
			// current wait and one more check.
			while(bStopFlag == false) {
				DateTime dtNow = DateTime.Now;
				// Sleeps to the top of the next minute plus one more second, so each check lands
				// just past the minute boundary. At 10:15:20.300 this gives (60-20-1)*1000+300 =
				// 39300 ms, then 40300 ms with the extra second. Adding the milliseconds rather
				// than subtracting them overshoots by up to two seconds.
				int iMilliseconds = (60 - dtNow.Second - 1) * 1000 + dtNow.Millisecond;
				Thread.Sleep(iMilliseconds + 1000);
				Log.Debug("Sheduler is checking scheduls...");
				DoCheckSchedules(DateTime.Now);
				Log.Debug("Schedules checked..");
			}
		}
		/// <summary>
		/// Stop the cron util
		/// </summary>
		public void Stop()
		{
			bStopFlag = true;
		}
		/// <summary>
		/// Check schedules against the give datetime
		/// </summary>
		/// <param name="now"></param>
		public void DoCheckSchedules(DateTime now)
		{
			Log.Enter();
			lock(dictSchedules) {
				// The whole scan runs under the lock, so Add and Remove block until every handler
				// has returned.
				foreach(string key in dictSchedules.Keys) {
					CronUtilScheduleEntry[] scs = dictSchedules[key];
					foreach(CronUtilScheduleEntry sc in scs) {
						if(IsOnSchedule(now, sc)) {
							EventUtil.FireEvent(OnSchedule, key);
							// One firing per key per check, even when several entries of that key
							// match the same minute.
							break; //No need check other schedules
						}
					}
				}
			}
		}
		/// <summary>
		/// Check whether a DateTime is on schedule of the given schedule entry
		/// </summary>
		private static bool IsOnSchedule(DateTime now, CronUtilScheduleEntry entry)
		{
			// Arrays are indexed directly by the field value: days 1-31, months 1-12 and weekdays
			// 1-7 use sizes 32, 13 and 8 so index 0 goes unused.
			return entry.mm[now.Minute] && entry.HH[now.Hour] && entry.dd[now.Day] && entry.MM[now.Month] && entry.WW[DayOfWeekToInt(now.DayOfWeek)];
		}
		/// <summary>
		/// Maps the framework's Sunday=0 ordering onto the timetable's 1=Monday..7=Sunday range.
		/// </summary>
		private static int DayOfWeekToInt(DayOfWeek dow) {
			switch(dow) {
				case DayOfWeek.Monday: return 1;
				case DayOfWeek.Tuesday: return 2;
				case DayOfWeek.Wednesday: return 3;
				case DayOfWeek.Thursday: return 4;
				case DayOfWeek.Friday: return 5;
				case DayOfWeek.Saturday: return 6;
				case DayOfWeek.Sunday: return 7;
				default: throw new Exception("Impossible value");
			}
		}
		/// <summary>
		/// Parse one part of a schedule into an array of boolean flags
		/// </summary>
		/// <param name="partsString">a part of schedule (minute, hour, day...)</param>
		/// <param name="size">Flags array size</param>
		/// <param name="validMin">ValidMinValue</param>
		/// <param name="validMax">ValidMaxValue</param>
		/// <param name="outSpecified">whether specified or not (if "*" is given, then specified == false means whatever value specified, can pass)</param>
		/// <param name="outInterval">whether has interval, &lt;=0 means no interval</param>
		private static bool[] parseParts(string partsString, int size, int validMin, int validMax, out bool outSpecified, out int outInterval)
		{
			bool[] vv = new bool[size];
			outSpecified = true;
			outInterval = 0;
			if(partsString.Equals("*")) {
				outSpecified = false;
				for(int i=0; i<vv.Length; i++) {
					vv[i] = true;
				}
			}
			else if(partsString.StartsWith("/")) {
				string s = partsString.Trim();
				if(s.Length > 1) {
					s = s.Substring(1);
				}
				int iInterval = Convert.ToInt32(s);
				// The same step bound applies to every field, so "/60" on minutes is rejected
				// while "/31" on days is accepted.
				if(iInterval < 1 || iInterval > validMax) throw new Exception(string.Format("Invalidate Format: {0} in {1}", partsString, partsString));
				// A step fills from index 0, not from validMin. "/15" on minutes sets 0,15,30,45.
				// On days it sets index 0, which is never matched, then 15 and 30.
				for(int i=0; i<vv.Length; ) {
					vv[i] = true;
					i += iInterval;
				}
				outInterval = iInterval;
			}
			else {
				string[] ss = partsString.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
				foreach(string item in ss) {
					if(!item.Contains("-")) {
						int value = Convert.ToInt32(item);
						if(value < validMin || value > validMax) throw new Exception(string.Format("Invalidate Format: {0} in {1}", item, partsString));
						// A single value must lie in validMin..validMax, so the index always fits
						// the array.
						vv[value] = true;
					}
					else {
						string[] range = item.Split(new char[]{'-'}, StringSplitOptions.RemoveEmptyEntries);
						if(range.Length != 2) throw new Exception(string.Format("Invalidate Format: {0} in {1}", item, partsString));
						int first = Convert.ToInt32(range[0]);
						int last = Convert.ToInt32(range[1]);
						if(first < validMin || first > validMax) throw new Exception(string.Format("Invalidate Format: {0} in {1}", item, partsString));
						if(last < validMin || last > validMax) throw new Exception(string.Format("Invalidate Format: {0} in {1}", item, partsString));
						// A range must rise strictly, so "5-5" is rejected and "22-2" cannot wrap.
						if(last <= first) throw new Exception(string.Format("Invalidate Format: {0} in {1}", item, partsString));
						for(int i=first;i<=last;i++) {
							vv[i] = true;
						}
					}
				}
			}
			return vv;
		}
		/// <summary>
		/// Get the next time the schedule applies
		/// </summary>
		/// <param name="startSince">start time to find the next time the schedule applies</param>
		/// <param name="checkUntil">check until to stop</param>
		/// <param name="entry">schedule to check</param>
		/// <returns>DateTime.MaxValue when not found</returns>
		private static DateTime GetNextSchedule(DateTime startSince, DateTime checkUntil, CronUtilScheduleEntry entry)
		{
			// Candidates are whole minutes strictly after startSince. For 10:15:00 the first
			// candidate is 10:16:00, and for 10:15:30 it is 10:16:00 too.
			DateTime runningTime = startSince.AddSeconds(1); //add one second first (since running time can only be the whole minute)
			//First try match to the whole minute
			if(runningTime.Second > 0) {
				runningTime = runningTime.AddSeconds(60 - runningTime.Second);
			}
			// A minute-by-minute scan. A one-year window means up to about 525,600 checks per
			// entry.
			while(runningTime < checkUntil) {
				if(IsOnSchedule(runningTime, entry)) return runningTime;
				runningTime = runningTime.AddMinutes(1);
			}
			return DateTime.MaxValue;
		}
		public static DateTime[] GetNextSchedules(int schedulesToGet, DateTime startSince, DateTime checkUntil, string schedules)
		{
			if(string.IsNullOrEmpty(schedules)) {
				throw new Exception("Not a valid schedules: empty or null schdules found.");
			}
			CronUtilScheduleEntry[] ss = ToEntries(schedules);
			//Get all possible schedules
			Dictionary<DateTime, DateTime> runnings = new Dictionary<DateTime,DateTime>();
			foreach(CronUtilScheduleEntry s in ss) {
				DateTime sinceNow = startSince;
				for(int i=0;i<schedulesToGet;i++) {
					// Each search starts from the last hit, so one entry yields at most
					// schedulesToGet distinct times in increasing order.
					sinceNow = GetNextSchedule(sinceNow, checkUntil, s);
					if(sinceNow == DateTime.MaxValue) break;
					// Entries of one string can produce the same minute. The dictionary keeps each
					// time once before the merged list is sorted and cut.
					if(!runnings.ContainsKey(sinceNow)) {
						runnings.Add(sinceNow, sinceNow);
					}
				}
			}
			//Get back those times when they occuring
			List<DateTime> vc = new List<DateTime>(runnings.Keys);
			//Sort all schedules
			vc.Sort();
			//Get only the desired number of schedules
			List<DateTime> result = new List<DateTime>();
			int j = 0;
			foreach(DateTime t in vc) {
				if(j >= schedulesToGet) break;
				result.Add(t);
				j++;
			}
			//Return
			return result.ToArray();
		}
		/// <summary>
		/// Tries windows of growing length and reports the first one that contains any run. Each
		/// wider window is reached only when every shorter one found nothing.
		/// </summary>
		public static string GenerateFrequencyString(DateTime startSince, string schedules)
		{
			DateTime[] ss = null;
			// 61 exceeds the 60 minutes an hour can hold, so the hourly count is never capped.
			int iMax = 61;
			//Frequency/hour
			ss = GetNextSchedules(iMax, startSince, startSince.AddHours(1), schedules);
			if(ss.Length > 0) {
				return string.Format("{0} runs/hour", ss.Length);
			}
			//Frequency/day
			iMax = 201;
			ss = GetNextSchedules(iMax, startSince, startSince.AddDays(1), schedules);
			if(ss.Length > 0) {
				// Asking for 201 lets a full result of 201 mean "more than 200", shown as "200+".
				if(ss.Length < iMax) return string.Format("{0} runs/day", ss.Length);
				else return string.Format("{0}+ runs/day", iMax - 1);
			}
			//Frequency/week
			iMax = 201;
			ss = GetNextSchedules(iMax, startSince, startSince.AddDays(7), schedules);
			if(ss.Length > 0) {
				if(ss.Length < iMax) return string.Format("{0} runs/week", ss.Length);
				else return string.Format("{0}+ runs/week", iMax - 1);
			}
			//Frequency/month
			iMax = 201;
			ss = GetNextSchedules(iMax, startSince, startSince.AddMonths(1), schedules);
			if(ss.Length > 0) {
				if(ss.Length < iMax) return string.Format("{0} runs/month", ss.Length);
				else return string.Format("{0}+ runs/month", iMax - 1);
			}
			//Frequency/year
			iMax = 201;
			ss = GetNextSchedules(iMax, startSince, startSince.AddYears(1), schedules);
			if(ss.Length > 0) {
				if(ss.Length < iMax) return string.Format("{0} runs/year", ss.Length);
				else return string.Format("{0}+ runs/year", iMax - 1);
			}
			return "No available schedule within one year.";
		}
		/// <summary>
		/// Check whether the given schedule string is valid
		/// </summary>
		/// <param name="s">schedule string to check</param>
		/// <returns>true if valid, otherwise return false</returns>
		public static bool IsValidScheduleString(string s)
		{
			try {
				CronUtilScheduleEntry[] ss = ToEntries(s);
				// An empty string, or one made only of semicolons, gives no entries and counts as
				// invalid.
				if(ss.Length == 0) return false;
				return true;
			}
			catch(Exception) {}
			return false;
		}
		/// <summary>
		/// Convert array of int to part, e.g. [1, 3, 5, 8, 9, 10, 11, 15, 20, 21, 22, 25, 26, 27] --> "1,3,5,8-11,15,20-22,25-27"
		/// </summary>
		public static string ToPart(int[] nn)
		{
			// Expects values sorted ascending with no repeats. Null or empty gives "*".
			if(nn == null || nn.Length == 0) return "*";
			List<string> ss = new List<string>();
			if(nn.Length == 1) ss.Add("" + nn[0]);
			else {
				int start = -1, end = -1;
				for(int i=0; i<nn.Length; i++) {
					if(i == 0) {
						start = nn[i];
					}
					else if(i == nn.Length - 1) {
						if((nn[i] - nn[i-1]) == 1) {
							end = nn[i];
							ss.Add(start + "-" + end);
						}
						else {
							end = nn[i-1];
							if(start == end) ss.Add("" + start);
							else ss.Add(start + "-" + end);
							ss.Add("" + nn[i]);
						}
					}
					else {
						if((nn[i] - nn[i-1]) != 1) {
							end = nn[i-1];
							if(start == end) ss.Add("" + start);
							else ss.Add(start + "-" + end);
							start = nn[i];
						}
					}
				}
			}
			string s = ""; for(int i=0; i<ss.Count; i++) {
				s += ss[i] +(i != ss.Count-1 ? ",": "");
			}
			return s;
		}
		/// <summary>
		/// Generate a schedule of description
		/// </summary>
		public static string ToDescription(string schedule)
		{
			if(IsValidScheduleString(schedule)) {
				DateTime dtNow = DateTime.Now;
				// The earliest run of all the entries of the string.
				DateTime[] nexts = GetNextSchedules(1, dtNow, dtNow.AddYears(1), schedule);
				DateTime dtNext = nexts.Length > 0 ? nexts[0] : DateTime.MaxValue;
				string nextTime;
				if(dtNext == DateTime.MaxValue) {
					nextTime = "No possible schedule within one year";
					return string.Format("{0} ({1})", schedule, nextTime);
				}
				nextTime = dtNext.ToString("yyyy/MM/dd HH:mm:ss");
				return string.Format("{0} (Next: {1}, {2})", schedule, nextTime, GenerateFrequencyString(dtNow, schedule));
			}
			else {
				return string.Format("{0} (not a valid schedule)", schedule);
			}
		}
	}
}

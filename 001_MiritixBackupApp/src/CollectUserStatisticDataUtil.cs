/*
 * Gathers usage statistics about this installation and sends them to a fixed server in one HTTP
 * GET. DoAsyncSilentCheck starts a BackgroundWorker whose handler builds the collector. The
 * collector's constructor fills a key-value dictionary from the options, the environment and the
 * Db tables. Send then encodes that dictionary into the query string. Any failure, including a
 * reply that is not OK, is caught and logged inside the worker, so it never reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Net;
using System.IO;
using System.Web;
using System.ComponentModel;
using Miritix.Backup.Core;
using GalraVex;

namespace Miritix.Backup.App
{
    public class CollectUserStatisticDataUtil
    {
        const string URL = "http://www.vendor-site.example/documents/product/submit_usage_data";

        /// <summary>
        /// Returns as soon as the worker starts, so both the collection and the request run on a
        /// thread-pool thread. No completion handler is attached.
        /// </summary>
        public static void DoAsyncSilentCheck()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Catches every exception from the constructor and from Send. It logs the message as a
        /// warning and the full exception at debug level, so a failed Db read or an unreachable
        /// server ends only in log lines.
        /// </summary>
        private static void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                CollectUserStatisticDataUtil collector = new CollectUserStatisticDataUtil();
                collector.Send();
                Log.Normal("Anonymous statistic data sent.");
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message);
                Log.Warning("Unable to send back anonymous statistic data. This error will not affect the program's operation, please ignore this message if Internet connection is not present or is blocked by firewall.");
                Log.Debug(ex);
            }
          
        }

        Dictionary<string, string> dictValues;
        
        public CollectUserStatisticDataUtil()
        {
            dictValues = new Dictionary<string, string>();
            dictValues.Add("DB_GUID", AppOptions.General.DbGuid);
            dictValues.Add("APP_VERSION", Assembly.GetExecutingAssembly().GetName().Version.ToString());
            dictValues.Add("OS", Environment.OSVersion.VersionString);
            string locale = System.Globalization.CultureInfo.CurrentCulture.EnglishName;
            // Commas become spaces so that a value cannot be mistaken for the ", " separator that
            // ToStatString puts between entries; for example, "a, b" becomes "a  b".
            if (locale.Contains(","))
            {
                locale = locale.Replace(",", " ");
            }
            dictValues.Add("LOCALE", locale);
            int jobCount = 0, jobGroupCount = 0;
            // Every row whose JOB_TYPE is not JobGroup counts as a job, so three rows with one
            // group give JOB_COUNT 2 and JOB_GROUP_COUNT 1.
            foreach (System.Data.DataRow r in Db.Job.Rows)
            {
                JobType jobType = (JobType)DataRowUtil.ReadEnum(r, "JOB_TYPE", typeof(JobType));
                if (jobType == JobType.JobGroup)
                {
                    jobGroupCount++;
                }
                else
                {
                    jobCount++;
                }
            }
            dictValues.Add("JOB_COUNT", "" + jobCount);
            dictValues.Add("JOB_GROUP_COUNT", "" + jobGroupCount);
            dictValues.Add("LOCATION_COUNT", "" + Db.Location.Rows.Count);
            dictValues.Add("LOCATION_GROUP_COUNT", "" + 0);
            dictValues.Add("FIELD_COUNT", "" + Db.Field.Rows.Count);
            // Divides twice by 1024, so a reading of 8589934592 is sent as "8192 MB".
            dictValues.Add("TOTAL_MEMORY", "" + SystemInfoUtil.GetTotalPhysicalMemory() / 1024 / 1024 + " " + "MB");
            string cpu = SystemInfoUtil.GetProcessorName();
            if (cpu.Contains(","))
            {
                cpu = cpu.Replace(",", " ");
            }
            dictValues.Add("CPU", cpu);
        }
        
        /// <summary>
        /// Joins the entries as key=value pairs separated by ", ", in the dictionary's enumeration
        /// order and without URL encoding.
        /// </summary>
        public string ToStatString()
        {
            string s = "";
            foreach (string key in dictValues.Keys)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    s = s + ", ";
                }
                s = s + key + "=" + dictValues[key];
            }
            return s;
        }

        /// <summary>
        /// Each key and value is URL-encoded before being joined with &amp;, so the spaces in
        /// LOCALE or CPU survive in the query. GetResponse throws on network errors and on error
        /// statuses, and any other status besides 200 throws here.
        /// </summary>
        public void Send()
        {
            string param = "";
            foreach (string key in dictValues.Keys)
            {
                if (!string.IsNullOrEmpty(param))
                {
                    param = param + "&";
                }
                param = param + HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(dictValues[key]);
            }
            string fullUrl = String.Format("{0}?{1}", URL, param);
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(fullUrl);
            req.Method = "GET";
            req.ContentType = "application/x-www-form-urlencoded";
            using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
            {
                if (res.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception("The anonymous statistic data was sent back to the server, but did not get an OK response.");
                }
            }
        }
        
    }
}

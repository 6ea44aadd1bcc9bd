/*
 * Helpers for the text of an email notification and for showing its destination. A template holds
 * the subject on its first line and the body on the remaining lines. ToEmailSubject and
 * ToEmailBody split a template that way, and ToEmailTemplate joins the parts back together. The
 * setting-string overloads go through EmailNotifyData. ToDisplayString then looks up its
 * LocationId in LocationFactory's cache to get a name.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Miritix.Backup.Core
{
    public class EmailNotifyUtil
    {
        /// <summary>
        /// The placeholders in braces are returned exactly as written. The first line becomes the
        /// subject and the second becomes the only body line.
        /// </summary>
        public static string GetDefaultEmailTemplate()
        {
            string line1 = "email notify: Job:{Job: JobId}";
            string line2 = "body Job:{Job: JobId} Start Time: {Job: Start Time} End Time: {Job: End Time}";
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(line1);
            sb.AppendLine(line2);
            return sb.ToString();
        }

        public static string GetDefaultSettingString()
        {
            EmailNotifyData data = new EmailNotifyData();
            return data.ToSettingString();
        }

        public static string ToDisplayString(string settingString)
        {
            EmailNotifyData data = EmailNotifyData.FromSettingString(settingString);
            return ToDisplayString(data);
        }

        /// <summary>
        /// There are three outcomes. A null or empty LocationId gives "Not defined yet.". An id
        /// that is not in LocationFactory's cache gives the reconfigure message. Otherwise the
        /// result is the location's Name.
        /// </summary>
        public static string ToDisplayString(EmailNotifyData data)
        {
            string displayString = "";
            if (string.IsNullOrEmpty(data.LocationId))
            {
                displayString = "Not defined yet.";
            }
            else
            {
                Location destLoc = LocationFactory.LoadLocation(data.LocationId);
                if(destLoc == null)
                {
                    displayString = "Email location missing or incorrect. Please reconfig!";
                }
                else
                {
                    displayString = destLoc.Name;
                }
            }
            return displayString;
        }

        /// <summary>
        /// Counter 0 is the subject line, so it is skipped. For example, "S\nA\nB" gives ["A","B"].
        /// An empty or one-line template gives an empty array.
        /// </summary>
        public static string[] ToEmailBody(string emailTemplate)
        {
            StringReader sr = new StringReader(emailTemplate);
            string line = null;
            List<string> bodyLines = new List<string>();
            int counter = 0;
            while((line=sr.ReadLine())!=null)
            {
                if(counter!=0)
                {
                    bodyLines.Add(line);
                }
                counter++;
            }
            sr.Close();
            return bodyLines.ToArray();
        }
        /// <summary>
        /// Returns null for an empty string, because ReadLine finds no line.
        /// </summary>
        public static string ToEmailSubject(string emailTemplate)
        {
            StringReader sr = new StringReader(emailTemplate);
            string subject = sr.ReadLine();
            sr.Close();
            return subject;
        }
        /// <summary>
        /// This is the inverse of ToEmailSubject plus ToEmailBody. A null or empty body gives the
        /// subject line alone, followed by a line break.
        /// </summary>
        public static string ToEmailTemplate(string subject , string[] body)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(subject);
            if(body!=null && body.Length>0)
            {
                foreach(string l in body)
                {
                    sb.AppendLine(l);
                }
            }
            return sb.ToString();
        }
    }
}

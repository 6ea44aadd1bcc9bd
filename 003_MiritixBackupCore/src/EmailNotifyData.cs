/*
 * Holds the email notification settings for one location and converts them to and from a single
 * comma-separated string of 13 fields in a fixed order. New instances and empty input both get the
 * defaults set by the field initializers. ToSettingString and FromSettingString must list the
 * fields in the same order.
 */
using System;
using GalraVex;

namespace Miritix.Backup.Core
{
    public class EmailNotifyData
    {

        public string LocationId;

        public bool SendEmailOnError = true;
        public bool SendEmailOnAborted;
        public bool SendEmailOnSuccess = true;

        public bool AttachLogFileOnError = true;
        public bool AttachLogFileOnAborted;
        public bool AttachLogFileOnSuccess = true;

        public bool CompressLogFileWhenSizeLargerThanSetting = true;
        /// <summary>
        /// The two size limits are plain integers compared against nothing here; their unit comes
        /// only from the trailing comments.
        /// </summary>
        public int CompressLogFileSizeSetting = 1024;   //kb

        public bool DoNotEmailWhenCompressedFileLargerThan = true;
        public int DoNotEmailSizeSetting = 2048;        //kb

        public bool ReplaceCompressedFileExtension;
        public string ReplaceCompressedFileExtensionSetting = "ftxt";

        public string ToSettingString()
        {

            // A null LocationId formats as an empty field, so a default instance gives
            // ",True,False,True,True,False,True,True,1024,True,2048,False,ftxt". Booleans format
            // as True or False, which Convert.ToBoolean reads back.
            return string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12}",
                LocationId,
                SendEmailOnError,
                SendEmailOnAborted,
                SendEmailOnSuccess, 
                AttachLogFileOnError, 
                AttachLogFileOnAborted,
                AttachLogFileOnSuccess, 
                CompressLogFileWhenSizeLargerThanSetting,
                CompressLogFileSizeSetting, 
                DoNotEmailWhenCompressedFileLargerThan,
                DoNotEmailSizeSetting, 
                ReplaceCompressedFileExtension,
                ReplaceCompressedFileExtensionSetting);
        }
        public static EmailNotifyData FromSettingString(string s)
        {
            EmailNotifyData ret = new EmailNotifyData();
            // Null or empty input yields the initializer defaults rather than an error, and
            // LocationId stays null.
            if (string.IsNullOrEmpty(s))
            {
                return ret;
            }
            string[] fields = s.Split(',');
            // Exactly 13 parts are required. A comma inside LocationId or the extension setting
            // adds parts, so such a value can't be read back and throws here.
            if (fields.Length != 13)
            {
                throw new Exception("Invalid EmailNotifyData format:" + s);
            }

            // The index walks the fields in the same order as the Format arguments above.
            // Inserting a field means changing both lists and the count of 13.
            int i = 0;
            ret.LocationId = fields[i++];
            ret.SendEmailOnError = Convert.ToBoolean(fields[i++]);
            ret.SendEmailOnAborted  = Convert.ToBoolean(fields[i++]);
            ret.SendEmailOnSuccess = Convert.ToBoolean(fields[i++]);
            ret.AttachLogFileOnError = Convert.ToBoolean(fields[i++]);
            ret.AttachLogFileOnAborted  = Convert.ToBoolean(fields[i++]);
            ret.AttachLogFileOnSuccess = Convert.ToBoolean(fields[i++]);
            ret.CompressLogFileWhenSizeLargerThanSetting = Convert.ToBoolean(fields[i++]);
            ret.CompressLogFileSizeSetting = Convert.ToInt32(fields[i++]);
            ret.DoNotEmailWhenCompressedFileLargerThan = Convert.ToBoolean(fields[i++]);
            ret.DoNotEmailSizeSetting = Convert.ToInt32(fields[i++]);
            ret.ReplaceCompressedFileExtension = Convert.ToBoolean(fields[i++]);
            ret.ReplaceCompressedFileExtensionSetting = fields[i++];

            return ret;
        }
    }
}

/*
 * Holds a bucket's name and creation date, and formats that date for display using the date-time
 * format from the application's culture options.
 */
using System;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    class BucketEntry
    {
        string bucketName;
        DateTime creationDate;

        public string BucketName
        {
            get { return bucketName; }
            set { bucketName = value; }
        }

        public DateTime CreationDate
        {
            get { return creationDate; }
            set { creationDate = value; }
        }

        public string CreationDateString
        {
            get
            {
                // The output depends on the configured format. The same date can render
                // differently under different culture settings.
                return CreationDate.ToString(AppOptions.Culture.DatetimeFormat);
            }
        }
    }
}

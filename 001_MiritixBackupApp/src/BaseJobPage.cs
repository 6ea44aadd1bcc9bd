using System.Windows.Forms;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Base of the job editor's pages: a user control that edits JobData.
    /// </summary>
    public class BaseJobPage : UserControl
    {
        private Job jobData;
        public Job JobData
        {
            get { return this.jobData; }
            set { this.jobData = value; }
        }
    }
}

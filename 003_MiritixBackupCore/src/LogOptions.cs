using GalraVex;

namespace Miritix.Backup.Core
{
    public class LogOptions : BaseOptions
    {
        /// <summary>
        /// The folder of the log files, kept by GalraVex.Log.
        /// </summary>
        public static string DefaultLogFolder
        {
            get { return Log.DefaultLogFolder; }
            set { Log.DefaultLogFolder = value; }
        }
    }
}

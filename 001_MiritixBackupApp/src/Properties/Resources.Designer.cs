namespace Miritix.Backup.App.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx (blank placeholders).
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("Miritix.Backup.App.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        private static System.Drawing.Bitmap GetBitmap(string name)
        {
            return (System.Drawing.Bitmap)ResourceManager.GetObject(name);
        }

        internal static System.Drawing.Bitmap add_16 { get { return GetBitmap("add_16"); } }
        internal static System.Drawing.Bitmap browse_16 { get { return GetBitmap("browse_16"); } }
        internal static System.Drawing.Bitmap check_16 { get { return GetBitmap("check_16"); } }
        internal static System.Drawing.Bitmap clock_16 { get { return GetBitmap("clock_16"); } }
        internal static System.Drawing.Bitmap columns_16 { get { return GetBitmap("columns_16"); } }
        internal static System.Drawing.Bitmap connect_16 { get { return GetBitmap("connect_16"); } }
        internal static System.Drawing.Bitmap delete_16 { get { return GetBitmap("delete_16"); } }
        internal static System.Drawing.Bitmap delete_24 { get { return GetBitmap("delete_24"); } }
        internal static System.Drawing.Bitmap doc_16 { get { return GetBitmap("doc_16"); } }
        internal static System.Drawing.Bitmap doc_24 { get { return GetBitmap("doc_24"); } }
        internal static System.Drawing.Bitmap doc_edit_16 { get { return GetBitmap("doc_edit_16"); } }
        internal static System.Drawing.Bitmap doc_edit_24 { get { return GetBitmap("doc_edit_24"); } }
        internal static System.Drawing.Bitmap email_16 { get { return GetBitmap("email_16"); } }
        internal static System.Drawing.Bitmap email_error { get { return GetBitmap("email_error"); } }
        internal static System.Drawing.Bitmap exit_16x16 { get { return GetBitmap("exit_16x16"); } }
        internal static System.Drawing.Bitmap exit_32x32 { get { return GetBitmap("exit_32x32"); } }
        internal static System.Drawing.Bitmap fast_backup_16 { get { return GetBitmap("fast_backup_16"); } }
        internal static System.Drawing.Bitmap filter_16 { get { return GetBitmap("filter_16"); } }
        internal static System.Drawing.Bitmap folder_closed_16 { get { return GetBitmap("folder_closed_16"); } }
        internal static System.Drawing.Bitmap folder_open_16 { get { return GetBitmap("folder_open_16"); } }
        internal static System.Drawing.Bitmap folder_open_32 { get { return GetBitmap("folder_open_32"); } }
        internal static System.Drawing.Bitmap help_16 { get { return GetBitmap("help_16"); } }
        internal static System.Drawing.Bitmap home_16 { get { return GetBitmap("home_16"); } }
        internal static System.Drawing.Bitmap location_16x16 { get { return GetBitmap("location_16x16"); } }
        internal static System.Drawing.Bitmap location_32 { get { return GetBitmap("location_32"); } }
        internal static System.Drawing.Bitmap location_s3 { get { return GetBitmap("location_s3"); } }
        internal static System.Drawing.Bitmap log_16 { get { return GetBitmap("log_16"); } }
        internal static System.Drawing.Bitmap options_16x16 { get { return GetBitmap("options_16x16"); } }
        internal static System.Drawing.Bitmap options_32x32 { get { return GetBitmap("options_32x32"); } }
        internal static System.Drawing.Bitmap pencil_16 { get { return GetBitmap("pencil_16"); } }
        internal static System.Drawing.Bitmap pin_note { get { return GetBitmap("pin_note"); } }
        internal static System.Drawing.Bitmap start { get { return GetBitmap("start"); } }
        internal static System.Drawing.Bitmap stop { get { return GetBitmap("stop"); } }
        internal static System.Drawing.Bitmap stop2_16 { get { return GetBitmap("stop2_16"); } }
        internal static System.Drawing.Bitmap support_forum_16 { get { return GetBitmap("support_forum_16"); } }
        internal static System.Drawing.Bitmap window_16 { get { return GetBitmap("window_16"); } }
    }
}

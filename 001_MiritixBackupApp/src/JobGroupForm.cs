namespace Miritix.Backup.App
{
    /// <summary>
    /// Asks for the name of a new or renamed job folder.
    /// </summary>
    public class JobGroupForm : RenameForm
    {
        public JobGroupForm()
        {
            this.TextTitle = "Folder name";
        }

        public string FolderName
        {
            get { return this.TextValue; }
            set { this.TextValue = value; }
        }
    }
}

namespace Miritix.Backup.App
{
    /// <summary>
    /// Asks for the name of a new or renamed location folder.
    /// </summary>
    public class LocationGroupForm : RenameForm
    {
        public LocationGroupForm()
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

/*
 * Compares the running assembly's version with a release version read from an XML document fetched
 * over HTTP. The comparison can run interactively behind a progress dialog or silently. The
 * constructor does the fetch and the parse. Any failure is logged and leaves RemoteVersion null,
 * and both checks treat that as "version unknown". DoCheck runs the constructor inside the
 * dialog's work delegate and records the outcome in captured local flags. It shows a result
 * message only after the dialog returns.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Net;
using System.IO;
using NorreLix;
using GalraVex;

namespace Miritix.Backup.App
{
    public class CheckVersionUtil
    {
        /// <summary>
        /// This stays null when the download, the tag extraction or the version parse fails.
        /// </summary>
        public Version RemoteVersion;
        public Version LocalVersion;
        private const string Title = "Check for New Version";

        public CheckVersionUtil()
        {
            //Get remote version number
            WebClient webClient = new WebClient();
            try
            {
                // OpenRead blocks until the server answers. The using block disposes the stream
                // even if extraction throws.
                using (Stream stream = webClient.OpenRead("http://www.vendor.example/documents/fbackup/version.xml"))
                {
                    String version = XMLUtil.ExtractString(stream, "LATEST_RELEASE_VERSION");
                    // The Version constructor throws on a malformed or empty string. Control then
                    // lands in the catch with RemoteVersion still null.
                    RemoteVersion = new Version(version);
                }
            }
            catch (Exception e)
            {
                Log.Warning("Unable to retrieve latest version from web. Message: " + e.Message);
                Log.Debug(e);
            }
            //Get executing assembly version number
            LocalVersion = Assembly.GetExecutingAssembly().GetName().Version;
        }

        /**
         * Visible check with progress dialog and result messages
         */
        public static void DoCheck(Form parentForm)
        {
            bool bGotVersionInfo = false;
            bool bNewVersionAvailable = false;

            LongProcessDialog dialog = new LongProcessDialog();
            dialog.Message = "Please wait while contacting Miritix Backup's website...";
            dialog.Text = Title;
            // The delegate only sets the captured locals. This method reads them after ShowDialog
            // returns to pick the message.
            dialog.DoProc = delegate() {
                CheckVersionUtil check = new CheckVersionUtil();
                if (check.RemoteVersion == null)
                {
                    bGotVersionInfo = false;
                }
                else
                {
                    bGotVersionInfo = true;

                    //Get executing assembly version number and compare with remote version number
                    if(check.RemoteVersion > check.LocalVersion)
                    {
                        bNewVersionAvailable = true;
                    }
                    else
                    {
                        bNewVersionAvailable = false;
                    }
                }
            }; 
            
            DialogResult result = dialog.ShowDialog(parentForm);
			// A cancelled dialog skips every message, whatever the flags hold.
			if (result != DialogResult.Cancel)
			{
				if (!bGotVersionInfo)
				{
					MessageBox.Show("Unable to check for latest version. Please make sure that the Internet connection is present and try again!",
						Title, MessageBoxButtons.OK);
				}
				else if (bNewVersionAvailable)
				{
					if (MessageBox.Show("New version of Miritix Backup is available. Would you like to use Browser to open the download page?",
						Title, MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						MainForm.OpenUrl("http://www.vendor.example/download.html");
					}
				}
				else
				{
					MessageBox.Show("You already have the latest version installed.", Title, MessageBoxButtons.OK);
				}
			}
        }

        /**
         * Silent check without any user interface
         */
        public static bool DoSilentCheck()
        {
            // This blocks on the network fetch. A failed fetch returns false, the same result as
            // being up to date.
            CheckVersionUtil check = new CheckVersionUtil();
            if (check.RemoteVersion == null)
            {
                return false;
            }
            else
            {
                //Get executing assembly version number and compare with remote version number
                if (check.RemoteVersion > check.LocalVersion)
                {
                    //Got new version
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}

using System.Windows.Forms;
using NorreLix;

namespace Miritix.Backup.App
{
    /// <summary>
    /// FTP proxy settings dialog; its button on the FTP page is not wired (not offered).
    /// </summary>
    public class FtpProxySettingForm : BaseForm
    {
        public FtpProxySettingForm()
        {
            this.Name = "FtpProxySettingForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FTP Proxy Settings";
        }
    }
}

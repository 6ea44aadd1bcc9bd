/*
 * Two secure FTP connection modes, each with its Description text.
 */
using System.ComponentModel;

namespace Miritix.Backup.Core
{
	public enum FtpSecureConnectionTypes
	{
		[Description("SSL")]
		SSL,
		[Description("SSL TLS")]
		SSL_TLS
	}
}

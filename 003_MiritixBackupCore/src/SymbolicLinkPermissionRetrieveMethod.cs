/*
 * Three choices for which permissions are retrieved for a symbolic link: those of its target,
 * those of the link itself, or none. The four later names alias these values and repeat their
 * Description, so a value reads the same whichever name ToString returns.
 */
using System.ComponentModel;

namespace Miritix.Backup.Core
{
	public enum SymbolicLinkPermissionRetrieveMethod
	{
		[Description("Retrieve permissions that links refer to")]
		RetrieveReferPermission,
		[Description("Retrieve permissions of links")]
		RetriveLinkPermission,
		[Description("Do not retrieve permissions at all")]
		DoNotRetrievePermission,
		[Description("Retrieve permissions that links refer to")]
		RetrieveFileItemPermission = RetrieveReferPermission,
		[Description("Retrieve permissions that links refer to")]
		ReferToPermission = RetrieveReferPermission,
		[Description("Retrieve permissions of links")]
		LinkPermission = RetriveLinkPermission,
		[Description("Do not retrieve permissions at all")]
		NotRetrieve = DoNotRetrievePermission,
	}
}

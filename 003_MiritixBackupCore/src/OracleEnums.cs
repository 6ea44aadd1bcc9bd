/*
 * The Description attributes give text for both enum types and each member, so ComboBoxSelect
 * reads "TNS Names" and CustomInput reads "Custom".
 */
using System.ComponentModel;

namespace Miritix.Backup.Core
{
	[Description("Service Name Select Method")]
	public enum OracleServiceNameSelectMethod
	{
		[Description("TNS Names")]
		ComboBoxSelect,
		[Description("Custom")]
		CustomInput
	}

	[Description("Connect Role")]
	public enum OracleConnectRole
	{
		[Description("Normal")]
		Normal,
		[Description("SYSDBA")]
		Sysdba,
		[Description("SYSOPER")]
		Sysoper
	}
}

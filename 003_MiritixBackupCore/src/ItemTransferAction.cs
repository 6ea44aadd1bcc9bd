/*
 * What a transfer does with an item. Exclude shares SkipFilter's value and Description, while None
 * and NoAction carry no Description.
 */
using System.ComponentModel;

namespace Miritix.Backup.Core
{
	public enum ItemTransferAction{
		None,
		[Description("Transfer")]
		Transfer,
		[Description("Transfer(fast backup detected source changed)")]
		TransferBecauseChanged,
		[Description("Skip(by excluded filter)")]
		SkipFilter,
		[Description("Skip(Unchecked)")]
		SkipUnchecked,
		[Description("Skip(fast backup detected source not changed)")]
		SkipBecauseUnchanged,
		[Description("Delete")]
		Delete,
		NoAction,
		[Description("Skip(by excluded filter)")]
		Exclude = SkipFilter,

	};
}

/*
 * Callback that receives only the sender.
 */
namespace Miritix.Backup.Core
{
	public delegate void ItemProcessorHandler(object sender);
}

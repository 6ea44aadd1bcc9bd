/*
 * Callback that receives the Job the factory handled.
 */
namespace Miritix.Backup.Core
{
	public delegate void JobFactoryHandler(Job job);
}

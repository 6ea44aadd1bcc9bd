/*
 * A parameterless callback visible only inside this assembly.
 */
namespace Miritix.Backup.Core.Servers
{
	internal delegate void RunJobProc();
}

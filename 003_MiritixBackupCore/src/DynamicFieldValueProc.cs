/*
 * Takes a field name and returns a string value for it.
 */
namespace Miritix.Backup.Core
{
	public delegate string DynamicFieldValueProc(string name);
}

/*
 * Takes a field name and returns a converted string for it.
 */
namespace Miritix.Backup.Core
{
	public delegate string FieldFactoryConvertProc(string name);
}

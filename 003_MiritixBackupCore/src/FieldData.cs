/*
 * A read-only name and value pair.
 */
namespace Miritix.Backup.Core
{
	public interface FieldData
	{
		string Name { get;}
		string Value { get;}
	}
}

/*
 * Bit values that can be OR-ed together; 8, 16 and 32 are left unassigned.
 */
namespace Miritix.Backup.Core
{
	public enum FilterFileAttributes
	{
		File = 1,             // 00000001 
		Folder = 2,           // 00000010 
		SymbolicLink = 4,     // 00000100
		Readonly = 64,        // 01000000
		Hidden =128          // 10000000
	}
}

/*
 * Holds one file entry's flags, owner, group, folder flag, creation time and name.
 */
using System;

public struct FileStruct
{
	public string Flags;
	public string Owner;
	public string Group;
	public bool IsDirectory;
	public DateTime CreateTime;
	public string Name;
}

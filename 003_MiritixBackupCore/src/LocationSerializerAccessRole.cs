namespace Miritix.Backup.Core
{
	/// <summary>
	/// Tells a serializer whether it reads (Source) or writes (Target).
	/// </summary>
	public enum LocationSerializerAccessRole
	{
		Source,
		Target,
		// The browsing roles connect as a source: the root must exist and is never created, and
		// a read-only location can still be browsed.
		All = Source,
		Writeable = Source
	}
}

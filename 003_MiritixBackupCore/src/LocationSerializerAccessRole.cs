namespace Miritix.Backup.Core
{
	/// <summary>
	/// Tells a serializer whether it reads (Source) or writes (Target).
	/// </summary>
	public enum LocationSerializerAccessRole
	{
		Source,
		Target
	}
}

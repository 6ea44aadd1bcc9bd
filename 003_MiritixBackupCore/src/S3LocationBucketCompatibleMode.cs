/*
 * Bucket layouts an S3 location can work with.
 */
namespace Miritix.Backup.Core
{
	public enum S3LocationBucketCompatibleMode
	{
		Raw,
		Miritix,
		JungleDisk
	}
}

/*
 * A file item subtype that adds nothing beyond its parameterless constructor.
 */
namespace Miritix.Backup.Core
{
    public class BucketFileItem: FileItem
	{
		public BucketFileItem() {
		}
	}
}

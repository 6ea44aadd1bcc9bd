/*
 * Callback given an item together with the source and target serializers.
 */
namespace Miritix.Backup.Core
{
	public delegate void ItemProcessorProc(Item item, LocationSerializer sourceSerializer, LocationSerializer targetSerializer);
}

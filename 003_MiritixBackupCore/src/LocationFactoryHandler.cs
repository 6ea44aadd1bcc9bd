/*
 * Callback that receives the Location the factory handled.
 */
namespace Miritix.Backup.Core
{
	public delegate void LocationFactoryHandler(Location location);
}

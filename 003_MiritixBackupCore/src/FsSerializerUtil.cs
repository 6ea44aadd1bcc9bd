using Xceed.Ftp;
using Miritix;

namespace Miritix.Backup.Core
{
	/// <summary>
	/// Abstract, so only derived serializers can be instantiated.
	/// </summary>
	public abstract class FsSerializerUtil : LocationSerializer
	{

		/// <summary>
		/// Passes both arguments unchanged to the LocationSerializer constructor.
		/// </summary>
		public FsSerializerUtil(Location locationData, LocationSerializerAccessRole accessRole)
			: base(locationData, accessRole)
		{
		}
	}
}

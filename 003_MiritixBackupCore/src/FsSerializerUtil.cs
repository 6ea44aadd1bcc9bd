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

		/// <summary>
		/// Streams a file into the target's write stream when it gives one, and otherwise into its WriteFile.
		/// </summary>
		protected static void CopyFileTo(FsItem item, System.IO.Stream source, LocationSerializer targetSerializer)
		{
			System.IO.Stream targetStream = targetSerializer.StartOpenFileStreamForWrite(item);
			if (targetStream == null)
			{
				targetSerializer.WriteFile(item, source);
				return;
			}
			try
			{
				GalraVex.StreamUtil.CopyStream(source, targetStream);
			}
			finally
			{
				targetSerializer.EndOpenFileStreamForWrite(item, targetStream);
			}
		}
	}
}

/*
 * File-system style location for Flickr. It shows three preview levels that include files, not
 * only folders, and its tree starts at a root item named "/". Reading and writing go through a
 * Flickr serializer that shares this location's log key and abort check.
 */
using GalraVex;
using CrossDb = Miritix.CrossDb;

namespace Miritix.Backup.Core
{
    public class FlickrLocation : FsLocation
    {
        public override int PreviewTreeLevel
        {
            get { return 3; }
        }
        public override bool PreviewFolderOnly
        {
            get { return false; }
        }

        public override Item CreateRootItem()
        {
            return new FlickrRootItem() { Name = "/" };
        }

        public override LocationSerializer CreateSerializer(LocationSerializerAccessRole accessRole)
        {
            Log.Enter(this.LogKey);

            LocationSerializer ret = new FlickrSerializerUtil(this, accessRole);
            // Log output and cancellation checks raised during serializer work follow this
            // location's delegates.
            ret.LogKey = this.LogKey;
            ret.ShouldAbort = this.ShouldAbort;

            Log.Leave(this.LogKey);
            return ret;
        }
    }
}

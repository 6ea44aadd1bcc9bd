/*
 * Base for file-system locations whose Initialize and Finalize only log entry and exit, with no
 * setup or teardown.
 */
using GalraVex;

namespace Miritix.Backup.Core
{
    abstract public class FsLocation : Location
    {
        public override void Initialize(object arg)
        {
            Log.Enter(this.LogKey);
            Log.Leave(this.LogKey);
        }

        public override void Finalize(object arg)
        {
            Log.Enter(this.LogKey);
            Log.Leave(this.LogKey);
        }
    }
}

/*
 * Declares an internal restore job deriving from Job, adding no members.
 */
using Miritix.CrossDb;
using GalraVex;

namespace Miritix.Backup.Core
{
    class DbRestoreJob : Job
    {
    }
}

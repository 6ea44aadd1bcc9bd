/*
 * Empty internal options class, declared with no members in this code.
 */
using System.Data.Common;

using GalraVex;
using Miritix.CrossDb;


namespace Miritix.Backup.Core
{
    internal class LocationOptions
    {
    }


}

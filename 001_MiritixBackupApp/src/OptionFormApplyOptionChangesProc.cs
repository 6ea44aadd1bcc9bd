/*
 * Void delegate that receives the old and the new BaseOptions.
 */
using GalraVex;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    public delegate void OptionFormApplyOptionChangesProc(BaseOptions oldOptions, BaseOptions newOptions);
}

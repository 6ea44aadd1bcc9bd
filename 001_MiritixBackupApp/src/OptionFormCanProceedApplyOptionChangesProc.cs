/*
 * Delegate that takes old and new BaseOptions and returns a bool.
 */
using GalraVex;
using Miritix.Backup.Core;

namespace Miritix.Backup.App
{
    public delegate bool OptionFormCanProceedApplyOptionChangesProc(BaseOptions oldOptions, BaseOptions newOptions);
}

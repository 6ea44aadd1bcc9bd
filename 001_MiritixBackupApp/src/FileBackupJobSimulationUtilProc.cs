/*
 * Declares a parameterless, void delegate type that is internal to this assembly.
 */
using System.Windows.Forms;
using Miritix.Backup.Core;
using NorreLix;
using GalraVex;

namespace Miritix.Backup.App
{
    delegate void FileBackupJobSimulationUtilProc();
}

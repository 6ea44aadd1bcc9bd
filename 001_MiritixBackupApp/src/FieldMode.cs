/*
 * Names two modes, Normal (0) and Selector (1), with explicit values.
 */
using System.Windows.Forms;
using Miritix.Backup.Core;
using NorreLix;

namespace Miritix.Backup.App
{
    public enum FieldMode
    {
        Normal = 0,
        Selector = 1
    }
}

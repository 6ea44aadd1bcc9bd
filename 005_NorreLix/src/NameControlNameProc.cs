/*
 * Parameterless callback type that returns a string.
 */
namespace NorreLix
{
    public delegate string NameControlNameProc();
}

/*
 * Parameterless callback type that returns nothing.
 */
namespace NorreLix
{
    public delegate void TextFileWatcherRunProc();
}

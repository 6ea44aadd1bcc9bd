/*
 * Parameterless handler type that returns nothing.
 */
namespace NorreLix
{
    public delegate void TextFileWatcherInitializingHandler();
}

/*
 * Handler type that takes one string array and returns nothing.
 */
namespace NorreLix
{
    public delegate void TextFileWatcherInitializedHandler(string[] initLines);
}

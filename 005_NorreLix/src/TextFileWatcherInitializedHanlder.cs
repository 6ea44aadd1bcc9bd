namespace NorreLix
{
    public delegate void TextFileWatcherInitializedHanlder(string[] initLines);
}

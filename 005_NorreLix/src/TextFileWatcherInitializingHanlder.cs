namespace NorreLix
{
    public delegate void TextFileWatcherInitializingHanlder();
}

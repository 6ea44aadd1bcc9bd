namespace NorreLix
{
    /// <summary>
    /// How the process of a LongProcessDialog ended. Error is the same value as Exception.
    /// </summary>
    public enum LongProcessDialogResult
    {
        Done,
        Exception,
        Aborted,
        Error = Exception
    }
}

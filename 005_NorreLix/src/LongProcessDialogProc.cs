/*
 * Parameterless void callback type that LongProcessDialog runs on its worker thread.
 */
namespace NorreLix
{
    public delegate void LongProcessDialogProc();
}

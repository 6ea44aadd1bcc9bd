/*
 * Public void delegate whose single parameter is a SplashForm.
 */
namespace Miritix.Backup.App
{
    public delegate void SplashFormHandler(SplashForm splashForm);
}

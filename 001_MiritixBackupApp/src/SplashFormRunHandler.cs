/*
 * Internal delegate that takes no arguments and returns nothing.
 */
namespace Miritix.Backup.App
{
    delegate void SplashFormRunHandler();
}

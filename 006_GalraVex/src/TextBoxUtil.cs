/*
 * Declares an empty class with no members.
 */
namespace GalraVex
{
    class TextBoxUtil
    {
    }
}

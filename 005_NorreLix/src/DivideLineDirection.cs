/*
 * Orientation values; GroupLabel sets its DivideLine's Direction to Horizontal.
 */
namespace NorreLix
{
    public enum DivideLineDirection
    {
        Horizontal,
        Vertical
    }
}

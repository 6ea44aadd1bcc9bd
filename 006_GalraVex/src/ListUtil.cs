namespace GalraVex
{
    public class ListUtil
    {
        /// <summary>
        /// The index to select after the item at removingIndex was removed and count items are
        /// left: the item that moved into its place, else the new last one; -1 when none is left.
        /// </summary>
        public static int GetNextSelectedIndex(int removingIndex, int count)
        {
            if (count <= 0 || removingIndex < 0) return -1;
            return removingIndex < count ? removingIndex : count - 1;
        }
    }
}

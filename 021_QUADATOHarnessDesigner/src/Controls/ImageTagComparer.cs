using System.Collections;
using System.Drawing;
using C1.Win.C1FlexGrid;

namespace QUADATO.Harness.Designer.Controls
{
    /// <summary>
    /// Compares two grid rows by the Tag of the image in one column (FlexBookmarkBinder sorts its
    /// type column with it). FlexBookmarkBinder puts the category text in the
    /// Tag of each type icon; rows compare by that text, a row without an image or tag counting as empty text.
    /// </summary>
    public class ImageTagComparer : IComparer
    {
        private readonly bool _ascending;
        private readonly int _column;

        public ImageTagComparer(bool ascending, int column)
        {
            _ascending = ascending;
            _column = column;
        }

        public int Compare(object x, object y)
        {
            int result = string.CompareOrdinal(GetTag(x as Row), GetTag(y as Row));
            return _ascending ? result : -result;
        }

        private string GetTag(Row row)
        {
            Image image = row?.Grid?.GetCellImage(row.Index, _column);
            return image?.Tag as string ?? string.Empty;
        }
    }
}

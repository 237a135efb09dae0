using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// Small helpers the UV processor editors share: array edits of their value lists and the
    /// geometry of list-view cells they draw into or place an edit box over.
    /// </summary>
    public static class HelperMethods
    {
        /// <summary>The 16x16 "remove" icon (a red cross) drawn in the icon column of the list views.</summary>
        public static Icon CreateRemoveIcon()
        {
            using (var bmp = new Bitmap(16, 16))
            {
                using (var g = System.Drawing.Graphics.FromImage(bmp))
                using (var pen = new Pen(Color.Red, 2))
                {
                    g.Clear(Color.Transparent);
                    g.DrawLine(pen, 4, 4, 11, 11);
                    g.DrawLine(pen, 11, 4, 4, 11);
                }
                return Icon.FromHandle(bmp.GetHicon());
            }
        }

        /// <summary>The 16x16 "add" icon (a green plus) drawn in the icon column of the list views.</summary>
        public static Icon CreateAddIcon()
        {
            using (var bmp = new Bitmap(16, 16))
            {
                using (var g = System.Drawing.Graphics.FromImage(bmp))
                using (var pen = new Pen(Color.Green, 2))
                {
                    g.Clear(Color.Transparent);
                    g.DrawLine(pen, 8, 3, 8, 12);
                    g.DrawLine(pen, 3, 8, 12, 8);
                }
                return Icon.FromHandle(bmp.GetHicon());
            }
        }

        /// <summary>
        /// Bounds of a sub-item in its column. The first sub-item reports the whole row, so it is cut
        /// to the width of the first column.
        /// </summary>
        public static Rectangle GetSubitemBounds(ListView listView, ListViewItem.ListViewSubItem subItem, int columnIndex)
        {
            Rectangle bounds = subItem.Bounds;
            if (columnIndex == 0 && listView.Columns.Count > 0)
                bounds.Width = listView.Columns[0].Width;
            return bounds;
        }

        /// <summary>The rectangle of the inner size placed at the centre of the outer one.</summary>
        public static Rectangle CenterRectIntoRect(Rectangle inner, Rectangle outer)
        {
            return new Rectangle(outer.X + (outer.Width - inner.Width) / 2, outer.Y + (outer.Height - inner.Height) / 2,
                                 inner.Width, inner.Height);
        }

        /// <summary>True when no item of the array stands twice.</summary>
        public static bool AreItemsUnique<T>(IEnumerable<T> items)
        {
            var seen = new HashSet<T>();
            return items.All(seen.Add);
        }

        /// <summary>A new array: the given one (or none) with the string appended.</summary>
        public static string[] AddStringToArray(string[] array, string value)
        {
            return AddItemsToArray(array, value);
        }

        /// <summary>A new array: the given one (or none) with the items appended.</summary>
        public static T[] AddItemsToArray<T>(T[] array, params T[] items)
        {
            return (array ?? new T[0]).Concat(items).ToArray();
        }

        /// <summary>A new array without the item at that index.</summary>
        public static T[] RemoveItemFromArray<T>(T[] array, int index)
        {
            return array.Where((item, i) => i != index).ToArray();
        }

        /// <summary>A new array without the string at that index.</summary>
        public static string[] RemoveStringFromArray(string[] array, int index)
        {
            return RemoveItemFromArray(array, index);
        }

        /// <summary>
        /// The kind of value a value-holder processor maps to, from its type argument: bool, a colour
        /// (FlexColor or Color) or text. Any other type gives 0, which is no target type.
        /// </summary>
        public static TargetType GetTargetType(Type type)
        {
            if (type == typeof(bool)) return TargetType.Bool;
            if (type == typeof(MathLib.Styling.FlexColor) || type == typeof(System.Drawing.Color)) return TargetType.Color;
            if (type == typeof(string)) return TargetType.String;
            return 0;
        }
    }
}

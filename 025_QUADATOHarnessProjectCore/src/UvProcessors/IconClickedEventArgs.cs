namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// Event argument class for <see cref="ListViewWithAddIcon.IconClicked"/> event.
    /// </summary>
    public class IconClickedEventArgs
    {
        /// <summary>
        /// Holds ListViewItem.Index at the moment of the click; it is not updated if items are
        /// later inserted or removed.
        /// </summary>
        private int _selectedIndex;

        /// <summary>
        /// Creates new instance of <see cref="IconClickedEventArgs"/> class.
        /// </summary>
        /// <param name="SelectedIndex">Index of a <see cref="ListViewItem"/> that is under the mouse cursor.</param>
        internal IconClickedEventArgs(int SelectedIndex)
        {
            // Only this assembly can create instances, so handlers receive an index taken from a
            // click rather than one set by other code.
            _selectedIndex = SelectedIndex;
        }

        /// <summary>
        /// Gets index of a <see cref="ListViewItem"/> that is under the mouse cursor.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
        }
    }
}

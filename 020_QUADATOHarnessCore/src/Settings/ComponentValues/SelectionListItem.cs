/*
 * A key used when comparing selections, paired with a caption to display.
 */
namespace QUADATO.Harness.Core.Settings.ComponentValues
{
    public class SelectionListItem
    {
        public int Key;
        public string Caption;

        public SelectionListItem(int key, string caption)
        {
            Key = key;
            Caption = caption;
        }
    }
}

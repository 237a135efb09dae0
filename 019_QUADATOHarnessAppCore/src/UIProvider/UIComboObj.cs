/*
 * Combo-box entry that pairs a data object with its display text, keeping the first text in
 * OriginalText even if Text changes later.
 */
namespace QUADATO.Harness.AppCore.UIProvider
{
    internal class UIComboObj
    {
        public object Data;

        public string Text;

        public string OriginalText;

        public UIComboObj(object d, string t)
        {
            Data = d;
            Text = t;
            OriginalText = t;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}

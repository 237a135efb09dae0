/*
 * Plain WinForms panel with a fixed width, a caption resolved through LRS from the given name, and
 * X and Y values starting at 6 and 4.
 */
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.AppCore.UIProvider
{
    internal class MagicPanel : Panel
    {
        public string Caption;

        public int X = 6;

        public int Y = 4;

        public MagicPanel(string name, int w)
        {
            Caption = Singleton<LRS>.Instance["Commands", name, name];
            Width = w;
        }
    }
}

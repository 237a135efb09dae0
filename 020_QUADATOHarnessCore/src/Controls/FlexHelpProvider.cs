using System.Windows.Forms;

namespace QUADATO.Harness.Core
{
    /// <summary>
    /// The help provider the program's forms put on the designer surface: a HelpProvider whose topics
    /// (SetHelpKeyword) name pages of the program's help file (HelpNamespace). With no
    /// help file set, F1 shows the help string.
    /// </summary>
    public class FlexHelpProvider : HelpProvider
    {
    }
}

using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props.Collections;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// Handler of the IconClicked event
    /// </summary>
    public delegate void IconClickedEventHandler(object Sender, IconClickedEventArgs Args);

}

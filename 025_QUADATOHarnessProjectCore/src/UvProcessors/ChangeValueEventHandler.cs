using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// The delegate to which an edit must conform
    /// </summary>
    public delegate void ChangeValueEventHandler(object Sender, ChangeValueEventArgs Args);
}

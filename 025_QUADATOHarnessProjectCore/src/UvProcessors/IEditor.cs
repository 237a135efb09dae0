/*
 * Contract for an editor row in an editors group. It lays itself out for a given header width and
 * exposes its splitter, header text, owner, vertical position and size.
 */
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.ProjectCore.UvProcessors

{
    /// <summary>
    /// The interface for an Editor (UI element)
    /// </summary>
    public interface IEditor
    {
        void Relayout(int HeaderWidth);
        int SplitterDistance { set; get; }
        string HeaderText { set; get; }
        EditorsGroup Owner { get; }
        int HeaderWidth { get; }
        int Height { set; get; }
        int Top { set; get; }
        int Bottom { get; }
    }
}

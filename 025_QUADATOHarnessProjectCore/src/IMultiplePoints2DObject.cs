/*
 * Exposes a settable nested list of ValueHolder points for 2D objects.
 */
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore {
    public interface IMultiplePoints2DObject {
        ValueHolderListList Points_VH { get; set; }
    }
}

// The part of the partial OccGridBaseGeneric<T> that holds the grid renderable the other parts read through GetGridRnd() and Grid
// (OccGridBase.cs, OccGridRadial.cs; OccGridGlobal reads it as GetRenderable() as R3DGridGlobal).
using QUADATO.Harness.Graphics.Renderables.Workdesk;

namespace QUADATO.Harness.ProjectCore.Occurrences.Workdesk
{
    public abstract partial class OccGridBaseGeneric<T> where T : R3DGridBase
    {
        /// <summary>The grid renderable of this occurrence; null while its graphics are not loaded.</summary>
        protected T GetGridRnd()
        {
            return GetRenderable() as T;
        }

        /// <summary>The grid renderable (see <see cref="GetGridRnd"/>).</summary>
        protected T Grid => GetGridRnd();
    }
}

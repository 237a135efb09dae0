/*
 * Exposes an occurrence's graphics as IRenderable objects: one main renderable, plus special
 * renderables available either singly or as a list.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore
{
    public interface IGraphicalOccurrence : IOccurrence
    {
        QUADATO.Harness.Graphics.Renderables.Common.IRenderable GetSpecialRenderable();
        List<QUADATO.Harness.Graphics.Renderables.Common.IRenderable> GetSpecialRenderables();
        QUADATO.Harness.Graphics.Renderables.Common.IRenderable GetRenderable();
    }
}

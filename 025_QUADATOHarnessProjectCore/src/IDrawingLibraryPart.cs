/*
 * A drawing library part that supplies a library key and the graphical occurrences acting as its
 * BOM annotation parents.
 */
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore
{
    public interface IDrawingLibraryPart : ILibraryPart
    {
        string GetLibKey();

        IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs();
    }
}

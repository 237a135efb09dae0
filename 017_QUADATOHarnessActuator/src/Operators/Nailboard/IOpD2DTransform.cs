/*
 * Declares an operator that exposes the list of drawing occurrences currently selected.
 */
using QUADATO.Harness.ProjectCore;
using System.Collections.Generic;


namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
    // Interfaces
    public interface IOpD2DTransform
    {
        List<IDrawingOccurrence> SelectedDrawingOccurrences { get; }
    }
}

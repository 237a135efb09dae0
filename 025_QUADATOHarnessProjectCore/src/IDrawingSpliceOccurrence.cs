/*
 * A derived drawing splice that returns the drawing pins connected to it.
 */
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore
{
    public interface IDrawingSpliceOccurrence : IDerivedDrawingOccurrence
    {
        IEnumerable<IDrawingPin> GetConnectedPins();
    }
}

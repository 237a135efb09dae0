/*
 * Declares two handler types that take a dictionary of ChangedItem values keyed by string. It also
 * declares a cable drawing transform interface that extends the nailboard one with begin, ongoing
 * and end transform events. All three events use the transform handler type.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Actuator.Operators.Nailboard;

namespace QUADATO.Harness.Actuator.Operators.CableDrawing
{
    public delegate void Op2DModifyObjectEventHandlerCableDrawing(object sender, Dictionary<string, ChangedItem> e);
    public delegate void Op2DTransformObjectEventHandlerCableDrawing(object sender, Dictionary<string, ChangedItem> e);

    public interface IOpC2DTransform : IOpD2DTransform
    {
        event Op2DTransformObjectEventHandlerCableDrawing ObjectTransformingCableDrawing;
        event Op2DTransformObjectEventHandlerCableDrawing ObjectEndTransformCableDrawing;
        event Op2DTransformObjectEventHandlerCableDrawing ObjectBeginTransformCableDrawing;
    }
}

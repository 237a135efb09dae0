/*
 * Lets wire-cutting report code ask any implementer for its end treatment definition through one
 * method, without knowing the implementer's concrete type.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport
{
    public interface IEndTreatment
    {
        EndTreatmentDefinition GetEndTreatment();
    }
}

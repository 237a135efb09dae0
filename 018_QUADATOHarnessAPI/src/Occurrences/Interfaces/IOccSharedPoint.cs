/*
 * Combines the endpoint, bundle-connection, control-point, translation and 3D export contracts,
 * and adds one settable Anchored flag.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccSharedPoint : ITranslatable, IEndPointBase, IOccConnectableWithBundle, IGraphicalOccurrence, IControlPoint, IExportable3D
    {
        ApiProperties.BooleanProperty Anchored { get; set; }
    }
}

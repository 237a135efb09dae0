using System.Linq;

using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base
{
    /// <summary>
    /// interface for OccCConnector and Occ wire terminal
    /// </summary>
    public interface IOccConnectionPoints
    {
        /// <summary>
        /// for every view this is list of names of the connectors.
        /// contains list of all cavities of the connector (from top to bottom in why its done when connector is standing? or in how the pins are added in connector?)
        /// note - all the cavities are not always displayed – so we have to check which one has symbol associated (and symbol can be associated if the cavity is PIN)
        /// </summary>
        ConnectingPointInfoInfoList ConnectingPoints { get; set; }
    }
}

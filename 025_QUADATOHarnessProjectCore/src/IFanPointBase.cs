/*
 * Defines a base occurrence with an identifier string, a settable 3D center and access to its
 * harness. It also defines IFanSupport, a helper that queries connectors, connector tables,
 * accessory tables and connector symbols on a given FlexNailboard. IFanSupport also arranges
 * symbols and tables for a controlling occurrence. Each query takes the nailboard as an argument
 * instead of holding one.
 */
using System.Collections.Generic;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Core.Tasks;

namespace QUADATO.Harness.ProjectCore {
    public interface IFanPointBase : IOccurrence {
        string IDW { get; }
        Point3 Center { get; set; }

        OccNHarness GetHarness();
        IFanSupport FanSupport { get; }
    }
    /// <summary>
    /// Nail works and connectors come back as lists, while tables and symbols come back as hash
    /// sets, which hold no duplicates and have no defined order.
    /// </summary>
    public interface IFanSupport {
        List<OccBaseNailWork> GetPreferredConnectableObjects(FlexNailboard nailboard);
        List<OccNConnector> GetConnectors(FlexNailboard nailboard);
        HashSet<OccNConnectorTable> GetConnectorTables(FlexNailboard nailboard);
        HashSet<OccNPartAccessoryTable> GetPartAccessoryTables(FlexNailboard nailboard);
        HashSet<OccNConnectorSymbol> GetConnectorSymbols(FlexNailboard nailboard);
        /// <summary>
        /// Both arrange methods take the controlling occurrence as IFanPointBase, so any
        /// implementer of the base contract can be passed, not only an IFanPoint.
        /// </summary>
        void ArrangeFanConnectorSymbols(IFanPointBase controllingOcc, FlexNailboard nailboard);
        void ArrangeFanConnectorTables(IFanPointBase controllingOcc, FlexNailboard nailboard);
        /// <summary>
        /// The only member of IFanSupport that takes no nailboard.
        /// </summary>
        void ResetPositions();
    }
}

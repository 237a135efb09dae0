/*
 * Describes one cable subpart that also has a flexible length and a control path. It can reach its
 * parent entity and top cable, and list nodes, ending pins and further subparts. It reports
 * lengths, a radius and four outer and inner control points.
 */
using System.Collections.Generic;

using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Primitives;

namespace QUADATO.Harness.ProjectCore {
    public interface IOccCablesSubpart : IFlexibleLength, IControlPathBase {
        List<OccNode> GetNodes();

        IOccCablesSubpart GetParentEntity();

        IEnumerable<BaseOccurrence> GetEndingPins();

        /// <summary>
        /// Maps each subpart to a list of subparts, returning the structure in one call instead of
        /// walking it through GetSubparts.
        /// </summary>
        Dictionary<IOccCablesSubpart, List<IOccCablesSubpart>> GetSubpartsStructure();
        /// <summary>
        /// The bool chooses whether nested subparts are included.
        /// </summary>
        IEnumerable<IOccCablesSubpart> GetSubparts(bool recusive);

        IOccCable GetTopCable();

        float GetAddOnLength();

        float GetSideLength(OccControlPoint fromPoint);

        bool IsTopEntity();

        OccControlPoint OuterPoint1 { get; }
        OccControlPoint OuterPoint2 { get; }
        OccControlPoint InnerPoint1 { get; }
        OccControlPoint InnerPoint2 { get; }
        float Radius { get; }

        /// <summary>
        /// Takes a specific node, so the strip length is reported per node rather than once for the
        /// subpart.
        /// </summary>
        float GetStripLengthAtNode(OccNode atNode);
    }
}

/*
 * Contract for special components placed at fan points on a nailboard. Each exposes its derivation
 * state, its nailboard and a renderable. Each also takes part in arranging relation points,
 * position correction and renumbering.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;

using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces
{
    public interface IOccFanSpecialComponent : IFanPoint
    {
        DerivationState DState { get; }

        FlexNailboard Nailboard { get; }

        IRenderable GetRenderable();
        /// <summary>
        /// Called with the sender point's ID and angle, a preferred plane, this component's
        /// position, a control path ID and an arrange type.
        /// </summary>
        void ArrangeRelationPoints(
            string senderPointId,
            float senderAngle,
            PreferedPlane prefPlane,
            Point3 myPosition,
            string inCPathId,
            ArrangeType arrangeType
            );

        void AnalyzePointRelations(Flex2DDrawingInputs inps);

        void CorrectPosition(Point3 correction);

        bool FindAllBunchSkeletOccs(Dictionary<string, OccNControlPath> occPaths, Dictionary<string, OccBaseNailWorkBunch> occParts, string senderId, string stopId);
        /// <summary>
        /// Receives a map from old IDs to new IDs after renumbering.
        /// </summary>
        void AfterRenumber(Dictionary<string, string> oldNewIDs);

    }
}

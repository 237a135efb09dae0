/*
 * Places a terminal strip together with the terminals and accessories it already holds. The
 * constructor gathers these occurrences and hangs their graphics under the construction parent
 * with highlighting off while they are dragged. The snapped position request moves the strip
 * through CmdD3DTransform. The final position puts the graphics back into the scene and restores
 * highlighting. When snapping reports a master occurrence, it also adds a point-on-face
 * constraint, which Undo removes and Redo re-adds. Breaking deletes what was being placed.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Commands;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Command for placing a terminal strip which already has some terminals in it.
    /// </summary>
    public class CmdD3DPositionPlacedTerminalStripWithTerminalsR : BaseRecordableOccCommand
    {
        private readonly OccTerminalStrip _terminalStrip;
        /// <summary>
        /// Set only by CreateConstraints when the final snap reports a master occurrence; while it
        /// is null, Undo and Redo have no constraint to touch.
        /// </summary>
        private OccConstraintPointOnFace _constraint;
        private BaseOccurrence _masterOccurrence;

        private readonly List<string> _excludedOccsIds;
        private readonly List<BaseGraphOccWsp> _terminalsAndAccessoriesToPlace;

        /// <summary>
        /// True when the strip existed before this command, in which case Break keeps it and only
        /// re-enables its highlighting.
        /// </summary>
        private readonly bool _stripPlacedBefore;

        /// <param name="excludedOccsIds">
        /// Occurrences which are not supposed to be placed by this command.
        /// This is due to the floating terminal strips.
        /// </param>
        public CmdD3DPositionPlacedTerminalStripWithTerminalsR(FlexBaseDesigner org, OccTerminalStrip terminalStrip, List<string> excludedOccsIds, bool stripPlacedBefore = false)
            : base(org)
        {
            _terminalStrip = terminalStrip;
            _excludedOccsIds = excludedOccsIds;
            _stripPlacedBefore = stripPlacedBefore;

            // The list is built once here: for a strip with accessory A and terminals T1 (with
            // accessory B) and T2, it is A, T1, B, T2, with excluded IDs removed and anything that
            // is not a BaseGraphOccWsp dropped.
            _terminalsAndAccessoriesToPlace = _terminalStrip.GetGraphicalAccessories().Concat(_terminalStrip.GroupedOccurrences()
                .SelectMany(GetTerminalsTogetherWithGraphicalAccessories)).
                Where(occ => !excludedOccsIds.Contains(occ.ID)).OfType<BaseGraphOccWsp>().ToList();

            foreach (var occ in _terminalsAndAccessoriesToPlace)
            {
                // Connector pins are moved to the construction parent separately from their
                // connector.
                if (occ is OccConnector conn)
                {
                    foreach (OccPin pin in conn.GraphicalPins)
                    {
                        BaseOccurrence pinOcc = pin;
                        pinOcc.DetachGraphics();
                        pinOcc.AttachGraphics(ConstructionParent);
                        pinOcc.Highlightable = false;
                    }
                }

                occ.DetachGraphics();
                occ.AttachGraphics(ConstructionParent);
                occ.Highlightable = false;
            }

            // Highlighting stays off for the strip until placement ends or the command breaks.
            _terminalStrip.ShouldPropagateHighlightability = false;
            _terminalStrip.Highlightable = false;
        }

        private IEnumerable<BaseOccurrence> GetTerminalsTogetherWithGraphicalAccessories(BaseOccurrence term)
        {
            yield return term;

            foreach (var acc in term.GetGraphicalAccessories())
            {
                yield return acc;
            }
        }

        public override void Execute()
        {
            // With nothing to place there is nothing to drag, so highlighting is restored and the
            // command finishes without running the base command.
            if (!_terminalsAndAccessoriesToPlace.Any())
            {
                _terminalStrip.Highlightable = true;
                _terminalStrip.ShouldPropagateHighlightability = true;
                Finish();
                return;
            }

            base.Execute();
        }

        public override void Undo()
        {
            // The constraint relations are removed before the base undo runs.
            if (_constraint != null)
            {
                _org.RemoveOccRelationsAll(_constraint);
            }

            base.Undo();
        }

        public override void Redo()
        {
            base.Redo();

            // The constraint relation is added again only after the base redo has restored the
            // position.
            if (_masterOccurrence != null && _constraint != null)
            {
                RelationsContructor.AddConstraintRelation(_org, _constraint, _masterOccurrence, _terminalStrip);
            }
        }

        public override void Break()
        {
            // Every occurrence being placed, plus the strip unless it was placed before, is
            // deleted in one batch with rendering suppressed, and RenderControl is called once at
            // the end.
            var comms = new List<Command>();

            foreach (var occ in _terminalsAndAccessoriesToPlace)
            {
                comms.Add(new CmdDeleteOcc(_org, occ));
            }

            if (_stripPlacedBefore == false)
            {
                comms.Add(new CmdDeleteOcc(_org, _terminalStrip));
            }

            new CommandBatchMulticommand(_org.CommandInvoker.InputProvider, comms.ToArray())
            {
                SupressRender = true
            }.Execute();

            if (_stripPlacedBefore)
            {
                _terminalStrip.Highlightable = true;
                _terminalStrip.ShouldPropagateHighlightability = true;
            }

            base.Break();
            RenderControl();
        }

        protected override BaseRecordableCommand CreateClone()
        {
            // The clone receives the same strip, excluded-ID list and flag, so its own constructor
            // rebuilds the placement list and re-hangs the same graphics.
            return new CmdD3DPositionPlacedTerminalStripWithTerminalsR(_org as FlexBaseDesigner, _terminalStrip, _excludedOccsIds, _stripPlacedBefore);
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // The strip is dragged by its grip points (GetMatrix places them) through the snapped
            // position request.
            yield return new SnappedPositionRequest(this, "Position", SetFinalTransformation, GetBoundingBox,
                GetGripPointTransformations, SetTransformation);
        }

        /// <summary>
        /// Each coordinate system is positioned relative to the strip: for an occurrence at (10, 2,
        /// 0) on a strip translated to (4, 0, 0), the translation part is (6, 2, 0), multiplied by
        /// the strip's rotation times the occurrence's own.
        /// </summary>
        protected override Matrix4 GetMatrix(OccCoordinateSystemBase occ) => Matrix4.FromTranslation(occ.Position.ToVector3() - _terminalStrip.Translation) *
            (Matrix4.FromRotation(_terminalStrip.Rotation) * Matrix4.FromRotation(occ.Rotation));

        /// <summary>
        /// The box of everything placed here (for the snapped position request).
        /// </summary>
        private Box GetBoundingBox()
        {
            // Starts invalid and grows by each placed occurrence's renderable box, so every
            // occurrence in the list needs a renderable here.
            var box = Box.Invalid;
            foreach (var occ in _terminalsAndAccessoriesToPlace)
                box.Add(occ.GetRenderable().BoundingBox);
            return box;
        }

        /// <summary>
        /// Get grip points from the first and last graph occurrences in this composed unit
        /// </summary>
        private IEnumerable<GripPointInfo> GetGripPointTransformations()
        {
            // When the list holds one occurrence, first and last are the same, so its grip points
            // appear twice.
            var firstOcc = _terminalsAndAccessoriesToPlace.FirstOrDefault();
            var lastOcc = _terminalsAndAccessoriesToPlace.LastOrDefault();
            var res = GetGripPointsFromOccurrence(firstOcc).Concat(GetGripPointsFromOccurrence(lastOcc)).ToList();
            // Grip points without a type or with an invalid transformation are dropped.
            res.RemoveAll(gp => gp.GripPointType == GripPointType.None || !gp.Transformation.IsValid());

            // if there are no valid grip points we can rely on origin
            return res.IsNullOrEmpty() ? new[] { GripPointInfo.OriginHandle } : res.Append(GripPointInfo.OriginHandle);
        }

        private void SetTransformation(SnappedPositionData t)
        {
            // Each intermediate move transforms the strip by the request's offset outside the undo
            // history.
            new CmdD3DTransform(_org, _terminalStrip, new Matrix4Transform(t.TransformationOffset)) { AddToHistoryList = false }.Execute();
        }

        private void SetFinalTransformation(SnappedPositionData t)
        {
            SetTransformation(t);
            // Graphics leave the construction parent: pins go to ParentRenderable, occurrences go
            // into the current view's scene, and highlighting comes back on.
            foreach (var graphOccWsp in _terminalsAndAccessoriesToPlace)
            {
                if (graphOccWsp is OccConnector conn)
                {
                    foreach (OccPin pin in conn.GraphicalPins)
                    {
                        BaseOccurrence pinOcc = pin;
                        pinOcc.ReAttachGraphics(ParentRenderable);
                        pinOcc.Highlightable = true;
                    }
                }

                graphOccWsp.DetachGraphics();
                graphOccWsp.AttachGraphics(_org.CurrentView.Scene);
                graphOccWsp.Highlightable = true;
            }

            _terminalStrip.Highlightable = true;
            _terminalStrip.ShouldPropagateHighlightability = true;

            // Constraints are created once the strip has its final transformation and before
            // Finish.
            CreateConstraints(t);

            Finish();
        }

        private void CreateConstraints(SnappedPositionData snapped)
        {
            // With no snapped data or no master occurrence, the strip is placed freely and no
            // constraint is recorded.
            if (snapped?.MasterOccurrence == null)
            {
                return;
            }

            // Kept so Redo can re-add the relation between this master and the strip.
            _masterOccurrence = snapped.MasterOccurrence;

            var args = new ConstraintFactory.PointOnFaceArgs
            {
                Master = _masterOccurrence,
                Slave = _terminalStrip,
                Plane = snapped.Plane,
                PlanePoint = snapped.PlanePoint,
                Offset = snapped.Offset,
            };

            _constraint = RelationsContructor.SetupConstraintPointOnFace(_org, args, true);
        }
    }
}

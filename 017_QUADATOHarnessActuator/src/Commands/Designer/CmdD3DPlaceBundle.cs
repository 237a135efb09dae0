/*
 * Places a bundle path in the 3D designer, one mouse click at a time. HandleLMouse sends each
 * click through HandleOccurrence, which picks the control point to add and sets _cpCreated and
 * _isLastCp; a click that closes the path triggers Finish. A click on an existing point may split
 * another bundle, turn an end point into a shared point, or reuse a shared or leading-part point.
 * The split and convert sub-commands for the first and closing clicks are kept in four fields, so
 * Undo, Redo, Break and Dispose can replay or roll them back around the base path command. A right
 * click ends the path by turning its last point into an end point.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System.Linq;
using QUADATO.Harness.Common.Extensions;


namespace QUADATO.Harness.Actuator.Commands.Designer
{

    public class CmdD3DPlaceBundle : CmdD3DPlaceCylindricalPath
    {

        /// <summary>
        /// Split of another bundle at a non-oriented point; _splitCmdS is set when the path had no
        /// points yet, _splitCmdE on a later click that closes the path, and each stays null
        /// otherwise.
        /// </summary>
        protected CmdD3DSplitBundleDynamic _splitCmdS = null;
        protected CmdD3DSplitBundleDynamic _splitCmdE = null;

        /// <summary>
        /// Conversion of a clicked end point into a shared point, split between first click and
        /// closing click the same way as the split fields.
        /// </summary>
        protected CmdD3DConvertPoint<OccSharedPoint, R3DEndPoint> _cmdConvertS = null;
        protected CmdD3DConvertPoint<OccSharedPoint, R3DEndPoint> _cmdConvertE = null;

        /// <summary>
        /// True only when the last click created a new point at the cursor, so HandleLMouse
        /// attaches a point constraint to it.
        /// </summary>
        protected bool _cpCreated;
        /// <summary>
        /// True when the last click landed on an existing point that ends the path; HandleLMouse
        /// then calls Finish.
        /// </summary>
        protected bool _isLastCp;

        public CmdD3DPlaceBundle(FlexBaseOrganizer workspace, CmdRunEnv environment)
            : base(workspace, environment)
        {
        }

        public override void Undo()
        {
            // Rendering is switched off so the many steps below cause no redraws in between; the
            // flag is restored and one render is done at the end.
            bool origRender = _render;
            _render = false;

            // The path's real end points are read before anything is undone, so shared points at
            // its ends can have their colour and radius refreshed afterwards.
            OccOrientedControlPoint origStart = null, origEnd = null;
            if (CreatedPath != null)
                CreatedPath.GetRealEndPoints(out origStart, out origEnd);

            // End-side sub-commands are undone before start-side ones and splits before
            // conversions, with the bundle itself undone last.
            if (_splitCmdE != null)
                _splitCmdE.Undo();
            if (_splitCmdS != null)
                _splitCmdS.Undo();

            if (_cmdConvertE != null)
                _cmdConvertE.Undo();
            if (_cmdConvertS != null)
                _cmdConvertS.Undo();

            base.Undo(); // now bundle is cancelled, no leading part cooperation can occur

            // UpdateColorRadius for converted points because command stack is not evaluated on cmd undo/cancel
            if (_splitCmdE != null)
                (SelfControler<BaseOccurrence>.FindInstance(_splitCmdE.PointID) as OccControlPoint).UpdateColorRadius(true);
            if (_splitCmdS != null)
                (SelfControler<BaseOccurrence>.FindInstance(_splitCmdS.PointID) as OccControlPoint).UpdateColorRadius(true);
            // After undo the original point of a conversion is PointFrom, so that is the one
            // refreshed; Redo refreshes PointTarget instead.
            if (_cmdConvertE != null)
                _cmdConvertE.PointFrom.UpdateColorRadius(true);
            if (_cmdConvertS != null)
                _cmdConvertS.PointFrom.UpdateColorRadius(true);

            // Only shared points at the path ends are refreshed here.
            if (origStart != null && origStart.IsTypeof<OccSharedPoint>())
                origStart.UpdateColorRadius(true);

            if (origEnd != null && origEnd.IsTypeof<OccSharedPoint>())
                origEnd.UpdateColorRadius(true);

            _render = origRender;
            RenderControl();
        }

        public override void Redo()
        {
            bool origRender = _render;
            _render = false;

            base.Redo(); //first bundle must be "restored"

            // With the bundle restored, the sub-commands are replayed start side first, then end
            // side.
            if (_splitCmdS != null)
                _splitCmdS.Redo();
            if (_splitCmdE != null)
                _splitCmdE.Redo();

            if (_cmdConvertS != null)
                _cmdConvertS.Redo();
            if (_cmdConvertE != null)
                _cmdConvertE.Redo();

            // UpdateColorRadius for converted points because command stack is not evaluated on cmd undo/cancel
            if (_splitCmdS != null)
                (SelfControler<BaseOccurrence>.FindInstance(_splitCmdS.PointID) as OccControlPoint).UpdateColorRadius(true);
            if (_splitCmdE != null)
                (SelfControler<BaseOccurrence>.FindInstance(_splitCmdE.PointID) as OccControlPoint).UpdateColorRadius(true);
            if (_cmdConvertS != null)
                _cmdConvertS.PointTarget.UpdateColorRadius(true);
            if (_cmdConvertE != null)
                _cmdConvertE.PointTarget.UpdateColorRadius(true);

            OccOrientedControlPoint origStart = null, origEnd = null;
            if (CreatedPath != null)
            {
                CreatedPath.GetRealEndPoints(out origStart, out origEnd);
                if (origStart != null && origStart.IsTypeof<OccSharedPoint>())
                    origStart.UpdateColorRadius(true);

                if (origEnd != null && origEnd.IsTypeof<OccSharedPoint>())
                    origEnd.UpdateColorRadius(true);
            }
            _render = origRender;
            RenderControl();
        }

        public override void Dispose()
        {
            // Each sub-command is disposed before its reference is cleared, then the base command
            // is disposed.
            if (_splitCmdS != null)
                _splitCmdS.Dispose();

            if (_splitCmdE != null)
                _splitCmdE.Dispose();

            if (_cmdConvertS != null)
                _cmdConvertS.Dispose();

            if (_cmdConvertE != null)
                _cmdConvertE.Dispose();

            _splitCmdS = null;
            _splitCmdE = null;

            _cmdConvertS = null;
            _cmdConvertE = null;
            base.Dispose();
        }

        public override void Break()
        {
            // Only the start-side sub-commands are rolled back, because end-side ones are created
            // only on the click that sets _isLastCp and finishes the path.
            if (_splitCmdS != null)
                _splitCmdS.Undo();

            if (_cmdConvertS != null)
                _cmdConvertS.Undo();

            base.Break();
        }



        protected override CmdD3DBaseWithOp CloneCommand()
        {
            // A fresh, empty command with the same designer and run environment.
            return new CmdD3DPlaceBundle(Designer, RuntimeEnvironment);
        }

        protected override bool CanHighlight(BaseOccurrence occ)
        {

            // A hovered point that is a leading-part point is accepted only when the path already
            // has points and does not contain it yet.
            bool can = false;
            occ = TryGetClipPoint(occ);

            if (occ.IsTypeof<OccPointLeadingPart>())
                return CreatedPath.CPCount > 0 && !CreatedPath.HasControlPoint(occ.ID);

            //end and start leading part must not be crossed
            var lpPoints = new List<string>();
            // The first point of the path's polycylinder is treated as the starting leading-part
            // end point; a hovered leading-part end point that shares any leading path with it is
            // refused.
            if (_rCPath != null)
                lpPoints = CreatedPath.Indexer.GetPointsOfCyl(_rCPath.ID, false);
            var lrStart = lpPoints.Count > 0 ? SelfControler<BaseOccurrence>.FindInstance(lpPoints[0]) as OccEndPointLeadingPart : null;

            if (lrStart != null && occ.ObjectIs<OccEndPointLeadingPart>() && lrStart.GetLeadingPaths().Intersect(((OccEndPointLeadingPart)occ).GetLeadingPaths()).Any())
                return false;


            //check if bundle can be highlighted
            if (occ is OccControlPoint && !(occ is IOccPin) && !(occ is OccTie) && !(occ is OccLabel))
            {
                // A plain control point is accepted when any of its bundle-like masters is exactly
                // an OccBundle, OccTwist, OccLeadingPart or OccVirtualLeadingPath, but never when
                // it belongs to the bundle being built; a point mastered only by CreatedPath
                // therefore gives false.
                var occs = Designer.GetMasterOccsIs<IOccBundle, BaseOccurrence>(occ).ToList();

                can |= occs.ExactType<OccBundle>().Any();
                can |= occs.ExactType<OccTwist>().Any();

                can |= occs.ExactType<OccLeadingPart>().Any();
                can |= occs.ExactType<OccVirtualLeadingPath>().Any();

                can &= !occs.Contains(CreatedPath);                                        // preventing a loop
                can &= !CreatedPath.HasControlPoint(occ.ID);// preventing a loop
            }

            return can;
        }

        protected virtual OccBundle InitNewBundle(FlexDesigner designer)
        {
            // The construction radius is half the default diameter, so a default diameter of 10
            // gives 5.
            var bundle = new OccBundle(designer)
            {
                Radius_Construction = 0.5f * (float) Designer.Settings.DefaultBundleDiameter.NumVal,
                Color = Designer.Settings.DefaultBundleColor,
            };

            return bundle;
        }

        protected override SortedOccsControlPath CreatePathOcc()
        {
            OccBundle bundle = InitNewBundle(Designer);
            // Offset and radius both start from the new bundle's radius, and the root is created
            // before the polycylinder, whose reference later feeds CanHighlight and HandleRMouse.
            _offset = _radius = bundle.Radius;
            SetAlgorithm(bundle);
            bundle.CreateRoot(ConstructionParent);
            _rCPath = bundle.CreatePolycylinder();

            return new SortedOccsControlPath()
            {
                Occurrence = bundle
            };
        }

        protected OccControlPoint HandleOccurrence(BaseOccurrence occ, Point3 position)
        {
            OccControlPoint ctrlPointToInsert = null;

            // Both flags are reset on every click so values from an earlier click never leak into
            // this one.
            _isLastCp = false;
            _cpCreated = false;

            occ = TryGetClipPoint(occ);

            if (occ.IsTypeof<OccNonOrientedControlPoint>())
            {
                // Takes the first OccBundle among the point's control-point masters; when there is
                // none, the click returns no point.
                var bundle = (occ
                    .EmptyIfNull((Designer.GetMasterOccs(occ, RelationType.ControlPoint)))
                    .OfType<OccBundle>()).FirstOrDefault();

                if (bundle != null)
                {
                    // Tree view updates are held off while the split runs and switched back on
                    // after it.
                    DisableTreeViewUpdate();
                    // With no points yet the split gives the starting point; on a later click the
                    // split point closes the path.
                    if (CreatedPath.CPCount == 0)
                    {
                        //nonori to endpoint
                        _splitCmdS = new CmdD3DSplitBundleDynamic(Designer, occ as OccNonOrientedControlPoint,
                            bundle);
                        _splitCmdS.Execute();
                        ctrlPointToInsert = _splitCmdS.CretatedControlPoint;

                    }
                    else
                    {
                        //nonori to nonori and split
                        _splitCmdE = new CmdD3DSplitBundleDynamic(Designer, occ as OccNonOrientedControlPoint,
                            bundle);
                        _splitCmdE.Execute();
                        ctrlPointToInsert = _splitCmdE.CretatedControlPoint;
                        _isLastCp = true;
                    }
                    EnableTreeViewUpdate();
                }

            }
            else if (occ.IsTypeof<OccEndPoint>())
            {
                // The same first-versus-closing rule applies to end points, which are converted
                // into shared points.
                if (CreatedPath.CPCount == 0)
                {
                    //endpoint to sharedpoint
                    _cmdConvertS = new CmdD3DConvertPoint<OccSharedPoint, R3DEndPoint>(Designer, occ.ID, true, false);
                    _cmdConvertS.Execute();
                    ctrlPointToInsert = _cmdConvertS.PointTarget;
                }
                else
                {
                    //endpoint to sharedpoint
                    _cmdConvertE = new CmdD3DConvertPoint<OccSharedPoint, R3DEndPoint>(Designer, occ.ID, true, false);
                    _cmdConvertE.Execute();
                    ctrlPointToInsert = _cmdConvertE.PointTarget;
                    _isLastCp = true;
                }
            }
            else if (occ.IsTypeof<OccSharedPoint>())
            {
                ctrlPointToInsert = occ as OccControlPoint;
                // A shared point closes the path only when it is not the first point.
                _isLastCp = CreatedPath.CPCount > 0;
            }

            else if (occ.IsTypeof<OccPointLeadingPart>() && CreatedPath.CPCount > 0)
            {
                // A leading-part point can only be an inner point, because this branch needs
                // existing points and never sets _isLastCp.
                ctrlPointToInsert = occ as OccControlPoint;
            }
            else if (occ.IsTypeof<OccEndPointLeadingPart>())
            {
                ctrlPointToInsert = occ as OccControlPoint;
                _isLastCp = CreatedPath.CPCount > 0;
            }
            else
            {
                // A click on empty space adds a new point unless it lies within tolerance of the
                // last placed point, in which case nothing is returned and nothing is added.
                var lastPlacedPoint = GetLastPlacedPoint();
                if (lastPlacedPoint == null || !position.EqualsWithEps(lastPlacedPoint.Center))
                {
                    ctrlPointToInsert = CreateControlPoint(position);
                    _cpCreated = true;
                }
            }

            return ctrlPointToInsert;
        }

        protected override void HandleLMouse(BaseOccurrence occ, SnappedPositionData snapped)
        {
            var cp = HandleOccurrence(occ, snapped.Position);


            if (cp != null)
            {
                // Both flags passed to AddControlPoint are derived from _isLastCp, and the second
                // one also requires WYSIWYG mode.
                AddControlPoint(cp, !_isLastCp, _isLastCp && UseWYSIWYG);

                if (_cpCreated)
                {
                    // In WYSIWYG mode the newest real point is second from the end, as
                    // HandleRMouse also treats a trailing point as half ready; otherwise it is the
                    // last point.
                    CpConstraintHelper.CreatePointConstraint(GetPoint(UseWYSIWYG ? -2 : -1), snapped);
                }
            }

            Stage = 1;

            // Actions are reloaded only while the path is short: up to 2 points, or 3 in WYSIWYG
            // mode.
            if (CreatedPath.CPCount <= 2 + (UseWYSIWYG ? 1 : 0))
            {
                ReloadActions();
            }

            if (_isLastCp)
                Finish();
        }

        protected override void HandleRMouse(BaseOccurrence occ, Point3 clickPoint)
        {
            // The trailing WYSIWYG point is left out of the count; for example, 3 ids with WYSIWYG
            // leave 2, enough to finish.
            var cpIds = CreatedPath.Indexer.GetPointsOfCyl(_rCPath.ID, false);

            if (UseWYSIWYG && cpIds.Count > 0)
                cpIds.RemoveAt(cpIds.Count - 1);

            // Fewer than two real points, or a last point on a leading part, leaves the right
            // click without effect.
            if (cpIds.Count < 2
                || SelfControler<BaseOccurrence>.FindInstance(cpIds[cpIds.Count - 1]) is OccPointLeadingPart) //leading parts end with endpoint
                return;

            if (UseWYSIWYG)
                DestroyLastPoint(null); //destroy last half ready point (radial)

            // The last point is turned into an end point and swapped into SortedControlPath; this
            // conversion is disposed at once and not kept in a field, so Undo and Redo do not
            // replay it on its own.
            var cmdBf = new CmdD3DConvertPoint<OccEndPoint, R3DEndPoint>(Designer, cpIds[cpIds.Count - 1], true,
                false);

            cmdBf.Execute();

            SortedControlPath.ControlPoints.RemoveOcc(cmdBf.PointFrom);
            SortedControlPath.ControlPoints.Add(new SortedOccsControlPoint()
            {
                Occurrence = cmdBf.PointTarget
            });

            cmdBf.Dispose();

            Finish();
        }

        protected override string GetLrsKeyForDesc(int stage)
        {
            // For example, stage 1 gives the key "csdBundle1".
            return "csdBundle" + stage;
        }

        public override OccControlPoint CreateControlPoint(Point3 coords)
        {
            // The first point of a bundle is an end point and every later one is non-oriented.
            if (CreatedPath.CPCount == 0)
                return CreateControlPoint<OccEndPoint, R3DEndPoint>(coords);
            else
                return CreateControlPoint<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>(coords);
        }

        protected override void SetDefaultPathDiameterAction()
        {
            DiameterActionVal = (float) Designer.Settings.DefaultBundleDiameter.NumVal;
        }

        protected override OccControlPoint GetDereferedOccurrence(BaseOccurrence occ)
        {
            // While the path is empty no occurrence is dereferenced, so the first click is never
            // matched to an existing point this way.
            if (CreatedPath != null && CreatedPath.CPCount == 0)
                return null;

            return TryGetClipPoint(occ);
        }

        protected override void UndoLastPoint()
        {
            // The last point is read before base.UndoLastPoint so it can still be destroyed
            // afterwards.
            var lastPlacedPoint = GetLastPlacedPoint();
            if (lastPlacedPoint == null)
                return;

            base.UndoLastPoint();

            //Handle leading Part
            var isBundlePoint = lastPlacedPoint.GetType() == typeof(OccNonOrientedControlPoint) ||
                                             lastPlacedPoint.GetType() == typeof(OccEndPoint);

            DestroyPoint(lastPlacedPoint, null, isBundlePoint);

            //undo split point command
            if (CreatedPath.CPCount == 0)
            {
                // Once the path is empty again, the start-side split or conversion is undone and
                // dropped, so the next first click starts fresh.
                if (_splitCmdS != null)
                {
                    _splitCmdS.Undo();
                    _splitCmdS.Dispose();
                    _splitCmdS = null;
                }

                if (_cmdConvertS != null)
                {
                    _cmdConvertS.Undo();
                    _cmdConvertS.Dispose();
                    _cmdConvertS = null;
                }
            }
            RenderControl();
        }

    }
}

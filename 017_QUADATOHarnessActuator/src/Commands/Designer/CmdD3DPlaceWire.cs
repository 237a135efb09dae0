/*
 * Interactive command that places a library wire as a cylindrical path between two picked pins.
 * `LoadOccurrences` opens the part browser when no valid part is set, then creates the wire
 * occurrence, and `CreatePathOcc` copies its radius. Left clicks on pins, or on connectors that
 * resolve to pins, add the pins to `_pins` as path ends; other clicks after the first point add
 * free control points, and a pin click on a started path finishes it. On finish, the wire is
 * connected to both pins and nodes and two terminal-switch sub-commands run. `Undo`, `Redo` and
 * `Dispose` forward to those sub-commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Settings;

using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Actuator.Commands.CommonOcc;




namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Command wire path.
    /// </summary>
    public class CmdD3DPlaceWire : CmdD3DPlaceCylindricalPath, ILibraryPlaceCommand
    {
        #region fields

        /// <summary>
        /// Library part GUID and version.
        /// </summary>
        protected GUIDVer _partGuidVer;
        /// <summary>
        /// Bookmark list for this command.
        /// </summary>
        protected BookmarkList _bookmarks;

        /// <summary>
        /// Picked pins.
        /// </summary>
        protected List<IOccPin> _pins;

        /// <summary>
        /// Command to execute the switch
        /// </summary>
        CmdD3DSwitchTerminalBetweenPinAndNode _cmdSwicthTerminalsPin1;
        /// <summary>
        /// One switch sub-command per wire end, created in `AddOccurrencesOnFinish`; until then
        /// both are null, and `Undo`, `Redo` and `Dispose` skip them.
        /// </summary>
        CmdD3DSwitchTerminalBetweenPinAndNode _cmdSwicthTerminalsPin2;
        #endregion

        /// <summary>
        /// General ctor.
        /// </summary>
        /// <param name="workspace">Active project workspace.</param>
        /// <param name="bookmarks">BookmarkList bookmarks.</param>
        /// <param name="environment">Environment of run.</param>
        public CmdD3DPlaceWire(FlexBaseOrganizer workspace, IRenderable parentNode, BookmarkList bookmarks, CmdRunEnv environment)
            : this(workspace, parentNode, Base3DConstructWithHelpers.HelperTypes.Nothing, bookmarks, environment)
        {
        }

        /// <summary>
        /// General ctor.
        /// </summary>
        /// <param name="workspace">Active project workspace.</param>
        /// <param name="bookmarks">BookmarkList bookmarks.</param>
        /// <param name="environment">Environment of run.</param>
        public CmdD3DPlaceWire(FlexBaseOrganizer workspace, IRenderable parentNode, Base3DConstructWithHelpers.HelperTypes helper, BookmarkList bookmarks, CmdRunEnv environment)
            : base(workspace, environment)
        {
            _pins = new List<IOccPin>();
            _bookmarks = bookmarks;
            _parentNode = parentNode;
            HelperType = helper;
            // Face helpers stay off until the first pin is picked in `HandleLMouse`.
            _allowFaceHelper = false;
        }

        #region properties

        /// <summary>
        /// Created occurrence.
        /// </summary>
        OccWire Wire { get { return CreatedPath as OccWire; } }

        #endregion

        #region Overrides Of CmdD3DPlaceRouting

        /// <summary>
        /// Gets created occurrence.
        /// </summary>
        public BaseOccurrence CreatedOccurrence { get { return Wire; } }

        #endregion


        #region ILibraryCommand Members

        /// <summary>
        /// Part GUID version.
        /// </summary>
        public GUIDVer PartGuidVer
        {
            // No validation here; a non-valid value makes `LoadOccurrences` open the part browser.
            get { return _partGuidVer; }
            set { _partGuidVer = value; }
        }

        #endregion


        #region Overrides Of CmdD3DPlaceRouting

        /// <summary>
        /// Show path radius action.
        /// </summary>
        protected override bool ShowPathRadiusAction { get { return false; } }
        /// <summary>
        /// Show finish action.
        /// </summary>
        protected override bool ShowFinishAction { get { return false; } }
        /// <summary>
        /// Show coords action.
        /// </summary>
        protected override bool ShowCoordsAction { get { return base.ShowCoordsAction && CreatedPath != null && CreatedPath.CPCount > 0; } }


        /// <summary>
        /// Occurrence types used in this command.
        /// </summary>
        /// <returns>Used type structures.</returns>
        public CategoryType[] GetCategoryTypes()
        {
            // Single category used to filter the part browser and the library load.
            return new[] { CategoryType.Cable };
        }

        protected override CmdD3DBaseWithOp CloneCommand()
        {
            // The clone keeps the part and helper type, so the next wire is placed without
            // browsing again.
            return new CmdD3DPlaceWire(Designer, _parentNode, HelperType, _bookmarks, RuntimeEnvironment) { PartGuidVer = _partGuidVer };
        }

        /// <summary>
        /// Gets LRS key suffix for description.
        /// </summary>
        /// <param name="stage">Stage number.</param>
        /// <returns>Suffix LRS key.</returns>
        protected override string GetLrsKeyForDesc(int stage)
        {
            // Stage 0 lasts until the first point is placed; `HandleLMouse` sets `Stage` to 1.
            if (stage == 0)
                return "csdSupportPath2";
            return "csdWire2";
        }

        /// <summary>
        /// Check possibility to highlight.
        /// </summary>
        /// <param name="occ">Occurrence for check.</param>
        /// <returns>true - if can highlight.</returns>
        protected override bool CanHighlight(BaseOccurrence occ)
        {
            // Non-pin occurrences pass if selectable. For pins, the rule is that the wire may not
            // end twice on the same pin, including through connection pins, their slaved pins,
            // super pins, meta pins or part pins.
            if (!CanSelectOcc(Wire, occ))
                return false;

            // A connector is judged by the pin `TryGetOnePin` returns for it.
            if (Utils.IsTypeof<OccConnector>(occ))
            {
                occ = TryGetOnePin(occ);
            }

            IOccPin pin = occ as IOccPin;
            if (pin == null)
                return true;

            // Only with exactly one ending pin (the start) are the slaved and super-pin relations
            // checked against the candidate.
            var pins = Wire.GetEndingPins().ToList();
            if (pins.Count == 1)
            {
                var wirePin = pins[0] as IOccPin;

                // If the candidate is a connection pin, it is rejected when one of its slaved pins
                // is the start pin or belongs to the start super pin.
                if (occ is OccConnectionPin)
                {
                    foreach (IOccPin p in Designer.GetSlavedOccsIs<IOccPin, IOccPin>(occ))
                    {
                        if (wirePin == p)
                            return false;
                        if (wirePin is OccSuperPin && ((OccSuperPin)wirePin).Pins.Any(vp => vp == p))
                            return false;
                    }
                }
                else if (wirePin is OccConnectionPin)
                {
                    foreach (IOccPin p in Designer.GetSlavedOccsIs<IOccPin, IOccPin>(wirePin as BaseOccurrence))
                    {
                        if (occ == p)
                            return false;
                        if (occ is OccSuperPin && ((OccSuperPin)occ).Pins.Any(vp => vp == p))
                            return false;
                    }
                }

                // Example: the wire started at pin A, so hovering A again returns false.
                if (wirePin == occ)
                    return false;
            }

            var metaPin = pin.MetaPin;
            var partPin = pin.ConnectionPin;
            // Rejects a candidate that is already an ending pin, directly or through its meta pin
            // or connection pin.
            if (pins.Contains(occ) || (metaPin != null && pins.Contains((BaseOccurrence)metaPin)) || (partPin != null && pins.Contains(partPin)))
                return false;

            return true;
        }

        /// <summary>
        /// Check possibility to highlight face of element.
        /// </summary>
        /// <param name="occ">Occurrence for check.</param>
        /// <returns>true - if can highlight.</returns>
        protected override bool CanHighlightFaceOf(BaseOccurrence occ)
        {
            // A face may be highlighted if the base allows it or the occurrence itself passes
            // `CanHighlight`.
            return base.CanHighlightFaceOf(occ) || CanHighlight(occ);
        }

        /// <summary>
        /// Create new occurrence path.
        /// </summary>
        /// <returns>New sorted occurrence path.</returns>
        protected override SortedOccsControlPath CreatePathOcc()
        {
            ClearDescription();
            // May open the part browser; the occurrence is created only when a part GUID is known.
            LoadOccurrences(GetCategoryTypes(), "");

            if (Wire != null)
            {
                // The wire's radius becomes both offset and radius of the path being drawn.
                _offset = _radius = Wire.Radius;
                SetAlgorithm(Wire);
            }

            // Yields null if the loaded occurrences are not a control path.
            return _sortedOccs as SortedOccsControlPath;
        }

        /// <summary>
        /// Helper method to handle Left mouse click.
        /// </summary>
        /// <param name="occ">Occurrence under cursor.</param>
        /// <param name="snapped">Snapped point in space.</param>
        protected override void HandleLMouse(BaseOccurrence occ, SnappedPositionData snapped)
        {
            OccControlPoint placePcp = null;
            bool needFinish = false;
            bool needShowActions = false;
            bool isNewPoint = false;
            // With the Face helper a rejected occurrence is treated like a click in empty space;
            // otherwise the click is ignored.
            if (occ != null && !CanHighlight(occ))
            {
                if (HelperType == Base3DConstructWithHelpers.HelperTypes.Face)
                    occ = null;
                else
                    return;
            }

            IOccPin pin = occ as IOccPin;
            if (pin != null)
            {
                // A pin on a started path is its second end and finishes the wire; the first pin
                // enables face helpers and refreshes actions.
                placePcp = GetVisualControlPoint(occ);
                needFinish = CreatedPath.CPCount > 0;
                _allowFaceHelper = true;
                needShowActions = true;
                _pins.Add(pin);
            }
            else if (Utils.IsTypeof<OccPointLeadingPart>(occ))
            {
                // Leading-part points are used as they are and are not recorded as pins.
                placePcp = occ as OccControlPoint;
            }
            else if (Utils.ObjectIs<OccConnector>(occ) && CanSelectOcc(Wire, occ))
            {
                // Resolves the connector to one pin, else a clip point, else the base result; only
                // a pin result finishes the path.
                placePcp = GetDereferedOccurrence(occ);
                if (placePcp is IOccPin)
                {
                    needFinish = CreatedPath.CPCount > 0;
                    // A connector only adds to the pin list when it resolves to a pin;
                    // that point is added as the pin.
                    _pins.Add(placePcp as IOccPin);
                }
            }

            // Free points are allowed only after the first point exists, so the first click must
            // hit a pin, connector or leading point.
            if (placePcp == null && CreatedPath.CPCount > 0)
            {
                placePcp = CreateControlPoint(snapped.Position);
                isNewPoint = true;
            }

            if (placePcp != null)
            {
                AddControlPoint(placePcp, !needFinish, needFinish && UseWYSIWYG);
                Stage = 1;

                // Ties the new free point to the snap data; the index read depends on
                // `UseWYSIWYG`.
                if (isNewPoint)
                    CpConstraintHelper.CreatePointConstraint(GetPoint(UseWYSIWYG ? -2 : -1), snapped);
            }

            // Finishing takes precedence over refreshing the actions.
            if (needFinish)
                Finish();
            else if (needShowActions)
                ReloadActions();
        }

        /// <summary>
        /// Helper method to handle Right mouse click.
        /// </summary>
        /// <param name="occ">Occurrence under cursor.</param>
        /// <param name="clickPoint">Point in space.</param>
        protected override void HandleRMouse(BaseOccurrence occ, Point3 clickPoint)
        {
        }

        protected override void AddOccurrencesOnFinish()
        {
            // Expects `_pins` to hold at least two pins: `_pins[0]` is the start and `_pins[1]`
            // the end. All relation changes and both switch sub-commands run inside one
            // `BeginUpdate`/`EndUpdate` batch.
            CreatedPath.SetStartEndVectors(true);

            var nodes = _sortedOccs as SortedOccsCableSubpart;
            RelationsContructor rc = new RelationsContructor(_organizer, true);
            rc.BeginUpdate();
            rc.SetupCableSubpart(nodes);

            // Either node may be null; the null-conditional calls below tolerate that.
            var nodeStart = nodes?.StartNode?.Occurrence as OccNode;
            var nodeEnd = nodes?.EndNode?.Occurrence as OccNode;

            rc.ConnectWireToPin(Wire, _pins[0], nodeStart);
            rc.ConnectWireToPin(Wire, _pins[1], nodeEnd);
            _cmdSwicthTerminalsPin1 = new CmdD3DSwitchTerminalBetweenPinAndNode(Designer, null, nodeStart, _pins[0]);
            _cmdSwicthTerminalsPin1.Execute();

            _cmdSwicthTerminalsPin2 = new CmdD3DSwitchTerminalBetweenPinAndNode(Designer, null, nodeEnd, _pins[1]);
            _cmdSwicthTerminalsPin2.Execute();

            rc.EndUpdate();

            nodeStart?.ResetTreeViewName();
            nodeEnd?.ResetTreeViewName();

            // The base runs last, after relations and terminals are set.
            base.AddOccurrencesOnFinish();
        }

        public override void Undo()
        {
            // Undo reverses the terminal switches before the wire, and `Redo` restores the wire
            // before reapplying them.
            if (_cmdSwicthTerminalsPin1 != null)
            {
                _cmdSwicthTerminalsPin1.Undo();
            }
            if (_cmdSwicthTerminalsPin2 != null)
            {
                _cmdSwicthTerminalsPin2.Undo();
            }
            base.Undo();
        }

        public override void Redo()
        {
            base.Redo();
            if (_cmdSwicthTerminalsPin1 != null)
            {
                _cmdSwicthTerminalsPin1.Redo();
            }
            if (_cmdSwicthTerminalsPin2 != null)
            {
                _cmdSwicthTerminalsPin2.Redo();
            }
        }

        public override void Dispose()
        {
            // Sub-commands are disposed after the base, and only if finishing created them.
            base.Dispose();
            if (_cmdSwicthTerminalsPin1 != null)
            {
                _cmdSwicthTerminalsPin1.Dispose();
            }
            if (_cmdSwicthTerminalsPin2 != null)
            {
                _cmdSwicthTerminalsPin2.Dispose();
            }
        }

        /// <summary>
        /// Helper method to create control point.
        /// </summary>
        /// <param name="coords">Coordinates of point.</param>
        /// <returns>Created control point.</returns>
        public override OccControlPoint CreateControlPoint(Point3 coords)
        {
            // Free points placed by this command are non-oriented.
            return CreateControlPoint<OccNonOrientedControlPoint, R3DNonOrientedControlPoint>(coords);
        }

        /// <summary>
        /// Left empty: wires get no default diameter action.
        /// </summary>
        protected override void SetDefaultPathDiameterAction()
        {
        }

        protected override OccControlPoint GetDereferedOccurrence(BaseOccurrence occ)
        {
            // Tries the sources in order: one pin, then a clip point, then the base lookup.
            return TryGetOnePin(occ) ?? TryGetClipPoint(occ) ?? base.GetDereferedOccurrence(occ);
        }

        protected override void UndoLastPoint()
        {
            // Nothing happens when no point has been placed.
            OccControlPoint lastPcp = GetLastPlacedPoint();
            if (lastPcp == null)
                return;

            base.UndoLastPoint();
            // Only points whose exact type is `OccNonOrientedControlPoint`, the kind
            // `CreateControlPoint` makes, are disposed; pins and other picked points are destroyed
            // without disposing.
            bool forceDestroy = lastPcp.GetType() == typeof(OccNonOrientedControlPoint);
            DestroyPoint(lastPcp, dispose: forceDestroy);
            RenderControl();
        }

        protected override void OnControlPointDestroy(OccControlPoint cp, OccControlPoint pointToReplace = null)
        {
            IOccPin pin = cp as IOccPin;
            // Keeps `_pins` in step with the path, so a removed pin is not connected on finish.
            if (pin != null && _pins != null && _pins.Contains(pin)) _pins.Remove(pin);
            base.OnControlPointDestroy(cp);
        }


        #endregion

        #region Load occurrences

        protected void LoadOccurrences(CategoryType[] typeFilter, string caption)
        {
            // Without a valid part, the browser opens filtered by category, with bookmarks and the
            // hide-obsolete setting; cancelling leaves `_partGuidVer` unchanged.
            if (!_partGuidVer.isValid())
            {
                GenericPart part = LibrarySystem.PartBrowser.GetPart(typeFilter.ToQueryFilter(), caption, _bookmarks, true, false, StudioSettings.Instance.HideObsoletePart);
                Designer.CurrentView.Focus();
                if (part != null)
                    _partGuidVer = new GUIDVer(part.ID, part.Version);
            }

            // Without a GUID, `_sortedOccs` is left as it was.
            if (_partGuidVer.GUID != null)
                _sortedOccs = _organizer.OccurrenceFactory.CreateOccurrenceFromLibrary(_partGuidVer.GUID, _partGuidVer.Version, Designer, true, LinkType.None, false);
        }

        #endregion
    }
}

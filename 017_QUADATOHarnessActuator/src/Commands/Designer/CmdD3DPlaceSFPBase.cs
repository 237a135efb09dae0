/*
 * Places a surface protection part from the library onto a bundle, either by covering an existing
 * bundle, by routing a new bundle, or by splitting off the stretch between two control points of
 * one bundle. The first left click picks the mode. Clicking a bundle without protection reuses
 * that bundle. Clicking a non-oriented control point on a bundle starts a stretch, and a second
 * such point on the same bundle builds a list of sub-commands that create the new path. Any other
 * click falls through to the inherited routing. When the path is built, CreatePathOcc calls
 * LoadOccurrences, which gets the part and attaches the protection occurrence. Undo, redo and
 * break replay the sub-commands and saved dimensions in mirrored order.
 */
using QUADATO.Harness.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Designer.Import.Old;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.SessionMessaging;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
namespace QUADATO.Harness.Actuator.Commands.Designer
{
/// <summary>
/// Class represents command which 
/// creates occ of sfp and add it to existing bundle
/// </summary>
    public class CmdD3DPlaceSFPBase : CmdD3DPlaceBundle, ILibraryPlaceCommand
    {
//---------------------------------------------------------------------------
// Class fields
//---------------------------------------------------------------------------
        GUIDVer _partGuidVer;
        /// <summary>
        /// Set in the constructor when no part was given; LoadOccurrences then opens the library
        /// browser instead of using _partGuidVer.
        /// </summary>
        bool _browseForPart;
//---------------------------------------------------------------------------
// library we use for browsing
//---------------------------------------------------------------------------
        protected BookmarkList _bookmarks;
//---------------------------------------------------------------------------
// category of surface protections
//---------------------------------------------------------------------------
        CategoryType _category;
//---------------------------------------------------------------------------
// if from library, this is the surface protection occurrence that holds the bundle occurrence
//---------------------------------------------------------------------------
        OccSurfaceProtectionBase _surfpb;
//---------------------------------------------------------------------------
// if editor ought to show link dialog when processling part for project
//---------------------------------------------------------------------------
        protected bool _showLinkDialog = true;
//---------------------------------------------------------------------------
// if editor ought to use default/not allowed link or ask
//---------------------------------------------------------------------------
        protected LinkType _linkType = LinkType.None;
        CmdOccMultiCmdHandler _subcmds; // List of subcommands composing create
        /// <summary>
        /// True until the first click has been handled, and set back to true when the created path
        /// has lost all its control points, so the first-click choices are offered again.
        /// </summary>
        bool _firstEvent = true;
        /// <summary>
        /// True while a first control point on a bundle is held and the next click decides whether
        /// a stretch of that bundle is split off; SimpleClickHandler clears it.
        /// </summary>
        bool _stretchOnBundle;
        /// <summary>
        /// The point from the first click in stretch mode; it is replayed as an ordinary click if
        /// the second click does not end on the same bundle.
        /// </summary>
        OccNonOrientedControlPoint _firstNCP;
        /// <summary>
        /// Decides whether an existing occurrence is disposed before reuse and whether OccsToDetach
        /// includes the main occurrence.
        /// </summary>
        bool _bundleCreated; // indicates that bunlde was created already
//---------------------------------------------------------------------------
// Class constructor
//---------------------------------------------------------------------------
        public CmdD3DPlaceSFPBase(FlexBaseOrganizer org, BookmarkList bookmarks, CategoryType cat, GUIDVer part, CmdRunEnv environment) :
            base(org, environment)
        {
            _partGuidVer = part;
            _bookmarks = bookmarks;
            _category = cat;
            // The sub-command handler is filled only in stretch mode and is undone, redone or
            // broken together with this command.
            _subcmds = new CmdOccMultiCmdHandler(org, false, true, false);
            // An empty part id means the user must pick a part from the library when the path
            // occurrence is created.
            _browseForPart = _partGuidVer.isEmpty();
        }
        /// <summary>
        /// Null whenever the created path is not a bundle, including before any path exists.
        /// </summary>
        protected OccBundle CreatedBundle => CreatedPath as OccBundle;
//---------------------------------------------------------------------------
// Execute command
//---------------------------------------------------------------------------
        public override void Execute()
        {
            // The selection is read before base.Execute runs, because running the base may change
            // what is selected; twists are not treated as bundles here.
            OccBundle bundle = _organizer.SelectSet.SelectedItem as OccBundle;
            if (bundle is OccTwist)
            {
                bundle = null;
            }

            base.Execute();
            // A bundle that was already selected is fed back as the first click, so it is reused
            // at once as the carrier of the protection.
            if (!IsCanceled && bundle != null && bundle.SurfaceProtection == null)
            {
                SelectSet_NodeSelected(this, new EventArgs<BaseOccurrence>(bundle));
            }
        }

        public override void Finish()
        {
            // The tree view is reloaded before the base finish, and the split command, if any, is
            // fixed up afterwards.
            _organizer.ReloadOccInTreeview(CreatedPath, HandleTreeviewUpdate);
            base.Finish();
            _splitCmdE?.FixAfter();
        }

//---------------------------------------------------------------------------
// define radius of bundle created with surface protection
//---------------------------------------------------------------------------
        protected override float Radius
        {
            get
            {
                if (Designer != null && _surfpb != null)
                {
                    // Half the default bundle diameter is passed with the protection part, e.g. a
                    // default diameter of 10 gives a base radius of 5 for ComputeSurfaceRadius.
                    // Without a designer or a protection part the inherited radius is used.
                    return OccBundle.ComputeSurfaceRadius((float)(Designer.Settings.DefaultBundleDiameter.NumVal * 0.5), _surfpb);
                }
                return base.Radius;
            }
            set => base.Radius = value;
        }

        protected override void HandleLMouse(BaseOccurrence occ, SnappedPositionData snapped)
        {
            // The first click chooses the mode: reuse an unprotected bundle, start a stretch from
            // a control point on a bundle, or route normally.
            if (_firstEvent)
            {
                OccBundle bundle = occ as OccBundle;
                if (bundle != null && bundle.SurfaceProtection == null)
                {
                    // A bundle built earlier by this command is removed first, so only the clicked
                    // bundle remains as the result.
                    if (CreatedPath != null && _bundleCreated)
                    {
                        DisposeCreatedBundle(CreatedPath);
                    }
                    _sortedOccs.Occurrence = bundle;
                    // Dimensions are not created because the bundle already exists; the command
                    // finishes straight away.
                    _createDimensions = false;
                    Finish();
                }
                else if (IsNCPofBundle(occ))
                {
                    _firstNCP = occ as OccNonOrientedControlPoint;

                    // The middle-click cancel is suppressed so the pending stretch point is not
                    // discarded.
                    _cancelMClick = true;
                    _stretchOnBundle = true;
                }
                else
                {
                    SimpleClickHandler(occ, snapped);
                }

                _firstEvent = false;
                Designer.SelectSet.Clear();
                RenderControl();
                return;
            }

            if (_stretchOnBundle && occ.ObjectIs<OccNonOrientedControlPoint>())
            {
                // A stretch is made only when both points share the same first master bundle;
                // otherwise GetCommonBundle returns null.
                OccBundle common = GetCommonBundle(_firstNCP, occ as OccNonOrientedControlPoint);
                _cancelMClick = true;
                if (common != null)
                {
                    if (CreatedPath != null && _bundleCreated)
                    {
                        DisposeCreatedBundle(CreatedPath);
                    }
                    _stretchOnBundle = true;
                    // All sub-commands run inside one session with tree view updates held back, so
                    // they act as one step.
                    DisableTreeViewUpdate();
                    CmdSessionManager.Instance.BeginSession(this);
                    _subcmds.AddCommands(CreateSubCommandList(common, _firstNCP, occ as OccNonOrientedControlPoint));
                    _subcmds.Execute();
                    CmdSessionManager.Instance.EndSession();
                    EnableTreeViewUpdate();
                    // The bundle created by the first create-path sub-command becomes the main
                    // occurrence of the result.
                    _sortedOccs.Occurrence = _subcmds.OfType<CmdD3DCreatePathDynamic<OccBundle>>().Select(dcmd => dcmd.CreatedPath).FirstOrDefault();
                    Finish();
                }
                else
                {
                    if (_stretchOnBundle)
                    {
                        // The stretch failed, so the held first point and then the new point are
                        // both routed as ordinary clicks.
                        SimpleClickHandler(_firstNCP, SnappedPositionData.Invalid);
                    }
                    SimpleClickHandler(occ, SnappedPositionData.Invalid);
                }
                RenderControl();
                return;
            }

            if (_stretchOnBundle)
            {
                // A click that is not a control point ends stretch mode: the held point is routed
                // first so the path starts there.
                SimpleClickHandler(_firstNCP, SnappedPositionData.Invalid);

                if (UseWYSIWYG)
                {
                    // In WYSIWYG mode the newest control point is moved to the snapped position
                    // and the path is updated from it.
                    OccControlPoint ocp = GetLastControlPoint();
                    if (ocp != null)
                    {
                        ocp.Center = snapped.Position;
                        CreatedPath.UpdatePositionFromCP(ocp, OrientedPoint.Invalid);
                    }
                }
            }
            SimpleClickHandler(occ, snapped);
            RenderControl();
        }

        protected override bool CanUndoLastPoint()
        {
            // Points cannot be undone before the first click or while a stretch point is pending,
            // since no routed point exists yet.
            return !_stretchOnBundle && !_firstEvent && base.CanUndoLastPoint();
        }

        protected override void OnControlPointDestroy(OccControlPoint cp, OccControlPoint pointToReplace = null)
        {
            // When no path or no control point is left, the command goes back to first-click
            // behaviour.
            _firstEvent = CreatedPath == null || CreatedPath.CPCount == 0;
            // The replacement point is always passed on as null.
            base.OnControlPointDestroy(cp, null);
        }

        bool IsNCPofBundle(BaseOccurrence occ)
        {
            // True for a non-oriented control point that has at least one bundle among its master
            // occurrences.
            return occ.IsTypeof<OccNonOrientedControlPoint>() && IsOnBundle(occ);
        }

        bool IsOnBundle(BaseOccurrence cp)
        {
            return Designer.GetMasterOccs<OccBundle, OccBundle>(cp).Any();
        }

        void SimpleClickHandler(BaseOccurrence occ, SnappedPositionData snapped)
        {
            _stretchOnBundle = false;
            // Clearing the stretch flag first means any later click is treated as plain routing.
            base.HandleLMouse(occ, snapped);
        }

        List<IUndoable> CreateSubCommandList(OccBundle bundle, OccControlPoint startPoint, OccControlPoint endPoint)
        {
            var result = new List<IUndoable>();
            // The control points of the bundle between the two clicked points, in bundle order.
            var cps = GetControlPoints(bundle, startPoint, endPoint);


            // The dimensions shared by the two points are stored as the old set, so Undo and Redo
            // can restore them.
            ADimHolder.AddOldAD(startPoint.GetCommonDimensionsWith(endPoint), true);

            // The new path copies the colour and radius of the source bundle and runs through the
            // same control points.
            var cmd = new CmdD3DCreatePathDynamic<OccBundle>(Designer, string.Empty, bundle.Color.Major, cps.Select(cpt => cpt.ID), bundle.Radius);
            result.Add(cmd);
            var mBundles = _organizer.GetMasterOccsIs<IOccBundle, IOccBundle>(bundle);
            OccControlPoint prev = null, end = null;
            OccOrientedControlPoint oocp1, oocp2, fop;

            // Maps each real end point of the master bundles of the source to the master bundles
            // that end there, so chains of them can be followed from point to point.
            var map = new Dictionary<OccControlPoint, List<IOccBundle>>();
            foreach (var mBundle in mBundles)
            {
                mBundle.GetRealEndPoints(out oocp1, out oocp2);
                if (!map.ContainsKey(oocp1))
                {
                    map.Add(oocp1, new List<IOccBundle>());
                }
                map[oocp1].Add(mBundle);

                if (!map.ContainsKey(oocp2))
                {
                    map.Add(oocp2, new List<IOccBundle>());
                }
                map[oocp2].Add(mBundle);
            }
            var sect = new List<IOccBundle>();

            // Each inner oriented point is followed through chained master bundles, using up map
            // entries, until the next point in the list is reached. The gathered bundles are then
            // moved from the source bundle onto the new path between those two points.
            for (var i = 1; i < cps.Count - 1; i++)
            {
                fop = cps[i] as OccOrientedControlPoint;
                if (fop == null) continue;
                prev = fop;
                IOccBundle currM = null;
                end = null;
                while (end == null)
                {
                    // No unused bundle continues from this point, so the chain is broken and this
                    // point is skipped.
                    if (!map.ContainsKey(fop)) break;

                    currM = map[fop][0];
                    map[fop].Remove(currM);
                    if (!map[fop].Any())
                    {
                        map.Remove(fop);
                    }
                    fop = currM.GetOpositePoint(fop) as OccOrientedControlPoint;
                    sect.Add(currM);
                    // The bundle is also taken off the list at its far end, so it is not walked
                    // back over from there.
                    if (map.ContainsKey(fop) && map[fop].Contains(currM))
                    {
                        map[fop].Remove(currM);
                        if (!map[fop].Any())
                        {
                            map.Remove(fop);
                        }
                    }

                    if (cps[i + 1] == fop)
                    {
                        end = fop;
                        // The end point is the next list entry, so the loop skips it and the next
                        // search starts after it.
                        i++;
                    }
                }
                if (end == null)
                {
                    sect.Clear();
                    continue;
                }
                result.Add(new CmdD3DAddToBundlePreservePathDynamic(Designer, cmd.GetCreatedPath, sect, prev.ID, end.ID));
                result.Add(new CmdD3DRemoveFromBundlePreservePathFullDynamic(Designer, bundle, sect));
                sect.Clear();
            }

            // Finally the new path itself is added to the source bundle between the two clicked
            // points.
            result.Add(new CmdD3DAddToBundlePreservePathDynamic(Designer, bundle, cmd.GetCreatedPath, startPoint.ID, endPoint.ID));
            
            // Both clicked points are turned into end points before any other sub-command runs.
            result.Insert(0, new CmdD3DConvertPoint<OccEndPoint, R3DEndPoint>(Designer, startPoint.ID, true, false));
            result.Insert(1, new CmdD3DConvertPoint<OccEndPoint, R3DEndPoint>(Designer, endPoint.ID, true, false));
            return result;
        }

        List<OccControlPoint> GetControlPoints(OccBundle bundle, OccControlPoint startPoint, OccControlPoint endPoint)
        {
            var cps = bundle.GetAllControlPoints();

            // The index order of the two points can be either way, so they are swapped to give an
            // ascending range. For example, ids [a,b,c,d,e] with start d and end b give idx1 1 and
            // idx2 3, and the result is [b,c,d].
            var idx1 = cps.IndexOf(startPoint.ID);
            var idx2 = cps.IndexOf(endPoint.ID);

            if (idx2 < idx1)
            {
                var tidx = idx2;
                idx2 = idx1;
                idx1 = tidx;
            }

            var result = new List<OccControlPoint>(idx2 - idx1 + 1);
            for (var i = idx1; i <= idx2; i++)
            {
                // Each id is resolved to its live instance; the cast gives null for ids that are
                // not control points.
                result.Add(SelfControler<BaseOccurrence>.FindInstance(cps[i]) as OccControlPoint);
            }
            return result;
        }

        public override void Break()
        {
            // Sub-commands are undone before the base break so the split bundles are restored
            // first.
            _subcmds.Undo();
            base.Break();
            UpdateBundles();
            RenderControl();
        }

        /// <summary>
        /// When an existing bundle was reused instead of created, its main occurrence is left
        /// attached.
        /// </summary>
        protected override IEnumerable<BaseOccurrence> OccsToDetach => _sortedOccs == null ? Enumerable.Empty<BaseOccurrence>() : _bundleCreated ? _sortedOccs.AllOccurrences : _sortedOccs.AllOccurrencesButMain;

        /// <summary>
        /// After undo we have to redraw
        /// </summary>
        public override void Undo()
        {
            // Undo runs in reverse of Redo: sub-commands first, then the base, then the saved
            // dimensions are restored.
            DisableTreeViewUpdate();
            _subcmds.Undo();
            base.Undo();
            ADimHolder.RestoreOld();
            UpdateBundles();
            EnableTreeViewUpdate();
            RenderControl();
        }

        /// <summary>
        /// After redo we have to redraw
        /// </summary>
        public override void Redo()
        {
            DisableTreeViewUpdate();
            // Redo runs the base first, then restores the new dimensions, then the sub-commands,
            // mirroring Undo.
            base.Redo();
            ADimHolder.RestoreNew();
            _subcmds.Redo();
            UpdateBundles();
            EnableTreeViewUpdate();
            RenderControl();
        }

        protected override bool CanHighlight(BaseOccurrence occ)
        {
            if (occ == null) return false;
            // At the first click, any bundle without protection can be picked for reuse.
            if (_firstEvent && occ.IsTypeof<OccBundle>() && ((OccBundle)occ).SurfaceProtection == null)
            {
                return true;
            }
            // The && binds more tightly than ||, so the first-click check applies only to
            // leading-part points.
            if (IsNCPofBundle(occ) || occ.IsTypeof<OccEndPoint>() && IsOnBundle(occ) || occ.IsTypeof<OccEndPointLeadingPart>()
                || occ.IsTypeof<OccSharedPoint>() || occ.IsTypeof<OccPointLeadingPart>() && !_firstEvent)
            {
                if (_firstNCP == null || occ != _firstNCP)
                {
                    // The held first point and points already on the created bundle are not
                    // offered again.
                    return CreatedBundle == null || CreatedBundle.GetCylinderbyControlPoint(occ.ID) == null;
                }
            }
            return false;
        }

        void UpdateBundles()
        {
            // Bundles are only updated while they are still attached to an organizer, for example
            // after undo.
            if (CreatedBundle != null && CreatedBundle.ParentOrganizer != null)
            {
                CmdD3DRouteBase.UpdateBundle(CreatedBundle);
            }
        }
        protected override string GetLrsKeyForDesc(int stage)
        {
            return "select_bndl_or_create";
        }
//---------------------------------------------------------------------------
// select set node selected --> occ created
//---------------------------------------------------------------------------
        protected override void SelectSet_NodeSelected(object sender, EventArgs<BaseOccurrence> e)
        {
            // Selection events raised while this command changes the selection itself are ignored.
            if (_skipSSevent)
            {
                return;
            }

            // With face helpers, only occurrences that CanHighlight accepts are treated as clicks.
            if (e.Object != null && (HelperType != Base3DConstructWithHelpers.HelperTypes.Face || CanHighlight(e.Object)))
            {
                HandleLMouse(e.Object, SnappedPositionData.Invalid);
            }
        }

        protected override SortedOccsControlPath CreatePathOcc()
        {
            SortedOccsControlPath sortedBundle = base.CreatePathOcc();
            LoadOccurrences(sortedBundle);

            // Without a valid part or a protection occurrence, e.g. when the browser was
            // cancelled, the new path is detached, disposed and null is returned.
            if (!_partGuidVer.isValid() || _surfpb == null)
            {
                DetachAndRemove(sortedBundle, true, true);
                sortedBundle.Dispose(true);
                return null;
            }
            _bundleCreated = true;

            if (sortedBundle.Occurrence != null)
            {
                RelationsContructor.SetupControlPath(_organizer, sortedBundle, false, false);
                RemoveFromAlphaDict(sortedBundle.ControlPath);
                // The offset and radius follow the radius of the set-up control path.
                _offset = _radius = sortedBundle.ControlPath.Radius;
            }

            return sortedBundle;
        }

        OccBundle GetCommonBundle(OccNonOrientedControlPoint firstPt, OccNonOrientedControlPoint secondPt)
        {
            if (firstPt == null || secondPt == null)
            {
                return null;
            }
            var firstBundle = Designer.GetMasterOccsFirstIs<OccBundle>(firstPt) as OccBundle;
            var secondBundle = Designer.GetMasterOccsFirstIs<OccBundle>(secondPt) as OccBundle;
            // Both points must have the same first master bundle, compared by ID.
            if (secondBundle == null || firstBundle.ID != secondBundle.ID)
            {
                return null;
            }
            return firstBundle;
        }

        void DisposeCreatedBundle(BaseGraphOccWsp bundle)
        {
            if (UseWYSIWYG)
            {
                // In WYSIWYG mode the preview entry is removed before the occurrence itself is
                // removed.
                RemoveFromAlphaDict(bundle);
            }
            Designer.RemoveOccurrence(bundle);
            _sortedOccs.Occurrence = null;
            bundle.Dispose();
            _bundleCreated = false;
        }

        protected void LoadOccurrences(SortedOccsControlPath sortedBundle)
        {
            if (_browseForPart)
            {
                // The part is reset before browsing, so cancelling the browser leaves it empty and
                // no part is created.
                _partGuidVer = new GUIDVer();
                // The browser is limited to the category this command was built with.
                var filter = new[] { _category }.ToQueryFilter();
                var part = LibrarySystem.PartBrowser.GetPart(filter, null, _bookmarks, true, false, StudioSettings.Instance.HideObsoletePart);
                // Focus is returned to the view after the browser closes.
                Designer.CurrentView.Focus();
                if (part != null)
                {
                    _partGuidVer = new GUIDVer(part.ID, part.Version);
                }
            }

            if (!_partGuidVer.isEmpty())
            {
                var sfpb = _organizer.OccurrenceFactory.CreateOccurrenceFromLibrary(_partGuidVer.GUID, _partGuidVer.Version, Designer,
                    _showLinkDialog, _linkType, false);
                _surfpb = sfpb.Occurrence as OccSurfaceProtectionBase;
                // The protection occurrence becomes the only subordinate of the bundle, so it is
                // created and detached with it.
                sortedBundle.Subordered = new List<SortedOccurrences> { sfpb };
            }
        }
//---------------------------------------------------------------------------
// occ of bundle
//---------------------------------------------------------------------------
        public BaseOccurrence CreatedOccurrence => _surfpb;
//---------------------------------------------------------------------------
// check if library browser should be opened or part is specified
//---------------------------------------------------------------------------
        public bool BrowseForPart
        {
            get => _browseForPart;
            // Setting this after construction overrides the choice derived from the part id;
            // setting PartGuidVer does not change it.
            set => _browseForPart = value;
        }
//---------------------------------------------------------------------------
// part of surface protection.
//---------------------------------------------------------------------------
        public GUIDVer PartGuidVer
        {
            get => _partGuidVer;
            set => _partGuidVer = value;
        }
        /// <summary>
        /// A new array holding only the category given at construction.
        /// </summary>
        public CategoryType[] GetCategoryTypes() =>
            new[] { _category };
    }
}

using QUADATO.Harness.Core.Commands.Interfaces;
using System;
using System.Linq;

using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Command that allows the creation of control point occurrences based on library entries
    /// </summary>
    public abstract class CmdD3DPlaceControlPointBrowseBase : CmdD3DPlaceControlPointBase, ILibraryPlaceCommand
    {
        /// <summary>
        /// Creates Command for creating control point
        /// </summary>
        /// <param name="workspace"></param>
        protected CmdD3DPlaceControlPointBrowseBase(ProjectCore.FlexDesigner workspace, BookmarkList bookmarks, GUIDVer partGuidVer) : base(workspace)
        {
            this._bookmarks = bookmarks;
            this._partGuidVer = partGuidVer;
            _showLinkedPartsDialog = true;
        }

        protected GUIDVer _partGuidVer;

        /// <summary>
        ///  A Guid with Version defining the choosen part
        /// </summary>
        public GUIDVer PartGuidVer
        {
            get { return _partGuidVer; }
            set { _partGuidVer = value; }
        }

        protected BookmarkList _bookmarks;

        /// <summary>
        /// Returns if Partbrowser is needed
        /// </summary>
        protected bool BrowseForPart { get { return _partGuidVer.isEmpty(); } }

        protected bool __skipLoadOnExec = false;

        public abstract CategoryType[] GetCategoryTypes();

        #region Overrides

        /// <summary>
        /// Loading happens before base.Execute so the placement logic starts with the library part
        /// already built, and Break is called only afterwards so the base command is set up before
        /// it is cancelled.
        /// </summary>
        public override void Execute()
        {
            bool wasLoaded = true;
            if(!__skipLoadOnExec)
                wasLoaded = LoadOccurrences();

            base.Execute();

            // Break is called only when this command did the loading and it failed (no part picked
            // or the factory returned nothing); with __skipLoadOnExec set, a failure here is
            // ignored.
            if (!__skipLoadOnExec && !wasLoaded)
            {
                Break();
            }
        }

        /// <summary>
        /// Executes Redo() action
        /// </summary>
        public override void Redo()
        {
            base.Redo();
            //as this is NOT a recorable command, the Linked Parts need to be loaded here since it needs to be called even after calling Undo and NOT a recordable command execution
            AddLinkedParts();
            RenderControl();
        }

        protected override OccControlPoint CreateOcc(Point3 pos, float pathRad)
        {
            //jaja, tady je bordel, CreatedPoint je jen occurrence, zatímco sortedOccs.Occurrence je list occurrences ale zas je validní jen bud jedno nebo to druhý, ale nikdy ne oboji
            OccControlPoint cp = CreatedPoint ?? _sortedOccs.Occurrence as OccControlPoint;
            // Marker size comes from the picked cylinder's radius, or half the default bundle
            // diameter when none is picked, scaled by the size ratio and 0.01. Example: diameter
            // 10, ratio 20 gives 5 * 20 * 0.01 = 1.
            cp.CreateAttachRenderable(pos, (((_pCylRend != null) ? _pCylRend.Radius : (float)Designer.Settings.DefaultBundleDiameter.NumVal * 0.5f) * Designer.Settings.ControlPointSizeRatio) * 0.01f);
            cp.Radius = pathRad * Designer.Settings.ControlPointSizeRatio;
            return cp;
        }
        protected override SortedOccsControlPoint CreateFlatOcc(Point3 center, Vector3Pair orientation, float width, float height)
        {
            //jaja, tady je bordel, CreatedPoint je jen occurrence, zatímco sortedOccs.Occurrence je list occurrences ale zas je validní jen bud jedno nebo to druhý, ale nikdy ne oboji
            OccControlPoint cp = CreatedPoint ?? _sortedOccs.Occurrence as OccControlPoint;
            // The library occurrence is only the source; its sorted set is disposed after the flat
            // point is built from it, so _sortedOccs must not be used afterwards.
            var flatPoint = ConvertToFlatPoint(cp, center, orientation, height, width);
            _sortedOccs.Dispose(true);
           
            return flatPoint;
        }

        /// <summary>
        /// The base version ignores center, orientation and dimensions and only keeps the parent
        /// organizer; overrides supply the real geometry.
        /// </summary>
        protected virtual SortedOccsControlPoint ConvertToFlatPoint(OccControlPoint fromCp, Point3 center, Vector3Pair orientation, float dimHeight, float dimWidth)
        {
            return new SortedOccsControlPoint() { Occurrence = new OccFlatPoint(fromCp.ParentOrganizer) };
        }

        #endregion

        /// <summary>
        /// Returns the occurrence that is currently being placed
        /// </summary>
        public BaseOccurrence CreatedOccurrence { get { return CreatedPoint; } }

        protected bool LoadOccurrences()
        {
            return LoadOccurrences(GetCategoryTypes(), "");
        }
        /// <summary>
        /// Loads in the BOPs from the library, by either creating them based on a GUID or if no GUID has been previously defined, spawns a part browser so the designer can select
        /// the GUID by hand.
        /// </summary>
        /// <returns></returns>
        protected bool LoadOccurrences(CategoryType[] typeFilter, string caption)
        {
            // The browser opens only while no part is chosen; when a part is preset, this block is
            // skipped.
            if (BrowseForPart)
            {
                GenericPart part = LibrarySystem.PartBrowser.GetPart(typeFilter.ToQueryFilter(),
                    caption,
                    _bookmarks,
                    true,
                    false,
                    StudioSettings.Instance.HideObsoletePart);
                // Focus goes back to the 3D view even when the browser was cancelled.
                Designer.CurrentView.Focus();
                if (part != null)
                {
                    _partGuidVer = new GUIDVer(part.ID, part.Version);
                }
            }

            // A cancelled browser leaves the GUID empty, so this also covers cancellation.
            if (PartGuidVer.isEmpty())
            {
                return false;
            }

            //#15221
            // ad LinkedParts Options (Project Settings)
            // Always ask -> (true,LinkType.singleLine)
            // Always expand -> (false,LinkType.singleLine)
            // Always button expand (false,LinkType.doubleLine)
            _sortedOccs = _organizer.OccurrenceFactory.CreateOccurrenceFromLibrary(_partGuidVer.GUID, _partGuidVer.Version, Designer, _showLinkedPartsDialog, _linkType);
            // Success needs both a returned set and a main occurrence; a null set counts as
            // failure.
            return _sortedOccs?.Occurrence != null;
        }




        /// <summary>
        /// Loads all and adds Linked Parts
        /// </summary>
        protected void AddLinkedParts()
        {
            RelationsContructor.SetupLinkedParts(_organizer, _sortedOccs, true);
        }

        protected bool _showLinkedPartsDialog;
        protected LinkType _linkType;

        public LinkType LinkType { get { return _linkType; } set { _linkType = value; } }

    }
}

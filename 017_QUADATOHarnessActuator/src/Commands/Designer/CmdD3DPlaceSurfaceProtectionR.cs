/*
 * Places a surface-protection occurrence onto the occurrences the user selected. After an optional
 * name is applied, a surface-protection relation is added from each selection to the new
 * occurrences inside one relations update. The harness is inherited from the first selection.
 * Bundles among the selections are refreshed both during placement and after attach or detach, so
 * their state follows the relation changes.
 */
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System.Collections.Generic;
using System.Linq;


namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceSurfaceProtectionR : CmdD3DPlaceBaseRecordable
    {
        /// <summary>
        /// The category filter is kept so that CreateClone can rebuild the command with it.
        /// </summary>
        protected readonly CategoryType[] _cats;
        /// <summary>
        /// Set by the Name request; when null or empty, the occurrence keeps its default name.
        /// </summary>
        protected string _occName;
        public CmdD3DPlaceSurfaceProtectionR(FlexBaseOrganizer org, BookmarkList bmk, CategoryType[] cat)
          : base(org, bmk, cat)
        {
            _cats = cat;
        }

        /// <summary>
        /// Creates an instance without an organizer, bookmarks or categories.
        /// </summary>
        protected CmdD3DPlaceSurfaceProtectionR()
        { }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdD3DPlaceSurfaceProtectionR(_org, _bookmarks, _cats);
        }

        /// <summary>
        /// Relations change on attach, so the selected bundles are refreshed after the base attach
        /// runs.
        /// </summary>
        public override void AfterAttach()
        {
            base.AfterAttach();
            UpdateParentBundle(_selOccs);
        }

        public override void AfterDetach()
        {
            base.AfterDetach();
            UpdateParentBundle(_selOccs);
        }

        /// <summary>
        /// Non-bundle items and bundles without a parent organizer are skipped.
        /// </summary>
        private void UpdateParentBundle(IEnumerable<BaseOccurrence> parent)
        {
            foreach (var item in parent)
            {
                var occBundle = item as OccBundle;
                if (occBundle is null || occBundle.ParentOrganizer is null)
                    continue;

                CmdD3DRouteBase.UpdateBundle(occBundle);
            }
        }

        /// <summary>
        /// A single path object is reused, with its Occurrence swapped for each selection. Its
        /// Subordered list is the new protection's occurrences, taken once.
        /// </summary>
        protected override void PlaceOccurrence()
        {
            var activeTopology = new SortedOccsControlPath { Subordered = _occs.Enumerate().ToList() };
            if (!_occName.IsNullOrEmpty())
            {
                _occs.Occurrence.Name = _occName;
            }


            // BeginUpdate and EndUpdate bracket all relation changes, including the harness
            // inheritance, into one update.
            var oupdRelations = new RelationsContructor(_org, true);
            oupdRelations.BeginUpdate();
            foreach (var selOcc in _selOccs)
            {
                activeTopology.Occurrence = selOcc;
                RelationsContructor.AddSurfaceProtection(_org, activeTopology);

                var occBundle = selOcc as OccBundle;
                if (!(occBundle is null) && !(occBundle.ParentOrganizer is null))
                {
                    CmdD3DRouteBase.UpdateBundle(occBundle);
                }
            }
            // The harness comes from the first selection; with no selection FirstOrDefault yields
            // null.
            RelationsContructor.InheritHarness(_selOccs.FirstOrDefault(), _occs);
            oupdRelations.EndUpdate();
            OnOccPlaced();
        }

        /// <summary>
        /// Prepend puts the Name request ahead of the base requests.
        /// </summary>
        protected override IEnumerable<DataRequest> PlaceBaseRequestData()
        {
            return base.PlaceBaseRequestData().Prepend(
                new NameRequest(this, "Name", ver => _occName = (string)ver));
        }

        protected override string CsdOccSel => "csdSurPro1";
    }
}

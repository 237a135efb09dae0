/*
 * Loads a library part, chosen by GUID and version, and places it as a recordable, undoable
 * command. The part request from RequestData_PartGuid stores the user's choice through
 * SetPartGuid. CreateOccurrences, called from EstablishOccurrence in the base class, then passes
 * that value with the link and encapsulation settings to the organizer's occurrence factory. Setup
 * and graphics loading or attaching do nothing here, so the actual placing is left to
 * PlaceOccurrence in descendants. OutputObject exposes the created occurrence once the command has
 * succeeded.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;

namespace QUADATO.Harness.Actuator.Commands.Designer.BaseCommands
{
    /// <summary>
    /// Knows how to load given part and save the placed part under given bookmark (location)
    /// </summary>
    public abstract class CmdD3DCreateLibPlaceOccRecordable : CmdD3DCreatePlaceOccRecordable, ILibraryPlaceCommand, ICommandChainDataOutput
    {
        /// <summary>
        /// Not assigned in this class; descendants such as CmdD3DPlaceBaseRecordable fill it. It is
        /// used as the category filter of the part request and returned by GetCategoryTypes.
        /// </summary>
        protected CategoryType[] _categoryTypes; // cache the category types so I do not have to go to db every time
        protected LinkType _linkType;
        /// <summary>
        /// Never assigned here, so it stays false unless a descendant sets it. It is forwarded as
        /// the last argument of CreateOccurrenceFromLibrary.
        /// </summary>
        protected bool _placeAsGraphicObject;

        protected readonly BookmarkList _bookmarks;
        protected bool _showLinkDialog = true;

        protected CmdD3DCreateLibPlaceOccRecordable() // for serialization
        {
            // Init also runs on the serialization path, so a deserialized command starts with the
            // same defaults: not encapsulated, no link type and the link dialog shown.
            Init();
        }

        protected CmdD3DCreateLibPlaceOccRecordable(FlexBaseOrganizer org, BookmarkList bmk) : base(org)
        {
            Init();
            // _bookmarks is readonly and assigned only here, so after the parameterless
            // constructor it stays null and the part request gets null bookmarks.
            _bookmarks = bmk;
        }

        // common initialization to both constructors
        private void Init()
        {
            PlaceEncapsulated = false;
            _linkType = LinkType.None;
            _showLinkDialog = true;
        }

        public bool ShowLinkDialog
        {
            get { return _showLinkDialog; }
            set { _showLinkDialog = value; }
        }

        public LinkType LinkType
        {
            get { return _linkType; }
            set { _linkType = value; }
        }

        public GUIDVer PartGuidVer { get; set; }    // part to load from library, save under bookmark

        public bool PlaceEncapsulated { get; set; }
        /// <summary>
        /// True while PartGuidVer is not valid, meaning the part still has to be chosen.
        /// </summary>
        public bool BrowseForPart { get { return !PartGuidVer.isValid(); } }

        // backwards compatibility for devices with variants
        public List<GUIDVerLinkEntry> LinkedGuidVers { get; set; }

        protected override BaseRecordableCommand FillClone(BaseRecordableCommand brc)
        {
            // Copies only the part identity and the linked entries onto a clone of this family.
            // LinkType, ShowLinkDialog and PlaceEncapsulated are not copied here.
            if (brc is CmdD3DCreateLibPlaceOccRecordable)
            {
                var r = ((CmdD3DCreateLibPlaceOccRecordable)brc);

                r.PartGuidVer = PartGuidVer;
                // Assigns the list reference, so the clone and the original share one list.
                r.LinkedGuidVers = LinkedGuidVers;
            }

            return base.FillClone(brc);
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return RequestData_PartGuid();
        }

        protected DataRequest RequestData_PartGuid()
        {
            // The cached categories and bookmarks filter the choice, and the current PartGuidVer
            // is offered as the initial value.
            return new GuidVerRequest(this, "PartGuidVer", SetPartGuid,
                new GuidVerRequest.Args { Categories = _categoryTypes, Bookmarks = _bookmarks, InitialValue = PartGuidVer }) { DescriptionLRSKey = CsdGuidVer };
        }

        // it is virtual because old recorded scripts may need to use some other way of saving parts
        protected virtual void SetPartGuid(GUIDVer gv)
        {
            PartGuidVer = gv;
        }

        protected override SortedOccurrences CreateOccurrences()
        {
            SortedOccurrences p = null;
            // Without a valid part nothing is loaded and null is returned, which makes
            // EstablishOccurrence call Break instead of setting up occurrences.
            if (PartGuidVer.isValid())
                p = LoadOccurrences(PartGuidVer, _showLinkDialog, _linkType, PlaceEncapsulated);
            return p;
        }

        protected virtual SortedOccurrences LoadOccurrences(GUIDVer gv, bool showLinkDialog, LinkType linkType, bool encapsulated)
        {
            return _org.OccurrenceFactory.CreateOccurrenceFromLibrary(gv.GUID, gv.Version, _org, showLinkDialog, linkType, encapsulated, _placeAsGraphicObject);
        }
        protected override void SetupOccurrences()
        {
            // for plain parts (not connectors) - they are created just at the address given
        }

        protected override void LoadGraphics()
        {
        }

        protected override void AttachGraphics()
        {
        }

        public object OutputObject
        {
            // Null while the command is running, or if it ended in any status other than
            // FINISHED_SUCCESSFUL.
            get { return _cmdStatus == CommandStatus.FINISHED_SUCCESSFUL ? CreatedOccurrence : null; }
        }
        #region ILibraryPlaceCommand interface
        public CategoryType[] GetCategoryTypes()
        {
            return _categoryTypes;
        }
        #endregion
    }
}

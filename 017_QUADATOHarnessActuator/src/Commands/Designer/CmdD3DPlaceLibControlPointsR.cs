/*
 * Commands that place control points taken from a library part. The base class puts a part
 * GUID/version request before the inherited data requests, and then builds the occurrences from
 * the library through the organizer's occurrence factory. Two recorded subclasses fix the category
 * to ties or to labels, give the selection description key and turn the control point into a flat
 * point. The label variant can also replace the label text.
 */
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Core.Commands.Interfaces;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DPlaceLibControlPointsR : CmdD3DCreateControlPointBaseR
    { 
        /// <summary>
        /// Kept so that CreateClone can pass the same bookmark list on.
        /// </summary>
        private readonly Core.Common.BookmarkList _bmk;
        protected GUIDVer _partGuidVer { get; set; }
        public GUIDVer PartGuidVer
        {
            get { return _partGuidVer; }
            set { _partGuidVer = value; }
        }

        protected CmdD3DPlaceLibControlPointsR(FlexBaseOrganizer org, Core.Common.BookmarkList bmk, CategoryType[] categories) : base(org, bmk, categories)
        {
            _org = org;
            _bmk = bmk;
            _categories = categories;
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            GuidVerRequest.Args ars = new GuidVerRequest.Args()
            {
                Categories = _categories,
                Bookmarks = _bookmarks,
                InitialValue = PartGuidVer
            };

            // Prepend makes the part request the first one asked. Its answer reaches PartGuidVer
            // through SetPartGuid.
            return base.CreateDataRequests().Prepend(new GuidVerRequest(this, nameof(PartGuidVer), SetPartGuid, ars) { DescriptionLRSKey = CsdGuidVer });
        }

        protected override SortedOccurrences CreateOccurrences()
        {
            SortedOccurrences procsOccs = null;
            // Without a valid part, null is returned, and the description is updated either way.
            if (PartGuidVer.isValid())
            {
                procsOccs = LoadOccurrences(PartGuidVer, false, LinkType.None);
            }            
            UpdateDescription();
            return procsOccs;
        }

        private SortedOccurrences LoadOccurrences(GUIDVer gv, bool showLinkDialog, LinkType linkType)
        {
            // Its only caller passes no link dialog and LinkType.None.
            return _org.OccurrenceFactory.CreateOccurrenceFromLibrary(gv.GUID, gv.Version, _org, showLinkDialog, linkType, false);
        }

        protected override BaseRecordableCommand CreateClone()
        {
            // The clone gets the same organizer, bookmarks and categories, but not the chosen
            // PartGuidVer.
            return new CmdD3DPlaceLibControlPointsR(_org, _bmk, _categories);
        }

        protected virtual void SetPartGuid(GUIDVer gv)
        {
            PartGuidVer = gv;
        }
    }

    [CommandRecord("PlaceTie")]
    public class CmdD3DPlaceTieR : CmdD3DPlaceLibControlPointsR
    {
        public CmdD3DPlaceTieR(FlexBaseOrganizer org, Core.Common.BookmarkList bmk) : base(org, bmk, new CategoryType[] { CategoryType.Tie })
        {
        }

        protected override OccControlPoint CreateFlatOcc(OccControlPoint ctrlP, Point3 center, Vector3Pair orientation, float width, float height)
        {
            // The tie is converted to a flat point from the given center, orientation, width and
            // height, and the result is cast back to a control point.
            return (OccControlPoint)((OccTie)ctrlP).ToFlatPoint(center, orientation, width, height);
        }

        protected override string CsdOccSel
        {
            get { return "csdInsertTie"; }
        }
    }

    [CommandRecord("PlaceLabel")]
    public class CmdD3DPlaceLabelR : CmdD3DPlaceLibControlPointsR
    {
        /// <summary>
        /// Null keeps the library text. Any other value replaces it when the label is created.
        /// </summary>
        public string CustomizedLabelText = null;

        public CmdD3DPlaceLabelR(FlexBaseOrganizer org, Core.Common.BookmarkList bmk) : base(org, bmk, new CategoryType[] { CategoryType.Label })
        {
        }

        protected override void CreateOccAdditive(OccControlPoint ctrlP)
        {
            if (CustomizedLabelText != null)
            {
                // The text is applied only when the created control point is actually an OccLabel,
                // and the label is marked as customized.
                if (ctrlP is OccLabel label) 
                {
                    label.CustomizedText = true;
                    label.LabelText = CustomizedLabelText;
                }
            }
        }

        protected override OccControlPoint CreateFlatOcc(OccControlPoint ctrlP, Point3 center, Vector3Pair orientation, float width, float height)
        {
            // The label is converted through the same OccTie ToFlatPoint call as in the tie
            // command.
            return (OccControlPoint)((OccTie)(OccLabel)ctrlP).ToFlatPoint(center, orientation, width, height);
        }

        protected override string CsdOccSel
        {
            get { return "csdInsertLabel"; }
        }
    }
}

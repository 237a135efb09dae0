/*
 * Places a library assembly interactively. Data requests collect the part identifier, then the
 * linked-part composition, then the position. Occurrences are built from the library together with
 * the chosen linked parts, and their relations are rebuilt. Only top-level components load
 * graphics and receive the placement transform, which is pushed down through each component's
 * slaved occurrences. Grip points come from the assembly's own coordinate systems first, then from
 * those of its members. A static helper picks linked parts either from the mandatory links or
 * through a dialog.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// Place Assembly with GUI browsing
    /// </summary>
    [CommandRecord("placeAssembly")]
    public class CmdD3DPlaceAssemblyR : CmdD3DPlaceLibPartBaseR, CommonOcc.ICreateAssemblyCommand
    {
        #region Constructors
        public CmdD3DPlaceAssemblyR() { }
        public CmdD3DPlaceAssemblyR(FlexBaseOrganizer org, BookmarkList bookmarks)
                 : base(org, bookmarks, new[] { CategoryType.Assembly, CategoryType.Assembly }) { }
        #endregion

        #region Public Properties
        /// <summary>
        /// Null when no occurrence exists yet or the occurrence is not a BaseAssemblyOcc.
        /// </summary>
        public BaseAssemblyOcc Assembly => _occs.Occurrence as BaseAssemblyOcc;

        /// <summary>
        /// Yields an empty sequence when _occs is null or not a SortedOccsAssembly, so graphics
        /// loading and transformation then do nothing.
        /// </summary>
        private IEnumerable<BaseGraphOccWsp> TopAsmOccurrences
        {
            get
            {
                var sortedAsm = _occs as SortedOccsAssembly;
                return sortedAsm == null ? new List<BaseGraphOccWsp>(0) : sortedAsm.TopComponents.OfType<BaseGraphOccWsp>();
            }
        }
        #endregion

        #region Private Methods

        protected override void SetPartGuid(GUIDVer gv) => BaseSetPartGuid(gv);

        /// <summary>
        /// The requests are produced lazily in this order, and RequestData_Composition reads
        /// PartGuidVer only when it is reached.
        /// </summary>
        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return RequestData_PartGuid();
            yield return RequestData_Composition();
            yield return RequestData_Position();
        }

        protected AsmCompositionRequest RequestData_Composition()
        {
            // asmEntity is null if the library entity is not an Assembly.
            var asmEntity = _org.LibraryPool.GetEntity(PartGuidVer, true, false) as Assembly;
            return AsmCompositionRequest.GetRequest(this, (AsmCompositionData comp) =>
            {
                // The chosen linked parts replace the current ones, and the occurrence is rebuilt
                // so the preview shows the new composition. The current LinkedGuidVers serve as
                // the request's initial data.
                LinkedGuidVers = comp.LinkedParts;
                EstablishOccurrence();
            }, asmEntity, new AsmCompositionData(LinkedGuidVers));
        }
        #endregion

        #region Overrides

        protected override BaseRecordableCommand CreateClone() => new CmdD3DPlaceAssemblyR(_org, _bookmarks);

        protected override BaseRecordableCommand FillClone(BaseRecordableCommand brc) => base.FillClone(brc);


        protected override void SetupOccurrences()
        {
            // we need to re-setup the master occurrence relations.
            RelationsContructor.SetupAssembly(_org, _occs as SortedOccsAssembly, false);
        }

        protected override void LoadGraphics() => TopAsmOccurrences.ForEach(gOcc => gOcc.LoadGraphics());

        /// <summary>
        /// Resetting to identity after attaching puts each top component back at its original
        /// library transformation.
        /// </summary>
        protected override void AttachGraphics()
        {
            base.AttachGraphics();
            SetTransformation(Matrix4.Identity);
        }

        /// <summary>
        /// Ordering key: 0 for a main OccHandle, 1 for any other OccHandle, 2 for every other
        /// coordinate system. The exact type check puts subclasses of OccHandle under 2. Grip
        /// points whose matrix is Matrix4.Invalid are dropped.
        /// </summary>
        protected override IEnumerable<GripPointInfo> GetAllGripPointsFromOccurrence(BaseOccurrence occurrence)
        {
            if (occurrence == null)
            {
                return Enumerable.Empty<GripPointInfo>();
            }
            var assemblyMembersGripPoints = new List<GripPointInfo>();
            // Member grip points come from the coordinate systems slaved to each slave of the
            // occurrence, which is two levels down.
            occurrence.GetSlaveOccs().ForEach(o =>
            {
                assemblyMembersGripPoints.AddRange(
                    o.GetSlaveOccs()
                        .OfType<OccCoordinateSystemBase>()
                        .OrderBy(oc => oc.GetType() == typeof(OccHandle)
                            ? (oc as OccHandle).IsMainHandle
                                ? 0
                                : 1
                            : 2)
                        .Select(occ => new GripPointInfo(GetMatrix(occ), occ.GripPointType))
                        .Where(gp => gp.Transformation != Matrix4.Invalid)
                        .ToList());
            });

            // The assembly-level list is empty when _occs is not a SortedOccsAssembly or has no
            // CoordinateSystems. Assembly grip points come before member grip points.
            return ((_occs as SortedOccsAssembly)?.CoordinateSystems
                    ?.OrderBy(oc => oc.GetType() == typeof(OccHandle)
                        ? (oc as OccHandle).IsMainHandle
                            ? 0
                            : 1
                        : 2)
                    .Select(occ => new GripPointInfo(GetMatrix(occ), occ.GripPointType))
                    .Where(gp => gp.Transformation != Matrix4.Invalid)
                    .ToList()
                ?? new List<GripPointInfo>())
                    .Concat(assemblyMembersGripPoints);
        }

        /// <summary>
        /// Sets mTrans on the parent and its slaved graph occurrences, replacing any earlier
        /// transform rather than composing with it.
        /// </summary>
        private void RecurseGraphics(BaseOccurrence parent, Matrix4 mTrans)
        {
            foreach (BaseGraphOccWsp occ in parent.ParentOrganizer.GetSlavedOccs(parent).Prepend(parent).OfType<BaseGraphOccWsp>())
            {
                // Sub-parts are skipped.
                if (occ is OccSubPart)
                {
                    continue;
                }

                var cs = occ as OccCoordinateSystemBase;
                // Coordinate systems are skipped unless they belong to the assembly.
                if (cs != null && !cs.IsAssemblyCoordinateSystem)
                {
                    continue;
                }

                // Pins slaved to a connection pin are skipped. The parent itself is still kept.
                if (occ != parent && occ is OccPin && parent is OccConnectionPin)
                {
                    continue;
                }

                occ.GetRenderable().Transform = new Matrix4Transform(mTrans);
            }
        }

        protected override void SetTransformation(Matrix4 trans)
        {
            // Each top component gets trans times its original library transformation. With
            // identity it sits in its library pose.
            TopAsmOccurrences.ForEach(gOcc => RecurseGraphics(gOcc, trans * gOcc.OriginalLibTransformation));

            RenderControl();
        }

        /// <summary>
        /// Duplicates are removed only within the parts group, not across the groups.
        /// </summary>
        protected override IEnumerable<BaseGraphOccWsp> GetGraphOccs()
            => Assembly.LeadingParts.SelectMany(CmdD3DPlaceLeadingPartR.GetGraphOccurrences)
                    .Concat(Assembly.Connectors.SelectMany(CmdD3DPlaceConnectorBaseR.GetGraphOccurrences))
                    .Concat(Assembly.Parts.SelectMany(CmdD3DPlacePartR.GetGraphOccurrences).Distinct())
                    .Concat(Assembly.ConnectionPins)
                    .Concat(TopAsmOccurrences.OfType<OccCoordinateSystemBase>());

        protected override SortedOccurrences CreateOccurrences()
        {
            SortedOccurrences sorted = null;
            if (PartGuidVer.isValid())
            {
                // Returns null when PartGuidVer is invalid. Otherwise the occurrences are built
                // with the current LinkedGuidVers.
                sorted = _org.OccurrenceFactory.CreateOccurrenceFromLibrary(_org, PartGuidVer, LinkedGuidVers, true);
            }
            return sorted;
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns false only when the dialog is cancelled, leaving composition and linked null.
        /// Otherwise composition is asm.Composition and linked is a list.
        /// </summary>
        internal static bool SelectComposition(Assembly asm, LibPoolBase libPool, out Composition composition, bool showLinkedDialog, out List<GUIDVerLinkEntry> linked)
        {
            linked = null;
            composition = asm.Composition;

            List<GUIDVerLinkEntry> linkedParts = OccFactory.FilterLinkedParts(asm.Links.GetLinksFlattened());

            // Check if the selected assembly has any Linked parts
            if (linkedParts.IsEmpty() || linkedParts.All(gv => gv.GUID.Equals(Core.Constants.Constants.EmptyGuid)))
            {
                linked = new List<GUIDVerLinkEntry>();
                return true;
            }

            // Default composition
            if (!showLinkedDialog)
            {
                linked = new List<GUIDVerLinkEntry>();
                // Only mandatory links are used. Links the pool cannot resolve are skipped.
                foreach (var link in linkedParts.Where(link => link.Type == LinkType.Mandatory))
                {
                    var libLinked = libPool.GetEntity(link.GUID, link.Version, true, true);
                    if(libLinked == null)
                    {                        
                        continue;
                    }

                    // This changes the entry in linkedParts to the version the pool resolved.
                    link.Version = libLinked.GuidVer.Version;
                    if (libLinked.IsCountable())
                    {
                        // A countable part adds the same entry Count_Unit times. For example,
                        // Count_Unit 3 gives three references, and 0 or less gives none.
                        for (var i = 0; i < link.Count_Unit; i++)
                        {
                            linked.Add(link);
                        }
                    }
                    else
                    {
                        linked.Add(link);
                    }
                }
                return true;
            }

            // Non-Default composition, lets the user choose
            using (var frm = new FrmLinkedParts((ProjectLibPool)libPool))
            {
                frm.GuidVerLinkEntries = linkedParts;
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    composition = null;
                    return false;
                }
                // Whatever entries the dialog holds on OK become the linked list.
                linked = frm.GuidVerLinkEntries;
            }
            return true;
        }
        #endregion
    }//class
}//namespace

using QUADATO.Harness.Common;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Occurrence of wire <c>LP</c> (virtual) part.
    /// </summary>
    [Serializable]
    [SerializedClass("o3_lp")]
    [ApiClass(ApiName = "BaseWsLeadingPart", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace)]
    [ApiClass(ApiName = "BaseWdLeadingPart", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk)]
    public class OccLeadingPart : BaseGraphOccWsp, ITypedGraphOcc<R3DLeadingPath>, ILibraryPart, IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid, IPlatformSynchronizable, IOccGroupMaster, ITransformRelatedObjects, IUVPDOccLeadingPart
    {
        /// <summary>
        /// Constructor of the occurrence <see cref="OccLeadingPart"/>
        /// </summary>
        /// <param name="organizer">Initializes an instance of <see cref="OccLeadingPart"/> class with basic parameters: organizer: <paramref name="organizer"/></param>
        public OccLeadingPart(FlexBaseOrganizer organizer) : base(organizer, true)
        {
            _type = OCC_TYPE.wLEADING_PART;
        }

        /// <summary>
        /// Constructor of the occurrence <see cref="OccLeadingPart"/>
        /// </summary>
        public OccLeadingPart()
        {
            _type = OCC_TYPE.wLEADING_PART;
        }

        /// <inheritdoc/>
        public override bool IsExportable
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<BaseGraphOccWsp> GetExportableChildren()
        {
            List<BaseGraphOccWsp> list = new List<BaseGraphOccWsp>();
            list.AddRange(AllLeadingPoints.ConvertAll((t) => (BaseGraphOccWsp)t));
            return list;
        }

        /// <summary>
        /// Gets or sets the visibility of the object.
        /// </summary>
        /// <value>The visibility</value>
        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                // Showing a part that is outside the active configuration is ignored, but hiding
                // it always goes through.
                if (!Designer.IsPartOfConfiguration(this) && value)
                    return;
                base.Visible = value;
                // The part's own flag is set before its children and accessories get the same
                // value.
                PropagateVisibility(GetAllGraphicalSuborderedObjects(), value);
                PropagateVisibility(GetGraphicalAccessories(), value);
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the object set by user.
        /// </summary>
        /// <value>The visibility set by user</value>
        public override bool VisibleByUser
        {
            get { return base.VisibleByUser; }
            set
            {
                // The same configuration rule applies here as for Visible: a show request outside
                // the configuration is dropped.
                if (!Designer.IsPartOfConfiguration(this) && value)
                    return;
                base.VisibleByUser = value;
                PropagateVisibleByUser(GetAllGraphicalSuborderedObjects(), value);
                PropagateVisibleByUser(GetGraphicalAccessories(), value);
            }
        }


        //-----

        #region Loading Graphics (SerializationLoading: Start)
        /// <summary>
        /// Invoked when the renderable is loaded and switched to constructing mode.
        /// Child occurrences are handled based on insight into "Setup"
        /// </summary>
        /// <param name="brx">Being loaded and constructed</param>
        /// <param name="renumber">ID association between serialized occurrences and bounding renderables</param>
        /// <param name="level">Provided for partiality assembly support for bounding renderables</param>
        protected override void HandleLoadedGraphics(IRenderable brx, DictionaryBidirectional<string, string> renumber, int level)
        {
            ITransformRenderable ctr = brx as ITransformRenderable;
            if (ctr is R3DEndPointLib || ctr is R3DLeadingClip)
            {
                OccControlPoint occ = null;
                // The first point whose renumbered original ID matches the loaded renderable ID
                // wins; if none matches, the renderable is left where it was and no occurrence is
                // bound.
                foreach (OccControlPoint ep in AllLeadingPoints)
                {
                    if (GetNewID(ep.__OriginalRendID, renumber) != ctr.ID)
                        continue;
                    occ = ep;
                    break;
                }
                if (occ != null)
                {
                    var transform = ctr.Transform;
                    // The clip renderable is lifted out of its loaded parent and wrapped in a
                    // fresh registered empty node; the empty node, not the clip, becomes the point
                    // occurrence's renderable. The transform is read before the move and written
                    // back after, so the clip keeps its local placement inside the new wrapper.
                    ctr.Parent.Remove(ctr);
                    R3DEmpty empty = new R3DEmpty(false, _organizer.CurrentView, RndParams);
                    empty.Register();
                    empty.Add(ctr);
                    empty.Properties = (ctr as R3DBaseTransformRenderable).Properties;
                    (ctr as R3DBaseTransformRenderable).Transform = transform;
                    // Selection on the inner clip is handed on, so picking it selects the wrapping
                    // empty node and therefore the point occurrence.
                    ctr.TransferSelection = true;

                    occ.Name = ctr.Name;
                    occ.AddRenderable(empty, null);
                    occ.GraphicLoaded = true;
                }
            }
            else if (ctr is R3DCoordinateSystemBase)
            {
                OccCoordinateSystemBase occ = null;
                foreach (OccCoordinateSystemBase csb in _organizer.GetSlavedOccsIs<OccCoordinateSystemBase, OccCoordinateSystemBase>(this))
                {
                    if (GetNewID(csb.__OriginalRendID, renumber) != ctr.ID)
                        continue;
                    occ = csb;
                    break;
                }
                // Identified occurrence extracted from the instance of virtual part
                if (occ != null)
                {
                    occ.Name = ctr.Name;
                    occ.AddRenderable(ctr, null);
                    occ.GraphicLoaded = true;
                    _organizer.RenameOccurrence(occ);
                    // Loaded coordinate systems take their visibility from the designer setting,
                    // not from the serialized state. This cast assumes the organizer is a
                    // FlexDesigner.
                    occ.Visible = (_organizer as FlexDesigner).Settings.ShowCoordinateSystems;
                }
            }
            else if (ctr is R3DLeadingPath)
            {
                var rID = ctr.ID;
                // Only paths that are virtual leading paths are bound; a match of any other type
                // yields null and the renderable is skipped.
                OccVirtualLeadingPath occ = LeadingPaths.FirstOrDefault((lp) => GetNewID(lp.__OriginalRendID, renumber) == rID) as OccVirtualLeadingPath;
                if (occ != null)
                {
                    var renderable = ctr as R3DLeadingPath;
                    occ.MaxDiameter_VH = renderable.MaxDiameter_VH.Clone();
                    occ.MinDiameter_VH = renderable.MinDiameter_VH.Clone();
                    occ.Name = renderable.Name;

                    // Both end point renderables must resolve and must hold an oriented entry
                    // keyed by this path ID, otherwise the lookups below throw.
                    R3DEndPointLib startPointLib = RenderableConfig.Find(renderable.StartPointID) as R3DEndPointLib;
                    R3DEndPointLib endPointLib = RenderableConfig.Find(renderable.EndPointID) as R3DEndPointLib;

                    occ.Length = (float)renderable.Length;
                    // The start point's minimal bend radius is what gets stored as the path's
                    // maximum bend radius.
                    occ.MaxBendRadius = startPointLib.OrientedPaths[rID].MinimalBendRadius;

                    // Orientation key 1 is the start end and key 2 is the end end. Add throws if a
                    // key is already present, so running this twice on the same occurrence fails.
                    occ.Orientations.Add(1, startPointLib.OrientedPaths[rID].Orientation);

                    occ.Orientations.Add(2, endPointLib.OrientedPaths[rID].Orientation);
                    occ.Properties = renderable.Properties;

                }
            }
            else
            {
                // At level -1 the renderable is attached to this part directly and nothing else is
                // done to it.
                if (level == -1)
                {
                    AddRenderable(ctr, null);
                    return;
                }
                ctr.TransferSelection = true;

                // This branch only runs for renderables that are not leading paths, because
                // leading paths are caught by the earlier branch, so this check never holds here.
                if (ctr is R3DLeadingPath)
                {
                    (ctr as R3DLeadingPath).BendHighlighting = false;
                }
            }
        }

        private string[] TranslateIDs(string[] oldIDs, Dictionary<string, string> renumber)
        {
            string[] nIDs = new string[oldIDs.Length];
            for (int i = 0; i < oldIDs.Length; i++)
            {
                nIDs[i] = GetNewID(oldIDs[i], renumber);
            }
            return nIDs;
        }

        /// <summary>
        /// Use to pass over the ID association list resolved during the load finished only AFTER
        /// all children are handled: <c>HandleLoadedGraphics</c>. This allows the occurrence to operate with
        /// the respective object for the proper ID subsitution.
        /// </summary>
        /// <seealso cref="ID_Utils.SubstituteNewIDs(IRenderable, DictionaryBidirectional{string, string})"/>
        /// <param name="root">Root renderable created from serialized arrays</param>
        protected override List<IRenderable> PostHandleLoadedGraphics(IRenderable root)
        {
            List<IRenderable> removedRenderables = new List<IRenderable>();
            List<IRenderable> aux = new List<IRenderable>();
            // The walk is depth-first. Removal is postponed until after the loop so that the child
            // collection is not changed while it is being enumerated.
            foreach (IRenderable r in root.Children)
            {
                if (r is R3DRadialGrid || r is R3DGrid || r is R3DSupportPlane || r is R3DEndPoint || r is R3DNonOrientedControlPointLib)
                {
                    removedRenderables.Add(r);
                }
                aux.AddRange(PostHandleLoadedGraphics(r));
            }
            foreach (IRenderable ir in removedRenderables)
            {
                ir.Parent.Remove(ir);
                // R3DEndPoint objects are not cloned to the respective leading parts while the leading part is created.
                // They are referenced to the original ones in the wire part.
                // Thus, disposing of a leading part would result in breaching the instance integrity of the wire library part.
                // EndPoints should be permitted from being released by instance.
                if (!(ir is R3DEndPoint))
                    ir.Dispose();
            }
            // The returned list puts this level's detached items first, followed by everything
            // removed deeper down. Items found deeper down are already detached by the recursive
            // call.
            removedRenderables.AddRange(aux);
            return removedRenderables;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Signifies whether the object shall be visible. The value is restricted by visibility of all the children.
        /// </summary>
        /// <param name="name">propery name</param>
        /// <returns>True if property <paramref name="name"/> should be visible</returns>
        public override bool ShowProperty(string name)
        {
            // Anchored and Exportable3D are checked before the base filter, so they can appear
            // even when the base would hide them.
            if ("Anchored" == name && !IsAssemblySubpart())
            {
                return true;
            }
            // Exportable3D shows only when the designer setting allows leading part export. A
            // non-designer organizer gives null here, which counts as false.
            if (name == "Exportable3D" && IsExportable && (_organizer as FlexDesigner)?.Settings.ExportLeadingParts == true)
            {
                return true;
            }
            if (!base.ShowProperty(name))
            {
                return false;
            }

            if ("CostPerUnit" == name)
            {
                return false;
            }
            if ("WeightPerUnit" == name)
            {
                return false;
            }
            // Each position property has an editable variant and a read-only _R variant, and
            // exactly one of the pair is visible at a time.
            if ("Translation_VH" == name)
            {
                return !ShouldShowPropertyPositionReadOnly();
            }
            if ("Rotation_VH" == name)
            {
                return !ShouldShowPropertyPositionReadOnly(); ;
            }
            if ("Scale_VH" == name)
            {
                return !ShouldShowPropertyPositionReadOnly(); ;
            }
            if ("Translation_VH_R" == name)
            {
                return ShouldShowPropertyPositionReadOnly();
            }
            if ("Rotation_VH_R" == name)
            {
                return ShouldShowPropertyPositionReadOnly(); ;
            }
            if ("Scale_VH_R" == name)
            {
                return ShouldShowPropertyPositionReadOnly(); ;
            }
            return true;
        }

        /// <inheritdoc/>
        public override SortedOccurrences GetStructure()
        {
            SortedOccsLeadingPart pso = GetStructure<SortedOccsLeadingPart>();
            pso.CoordinateSystems = CoordinateSystems.OfType<OccCoordinateSystemBase>().ToList();
            pso.ClipPoints = LeadingPoints.ToList();
            pso.LeadingPaths = GetSuborderedStructure<OccVirtualLeadingPath, SortedOccsVirtualPath>(); ;
            return pso;
        }

        /// <summary>
        /// Gets or sets the harness assembly master over the occurrence.
        /// </summary>
        /// <value>The harness assembly master over the occurrence</value>
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddToHarness, QUADATO.Harness.Designer", Name = "pgnHarness", Description = "pgdHarness", Category = "pgcGeneral")]
        public override BaseOccurrence PG_Harness
        {
            get { return base.PG_Harness; }
            // Every child collection is moved into the harness before the part itself. A value
            // that is not an OccHarness is passed to the children as null.
            set
            {
                RelationsContructor.CreateHarnessRelation(AllLeadingPoints, value as OccHarness);
                RelationsContructor.CreateHarnessRelation(LeadingPaths, value as OccHarness);
                RelationsContructor.CreateHarnessRelation(LeadingPoints, value as OccHarness);
                RelationsContructor.CreateHarnessRelation(CoordinateSystems, value as OccHarness);
                base.PG_Harness = value;
            }
        }

        /// <summary>
        /// Gets or sets the electrical options of the object.
        /// <see cref="ExchElOptions"/> for further description.
        /// </summary>
        /// <value>The electrical options</value>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions", Name = "pgnElOptions", Description = "pgdElOptions", Category = "pgcAdvanced")]
        public override ExchElOptions ElOptions
        {
            get { return base.ElOptions; }
            set
            {
                // Children get the options first, then the part.
                PropagateElOptions(AllLeadingPoints, value);
                PropagateElOptions(LeadingPaths, value);
                PropagateElOptions(LeadingPoints, value);
                PropagateElOptions(CoordinateSystems, value);
                base.ElOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the object's selectablility.
        /// </summary>
        /// <value>{True if the object is selectable; otherwise, False.}</value>
        [Editable(Name = "pgnSelectable", Description = "pgdSelectable", Category = "pgcGeneral")]
        public override bool Selectable
        {
            get
            {
                return base.Selectable;
            }
            set
            {
                // Unlike harness and electrical options, this sets the part before its children.
                // Leading paths are not included.
                base.Selectable = value;
                PropagateSelectability(AllLeadingPoints, value);
                PropagateSelectability(LeadingPoints, value);
                PropagateSelectability(CoordinateSystems, value);
                PropagateSelectability(GetGraphicalAccessories(), value);
            }
        }

        /// <summary>
        /// Gets the translation (position) of the object. The unit 
        /// class is <see cref="UNIT_CLASS.LENGTH"/>.
        /// </summary>
        /// <value>The translation (position)</value>
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DTranslationEditor, QUADATO.Harness.Designer", Name = "pgnTranslation", Description = "pgdTranslation", Category = "pgcPosition", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolderList Translation_VH_R { get { return base.Translation_VH; } }

        /// <summary>
        /// Gets the rotation (orientation) of the object. The unit class
        /// is <see cref="UNIT_CLASS.ANGLE"/>.
        /// </summary>
        /// <value>The rotation (orientation)</value>
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DRotationEditor, QUADATO.Harness.Designer", Name = "pgnRotation", Description = "pgdRotation", Category = "pgcPosition", UnitClass = UNIT_CLASS.ANGLE, ReadOnly = true)]
        public ValueHolderList Rotation_VH_R { get { return base.Rotation_VH; } }

        /// <summary>
        /// A leading part is clip if it comprises of the clip points as <see cref="OccPointLeadingPart"/>.
        /// Otherwise, it has two <see cref="OccEndPointLeadingPart"/> and a <see cref="OccVirtualLeadingPath"/>.
        /// </summary>
        public bool IsClip { get { return LeadingPoints.Any(); } }

        #endregion

        #region Internal Signalization

        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // A transform action stores the pre-move translation, rotation, scale and matrix, so a
            // later signal using the snapshot can work from the old pose.
            if (action == RelationAction.Transform)
                _internalCustomStorage = new TransformSnapshot(Translation, Rotation, Scale, Transform.Matrix);
            outData = null;
            outAction = action;
            outForcedInvoker = null;
            outContinue = true;
        }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            List<DynamicCommandItem> list = new List<DynamicCommandItem>();
            outData = null;
            outContinue = true;
            outAction = RelationAction.Nothing;
            outForcedInvoker = null;
            // Selection, activation and transform signals are handled only when they come from an
            // end point, a point, or a coordinate system. End points and coordinate systems are
            // matched on the original invoker, but points are matched on the previous invoker.
            if ((action == RelationAction.Selection || action == RelationAction.Activation || action == RelationAction.Transform) && 
                (origInvoker is OccEndPointLeadingPart || prevInvoker is OccPointLeadingPart || origInvoker is OccCoordinateSystemBase))
            {
                list = HandleTransformations(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
            }
            else if (action == RelationAction.Swapping)
            {
                // A swap coming from a child, the owning assembly, or a related support pattern
                // invalidates this part. A support pattern that also started the swap itself is
                // excluded from the master-pattern case.
                if (prevInvoker is OccEndPointLeadingPart ||
                    prevInvoker is OccPointLeadingPart ||
                    prevInvoker is OccVirtualLeadingPath ||
                    prevInvoker is OccCoordinateSystemBase ||
                    _organizer.GetMasterOccsFirstIs<BaseAssemblyOcc>(this) == prevInvoker ||                             // Assembly Occurrence
                    (_organizer.GetMasterOccsFirstIs<OccSupportPattern>(this) == prevInvoker && !(origInvoker is OccSupportPattern)) ||
                    _organizer.GetMasterOccsFirst(this, RelationType.SupportPattern_LP) == prevInvoker)
                {

                    // Invalidation is the only command queued here; any other action returns an
                    // empty list with no follow-on action.
                    DynamicCommandItem dci = new DynamicCommandItem(this, DynamicCommands.Invalidate, null);
                    outContinue = true;
                    outAction = action;
                    outData = null;
                    list.Add(dci);
                }
            }
            return list;
        }

        /// <summary>
        /// The computation of transformations only relies on the points and coordinate systems
        /// that are either internal or external to the assembly. This is a virtually 
        /// transient part servcing for the computation of the assembly geometry in the 3D.
        /// The paths do not contribute to any change: path length, for which the transformations 
        /// could be applied as well, is static a priori.
        /// </summary>
        public IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            List<BaseOccurrence> list = new List<BaseOccurrence>();
            // The collections are concatenated without removing duplicates, so a point that sits
            // in both AllLeadingPoints and LeadingPoints shows up twice.
            list.AddRange(AllLeadingPoints);
            list.AddRange(LeadingPaths);
            list.AddRange(LeadingPoints);
            list.AddRange(CoordinateSystems);
            return list;
        }
        #endregion

        /// <summary>
        /// Get all tranformable occurrences in a leading part. This shoul be the same with <see cref="GetAllGraphicalSuborderedObjects"/>
        /// </summary>
        public IEnumerable<BaseOccurrence> GetTransformableOccurrences()
            => GetAllGraphicalSuborderedObjects();

        /// <summary>
        /// Gets the list of Atached Points LeadingPoints and Wpanchorapoints
        /// </summary>
        public List<BaseOccurrence> AllLeadingPoints { get { return _organizer.GetSlavedOccs(this, RelationType.LeadingPartEndPoint); } }

        /// <summary>
        /// Gets the list of Atached ending Points 
        /// </summary>
        public IEnumerable<BaseOccurrence> LeadingEndPoints { get { return _organizer.GetSlavedOccs<OccEndPointLeadingPart>(this); } }

        /// <summary>
        /// Gets the list of Atached Paths
        /// </summary>
        public List<BaseOccurrence> LeadingPaths { get { return _organizer.GetSlavedOccs(this, RelationType.LeadingPartVirtualPath); } }

        /// <summary>
        /// Gets the list of Atached Points
        /// </summary>
        public IEnumerable<OccPointLeadingPart> LeadingPoints { get { return _organizer.GetSlavedOccs<OccPointLeadingPart, OccPointLeadingPart>(this); } }

        private R3DLeadingPath.ControlPathInfo GetCPInfo(OccEndPointLeadingPart epPart, R3DLeadingPath.ControlPathInfo cpInfoIn)
        {
            // The lookup is by control path ID among the end point's valid oriented paths. If none
            // matches, the given info is returned unchanged. The end point renderable must be an
            // R3DEndPointLib.
            foreach (var item in (epPart.GetSpecialRenderable() as R3DEndPointLib).OrientedPathsValid)
            {
                if (item.Value.ControlPathID == cpInfoIn.ControlPathID)
                {
                    return item.Value;
                }
            }
            return cpInfoIn;
        }

        /// <summary>
        /// Gets the list of Control Paths attached to the leading part.
        /// On base level it returns joined control paths from <see cref="LeadingPaths"/> if the part is not declared as clip, otherwise
        /// it return joined control paths from <see cref="LeadingPoints"/>.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IControlPath> GetRoutedPaths()
        {
            // With no clip points the part's paths come from its virtual paths; otherwise they
            // come from the clip points' paths.
            if (!IsClip)
            {
                return LeadingPaths.OfType<OccVirtualLeadingPath>().SelectMany((vlp) => vlp.GetRoutedPaths()).OfType<IControlPath>();
            }
            else
            {
                return LeadingPoints.SelectMany((cp) => cp.GetAllPaths());
            }
        }

        /// <summary>See <see cref="Occurrence.ToTypedRenderable()"/> for details</summary>
        public R3DLeadingPath ToTypedRenderable()
        {
            // Only direct children are searched, and the first leading path found is returned; if
            // there is none, the result is null.
            foreach (IRenderable RChild in GetRenderable().Children)
            {
                if (RChild is R3DLeadingPath)
                {
                    return RChild as R3DLeadingPath;
                }
            }
            return null;
        }

        /// <inheritdoc />
        public IEnumerable<BaseOccurrence> GetAllOccurrences()
        {
            return GetStructure();
        }
    }

    /// <summary>
    /// UVP: Manages a leading part with grommet specific organization and behavioral properties
    /// </summary>
    [Serializable]
    [SerializedClass("o3_grmtBase")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "InBom", "P8Exportable" })]
    public class OccGrommetBase : OccLeadingPart
    {
        /// <summary>
        /// Constructor of the occurrence <see cref="OccGrommetBase"/>
        /// </summary>
        public OccGrommetBase()
        {
            // Grommets are independent and included in the BOM by default, unlike a plain leading
            // part.
            _type = OCC_TYPE.wGROMMET;
            _independent = true;
            _inBom = true;

        }

        /// <summary>
        /// Constructor of the occurrence <see cref="OccGrommetBase"/>
        /// </summary>
        /// <param name="workspace">Initializes an instance of <see cref="OccGrommetBase"/> class with basic parameters: organizer: <paramref name="workspace"/></param>
        public OccGrommetBase(FlexBaseOrganizer workspace) : base(workspace)
        {
            _type = OCC_TYPE.wGROMMET;
            _independent = true;
            _inBom = true;

        }
    }

    /// <summary>
    /// UVP: Manages a grommet with specific organization and behavioral properties
    /// </summary>
    [Serializable]
    [SerializedClass("o3_grmtLP")]
    public class OccGrommet : OccGrommetBase, IUVPDOccGrommet
    {
        /// <summary>
        /// Constructor of the occurrence <see cref="OccGrommet"/>
        /// </summary>
        public OccGrommet()
        {

        }

        /// <summary>
        /// Constructor of the occurrence <see cref="OccGrommet"/>
        /// </summary>
        /// <param name="workspace">Initializes an instance of <see cref="OccGrommet"/> class with basic parameters: organizer: <paramref name="workspace"/></param>
        public OccGrommet(FlexBaseOrganizer workspace) : base(workspace)
        {

        }
    }
}

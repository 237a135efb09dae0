/*
 * Represents a library part placed in the designer workspace, together with its subparts,
 * coordinate systems and graphical accessories. It handles the part's position and scale
 * properties, its visibility and its deletion signals. During graphics loading, LoadGraphics
 * builds two dictionaries: subparts keyed by their original renderable ID, and visited
 * renderables. HandleLoadedGraphics and RecurseRenderable read these dictionaries without a null
 * check, so they only work between LoadGraphics and GraphicLoadingFinished, which sets both to
 * null. Whether the part is imported is cached per instance and checked against a static
 * generation counter that all parts share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.Enums;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Standard occurrence parts.
    /// </summary>
    [Serializable]
    [Common.Persistence.SerializedClass("o3_part")]
    [CodeGenAttributes.ApiClass(ApiName = "OccWsPart", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.WiringDiagram)]
    [CodeGenAttributes.ApiClass(ApiName = "OccWdPart", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.WiringDiagram)]
    public class OccPart : OccPartBase, ILibraryPart, IUVPDOccPart
    {
        #region Field

        /// <summary>
        /// A dictionary with children.
        /// </summary>
        private Dictionary<string, BaseGraphOccWsp> __subparts;

        /// <summary>
        /// A renderable cache.
        /// </summary>
        private Dictionary<string, IRenderable> __renderableCache;

        /// <summary>
        /// Field for caching <see cref="IsImportedPart"/>.
        /// </summary>
        private bool? _isImportedPartCache;

        /// <summary>
        /// Incremented whenever a dirty library pool is seen, so every part recomputes <see cref="IsImportedPart"/>.
        /// </summary>
        private static int s_importedPartGeneration;

        /// <summary>
        /// Generation at which <see cref="_isImportedPartCache"/> was computed.
        /// </summary>
        private int _isImportedPartGeneration;

        /// <summary>
        /// The three pro-panel fields are persisted under the short keys shown and are reached
        /// through plain pass-through properties with no validation.
        /// </summary>
        [Common.Persistence.Serialized("ppGeomCat")]
        protected ProPanelGeometryCategory _proPanelGeometryCategory;

        [Common.Persistence.Serialized("ppID")]
        protected string _proPanelUniqueID;

        /// <summary>
        /// Starts as the identity matrix through its initializer; neither constructor overwrites
        /// it.
        /// </summary>
        [Common.Persistence.Serialized("ppTransEnc")]
        protected Matrix4 _proPanelTransformationEnclosure = Matrix4.Identity;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public OccPart()
        {
            // Both constructors apply the same defaults. The GetDefaultDisabledActions override in
            // this class returns None, so a new part starts with no disabled actions, is not in
            // the BOM and has an undefined geometry category and an empty ID.
            _disabledActions = GetDefaultDisabledActions();
            _inBom = false;
            _proPanelGeometryCategory = ProPanelGeometryCategory.Undefined;
            _proPanelUniqueID = string.Empty;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OccPart(FlexBaseOrganizer workspace)
            : base(workspace)
        {
            _disabledActions = GetDefaultDisabledActions();
            _inBom = false;
            _proPanelGeometryCategory = ProPanelGeometryCategory.Undefined;
            _proPanelUniqueID = string.Empty;
        }

        #endregion

        #region Properties

        public ProPanelGeometryCategory ProPanelGeometryCategory
        {
            get { return _proPanelGeometryCategory; }
            set { _proPanelGeometryCategory = value; }
        }

        public Matrix4 ProPanelTransformationEnclosure
        {
            get { return _proPanelTransformationEnclosure; }
            set { _proPanelTransformationEnclosure = value; }
        }

        public string ProPanelUniqueId
        {
            get { return _proPanelUniqueID; }
            set { _proPanelUniqueID = value; }
        }

        /// <summary>
        /// Returns true when the designer's library pool can resolve an imported file path for this
        /// part's library ID and version. A static counter lets one dirty pool signal invalidate
        /// the cache of every part, not only the part that reads it first.
        /// </summary>
        protected override bool IsImportedPart
        {
            get
            {
                // Each read made while the pool is dirty advances the shared generation. Every
                // other part's stored generation then falls behind, and those parts recompute on
                // their next read.
                if (Designer?.LibraryPool?.IODirty == true)
                {
                    s_importedPartGeneration++;
                }

                // A cached value is used only when it exists, belongs to the current generation
                // and the pool reports clean. With no Designer or no pool, the comparison with
                // false fails, so the value is recomputed on every read.
                if (_isImportedPartCache != null
               && _isImportedPartGeneration == s_importedPartGeneration
               && Designer?.LibraryPool?.IODirty == false)
                {
                    return _isImportedPartCache.Value;
                }

                // Resolves to false when either the Designer or its LibraryPool is null; otherwise
                // it depends only on whether the path lookup for (_libID, _libVersion) returns
                // non-null.
                _isImportedPartCache = Designer != null
                    && Designer.LibraryPool != null
                    && Designer.LibraryPool.GetImportedPartFilePath(new GUIDVer(_libID, _libVersion)) != null;
                _isImportedPartGeneration = s_importedPartGeneration;
                // The dirty flag is cleared after recomputing; other parts still recompute once
                // because their cached generation is older.
                Designer?.LibraryPool?.ClearDirtyFlag();
                return _isImportedPartCache.Value;
            }
        }

        /// <summary>
        /// Every OccPart reports itself as exportable, whatever its state.
        /// </summary>
        public override bool IsExportable
        {
            get { return true; }
        }

        /// <summary>
        /// Overridden only to attach the scale editor attribute; both accessors pass straight
        /// through to the base.
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlScaleEdit, QUADATO.Harness.Designer", Description = "pgdScale", Name = "pgnScale", Category = "pgcPosition", UnitClass = UNIT_CLASS.RATIO)]
        public override ValueHolder Scale_VH
        {
            get
            {
                return base.Scale_VH;
            }
            set
            {
                base.Scale_VH = value;
            }
        }

        /// <summary>
        /// Read-only alias of Translation_VH for the API and the property grid. ShowProperty shows
        /// exactly one of this and the editable Translation_VH, chosen by
        /// ShouldShowPropertyPositionReadOnly.
        /// </summary>
        [CodeGenAttributes.ApiProperty(ApiName = "Position",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Position/*",
            Style = CodeGenAttributes.PropertyStyle.OwnImplementation,
            PropertyType = "TransformProperty<LengthProperty>",
            IsReadOnly = false,
            IsRpReadOnly = true,
            DataRequest = CodeGenAttributes.ApiDataReaderRequest.Read)]
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DTranslationEditor, QUADATO.Harness.Designer", Description = "pgdTranslation", Name = "pgnTranslation", Category = "pgcPosition", ReadOnly = true, UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolderList Translation_VH_R
        {
            get { return base.Translation_VH; }
        }

        /// <summary>
        /// Read-only alias of Rotation_VH, paired with it in ShowProperty in the same way as the
        /// translation pair.
        /// </summary>
        [CodeGenAttributes.ApiProperty(ApiName = "Rotation",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Rotation/*",
            Style = CodeGenAttributes.PropertyStyle.OwnImplementation,
            PropertyType = "TransformProperty<AngleProperty>",
            IsReadOnly = false,
            IsRpReadOnly = true,
            DataRequest = CodeGenAttributes.ApiDataReaderRequest.Read)]
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DRotationEditor, QUADATO.Harness.Designer", Description = "pgdRotation", Name = "pgnRotation", Category = "pgcPosition", ReadOnly = true, UnitClass = UNIT_CLASS.ANGLE)]
        public ValueHolderList Rotation_VH_R
        {
            get { return base.Rotation_VH; }
        }

        /// <summary>
        /// Shown in place of Scale_VH when DisabledScale is true.
        /// </summary>
        public ValueHolder Scale_VH_R
        {
            get { return base.Scale_VH; }
        }

        [Editable(Description = "pgdSelectable", Name = "pgnSelectable", Category = "pgcGeneral")]
        public override bool Selectable
        {
            get { return base.Selectable; }
            // Pushes the value to every subpart before storing it locally. Each item in
            // AllSubparts must be a BaseGraphOccWsp for the cast to succeed.
            set
            {
                foreach (BaseOccurrence occurrence in AllSubparts)
                {
                    ((BaseGraphOccWsp)occurrence).Selectable = value;
                }

                _selectable = value;
            }
        }

        [Editable(Description = "pgdExportable3D", Name = "pgnExportable3D", Category = "pgcAdvanced")]
        public override bool Exportable3D
        {
            // True only when the user flag is set and the part has geometry. Example: an imported
            // part with no B-rep but with graphics data still yields the value of _exportable3D.
            get { return ((ImportedPart && GetRenderable()?.HasBrep() == true) || HasGraphicsData()) && _exportable3D; }
            set { base.Exportable3D = value; }
        }

        /// <summary>
        /// True when any master occurrence is an enclosure; ShowProperty uses it to hide
        /// Exportable3D.
        /// </summary>
        public bool IsPartOfEnclosure
        {
            get { return _organizer.GetMasterOccs(this).Any(master => master is OccEnclosure); }
        }

        public OccEnclosure Enclosure
        {
            // Returns the first enclosure among the masters, or null when there is none.
            get { return _organizer.GetMasterOccs(this).OfType<OccEnclosure>().FirstOrDefault(); }
        }

        #endregion

        /// <summary>
        /// An OccPart is its own top part.
        /// </summary>
        public override OccPartBase GetTopPart()
        {
            return this;
        }

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return OccurrenceActionType.None;
        }

        public override IEnumerable<BaseOccurrence> GetLogicalGroup()
        {
            // The group starts with this part, followed by all its subparts.
            return AllSubparts.Prepend(this);
        }

        public override bool Visible
        {
            get => base.Visible;
            set
            {
                // Showing a part that is not part of the current configuration is ignored without
                // any error. Hiding is always allowed.
                if (!Designer.IsPartOfConfiguration(this) && value)
                {
                    return;
                }

                base.Visible = value;

                if (!AutoPropagateVisibility)
                    return;

                // Slaved subparts and coordinate systems follow the part's visibility first, then
                // its graphical accessories. This happens only when AutoPropagateVisibility is
                // set.
                PropagateVisibility(GetSlavedParts(), value);
                PropagateVisibility(GetGraphicalAccessories(), value);
            }
        }

        public override bool VisibleByUser
        {
            get => base.VisibleByUser;
            set
            {
                // The same configuration gate as Visible applies, but the user-visibility flag is
                // always propagated, with no AutoPropagateVisibility check.
                if (!Designer.IsPartOfConfiguration(this) && value)
                {
                    return;
                }

                base.VisibleByUser = value;
                PropagateVisibleByUser(GetSlavedParts(), value);
                PropagateVisibleByUser(GetGraphicalAccessories(), value);
            }
        }

        /// <summary>
        /// Sets visible to all subparts.
        /// </summary>
        protected override void SetVisibility(bool visible)
        {
            // Does nothing if the state is unchanged. Otherwise it marks the document dirty, sets
            // the root renderable and only those direct children that transfer selection. _visible
            // is updated even when there is no renderable.
            if (_visible != visible)
            {
                this.SetDocumentDirty();
                var pr = this.GetRenderable();

                if (pr != null)
                {
                    pr.Visible = visible;
                    foreach (IRenderable renderable in pr.Children)
                    {
                        if (renderable.TransferSelection)
                        {
                            renderable.Visible = visible;
                        }
                    }
                }

                _visible = visible;
            }
        }

        /// <summary>
        /// Sends signal.
        /// </summary>
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker,
            out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // Only Deleted is handled. Any other action returns an empty list, with continue set
            // to true and all outputs cleared.
            List<DynamicCommandItem> dynamicCommandItems = new List<DynamicCommandItem>();
            outData = null;
            outContinue = true;
            outAction = default(RelationAction);
            outForcedInvoker = null;
            if (action == RelationAction.Deleted)
            {
                // This part reacts when the deletion came from a part, a subpart or a coordinate
                // system. It also reacts when the deletion arrived through its assembly, enclosure
                // or track-to-track master, or through its support pattern master, unless the
                // support pattern itself started the deletion.
                if (origInvoker is OccPart || origInvoker is OccSubPart || origInvoker is OccCoordinateSystemBase ||
                    _organizer.GetMasterOccsFirstIs<BaseAssemblyOcc>(this) == prevInvoker ||
                    _organizer.GetMasterOccsFirstIs<OccEnclosure>(this) == prevInvoker ||
                    (_organizer.GetMasterOccsFirstIs<OccSupportPattern>(this) == prevInvoker
                    && !(origInvoker is OccSupportPattern))
                    || _organizer.GetMasterOccsFirst(this, RelationType.TrackToTrackOneToMany) == prevInvoker)
                {
                    // Deletions that involve a constraint, or that start from one of this part's
                    // graphical accessories, stop propagation here and leave the part in place.
                    if (origInvoker is BaseOccConstraint || prevInvoker is BaseOccConstraint ||
                        GetGraphicalAccessories().Contains(origInvoker as BaseOccurrence))
                    {
                        outData = null;
                        outContinue = false;
                    }
                    else
                    {
                        // In every other matching case, the result is a command to delete this
                        // occurrence, and Deleted is passed further along the relations.
                        DynamicCommandItem dynamicCommandItem = new DynamicCommandItem(this, DynamicCommands.CmdDeleteOcc, null);
                        outContinue = true;
                        outAction = RelationAction.Deleted;
                        outData = null;
                        dynamicCommandItems.Add(dynamicCommandItem);
                    }
                }
            }
            return dynamicCommandItems;
        }

        /// <summary>
        /// Creates a snapshot.
        /// </summary>
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker,
            out bool outContinue, out RelationAction outAction, out object outData)
        {
            // Only a translation stores a transform snapshot. Other actions leave the stored
            // snapshot untouched but still pass the action through unchanged.
            if (action == RelationAction.Translation)
            {
                _internalCustomStorage = new TransformSnapshot(Translation, Rotation, Scale, Transform.Matrix);
            }

            outData = null;
            outAction = action;
            outForcedInvoker = null;
            outContinue = true;
        }

        public override object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Dispose()
        {
            // Copies the subparts to a list, disposes each of them, then disposes the part itself.
            AllSubparts.ToList().ForEach(sp => sp.Dispose());
            base.Dispose();
        }

        /// <summary>
        /// Walks the tree depth first. Grids, radial grids and support planes are detached from
        /// their parents and disposed. The returned list holds this level's removed items, followed
        /// by the items removed deeper down.
        /// </summary>
        protected override List<IRenderable> PostHandleLoadedGraphics(IRenderable root)
        {
            List<IRenderable> enc = new List<IRenderable>();

            var renderables = new List<IRenderable>();
            foreach (var child in root.Children)
            {
                if (child is R3DRadialGrid || child is R3DGrid || child is R3DSupportPlane)
                {
                    enc.Add(child);
                }

                renderables.AddRange(PostHandleLoadedGraphics(child));
            }

            // Removal waits until the loop over root.Children has ended, because removing a child
            // earlier would change the collection being enumerated.
            foreach (IRenderable renderable in enc)
            {
                renderable.Parent.Remove(renderable);
                renderable.Dispose();
            }

            enc.AddRange(renderables);

            return enc;
        }

        protected override void GraphicLoadingFinished()
        {
            // Colors are corrected first, then both loading dictionaries are dropped and the base
            // finishes. Each OccPartBase among the subparts is notified last.
            CorrectColorsAfterPlace();
            __subparts = null;
            __renderableCache = null;
            base.GraphicLoadingFinished();
            GetAllGraphicalSuborderedObjects().OfType<OccPartBase>().ForEach(p => p.GraphicLoadingFinishedPart());
        }

        public override List<IRenderable> LoadGraphics()
        {
            // Non-graphic subparts are skipped. If two subparts share an original renderable ID,
            // ToDictionary throws, so those IDs must be unique within the part.
            __subparts = AllSubparts.OfType<BaseGraphOccWsp>().ToDictionary(p => p.__OriginalRendID, p => p);
            __renderableCache = new Dictionary<string, IRenderable>();
            return base.LoadGraphics();
        }

        /// <summary>
        /// Handles loaded graphics.
        /// </summary>
        protected override void HandleLoadedGraphics(IRenderable br, DictionaryBidirectional<string, string> renumber, int level)
        {
            RedPillMod.Assert(br is ITransformRenderable,"dev.owner", "Importuje se objekt ktery neni basetransformrenderable. ");
            // Maps the renderable's ID back through the renumbering table to the ID that the
            // subparts were keyed by.
            string oldId = GetOldID(br.ID, renumber);
            // A matching subpart takes the renderable's name and both visibility flags, receives
            // the renderable and is marked loaded. A coordinate system then has Visible overridden
            // by the ShowCoordinateSystems setting.
            if (__subparts.TryGetValue(oldId, out var @base))
            {
                @base.Name = br.Name;
                @base.Visible = @base.VisibleByUser = br.Visible;
                @base.AddRenderable(br);
                @base.GraphicLoaded = true;
                if (@base is OccCoordinateSystemBase)
                {
                    @base.Visible = Designer.Settings.ShowCoordinateSystems;
                }
            }
            else if (!br.TransferSelection && level == -1)
            {
                // A renderable with no matching subpart is attached to the part only at level -1,
                // and only when it does not transfer selection. Otherwise it is ignored.
                AddRenderable(br);
            }
        }

        /// <summary>
        /// The checks run in order and the first match decides. Example: "ElOptions" returns true
        /// at the second check, so the imported-part list further down never hides it.
        /// </summary>
        public override bool ShowProperty(string name)
        {
            if (name == "PG_Harness")
            {
                return true;
            }

            if (name == "ElOptions")
            {
                return true;
            }

            // Parts inside an enclosure never show the Exportable3D option.
            if (name == "Exportable3D" && IsPartOfEnclosure)
            {
                return false;
            }

            // Anchored is forced visible only for parts that are not assembly subparts; subparts
            // fall through to the base decision.
            if ("Anchored" == name && !IsAssemblySubpart())
            {
                return true;
            }

            if ("CostPerUnit" == name)
            {
                return false;
            }

            if ("WeightPerUnit" == name)
            {
                return false;
            }

            if ("LeadTime_RP" == name)
            {
                return false;
            }

            if ("Temperature_RP" == name)
            {
                return false;
            }

            if ("MinimumOrderQuantity_RP" == name)
            {
                return false;
            }

            if ("CostPerItem_RP" == name)
            {
                return false;
            }

            if ("WeightPerItem_RP" == name)
            {
                return false;
            }

            if ("CostPerUnit_RP" == name)
            {
                return false;
            }

            if ("WeightPerUnit_RP" == name)
            {
                return false;
            }

            if ("ManufacturingColor_RP" == name)
            {
                return false;
            }

            // The translation and rotation pairs are mutually exclusive: when the read-only
            // variants are shown, the editable ones are hidden, and the reverse.
            if ("Translation_VH" == name)
            {
                return !ShouldShowPropertyPositionReadOnly();
            }

            if ("Rotation_VH" == name)
            {
                return !ShouldShowPropertyPositionReadOnly();
            }

            if ("Translation_VH_R" == name)
            {
                return ShouldShowPropertyPositionReadOnly();
            }

            if ("Rotation_VH_R" == name)
            {
                return ShouldShowPropertyPositionReadOnly();
            }

            // DisabledScale picks which of the two scale properties is shown.
            if ("Scale_VH_R" == name)
            {
                return DisabledScale;
            }

            if ("Scale_VH" == name)
            {
                return !DisabledScale;
            }

            // The supplier and manufacturer IDs are hidden when the expanded part number check
            // fails. Otherwise they may still be hidden for imported parts below.
            if ("PG_SupplierID" == name && !CheckExpandedPartNr())
            {
                return false;
            }

            if ("PG_ManufacturerID" == name && !CheckExpandedPartNr())
            {
                return false;
            }

            if ("PG_AlternativeParts" == name)
            {
                if (IsAssemblySubpart() || (null == this) || (GetAlternativeParts().Count == 0))
                {
                    return false;
                }
            }

            // Hide systematic information
            if (IsImportedPart)
            {
                // Only names not already decided above reach this list. Example: "InBom" is hidden
                // for imported parts, while "ElOptions" has already returned true.
                if (name == "AvoidApplyDisplayConfiguration" ||
                    name == "InBom" ||
                    name == "PG_ManufacturerID" ||
                    name == "PG_SupplierID" ||
                    name == "P8Exportable" ||
                    name == "MinimumOrderQuantity" ||
                    name == "ManufacturingColor" ||
                    name == "LeadTime" ||
                    name == "ElClass" ||
                    name == "WeightPerUnit" ||
                    name == "CostPerItem" ||
                    name == "CostPerUnit" ||
                    name == "WeightPerItem" ||
                    name == "Temperature" ||
                    name == "ElOptions")
                {
                    return false;
                }
            }

            // All remaining names defer to the base rules.
            return base.ShowProperty(name);
        }

        /// <summary>
        /// Handles renderable subparts.
        /// </summary>
        protected override void RecurseRenderable(IRenderable parent, DictionaryBidirectional<string, string> renumber, int level)
        {
            // Each renderable ID is recursed at most once per load. The ID is recorded only after
            // the base recursion for it returns.
            if (__renderableCache.ContainsKey(parent.ID))
            {
                return;
            }

            base.RecurseRenderable(parent, renumber, level);
            __renderableCache.Add(parent.ID, parent);
        }

        /// <summary>
        /// Returns a cable or hose representative of a part (assembly).
        /// </summary>
        public override BaseOccurrence GetCableUnitRepresentative()
        {
            // A graphical accessory represents itself; any other part is represented by its master
            // assembly.
            if (IsGraphicalAccessory())
            {
                return this;
            }
            else
            {
                return GetMasterAssembly();
            }
        }

        /// <summary>
        /// Gets all graphical suborder objects.
        /// </summary>
        public IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            // Returns a new list built from AllSubparts, so callers may change it without
            // affecting the part.
            var l = new List<BaseOccurrence>();
            l.AddRange(AllSubparts);
            return l;
        }

        /// <summary>
        /// Returns a collection of occurrences that can be transformed
        /// with inbound relation to given occurrence.
        /// </summary>
        public IEnumerable<BaseOccurrence> GetTransformableOccurrences()
        {
            // The transformable occurrences are exactly the graphical subparts.
            return GetAllGraphicalSuborderedObjects();
        }

        /// <summary>
        /// Returns a collection of occurrences that are contained within this instance of occurrence
        /// </summary>
        public IEnumerable<BaseOccurrence> GetAllOccurrences()
        {
            // Delegates to GetStructure.
            return GetStructure();
        }

        private List<BaseOccurrence> GetSlavedParts()
        {
            // Without an organizer, there are no slaved parts.
            if (_organizer is null) return new List<BaseOccurrence>();
            var slavedParts = new List<BaseOccurrence>();
            // Slaved subparts are collected first, then slaved coordinate systems, and the
            // propagation calls follow this order.
            foreach (OccSubPart subpart in _organizer.GetSlavedOccs(this, typeof(OccSubPart)))
                slavedParts.Add(subpart);
            foreach (OccCoordinateSystemBase coordinateSystem in _organizer.GetSlavedOccs(this, typeof(OccCoordinateSystemBase)))
                slavedParts.Add(coordinateSystem);
            return slavedParts;
        }
    }
}

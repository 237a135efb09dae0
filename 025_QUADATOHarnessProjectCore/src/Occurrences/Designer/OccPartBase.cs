/*
 * Manages a designer part's material and transparency and applies them to its scene node. The
 * Material_UI setter records either a library material id or an override material, and can also
 * flag a reset to the default colour. GraphicLoadingFinishedPart and InitRenderableDuringLoad fill
 * in a missing material id while loading. Styling happens in a fixed order: PreparePropagatedStyle
 * computes _propagatedStyle and reports the reset flag, PropagateStyle writes both to a SceneNode,
 * and CleanPreparedStyle discards the prepared style. The class also decides which properties are
 * visible, whether graphics data exists, and which renderables and sub parts belong to the part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer {
    public abstract class OccPartBase : BaseGraphOccWsp, IParentOf<OccPartBase>, IOverrideMaterialHolder, IPropagatedStyleProvider {
        #region FIELD_safe_for_move

        /// <summary>
        /// Null until ImportedPart is first read, then holds the IsImportedPart result, which is
        /// not evaluated again.
        /// </summary>
        private bool? __imported;

        /// <summary>
        /// Set by PreparePropagatedStyle, read by PropagateStyle and cleared by CleanPreparedStyle;
        /// null means PropagateStyle only adjusts transparency or resets the colour.
        /// </summary>
        private Style _propagatedStyle;
        #endregion

        #region NOT_safe_for_move

        /// <summary>
        /// True only after the Material_UI setter received neither an original nor an override; any
        /// later assignment clears it again.
        /// </summary>
        private bool _materialReset;

        /// <summary>
        /// Owned by this part: the Material_UI setter disposes the previous instance whenever it
        /// replaces or clears it.
        /// </summary>
        [Serialized("material_override")] protected Material _overridenMaterial;
        /// <summary>
        /// GUIDVer.Empty means no library material is referenced.
        /// </summary>
        [Serialized("material_orig")] protected GUIDVer _originalMaterialId;
        /// <summary>
        /// Carries only a transparency value; its Id stands in as the material id in GetMaterial
        /// and PropagateStyle.
        /// </summary>
        [Serialized("transparency")] protected Material _transparencyMaterial;
        /// <summary>
        /// Selects which of Transparency and TransparencyRO ShowProperty exposes.
        /// </summary>
        [Serialized("htranspmat")] protected bool _hasTransparentMaterial;

        #endregion NOT_safe_for_move

        public OccPartBase() { }

        public OccPartBase(FlexBaseOrganizer workspace) : base(workspace, true) { }

        [Editable(Name = "ImportedPart", Category = "DEBUG", ReadOnly = true, LRSable = false)]
        public bool DBG_ImportedPart {
            get { return ImportedPart; }
        }

        #region ABS_PROPERTIES
        [ApiProperty(
            ApiName = "Transparency",
            PropertyType = "DecimalProperty",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Transparency/*",
            DataRequest = ApiDataReaderRequest.Read,
            Style = PropertyStyle.EnabledIfOriginalMaterialExists)]
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlColorSlider, QUADATO.Harness.Designer",
            Name = "pgnTransparency", Description = "pgdTransparency", Category = "pgcGeneral")]
        public float Transparency {
            get => TransparencyRO;
            // Zero removes the transparency material; any other value builds a new one with a
            // fresh GUID, so setting 0.4 twice yields two different material ids.
            set =>
                _transparencyMaterial = value != 0 ? new Material($"transp matr{Guid.NewGuid().ToString()}") { Transparency = value } : null;
        }

        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlColorSlider, QUADATO.Harness.Designer",
            Name = "pgnTransparency", Description = "pgdTransparency", Category = "pgcGeneral")]
        public float TransparencyRO {
            get {
                // Fallback order is the transparency material, then the renderable, then 0; a
                // transparency material whose Transparency is null also falls through to the
                // renderable.
                return _transparencyMaterial?.Transparency ?? GetRenderable()?.Transparency ?? 0;
            }
        }

        public bool ImportedPart {
            get {
                if (!__imported.HasValue) {
                    __imported = IsImportedPart;
                }

                return __imported.Value;
            }
        }

        protected abstract bool IsImportedPart { get; }

        public abstract OccPartBase GetTopPart();

        IEnumerable<OccPartBase> IParentOf<OccPartBase>.Children => ParentOrganizer.GetSlavedOccsIs<OccPartBase>(this);

        /// <summary>
        /// Scale stays editable only for an imported part that is not an assembly subpart.
        /// </summary>
        protected override bool DisabledScale => IsAssemblySubpart() || !ImportedPart;

        #endregion ABS_PROPERTIES

        #region PROPERTIES

        /// <summary>
        /// Null when there is neither an override nor a transparency material; otherwise
        /// GetMaterial merges them.
        /// </summary>
        public Material OverridenMaterial => (_transparencyMaterial == null && _overridenMaterial == null) ? null : GetMaterial();

        public FlexColor GetColor() {
            var r = GetRenderable();
            return r?.Color ?? FlexColor.White;
        }

        [ApiProperty(
            ApiName = "Material",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Material/*",
            Style = PropertyStyle.EnabledIfOriginalMaterialExists,
            PropertyType = "MaterialInfo",
            IsReadOnly = false,
            IsRpReadOnly = true,
            DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PIMaterialSelectorStudioPart", Name = "pgnMaterial",
            Description = "pgdMaterial", Category = "pgcGeneral")]
        [ForceLoad]
        public AppearanceEditData Material_UI {
            get {
                // Original and Override are exclusive: when an override exists Original is null,
                // otherwise Original is resolved from the stored id and may itself be null.
                var appearanceEditData = new AppearanceEditData {
                    Original = _overridenMaterial == null ? GetOriginalMaterial() : null,
                    Override = _overridenMaterial != null ? _overridenMaterial.Copy() : null
                };
                return appearanceEditData;
            }
            set {
                // Cleared first so that only the final branch, where both inputs are null, leaves
                // the reset flag set.
                _materialReset = false;
                // The library material wins: the override is dropped, a non-predefined material is
                // registered in the pool so its id can be resolved later, and the id/version pair
                // is stored.
                if (value.Original != null) { //defined in lib
                    _overridenMaterial?.Dispose();
                    _overridenMaterial = null;
                    if (!value.Original.Predefined) {
                        LibraryPool.RegisterMaterial(value.Original as Material);
                    }

                    _originalMaterialId = new GUIDVer(value.Original.Id, value.Original.Version);
                    // Assumes Original is a Material; any other type makes the cast throw.
                    _hasTransparentMaterial = ((Material) value.Original).Transparency > 0;
                } else if (value.Override != null) { //predefined or renderable
                    _overridenMaterial?.Dispose();
                    _overridenMaterial = (Material) value.Override;
                    _hasTransparentMaterial = _overridenMaterial.Transparency > 0;
                    if (value.Original == null) {
                        _originalMaterialId = GUIDVer.Empty; // for case "color->renderable->color"
                    }
                } else {
                    // No material at all: clear every material field and raise the reset flag,
                    // which PropagateStyle uses to restore the default colour.
                    _overridenMaterial?.Dispose();
                    _overridenMaterial = null;
                    _originalMaterialId = GUIDVer.Empty;
                    _hasTransparentMaterial = false;
                    _materialReset = true;
                }
            }
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PIMaterialSelectorStudioPart", Name = "pgnMaterial",
            Description = "pgdMaterial", Category = "pgcGeneral")]
        public AppearanceEditData Material_UI_RO => Material_UI;

        /// <summary>
        /// Order is depth-first: each sub part is followed by its own descendants, and coordinate
        /// systems come last.
        /// </summary>
        public IEnumerable<BaseOccurrence> AllSubparts => GetAllSlavedParts(this);

        #endregion PROPERTIES


        #region METHODS_utility

        public void SetOriginalMaterialId(GUIDVer guidVer) {
            _originalMaterialId = guidVer;
        }

        /// <summary>
        /// Runs after base loading, and only fills in an id when there is no id or override yet. It
        /// looks up the node's material GUID in the top part's dictionary; if that gives
        /// GUIDVer.Empty it uses a colour material from the renderable's colour, white when there
        /// is none.
        /// </summary>
        internal void GraphicLoadingFinishedPart() {
            base.GraphicLoadingFinished();

            if (_originalMaterialId.isValid() || _overridenMaterial != null) {
                return;
            }
            var topPart = GetTopPart();
            if (topPart == null) {
                return;
            }

            if (!(GetRenderable() is BaseRenderable_New r)) {
                return;
            }

            Guid matId = r.Node.GetData<Guid>(SceneNodeDataType.NODE_MATERIAL_GUID);
            _originalMaterialId = topPart._materialDictionary.TryGet(matId);

            if (_originalMaterialId == GUIDVer.Empty) {
                _originalMaterialId = LibraryPool.GetColorMaterial(GetColor());
            }
        }
        #endregion METHODS_utility


        #region METHODS_overriden
        /// <summary>
        ///   3 cases:
        ///
        ///   - material het original, no override (no predefined) => style null => Style is taken from top
        ///     Node material guid isn't set and style id = new FlexStyle(Settings.Common.DefaultColor)
        ///
        ///   - no predefined material but overriden or original
        ///     material guid set and style = resolver.GetMaterialStyleGV(_originalMaterial);
        ///
        ///   - predefined material overriden or original (also in case of path) => same as "no predefined material"
        /// </summary>
        public void PreparePropagatedStyle(out bool resetStyleToDefaultColor) {
            // The reset flag is reported even when a style is computed, but PropagateStyle acts on
            // it only when the style is null.
            resetStyleToDefaultColor = _materialReset;
            if (!_originalMaterialId.isEmpty()) {
                // If the designer, loading context or resolver is missing, the style becomes null.
                var resolver = this.Designer?.LoadingContext?.InstanceMaterialResolver as OccurrenceMaterialResolver;
                _propagatedStyle = resolver?.GetMaterialStyleGV(_originalMaterialId);
                if (_transparencyMaterial is not null && _propagatedStyle is not null) {
                    // Alpha is 1 minus transparency, so a transparency of 0.3 gives alpha 0.7 and
                    // a null transparency gives alpha 1.
                    _propagatedStyle = _propagatedStyle.ChangeAlpha(1 - (_transparencyMaterial.Transparency ?? 0f), true);
                }
                return;
            }
            #region CASE_no_original_material
            // Without a library id, the style comes from the override material combined with any
            // transparency material.
            var omat = GetMaterial();
            if (omat == null) { // case: original material was deleted in material catalog => mess
                _propagatedStyle = null;
                return;
            }

            _propagatedStyle = OccurrenceMaterialResolver.GetMaterialStyle(omat, RndParams.LoadingContext);
            #endregion !! END_BLOCK CASE_no_original_material !!
        }

        public void PropagateStyle(SceneNode n, bool resetStyleToDefaultColor) {
            // Without a style, the node either goes back to the default colour with both material
            // GUIDs cleared, or only gets its renderable transparency set (0 when none is given).
            if (_propagatedStyle == null) {
                if ( resetStyleToDefaultColor ) { // case "color->renderable->color"
                    n.SetStyleId(RndParams.LoadingContext.StyleCache.FindOrCreateStyle(Settings.Common.DefaultColor).ID);
                    n.SetData(null, SceneNodeDataType.NODE_MATERIAL_GUID);
                    n.SetData(null, SceneNodeDataType.MATERIAL_ORIGINAL_GUID);
                } else if (_transparencyMaterial != null) {
                    if (_transparencyMaterial.Transparency != null) {
                        n.Renderable.Transparency = _transparencyMaterial.Transparency.Value;
                    } else {
                        n.Renderable.Transparency = 0;
                    }
                } else {
                    n.Renderable.Transparency = 0;
                }
            } else {
                // With only a library material, the node stores both the GUIDVer and its parsed
                // Guid; Guid.Parse throws if the stored GUID string is malformed.
                if ((_overridenMaterial == null) && (_transparencyMaterial == null)) {
                    GUIDVer g = _originalMaterialId;
                    if (!g.isEmpty()) {
                        Guid guid = Guid.Parse(g.GUID);
                        n.SetData(g, SceneNodeDataType.MATERIAL_ORIGINAL_GUID);
                        n.SetData(guid, SceneNodeDataType.NODE_MATERIAL_GUID);
                    }
                } else {
                    Guid m_id;
                    // The transparency material's id takes precedence, matching the id that
                    // GetMaterial gives the clone it returns.
                    if (_transparencyMaterial != null) {
                        m_id = _transparencyMaterial.Id;
                    } else {
                        m_id = _overridenMaterial.Id;
                    }

                    // An empty id clears both node GUIDs; otherwise only the node material GUID is
                    // kept and the original GUID is cleared.
                    if (m_id == Guid.Empty) {
                        n.SetData(null, SceneNodeDataType.NODE_MATERIAL_GUID);
                        n.SetData(null, SceneNodeDataType.MATERIAL_ORIGINAL_GUID);
                    } else {
                        n.SetData(m_id, SceneNodeDataType.NODE_MATERIAL_GUID);
                        n.SetData(null, SceneNodeDataType.MATERIAL_ORIGINAL_GUID);
                    }
                }

                // Set after the material data in every branch that has a prepared style.
                n.Style = _propagatedStyle;
            }
        }

        /// <summary>
        /// Prevents a later PropagateStyle from applying a style prepared for an earlier pass.
        /// </summary>
        public void CleanPreparedStyle() {
            _propagatedStyle = null;
        }

        public Material GetMaterial() {
            // The override has priority over the library material. With a transparency material, a
            // clone carrying the transparency material's id and transparency is returned instead.
            Material m = _overridenMaterial ?? GetOriginalMaterial();
            if (_transparencyMaterial != null && m != null) {
                m = m.CloneWithNewGuid(_transparencyMaterial.Id);
                m.Transparency = _transparencyMaterial.Transparency;
            }
            return m;
        }

        public override EditableAttribute AlterAttribute(EditableAttribute originalValue, string name) {
            originalValue = base.AlterAttribute(originalValue, name);
            GetRenderable();
            // Exportable3D becomes read-only when HasGraphicsData finds nothing to export.
            if (name == "Exportable3D") {
                if (!HasGraphicsData()) {
                    originalValue.ReadOnly = true;
                }
            }

            return originalValue;
        }

        protected bool HasGraphicsData() {
            var r = GetRenderable();
            // False when there is no renderable, when an imported part lacks B-rep, or when the
            // renderable tree has no graphics.
            if (r == null || (IsImportedPart && !r.HasBrep()) || !HasGraphicsDataRecurse(r)) {
                return false;
            }

            return true;

            bool HasGraphicsDataRecurse(IRenderable ir) {
                // File renderables and groups decide through HasBrep, other leaves count as
                // graphics, and inner nodes need any one child to qualify. For example, a group
                // whose only child is a file without B-rep yields false.
                if (ir is R3DFileRenderable or R3DFileGroup) {
                    return ir.HasBrep();
                }

                if (ir.Children.Count() == 0) {
                    return true;
                }

                return ir.Children.Any(HasGraphicsDataRecurse);
            }
        }

        private Material GetOriginalMaterial() {
            if (!_originalMaterialId.isEmpty()) {
                // The pool lookup uses id and version; when it finds nothing, the predefined
                // material catalogue is searched by PartGuid, and null results if neither finds a
                // material.
                var mat = _organizer.LibraryPool.GetMaterial(_originalMaterialId);
                if (mat == null) {
                    return Material.GetPredefinedMaterialsDict().TryGet(_originalMaterialId.PartGuid);
                }
                return mat;
            }
            return null;
        }

        private IEnumerable<BaseOccurrence> GetAllSlavedParts(BaseOccurrence occx) {
            var selected = Enumerable.Empty<BaseOccurrence>();

            // Without an organizer there are no slaved occurrences, so the result is empty.
            if (_organizer == null) {
                return selected;
            }

            var subparts = _organizer.GetSlavedOccsIs<OccSubPart, OccSubPart>(occx);

            foreach (OccSubPart subpart in subparts) {
                selected = selected.Concat(GetAllSlavedParts(subpart).Prepend(subpart));
            }

            return selected.Concat(_organizer.GetSlavedOccsIs<OccCoordinateSystemBase>(occx));
        }

        public override List<GUIDVerClass> GetUsedLibObjects() {
            var list = base.GetUsedLibObjects();
            // A referenced library material is listed as a used library object next to the base
            // list.
            if (!_originalMaterialId.isEmpty()) {
                list.Add(new GUIDVerClass(this._originalMaterialId));
            }

            return list;
        }

        public override IEnumerable<IRenderable> GetAllResponsibleRenderables() {
            var renderables = new List<IRenderable>();
            var baseRenderable = GetRenderable();
            if (baseRenderable == null) {
                return renderables;
            }
            renderables.Add(baseRenderable);

            // Only direct children with TransferSelection add themselves and their whole flattened
            // subtree; other children and their descendants are left out.
            foreach (IRenderable child in baseRenderable.Children) {
                if (child.TransferSelection) {
                    renderables.AddRange(child.ChildrenFlat().Prepend(child));
                }
            }

            return renderables;
        }

        public override bool ShowProperty(string name) {
            // The read-only material property is always hidden; Material_UI is shown instead.
            if (name == nameof(Material_UI_RO)) {
                return false;
            }

            if (name == nameof(TransparencyRO)) {
                // Exactly one of the two transparency properties is visible, chosen by
                // _hasTransparentMaterial.
                return _hasTransparentMaterial;
            }

            if (name == nameof(Transparency)) {
                return !_hasTransparentMaterial;
            }

            // Designer settings can force Exportable3D to be visible, separately for imported and
            // non-imported parts; otherwise the base decides.
            if (name == "Exportable3D" && ImportedPart) {
                if ((_organizer as FlexDesigner)?.Settings.ExportImportedParts ?? false) {
                    return true;
                }
            }

            if (name == "Exportable3D" && !ImportedPart) {
                if ((_organizer as FlexDesigner)?.Settings.ExportParts ?? false) {
                    return true;
                }
            }

            return base.ShowProperty(name);
        }

        protected override void InitRenderableDuringLoad(IRenderable ir) {
            base.InitRenderableDuringLoad(ir);
            // With no library id or override, the first dictionary entry supplies the material id.
            if (_originalMaterialId.isEmpty() && _overridenMaterial == null && _materialDictionary != null) {
                _originalMaterialId = _materialDictionary.FirstOrDefault().Value;
            }
        }

        #endregion METHODS_overriden

        #region METHODS_public

        public override SortedOccurrences GetStructure() {
            return GetStructure<SortedOccsPart>();
        }

        /// <summary>
        /// If equal to this or empty (there is no rep occ)
        /// </summary>
        public override BaseOccurrence GetCableUnitRepresentative() {
            // Delegates to the top part, so the result is null when there is no top part.
            return GetTopPart()?.GetCableUnitRepresentative();
        }

        /// <summary>
        /// If equal to this or empty (there is no rep occ)
        /// </summary>
        public override BaseOccurrence GetAssemblyRepresentative() {
            // The top part itself represents the assembly, or null when there is none.
            return GetTopPart();
        }

        #endregion
    }
}

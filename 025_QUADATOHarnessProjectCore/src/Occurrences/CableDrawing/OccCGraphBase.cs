/*
 * Abstract base for graphic occurrences in a cable drawing. It keeps serialized styling state
 * (size, colour, line pattern and weight, length unit, layer and decoration set) and exposes
 * transform properties that read and write the attached renderable, returning invalid values when
 * no suitable renderable exists. UpdateContent is the refresh path: it can apply a display
 * configuration and decoration set, then always runs SetGraphics and EvaluateUVP, which ends in
 * SetLayout. Translation relation signals become property-change items that move this occurrence
 * by the same delta, starting from a snapshot stored by FillInternalCustomStorage when buffered
 * values are requested. Layer changes go through the drawing's layer manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Core.LibEntities;
using System.Linq;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// Base class for all graphic occurrences in cable drawings
    /// </summary>
    [Serializable]
    [ApiPropertyRedefine(ApiName = "Manufacturer", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ManufacturerRO/*", PropertyType = "LibraryPartNumber", IsReadOnly = true, Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Cached, HpdName = "Manufacturer")]
    [ApiPropertyRedefine(ApiName = "Supplier", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/SupplierRO/*", PropertyType = "LibraryPartNumber", IsReadOnly = true, Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Cached, HpdName = "Supplier")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "InBom", "P8Exportable", "Anchored" })]
    [SerializedClassAttribute("occcgraphbase")]
    public abstract class OccCGraphBase : BaseGraphOcc, ICableDrawingOccurrence, IDrawingGraphicalOccurrence, IOccBoundingBox, IOccGroupMaster
    {
        /// <summary>
        /// Size of the occurrence
        /// </summary>
        [SerializedAttribute("size")]
        protected ValueHolder _size;

        /// <summary>
        /// Color of the graphic occurrence
        /// </summary>
        [SerializedAttribute("color")]
        protected FlexColor _color;

        /// <summary>
        /// When <b>true</b>, the occurrence doesn`t apply display configuration
        /// </summary>
        [SerializedAttribute("avoidStyling")]
        protected bool _avoidApplyDisplayConfiguration = false;

        /// <summary>
        /// LPattern of the occurrence
        /// </summary>
        [SerializedAttribute("lpattern")]
        protected LPattern _linePattern;

        /// <summary>
        /// Width of LPattern
        /// </summary>
        [SerializedAttribute("lweight")]
        protected float _lineW;

        /// <summary>
        /// UNIT of distance values
        /// </summary>
        [SerializedAttribute("lunit")]
        protected UNIT _lengthUnit;

        /// <summary>
        /// Set of decorations
        /// </summary>
        [SerializedAttribute("DCset")]
        protected DecorationSet _decorationSet = null;

        /// <summary>
        /// Gets the occurrence representing this one in derived drawings.
        /// </summary>
        public abstract IDerivedDrawingOccurrence GetDerivedDrawingRepresentative();

        /// <summary>
        /// Creates the renderable of the occurrence.
        /// </summary>
        /// <param name="parent">Parent renderable.</param>
        /// <param name="zorderMan">Z-order manager.</param>
        public abstract IRenderable CreateRenderable(IRenderable parent, ZOrderManager zorderMan);

        // Layer identifier, empty until AssignLayer or the LayerId setter stores a value. The
        // setter ignores empty strings, so LayerId cannot clear it once set.
        [SerializedAttribute("layer")]
        protected string _layerId = string.Empty;

        #region Constructors
        /// <summary>
        /// Default ctor.
        /// </summary>
        public OccCGraphBase()
            : base()
        {
            // Defaults are set here, before any derived constructor body runs.
            Initialize();
        }

        /// <summary>
        /// Creates OccCGraphBase.
        /// </summary>
        /// <param name="cableDrawing">FlexCableDrawing.</param>
        public OccCGraphBase(FlexCableDrawing cableDrawing)
            : base(cableDrawing)
        {
            Initialize();
        }

        /// <summary>
        /// Creates OccCGraphBase.
        /// </summary>
        /// <param name="CableDrawing">FlexCableDrawing.</param>
        /// <param name="LibEntity">LibEntity.</param>
        public OccCGraphBase(FlexCableDrawing CableDrawing, LibEntity LibEntity)
            : base(CableDrawing)
        {
            // A null entity throws here, before Initialize runs, so construction fails instead of
            // producing an occurrence without library identity.
            SetLibEntity(LibEntity);
            Initialize();
        }

        /// <summary>
        /// Initialize occ with default values
        /// </summary>
        private void Initialize()
        {
            // This virtual call runs from the constructor, so an override executes before the
            // derived constructor body has run.
            _disabledActions = GetDefaultDisabledActions();
            // Default line weight, stored as a plain number that LineW_VH reports in _lengthUnit.
            _lineW = 0.00025f;
            _linePattern = LPattern.Solid;
            // The length unit is read from the settings once, at creation, and then kept in the
            // field.
            _lengthUnit = (UNIT)QUADATO.Harness.Core.Settings.Settings.GetUnits().Length;
        }
        #endregion

        #region Renderable properties
        /// <summary>
        /// Translation in world coordinates. Invalid when no renderable is set.
        /// </summary>
        /// <value>Translation.</value>
        public override Vector3 Translation
        {
            // Gives Vector3.Invalid when there is no renderable or it is not a
            // BaseTransformRenderable_NI. The setter does nothing in that case and calls
            // UpdateDecorations only after a successful write, so link lines follow the move.
            get { return (GetRenderable() as BaseTransformRenderable_NI)?.Translation ?? Vector3.Invalid; }
            set
            {
                if (GetRenderable() is BaseTransformRenderable_NI renderable)
                {
                    renderable.Translation = value;
                    UpdateDecorations();
                }
            }
        }

        /// <summary>
        /// Rotation in world coordinates. Invalid when renderable isn`t set.
        /// </summary>
        public override Vector3 Rotation
        {
            // Same pattern as Translation: Invalid without a transform renderable, and the setter
            // notifies decorations only when it writes.
            get { return (GetRenderable() as BaseTransformRenderable_NI)?.Rotation ?? Vector3.Invalid; }
            set
            {
                if (GetRenderable() is BaseTransformRenderable_NI renderable)
                {
                    renderable.Rotation = value;
                    UpdateDecorations();
                }
            }
        }

        /// <summary>
        /// Scale of the renderable in world coordinates. Invalid when no renderable is set.
        /// </summary>
        /// <value>Scale.</value>
        public override Vector3 Scale
        {
            // Same pattern as Translation: Invalid without a transform renderable, and the setter
            // notifies decorations only when it writes.
            get { return (GetRenderable() as BaseTransformRenderable_NI)?.Scale ?? Vector3.Invalid; }
            set
            {
                if (GetRenderable() is BaseTransformRenderable_NI renderable)
                {
                    renderable.Scale = value;
                    UpdateDecorations();
                }

            }
        }

        /// <summary>
        /// Repacks Translation to a custom structure.
        /// </summary>
        /// <param name="pt3">Point in 3D space</param>
        /// <param name="unit2">UNITS</param>
        /// <returns></returns>
        protected ValueHolderList ToValueHolderList(Point3 pt3, BaseTransform2DVHSyncRenderable.Unit2List unit2)
        {
            // Builds a two-entry list of x and y, each paired with its unit from unit2, and drops
            // z. For example, pt3 (10, 20, 5) gives [10, 20].
            var retValue = new ValueHolderList(2);
            retValue[0].NumVal = pt3.x;
            retValue[0].UNIT = (int)unit2[0];
            retValue[1].NumVal = pt3.y;
            retValue[1].UNIT = (int)unit2[1];
            return retValue;
        }

        /// <summary>
        /// Repacks single float value to value holder
        /// </summary>
        /// <param name="numVal"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        protected ValueHolder ToValueHolder(float numVal, UNIT unit)
        {
            // The int cast stores the enum's numeric value in the holder's UNIT field.
            return new ValueHolder() { NumVal = numVal, UNIT = (int)unit };
        }

        /// <summary>
        /// Repacks single float value to value holder
        /// </summary>
        /// <param name="numVal"></param>
        /// <returns></returns>
        protected ValueHolder ToValueHolder(float numVal)
        {
            // Leaves UNIT at its default, so the value carries no explicit unit. Scale_VH uses
            // this overload.
            return new ValueHolder() { NumVal = numVal };
        }

        /// <summary>
        /// When true, object handles its dc set and styling by itself.
        /// Needed for decorations that want to force certain dc.
        /// </summary>
        public virtual bool AvoidDecorationCreation => false;
        #endregion

        #region General Attributes

        /// <summary>
        /// Gets CableDrawing
        /// </summary>
        public Flex2DDrawing Drawing => _organizer as FlexCableDrawing;

        /// <summary>
        /// Gets cableDrawing.
        /// </summary>
        public virtual FlexCableDrawing CableDrawing
        {
            // Null when the organizer is missing or is not a FlexCableDrawing. The Drawing
            // property above uses the same cast but a broader type.
            get { return _organizer as FlexCableDrawing; }
        }

        public virtual string LayerId
        {
            get => _layerId;
            set
            {
                // Empty strings are ignored, and CheckLayerChange must approve the layer. The
                // field is updated before the layer manager moves the renderable to the new layer.
                if (value != string.Empty && CheckLayerChange(value))
                {
                    _layerId = value;
                    CableDrawing.LayerMan.ChangeRndrLayer(value, this);
                }
            }
        }

        public virtual bool IsOrganizedByLayers => true;

        /// <summary>
        /// Gets bounding box of renderable object.
        /// </summary>
        public Box BoundingBox
        {
            // Gives Box.Zero when no renderable is set. The cast is a direct cast, so a renderable
            // that does not implement IBoundable throws InvalidCastException.
            get => ((IBoundable)GetRenderable())?.BoundingBox ?? Box.Zero;
        }
        #endregion

        #region Basic attribute properties
        [Editable(Name = "pgnName", Description = "pgdName", Category = "pgcGeneral")]
        public virtual string Name_RO => Name;

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.LayerEditor", Name = "pgnLayer", Description = "pgdLayer", Category = "pgcGeneral"), ForceRefresh]
        public virtual LayerDataStorage Layer_UI
        {
            // Each read wraps the current layer manager and id in a new LayerDataStorage. Editing
            // the returned object has no effect until it is assigned back.
            get => new LayerDataStorage(CableDrawing.LayerMan) { LayerId = _layerId };
            set
            {
                // A null storage or null id is ignored. Other values go through LayerId, so the
                // empty-string check and CheckLayerChange still apply.
                if (value != null && value.LayerId != null)
                {
                    LayerId = value.LayerId;
                }
            }
        }

        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance")]
        public virtual FlexColor Color
        {
            get => _color;
            // Only stores the field. Colours already on the renderables are changed separately, by
            // UpdateColors.
            set => _color = value;
        }

        public virtual LPattern LinePattern
        {
            get => _linePattern;
            set => _linePattern = value;
        }

        [ApiProperty(ApiName = "LineThickness", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LineThickness/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.Cached)]
        public virtual ValueHolder LineW_VH
        {
            // Reported in _lengthUnit. The setter takes NumVal and ignores the holder's UNIT, so a
            // holder with NumVal 0.5 sets _lineW to 0.5 whatever its unit.
            get => _lineW.ToValueHolder(_lengthUnit);
            set => _lineW = (float)value.NumVal;
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.cLabCtrlCDTranslate", Name = "pgnTranslation2", Description = "pgdTranslation2", Category = "pgcPosition", UnitClass = UNIT_CLASS.COORDINATE)]
        public virtual ValueHolderList Translation_VH
        {
            get
            {
                // Only a BaseTransform2DLayerRenderable supplies a value, otherwise null. Units
                // come from a default-constructed Unit2List.
                if (GetRenderable() is BaseTransform2DLayerRenderable brd)
                    return ToValueHolderList(brd.Translation, new BaseTransform2DVHSyncRenderable.Unit2List());
                return null;
            }
            set
            {
                // The value must hold at least two entries, and z is forced to 0. The renderable
                // is written directly rather than through Translation, so UpdateDecorations is not
                // called from here.
                var tl = new Vector3();
                tl.x = (float)value[0].NumVal;
                tl.y = (float)value[1].NumVal;
                tl.z = 0.0f;
                if (GetRenderable() is BaseTransform2DLayerRenderable brd)
                    brd.Translation = tl;
            }
        }

        public virtual ValueHolder Rotation_VH
        {
            get
            {
                // only the rotation about the Z axis is relevant in 2D
                Vector3 r = Rotation;
                // Reads through Rotation, so without a renderable this returns the Z of
                // Vector3.Invalid. The angle unit is read from the settings on every call.
                return ToValueHolder(r.Z, (UNIT)QUADATO.Harness.Core.Settings.Settings.GetUnits().Angle);
            }
            set
            {
                // X and Y are zeroed and the write goes through Rotation, so decorations are
                // updated when a renderable exists.
                var tl = new Vector3();
                tl.x = 0;
                tl.y = 0;
                tl.z = (float)value.NumVal;

                Rotation = tl;
            }
        }

        public virtual ValueHolder Scale_VH
        {
            get
            {
                // Reports only X, which matches the uniform scale the setter writes. Returns null
                // without a 2D layer renderable.
                if (GetRenderable() is BaseTransform2DLayerRenderable brd)
                    return ToValueHolder(brd.Scale.X);
                return null;
            }
            set
            {
                Vector3 tl = new Vector3();
                // A single number becomes a uniform scale: 2 gives (2, 2, 2).
                tl.X = tl.Y = tl.Z = (float)value.NumVal;
                if (GetRenderable() is BaseTransform2DLayerRenderable brd)
                    brd.Scale = tl;
            }
        }

        [Editable(Name = "pgnAvoidApplyDisplayConfiguration", Description = "pgdAvoidApplyDisplayConfiguration", Category = "pgcAdvanced")]
        [ApiProperty(ApiName = "AvoidDisplayConfiguration", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/AvoidDisplayConfiguration/*", PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Cached)]
        public virtual bool AvoidApplyDisplayConfiguration
        {
            get => _avoidApplyDisplayConfiguration;
            set
            {
                // Marks the document dirty so the flag is persisted. UpdateContent reads this flag
                // to skip applying the display configuration.
                _avoidApplyDisplayConfiguration = value;
                SetDocumentDirty();
            }
        }

        [Editable(Name = "pgnCableUnitName", ReadOnly = true, Category = "DEBUG")]
        public string DBG_CableUnitName
        {
            get
            {
                // Stays empty when the occurrence has no cable unit.
                string retValue = "";
                var cu = this.GetCableUnit();
                if (cu != null)
                {
                    retValue = cu.Name;
                }
                return retValue;
            }
        }

        [Editable(Name = "pgnCableUnitIndex", ReadOnly = true, Category = "DEBUG")]
        public string DBG_CableUnitIndex
        {
            get
            {
                return this.GetSubCableUnitIndex().ToString();
            }
        }

        [ApiProperty(ApiName = "ElectricalOptions", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ElectricalOptionsRO/*", PropertyType = "IList<ElectricalOption>", IsReadOnly = true, Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Cached, ApiClassNames = new string[] { "OccCdCable", "OccCdBundle", "OccCdCableWire", "BaseCdSpecialComponent", "BaseCdSurfaceProtection", "OccCdTwist", "OccCdCableTie", "OccCdClip", "OccCdLabel" })]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions", Name = "pgnElOptions", Description = "pgdElOptions", Category = "pgcAdvanced", ReadOnly = true)]
        public override ExchElOptions ElOptions
        {
            // Each read builds a new ExchElOptions from ElOptionsIDs, and assignments are
            // discarded.
            get => new ExchElOptions(ElOptionsIDs, this);
            set {/* ELOptions can not be set*/}
        }

        public virtual IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            // Keeps only BaseGraphOcc entries from GetAllOccurrences. The Visible and
            // VisibleByUser setters propagate to this set.
            return GetAllOccurrences().Where(o => o is BaseGraphOcc);
        }

        // The base has no BOM annotation master and returns null.
        public virtual IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
        {
            return null;
        }

        // The base has no sided occurrence and returns null.
        public virtual IOccWithSide GetOccWithSide()
        {
            return null;
        }

        public IDrawingDerivationRoot GetDerivationRootOccurrence()
        {
            // The derivation root is the cable unit that CableDrawingUtilities resolves for this
            // occurrence.
            return CableDrawingUtilities.GetCableUnit(this);
        }

        /// <summary>
        /// Gets role for CableDrawing from LibEntity. Method based on LibCache.
        /// </summary>
        /// <returns></returns>
        public virtual View GetCableDrawingView()
        {
            return this.OccCGraphGetView();
        }

        public virtual View GetNailboardView()
        {
            // Null when no library entity is linked. Otherwise the view is resolved from the
            // entity through LibraryPool.
            var libEnt = GetLibEntity();
            if (libEnt == null)
                return null;
            return GetNailboardView(libEnt, LibraryPool);
        }

        /// <summary>
        /// Returns link line translation
        /// </summary>
        /// <returns>Point3</returns>
        public virtual Point3 GetLinkLinePosition()
        {
            // Link lines anchor at Translation, which is Invalid when there is no transform
            // renderable.
            return Translation;
        }

        /// <summary>
        /// Gets all occurrences from document
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<BaseOccurrence> GetAllOccurrences()
        {
            // Asks the organizer for occurrences slaved to this one, using OccNDecorationSet as
            // both type arguments.
            return _organizer.GetSlavedOccs<OccNDecorationSet, OccNDecorationSet>(this);
        }

        /// <summary>
        /// Method to retrieve modify data signal.
        /// </summary>
        /// <param name="init">When <b>true</b> object is asked about recommended modify data</param>
        /// <param name="data">When <b>true</b> object is asked about recommended modify data. Objects need to parse data to get to InnerValue</param>
        /// <returns>Object to handle by relation mechanism for modify action data</returns>
        public virtual object GetModifySignalData(bool init, object data)
        {
            // Null means the base provides no modify data to the relation mechanism.
            return null;
        }

        public Point3 GetClipPointPosition(int index)
        {
            // Gives Point3.Invalid unless the renderable is a 2D layer renderable, which then
            // resolves the key point by index.
            if (!(GetRenderable() is BaseTransform2DLayerRenderable transform))
                return Point3.Invalid;

            return transform.GetKeyPointPosition(index);
        }

        /// <summary>
        /// Returns Point3 referenced as a default HookUp position
        /// </summary>
        /// <returns>Point3</returns>
        public virtual Point3 GetHookUpDefaultPosition()
        {
            // Reads Transform.Translation, not the renderable-based Translation property.
            return Transform.Translation;
        }

        public virtual T GetRenderable<T>() where T : class, IRenderable
        {
            // When GraphicLoaded, the first renderable of type T in GetRenderables order wins, and
            // the result is null if none matches. Otherwise the single renderable is cast, giving
            // null on a type mismatch.
            if (GraphicLoaded)
            {
                foreach (var r in GetRenderables())
                {
                    if (r is T)
                        return r as T;
                }

                return null;
            }
            return GetRenderable() as T;
        }
        #endregion

        #region Occurrence member overrides

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // Flip is disabled by default, and Initialize stores this in _disabledActions.
            return OccurrenceActionType.Flip;
        }

        public override bool Visible
        {
            get => base.Visible;
            set
            {
                // Sets this occurrence first, then its subordinate graphical occurrences, then
                // notifies decorations that the shape changed.
                base.Visible = value;
                PropagateVisibility(GetAllGraphicalSuborderedObjects(), value);
                AsDecorable.OnShapePositionChanged();
            }
        }

        public override bool VisibleByUser
        {
            get => base.VisibleByUser;
            set
            {
                base.VisibleByUser = value;
                // Only the user visibility is propagated here, and no decoration notification
                // follows.
                PropagateVisibleByUser(GetAllGraphicalSuborderedObjects(), value);
            }
        }

        public override bool ShowProperty(string name)
        {
            // Name is hidden in favour of the read-only Name_RO. Anchored, InBom and
            // ConstraintsRelations are hidden, ElOptions and AvoidApplyDisplayConfiguration are
            // forced visible, the debug properties depend on RedPillMod.IsActive, and any other
            // name falls back to the base.
            if (name == nameof(Name)) return false;
            if (name == nameof(Anchored)) return false;
            if (name == nameof(InBom)) return false;
            if (name == nameof(ElOptions)) return true;
            if (name == nameof(AvoidApplyDisplayConfiguration)) return true;
            if (name == nameof(ConstraintsRelations)) return false;
            if (name == nameof(DBG_CableUnitIndex) || name == nameof(DBG_CableUnitName)) return RedPillMod.IsActive;
            return base.ShowProperty(name);
        }

        public override void AddRenderable(IRenderable br)
        {
            // Without a ParentOrganizer the renderable is not registered anywhere.
            if (ParentOrganizer != null)
            {
                ParentOrganizer.AddRenderable(this, br);
            }
        }
        #endregion

        /// <summary>
        /// Updates color from DC by background color
        /// </summary>
        /// <param name="backgroundColor"></param>
        public virtual void UpdateColors(FlexColor backgroundColor)
        {
            // Recursive local function that inverts the colour if required against the background,
            // then descends into children of the same renderable type. Children of other types,
            // and everything below them, are not visited.
            void InvertColors(BaseTransform2DLayerRenderable renderable)
            {
                if (renderable != null)
                {
                    renderable.Color = renderable.Color.CreateInvertedIfRequired(backgroundColor);
                    renderable.Children.OfType<BaseTransform2DLayerRenderable>()
                                            .ForEach(InvertColors);
                }
            }

            // Starts the recursion from each top-level renderable of the 2D layer type.
            GetRenderables()
                .OfType<BaseTransform2DLayerRenderable>()
                .ForEach(InvertColors);
        }

        protected virtual void RemoveOldRenderable()
        {
            // The renderable is detached and removed from the occurrence before it is disposed.
            // Nothing happens when none exists.
            var oldRend = GetRenderable();
            if (oldRend != null)
            {
                DetachGraphics();
                RemoveRenderable(oldRend);
                oldRend.Dispose();
            }
        }

        /// <summary>
        /// Name generation.
        /// </summary>
        protected virtual void SetOccName()
        {
            // Without an organizer the name is left as it was. The factory is called with null as
            // its second argument.
            if (_organizer != null)
            {
                _name = _organizer.OccurrenceFactory.GenerateOccName(this, null);
            }
        }

        /// <summary>
        /// Updates dependencies in when the shape changes (link lines, for example)
        /// </summary>
        public void UpdateDecorations() => AsDecorable.OnShapePositionChanged();

        /// <summary>
        /// Sets librarian entity to occ.
        /// </summary>
        /// <param name="LibEntity">LibEntity.</param>
        protected void SetLibEntity(LibEntity LibEntity)
        {
            // A null entity throws ArgumentNullException. Otherwise the GUID and version are
            // copied from GuidVer.
            if (LibEntity == null)
                throw new ArgumentNullException("LibEntity", "LibEntity has not been provided, it is null.");

            var ghv = LibEntity.GuidVer;
            LibID = ghv.GUID;
            LibVersion = ghv.Version;
        }

        public List<DynamicCommandItem> SendSignalTranslationHandlerCableDrawing(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // The defaults stop the relation chain and return an empty list unless the action is
            // Translation and the data is a ChangedItem sequence.
            var retValue = new List<DynamicCommandItem>();
            outData = null;
            outContinue = false;
            outAction = 0;
            outForcedInvoker = null;

            if ((action == RelationAction.Translation) && (data is IEnumerable<ChangedItem>))
            {
                // The incoming data and action are forwarded unchanged, and the chain continues.
                outData = data;
                outContinue = true;
                outAction = action;

                // Create undo item
                if (AddToDynamicCommands(origInvoker))
                {
                    // Only items whose PropertyName is "Translation" are handled, and each
                    // OldValue and NewValue must be a Vector3.
                    IEnumerable<ChangedItem> bufferItems = data as IEnumerable<ChangedItem>;

                    List<ChangedItem> dynamicCommands = new List<ChangedItem>();
                    foreach (var item in bufferItems.Where(chi => chi.PropertyName == "Translation"))
                    {
                        ChangedItem newChangedItem = new ChangedItem(this, item.PropertyName, null, null, item.UseBufferValue);

                        // The swapped assignment makes newValue - oldValue equal the negated move,
                        // so the subtraction below adds the invoker's move. For example, a move
                        // from (0,0,0) to (5,0,0) with this occurrence at (2,1,0) gives OldValue
                        // (2,1,0) and NewValue (7,1,0).
                        Vector3 newValue = (Vector3)item.OldValue;
                        Vector3 oldValue = (Vector3)item.NewValue;
                        Vector3 lastKnowValue;

                        // With buffered values, the start point is the stored snapshot, which must
                        // be a TransformSnapshot filled before the signal, or the current
                        // Translation when no snapshot exists.
                        if (item.UseBufferValue)
                        {
                            if (_internalCustomStorage != null)
                            {
                                var customStorage = (TransformSnapshot)_internalCustomStorage;

                                lastKnowValue = customStorage.Translation.ToVector3();
                            }
                            else
                            {
                                lastKnowValue = Translation;
                            }
                        }
                        else
                        {
                            lastKnowValue = Translation;
                        }

                        newChangedItem.OldValue = lastKnowValue;
                        newChangedItem.NewValue = lastKnowValue - (newValue - oldValue);
                        dynamicCommands.Add(newChangedItem);
                    }
                    // One property change command is added for each handled call, even when no
                    // entry matched "Translation" and the list is empty.
                    retValue.Add(new DynamicCommandItem(this, DynamicCommands.CmdPropertyChange, dynamicCommands));
                }

            }
            return retValue;
        }

        public void FillInternalCustomStorage()
        {
            // Captures translation, rotation, scale and matrix, replacing any earlier snapshot.
            TransformSnapshot newItem = new TransformSnapshot(Translation, Rotation, Scale, Transform.Matrix);
            _internalCustomStorage = newItem;
        }

        public void FillInternalCustomStorageWithTranslation()
        {
            // Keeps only the translation and stores Invalid for the other parts. That is enough
            // for the buffered branch of the translation handler.
            TransformSnapshot newItem = new TransformSnapshot(Translation, Point3.Invalid, Point3.Invalid);
            _internalCustomStorage = newItem;
        }

        /// <summary>
        /// Default implementation adds each instance to the dynamic command list.
        /// Specialised implementation may discriminate and not add certain objects.
        /// </summary>
        /// <param name="origInvoker">The initial sender of the relation event</param>
        /// <returns>True if to add the shape to the list of objects for dynamic commands
        /// like Remove, Translate, Replace, etc</returns>
        protected virtual bool AddToDynamicCommands(object origInvoker)
        {
            // The base adds every instance to the dynamic commands.
            return true;
        }

        /// <inheritdoc cref="ICableDrawingOccurrence"/>
        public IDecorableOccurrence AsDecorable => this as IDecorableOccurrence;

        // The first slaved OccNDecorationSet, or null when none exists.
        public OccNDecorationSet DecorationOccurrence =>
            _organizer.GetSlavedOccsIs<OccNDecorationSet>(this).FirstOrDefault();

        public void UpdateContent(bool applyDisplayConfiguration)
        {
            // Uses the drawing's current configuration, so CableDrawing must be non-null and that
            // configuration must cast to DisplayConfiguration.
            UpdateContent((DisplayConfiguration)CableDrawing.CurrentDisplayConfiguration, applyDisplayConfiguration);
        }
        public void UpdateContent(DisplayConfiguration displayConfiguration, bool applyDisplayConfiguration)
        {
            // The configuration and decoration set are applied only when requested and not
            // suppressed. Graphics and UVP evaluation always run, and in that order, so the
            // graphics reflect the newly set decoration set.
            if (applyDisplayConfiguration && (this.AvoidApplyDisplayConfiguration == false))
            {
                this.ApplyDisplayConfiguration(displayConfiguration);
                SetDecorationSet(displayConfiguration);
            }

            SetGraphics();

            EvaluateUVP();
        }

        public override void EvaluateUVP(object context = null)
        {
            // Base evaluation runs first, then the decorable evaluation, and layout comes last so
            // it uses the evaluated values.
            base.EvaluateUVP(context);

            IDecorableOccurrenceExtension.EvaluateUVP(AsDecorable);

            SetLayout();
        }

        /// <summary>
        /// Set or update graphics.
        /// </summary>
        protected virtual void SetGraphics()
        {
            // Ensures the decoration occurrence exists before graphics are built on it.
            AsDecorable.EnsureDecorationOcc();
            AsDecorable.SetGraphics();
        }

        /// <summary>
        /// Set or update shape of the occurrences.
        /// </summary>
        protected virtual void SetLayout()
        {
            // Delegates the layout to the decorable extension, which EvaluateUVP calls as its last
            // step.
            IDecorableOccurrenceExtension.SetLayout(AsDecorable);
        }

        // The base does nothing, and subclasses override it to apply their styling.
        protected virtual void ApplyDisplayConfiguration(DisplayConfiguration displayConfiguration) { }

        public void AfterDisplayConfigApplication()
        {
            // do nothing in this version
        }

        protected void SetDecorationSet(DisplayConfiguration style)
        {
            // The decorable extracts the matching decoration set from the configuration.
            SetDecorationSet(AsDecorable.ExtractDecorationSet(style));
        }

        protected void SetDecorationSet(DecorationSet dSet)
        {
            // Assigned only when the decorable also implements IDecorable, and otherwise ignored.
            if (AsDecorable is IDecorable occ)
                occ.DecorationSet = dSet;
        }

        public DecorationSet DecorationSet
        {
            get => _decorationSet;
            set => _decorationSet = value;
        }

        public virtual IEnumerable<BaseTransform2DLayerRenderable> GetLayerRenderables()
        {
            // Yields exactly one element, which is null when the renderable is not a 2D layer
            // renderable.
            yield return GetRenderable() as BaseTransform2DLayerRenderable;
        }

        public virtual void AssignLayer()
        {
            // The layer manager picks the layer. With no match the current layer is kept, and the
            // ID still passes through the LayerId checks.
            var layer = this.Drawing.LayerMan.GetLayerByOcc(this);
            if (layer != null)
                this.LayerId = layer.ID;
        }

        public void AssignLayer(ZOrderManager zorderMan)
        {
            // Replaces the z-order manager on the drawing's shared layer manager before the layer
            // is assigned.
            this.Drawing.LayerMan.ZOrderMan = zorderMan;
            AssignLayer();
        }

        protected bool CheckLayerChange(string newLayerId)
        {
            // Counts the drawing occurrences already on newLayerId, including this one if it is
            // already there, and allows the change only while the count stays below 100000.
            int count = 0;
            foreach (var occ in Drawing.GetOrganizerOccurrencesIs<IDrawingOccurrence, IDrawingOccurrence>())
            {
                if (newLayerId == occ.LayerId) count++;
            }
            return count < 100000;
        }
    }
}

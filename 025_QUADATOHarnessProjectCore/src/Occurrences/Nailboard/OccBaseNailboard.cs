/*
 * Provides the shared base for graphical occurrences placed on a nailboard or a cable drawing.
 * Position, rotation, scale, line width, pattern and color are delegated to the occurrence's 2D
 * renderable, with default values when no renderable is attached. The organizer is cast to
 * Flex2DDrawing, FlexNailboard or FlexCableDrawing to reach layers, relations, data sources and
 * display configurations. Relink methods move this occurrence's relations from an old point, work
 * bunch or hook-up to a new one. Relation signals run in two phases: the InternalSnaphot methods
 * record state in _internalCustomStorage and the _imove fields, then the SendSignal methods apply
 * the move and turn that stored state into undo commands.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.BaseDrawing;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// Fields tagged Serialized are persisted under their short keys, while the NonSerialized move
    /// and pass state is kept only in memory. The class-level attributes expose Manufacturer and
    /// Supplier as read-only API properties and exclude InBom, P8Exportable and Anchored from the
    /// API.
    /// </summary>
    [Serializable]
    [ApiPropertyRedefine(ApiName = "Manufacturer", HpdName = "Manufacturer", DocumentationFile = "../../Documentation/docsOccProperties.xml",
        DocumentationPath = "docs/members[@name='Properties']/ManufacturerRO/*", PropertyType = "LibraryPartNumber",
        DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.OwnImplementation, IsReadOnly = true)]
    [ApiPropertyRedefine(ApiName = "Supplier", HpdName = "Supplier", DocumentationFile = "../../Documentation/docsOccProperties.xml",
        DocumentationPath = "docs/members[@name='Properties']/SupplierRO/*", PropertyType = "LibraryPartNumber",
        DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.OwnImplementation, IsReadOnly = true)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]{"InBom", "P8Exportable", "Anchored"})]
    public abstract class OccBaseNailboard : BaseGraphOcc, IPropertyGridQuery, IDrawingGraphicalOccurrence, IOccNCDBoundingBox, CableDrawing.Base.IOccBoundingBox
    {
        #region Members

        /// <summary>
        /// LayerId
        /// </summary>
        [Serialized("layer")]
        protected string _LayerId = "";

        /// <summary>
        /// Disable editing/purge/restore
        /// </summary>
        [Serialized("disab")]
        protected bool _disable;

        /// <summary>
        /// Color
        /// </summary>
        [Serialized("color")]
        protected FlexColor _color;

        /// <summary>
        /// avoid display configuration while updating the drawing content
        /// </summary>
        [Serialized("avoidStyling")]
        protected bool _avoidApplyDisplayConfiguration;

        /// <summary>
        /// decorations
        /// </summary>
        [Serialized("DCset")]
        protected DecorationSet _decorationSet;

        // Distance from a rotation center to the renderable's translation.
        // InternalSnaphotRotateTranslationCore captures it, and SendSignalRotateTranslationCore
        // reuses it to keep the renderable at the same radius while it turns around the center.
        [NonSerialized]
        protected float _imoveDistance;

        // Base angle captured in the snapshot phase. It is the renderable's Z rotation in
        // InternalSnaphotRotateRotation, or the angle of the translation around the center,
        // measured from the X axis, in InternalSnaphotRotateTranslationCore. The send phase adds
        // to it the extra angle carried in the center's Z.
        [NonSerialized]
        protected float _imoveAngle;

        // Transient flag that Init resets to false; otherwise it is only read and written through
        // IsPassed.
        [NonSerialized]
        protected bool _passed;

        // Transient flag exposed through IsPassedUpd; Init does not reset it, so it starts at the
        // type default false.
        [NonSerialized]
        protected bool _passedUpd;
        #endregion

        // Every concrete subclass must supply its derived drawing representative; nothing in this
        // class calls it.
        public abstract IDerivedDrawingOccurrence GetDerivedDrawingRepresentative();

        /// <summary>
        /// Determine how document content may be affected while
        /// harness or harness components get changed
        /// </summary>
        public virtual bool IsOrganizedByLayers
        {
            // The base answer is true; subclasses may override it to report that they are not
            // organized by layers.
            get { return true; }
        }

        /// <summary>
        /// Gets the layer UI
        /// </summary>
        /// <value>
        /// The layer UI.
        /// </value>
        [Editable(Editor = PropGridEditorTypes.LayerEditor, Name = PropertyGridResources.pgnLayer, Description = PropertyGridResources.pgdLayer, Category = PropertyGridResources.pgcGeneral)]
        [ForceRefresh]
        public virtual LayerDataStorage Layer_UI
        {
            get
            {
                // A fresh LayerDataStorage is built on each read from the drawing's layer manager
                // and the stored id, so editing the returned object changes nothing until it is
                // assigned back through the setter.
                LayerDataStorage ex = new LayerDataStorage(Drawing.LayerMan);
                ex.LayerId = _LayerId;
                return ex;
            }
            set
            {
                // A null storage or a null id is ignored; otherwise the change goes through
                // LayerId, which also rejects an empty id and applies the per-layer member limit.
                if (value != null && value.LayerId != null)
                {
                    LayerId = value.LayerId;
                }
            }
        }

        [Editable(Name = PropertyGridResources.pgnLineWidth, Description = PropertyGridResources.pgdLineWidth, Category = PropertyGridResources.pgcAppearance, UnitClass = UNIT_CLASS.LENGTH)]
        [ApiProperty(ApiName = "LineThickness", DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/LineThickness/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.Occurrence)]
        public virtual ValueHolder Width_VH
        {
            get
            {
                // Line width lives only on the renderable. With no BaseTransform2DVHSyncRenderable
                // attached, reads return an empty ValueHolder and the setter does nothing, so a
                // width assigned before graphics exist is not kept.
                var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    return rndr.Width_VH;
                }
                else
                {
                    return new ValueHolder();
                }
            }
            set
            {
                var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    rndr.Width_VH = value;
                }
            }
        }

        // Read-only mirror of Width_VH for the property grid; ShowProperty in this class returns
        // false for it, so only a subclass override can make it appear.
        [Editable(Name = PropertyGridResources.pgnLineWidth, Description = PropertyGridResources.pgdLineWidth, Category = PropertyGridResources.pgcAppearance, UnitClass = UNIT_CLASS.LENGTH)]
        public virtual ValueHolder Width_VH_RO
        {
            get
            {
                return Width_VH;
            }
        }

        [Editable(Name = PropertyGridResources.pgnLinePattern, Description = PropertyGridResources.pgdLinePattern, Category = PropertyGridResources.pgcAppearance)]
        [ApiProperty(ApiName = "LinePattern", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LinePattern/*",
                PropertyType = "ApiLinePattern", IsReadOnly = false, Style = PropertyStyle.OwnImplementation, DataRequest = ApiDataReaderRequest.Occurrence, NullCheckEnabled = false,
                //because this is the base type for all graphical objects
                ApiClassNames = new[] {"OccNbArc", "OccNbLine", "OccNbPolyline", "OccNbSpline", "OccNbPolygon", "OccNbRectangle",
			"OccNbCircle", "OccNbEllipse", "OccNbGrid", "BaseNbAnnotation", "OccCdArc", "OccCdLine", "OccCdPolyline", "OccCdSpline",
			"OccCdPolygon", "OccCdEllipse", "OccCdCircle", "OccCdRectangle", "OccCdGrid", "BaseCdAnnotation"})]
        [CopyAfterUpdate(false)]
        public virtual LPattern LinePattern
        {
            get
            {
                // Falls back to LPattern.Solid when no synchronized renderable exists, and the
                // setter is then ignored.
                var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    return rndr.Pattern;
                }
                else
                {
                    return LPattern.Solid;
                }
            }
            set
            {
                var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    rndr.Pattern = value;
                }
            }
        }

        // Read-only mirror of LinePattern; ShowProperty here hides it in the same way as
        // Width_VH_RO.
        [Editable(Name = PropertyGridResources.pgnLinePattern, Description = PropertyGridResources.pgdLinePattern, Category = PropertyGridResources.pgcAppearance)]
        public virtual LPattern LinePattern_RO
        {
            get
            {
                return LinePattern;
            }
        }

        [Editable(Name = PropertyGridResources.pgnColor, Description = PropertyGridResources.pgdColor, Category = PropertyGridResources.pgcAppearance)]
        [ApiProperty(ApiName = "Color", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Color/*",
         PropertyType = "ColorProperty", DataRequest = ApiDataReaderRequest.Occurrence)]
        [CopyAfterUpdate(false)]
        public virtual FlexColor Color
        {
            get
            {
                // Reads accept any renderable, but writes reach only a
                // BaseTransform2DVHSyncRenderable. Because _color is updated on every write, it is
                // the value returned once no renderable is attached.
                var rndr = GetRenderable();
                return rndr == null ? _color : rndr.Color;
            }
            set
            {
                var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    rndr.Color = value;
                }
                // Stored even when the renderable took the value, so the fallback stays in step
                // for a later read without a renderable.
                _color = value;
            }
        }

        [Editable(Editor = PropGridEditorTypes.nLabCtrlNBTranslate, Name = PropertyGridResources.pgnTranslation2, Description = PropertyGridResources.pgdTranslation2, Category = PropertyGridResources.pgcPosition, UnitClass = UNIT_CLASS.LENGTH)]
        [ApiProperty(ApiName = "Position", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Position2D/*",
            PropertyType = "Transform2DProperty<LengthProperty>", DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.OwnImplementation,
            ApiClassNames = new string[]
			{
				"OccNbPart", "OccCdPart",
				"OccNbArc", "OccNbLine", "OccNbPolyline", "OccNbSpline", "OccNbPoint", "OccNbPolygon", "OccNbRectangle", "OccNbText",
				"OccNbCircle", "OccNbEllipse", "OccNbGrid", "OccCdArc", "OccCdLine", "OccCdPolyline", "OccCdSpline",
				"OccCdPoint", "OccCdText", "OccCdPolygon", "OccCdEllipse", "OccCdCircle",
				"OccCdRectangle", "OccCdGrid", "OccNbPlotFrame", "OccCdPlotFrame"
			})]
        [ApiProperty(ApiName = "Position", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Position2D/*",
            PropertyType = "Transform2DProperty<LengthProperty>", DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.OwnImplementation, IsReadOnly = true,
            ApiClassNames = new string[]
            {
                "BaseNbControlPoint"
            })]
        public virtual ValueHolderList Translation_VH
        {
            set
            {
                // UpdateDecorations runs even when no renderable accepted the value. The Vector3
                // Translation setter, by contrast, notifies only after a renderable has moved.
                BaseTransform2DVHSyncRenderable rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    rndr.Translation_VH = value;
                }
                UpdateDecorations();
            }
            get
            {
                // Returns null rather than an empty list when no synchronized renderable exists,
                // so callers must check the result before indexing it.
                BaseTransform2DVHSyncRenderable rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    return rndr.Translation_VH;
                }
                return null;
            }
        }

        [Editable(Editor = PropGridEditorTypes.n1LabCtrlNBRotation, Name = PropertyGridResources.pgnRotation2, Description = PropertyGridResources.pgdRotation2, Category = PropertyGridResources.pgcPosition, UnitClass = UNIT_CLASS.ANGLE)]
        [ApiProperty(ApiName = "Rotation", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Rotation2D/*",
            PropertyType = "AngleProperty", DataRequest = ApiDataReaderRequest.Occurrence)]
        public virtual ValueHolder Rotation_VH
        {
            set
            {
                // Uses the same delegation as Translation_VH, but setting the rotation here does
                // not refresh decorations; reads return null without a renderable.
                BaseTransform2DVHSyncRenderable rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    rndr.Rotation_VH = value;
                }
            }
            get
            {
                BaseTransform2DVHSyncRenderable rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    return rndr.Rotation_VH;
                }
                return null;
            }
        }

        [Editable(Editor = PropGridEditorTypes.n1LabCtrlNBScale, Name = PropertyGridResources.pgnScale2, Description = PropertyGridResources.pgdScale2, Category = PropertyGridResources.pgcPosition, UnitClass = UNIT_CLASS.NONE)]
        [ApiProperty(ApiName = "Scale", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Scale/*",
            PropertyType = "DecimalProperty", DataRequest = ApiDataReaderRequest.Occurrence)]
        public virtual ValueHolder Scale_VH
        {
            get
            {
                // Scale as a single value holder from the renderable; null without one, and writes
                // are then ignored.
                BaseTransform2DVHSyncRenderable rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    return rndr.Scale_VH;
                }
                return null;
            }
            set
            {
                var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    rndr.Scale_VH = value;
                }
            }
        }

        [Editable(Editor = PropGridEditorTypes.ctrlElectricalOptionsNB, Name = PropertyGridResources.pgnElOptions, Description = PropertyGridResources.pgdElOptions, Category = PropertyGridResources.pgcAdvanced, ReadOnly = true)]
        [ApiProperty(ApiName = "ElectricalOptions", DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/ElectricalOptionsRO/*", PropertyType = "IList<ElectricalOption>",
            DataRequest = ApiDataReaderRequest.Occurrence, Style = PropertyStyle.OwnImplementation, IsReadOnly = true,
            ApiClassNames = new string[]
			{
				"OccNbCable",
				"OccNbBundle",
				"OccNbWire",
				"BaseNbSpecialComponent",
				"BaseNbConnectableObject",
				"BaseNbSurfaceProtection",
				"OccNbTwist",
				"OccNbRibbonCable",
				"OccNbRibbonCableWire",
				"OccNbPart",
				"OccNbLoop",
				"BaseNbLeadingPart",
				"OccNbLabel",
				"OccNbRibbonLabel",
				"OccNbCableTie",
				"OccNbRibbonCableTie"
			})]
        public override ExchElOptions ElOptions
        {
            get
            {
                // Builds a new ExchElOptions on each read. The stored option ids are resolved
                // against the nailboard's data source, or against the cable drawing's data source
                // when the organizer is a cable drawing; with neither organizer the result is
                // built from an empty id list.
                if (Nailboard != null)
                {
                    return new ExchElOptions(ElOptionsIDs, Nailboard.NailboardDataSources.ElOptions, this);
                }
                else if (CableDrawing != null)
                {
                    return new ExchElOptions(ElOptionsIDs, CableDrawing.CableDrawingDataSource.ElOptions, this);
                }
                else
                {
                    return new ExchElOptions(new List<string>(), this);
                }
            }
            // Assignments are discarded; the attributes mark the property read-only in the grid
            // and the API.
            set
            {
            }
        }

        // Overridden only to attach the property-grid attribute; the value comes unchanged from
        // the base class, and ShowProperty in this class hides it.
        [Editable(Name = PropertyGridResources.pgnSupplierID, Description = PropertyGridResources.pgdSupplierID, Category = PropertyGridResources.pgcAdvanced)]
        public override string Supplier
        {
            get
            {
                return base.Supplier;
            }
        }

        // As with Supplier, the getter forwards to the base class and ShowProperty here hides the
        // property.
        [Editable(Name = PropertyGridResources.pgnManufacturerID, Description = PropertyGridResources.pgdManufacturerID, Category = PropertyGridResources.pgcAdvanced)]
        public override string Manufacturer
        {
            get
            {
                return base.Manufacturer;
            }
        }

        [Editable(Name = PropertyGridResources.pgnAvoidApplyDisplayConfiguration, Description = PropertyGridResources.pgdAvoidApplyDisplayConfiguration, Category = PropertyGridResources.pgcAdvanced)]
        [ApiProperty(ApiName = "AvoidDisplayConfiguration", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/AvoidDisplayConfiguration/*",
            PropertyType = "BooleanProperty", DataRequest = ApiDataReaderRequest.Occurrence)]
        public virtual bool AvoidApplyDisplayConfiguration
        {
            get
            {
                return _avoidApplyDisplayConfiguration;
            }
            // The document is flagged as changed because this serialized flag alters
            // UpdateContent. When it is true, ApplyDisplayConfiguration and SetDecorationSet are
            // skipped, but graphics, layout and colors are still rebuilt.
            set
            {
                _avoidApplyDisplayConfiguration = value;
                SetDocumentDirty();
            }
        }

        public override Vector3 Translation
        {
            get
            {
                // The 3D transform accessors use the broader BaseTransformRenderable_NI type, so
                // they also work on renderables without the value-holder sync layer. Without any
                // such renderable, reads give Vector3.Invalid and writes are ignored.
                var rndr = GetRenderable() as BaseTransformRenderable_NI;
                if (rndr != null)
                {
                    return rndr.Translation;
                }
                return Vector3.Invalid;
            }
            set
            {
                var rndr = GetRenderable() as BaseTransformRenderable_NI;
                if (rndr != null)
                {
                    // Decorations are refreshed only after a renderable has actually moved.
                    rndr.Translation = value;
                    UpdateDecorations();
                }
            }
        }

        public override Vector3 Rotation
        {
            get
            {
                var rndr = GetRenderable() as BaseTransformRenderable_NI;
                if (rndr != null)
                {
                    return rndr.Rotation;
                }
                return Vector3.Invalid;
            }
            set
            {
                var rndr = GetRenderable() as BaseTransformRenderable_NI;
                if (rndr != null)
                {
                    // As with Translation, decorations are refreshed only when a renderable took
                    // the new rotation.
                    rndr.Rotation = value;
                    UpdateDecorations();
                }
            }
        }

        public override Vector3 Scale
        {
            get
            {
                var rndr = GetRenderable() as BaseTransformRenderable_NI;
                if (rndr != null)
                {
                    return rndr.Scale;
                }
                return Vector3.Invalid;
            }
            set
            {
                // Unlike Translation and Rotation, a scale write does not refresh decorations
                // here.
                var rndr = GetRenderable() as BaseTransformRenderable_NI;
                if (rndr != null)
                {
                    rndr.Scale = value;
                }
            }
        }

        // The base answer is false; nothing in this class reads it.
        public virtual bool AvoidDecorationCreation
        {
            get
            {
                return false;
            }
        }

        public virtual Flex2DDrawing Drawing
        {
            get
            {
                // The organizer seen as a Flex2DDrawing, or null when it is some other type. Layer
                // lookups, the background color and harness lookups go through this property.
                return _organizer as Flex2DDrawing;
            }
        }

        public virtual FlexNailboard Nailboard
        {
            get
            {
                // Null unless the organizer is a FlexNailboard. The relink methods, ElOptions and
                // IsMyLibraryProperty read relations and data sources through it.
                return _organizer as FlexNailboard;
            }
        }

        protected override bool DisabledScale
        {
            get
            {
                // Always true in this base class.
                return true;
            }
        }

        public virtual bool Disable
        {
            get
            {
                return _disable;
            }
            set
            {
                // The order matters because the Visible setter ignores writes while _disable is
                // true. When disabling, Visible is cleared before the flag is raised; when
                // enabling, the flag is cleared before Visible is restored.
                if (value)
                {
                    Visible = false;
                    _disable = true;
                }
                else
                {
                    _disable = false;
                    Visible = true;
                }

                if (_disable)
                {
                    // A disabled occurrence also blocks visibility actions.
                    _disabledActions |= OccurrenceActionType.Visibility;
                }
                else
                {
                    // ANDing with this mask keeps only those listed flags that were already set.
                    // This clears Visibility and any flag not named here, and it does not reload
                    // GetDefaultDisabledActions. Example: Visibility|Delete becomes Delete.
                    _disabledActions &= OccurrenceActionType.Translate | OccurrenceActionType.Rotate | OccurrenceActionType.Scale | OccurrenceActionType.Quality |
                        OccurrenceActionType.Delete | OccurrenceActionType.PropertyGrid | OccurrenceActionType.ZoomTo | OccurrenceActionType.FlipVertical |
                        OccurrenceActionType.FlipHorizontal | OccurrenceActionType.Copy;
                }
            }
        }

        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                // Writes are dropped while the occurrence is disabled, which keeps a disabled
                // occurrence hidden. Each accepted write also calls OnShapePositionChanged on the
                // decorable view.
                if (!_disable)
                {
                    base.Visible = value;
                    AsDecorable.OnShapePositionChanged();
                }
            }
        }

        [CopyAfterUpdate(false)]
        public virtual float Width
        {
            get
            {
                // Float view of the line width; it reads 0 when no synchronized renderable exists,
                // and writes are then ignored.
                var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    return rndr.Width;
                }
                return 0;
            }
            set
            {
                var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    rndr.Width = value;
                }
            }
        }

        public virtual float Height
        {
            get
            {
                // Read-only value taken from the renderable's current bounding box rather than
                // from a stored field; it is 0 without a synchronized renderable.
                var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    return rndr.BoundingBox.Height;
                }
                return 0;
            }
        }

        public string LayerId
        {
            get
            {
                return this._LayerId;
            }
            set
            {
                // Empty ids are ignored, and so is a target layer that already holds 100000 or
                // more nailboard occurrences. Example: if 100000 occurrences already carry id L,
                // assigning L leaves _LayerId unchanged and raises no error. An accepted id is
                // stored, and the layer manager then moves this occurrence to that layer.
                if (value != string.Empty && CheckLayerChange(value))
                {
                    _LayerId = value;
                    Drawing.LayerMan.ChangeRndrLayer(value, this);
                }
            }
        }

        public virtual FlexCableDrawing CableDrawing
        {
            get
            {
                // Null unless the organizer is a FlexCableDrawing; ElOptions, UpdateContent and
                // GetDerivationRootOccurrence branch on it.
                return _organizer as FlexCableDrawing;
            }
        }

        public bool IsPassed
        {
            // Plain accessors over the transient pass flags; they are not persisted.
            get { return _passed; }
            set { _passed = value; }
        }

        public bool IsPassedUpd
        {
            get { return _passedUpd; }
            set { _passedUpd = value; }
        }

        public float IMoveDistance
        {
            // Read-only views of the values captured during the snapshot phase of a rotate signal.
            get { return _imoveDistance; }
        }

        public float IMoveAngle
        {
            get { return _imoveAngle; }
        }

        public virtual MathLib.Geometries.Box BoundingBox
        {
            get
            {
                // Box.Invalid when no renderable is attached, so callers such as BoundingCircle
                // test its validity before using it.
                return GetRenderable()?.BoundingBox ?? MathLib.Geometries.Box.Invalid;
            }
        }

        public Circle2 BoundingCircle
        {
            get
            {
                // The circle is centered on the bounding box and takes the box's Radius. An
                // invalid box yields Circle2.Invalid, so no circle is built from invalid values.
                Box bb = BoundingBox;
                if (bb.IsValid())
                {
                    var r = bb.Radius;
                    return new Circle2(bb.Center, r);
                }

                return Circle2.Invalid;
            }
        }

        public virtual Box BoundingBoxForCDLayout
        {
            // Defaults to the ordinary bounding box; subclasses may override it to give cable
            // drawing layout a different extent.
            get { return this.BoundingBox; }
        }

        #region IDecorationSet stuff

        public IDecorableOccurrence AsDecorable
        {
            // Null when the concrete class does not implement IDecorableOccurrence. Decoration,
            // UVP, layout and graphics calls in this class go through it.
            get { return this as IDecorableOccurrence;}
        }

        public OccNDecorationSet DecorationOccurrence
        {
            get
            {
                // The first OccNDecorationSet slaved to this occurrence in the organizer, or null
                // when there is none; any further ones are ignored.
                return _organizer.GetSlavedOccsIs<OccNDecorationSet>(this).FirstOrDefault();
            }
        }

        public DecorationSet DecorationSet
        {
            // Plain accessor over the serialized set; assigning it triggers no refresh.
            get { return _decorationSet; }
            set 
            {
                _decorationSet = value;
            }
        }

        public void UpdateDecorations()
        {
            // Single notification point after moves; it forwards to the decorable view's
            // OnShapePositionChanged.
            AsDecorable.OnShapePositionChanged();
        }
        #endregion

        #region Constructors

        public OccBaseNailboard()
        {
            // Runs Init without assigning an organizer here, so SetOccName generates a name only
            // if _organizer is already set and has an occurrence factory.
            Init();
        }

        public OccBaseNailboard(Flex2DDrawing drawing) : base(drawing)
        {
            // The organizer is assigned before Init so that SetOccName can use the drawing's
            // occurrence factory.
            _organizer = drawing;
            Init();
        }

        private void Init()
        {
            // Shared by both constructors: it resets the transient flags, reloads the default
            // disabled actions and then names the occurrence.
            _passed = _disable = false;
            _disabledActions = GetDefaultDisabledActions();
            SetOccName();
        }
        #endregion

        protected virtual void SetOccName()
        {
            // Leaves _name unchanged when there is no organizer or no factory; the factory is
            // called with this occurrence and a null second argument.
            if (_organizer != null && _organizer.OccurrenceFactory != null)
            {
                _name = _organizer.OccurrenceFactory.GenerateOccName(this, null);
            }
        }

        public virtual IOccWithSide GetOccWithSide()
        {
            // The base class has no side-aware counterpart and returns null.
            return null;
        }

        public virtual IEnumerable<BaseTransform2DLayerRenderable> GetLayerRenderables()
        {
            // Copies the matching renderables into a new list in their original order, so
            // iterating the result does not depend on later changes to the renderable set.
            List<BaseTransform2DLayerRenderable> res = new List<BaseTransform2DLayerRenderable>(GetRenderables()
                .Where(r => r is BaseTransform2DLayerRenderable)
                .Cast<BaseTransform2DLayerRenderable>());
            return res;
        }

        // Empty hook in the base class.
        public virtual void UpdateMe()
        {
        }

        /// <summary>
        /// Relinks the specified pt to another, update Drawing representation
        /// </summary>
        /// <param name="pt">new point</param>
        public virtual bool RelinkMe(List<OccBaseNailboard> newOccs, OccNBasePoint oldPt, OccNBasePoint newPt)
        {
            OccNHarness newHarn = null;
            OccNHarness oldHarn = null;
            newHarn = newPt.GetHarness();
            oldHarn = oldPt.GetHarness();
            // Both points must resolve to a harness; otherwise nothing changes and false is
            // returned. Once that check passes, the method reads relations through Nailboard, so
            // it expects a nailboard organizer.
            if (newHarn != null && oldHarn != null)
            {
                var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                // Without a synchronized renderable the relink is refused before any relation
                // changes, so a false result here leaves the occurrence untouched.
                if (rndr == null)
                {
                    return false;
                }
                // Offset between the two point centers, added to the renderable translation so the
                // occurrence keeps its place relative to the point. Example: an old center at
                // (10,5) and a new center at (30,5) give (20,0), which moves the occurrence 20
                // along X.
                var tueberhang = newPt.Center - oldPt.Center;

                // Snapshot building is forced before the translation, and related objects are
                // invoked after it, so the two UpdateCD_Internal calls bracket the move.
                Nailboard.ForceInternalSnapshotBuilding(this, ID, RelationAction.UpdateCD_Internal);

                rndr.Translation += tueberhang.ToVector3();


                Nailboard.InvokeRelatedObjectsOcc(this, ID, RelationAction.UpdateCD_Internal);

                //change master relation type
                int orderingIndex = 0;
                bool orderingVisible = false;
                bool graphicalRelVisible = false;
                // The ordering and tree visibility of the old relations are captured before those
                // relations are removed, so the replacements keep the same place and visibility.
                // If several relations match, the last one wins because the loop never stops
                // early. The defaults are order 0 and hidden.
                foreach (IRelation mRel in Nailboard.GetMasterRelationsOcc(ID))
                {
                    if (mRel.Type == RelationType.NailPointToNailboardOrComponent && mRel.GetObject() == oldPt)
                    {
                        orderingVisible = mRel.TreeViewVisible;
                        orderingIndex = mRel.Order;
                    }

                    if (mRel.Type == RelationType.DrawingDerivationRoot && mRel.GetObject() == oldHarn)
                    {
                        graphicalRelVisible = mRel.TreeViewVisible;
                    }
                }

                // The old relations are removed before the new ones are added. The derivation root
                // moves from the old harness to the new one and is anchored at the new point.
                Nailboard.RemoveDrawingDerivationRootRelation(oldHarn, this);
                Nailboard.RemoveOccRelations(oldPt, this, RelationType.NailPointToNailboardOrComponent);
                Nailboard.AddOccOccRelation(newPt, this, RelationType.NailPointToNailboardOrComponent,
                    orderingIndex, Nailboard.GetRelActs(RelationType.NailPointToNailboardOrComponent), orderingVisible);
                Nailboard.AddDrawingDerivationRootRelation(newHarn, this, newPt, graphicalRelVisible);

                // The name follows the point only when it matched the old point's name, ignoring
                // case; a custom name is kept.
                if (oldPt.Name.ToUpper() == _name.ToUpper())
                {
                    _name = newPt.Name;
                }

                // This occurrence is reported to the caller as relinked.
                newOccs.Add(this);

                //adopt lower level decorations (must have a master NBasePt!)
                foreach (OccBaseNailboard ch in Nailboard.GetSlavedOccs(this, RelationType.GraphicalRepresentation))
                {
                    // Only graphical-representation children that are still rooted at the old
                    // harness are re-rooted to the new one, with this occurrence as their anchor.
                    // Children under another harness stay unchanged and are not reported.
                    if (ch.GetHarness() == oldHarn)
                    {
                        Nailboard.RemoveDrawingDerivationRootRelation(oldHarn, ch);
                        Nailboard.AddDrawingDerivationRootRelation(newHarn, ch, this);
                        newOccs.Add(ch);
                    }
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Relinks master OccNWorkBunch, nobundle to new OccNWorkBunch
        /// </summary>
        /// <param name="newOccs"></param>
        /// <param name="oldOcc"></param>
        /// <param name="newOcc"></param>
        /// <returns></returns>
        public virtual bool ReclipMe(List<OccBaseNailboard> newOccs, OccBaseNailWorkBunch oldOcc, OccBaseNailWorkBunch newOcc)
        {
            bool masterNWBFound = false;
            bool graphicalRelVisible = false;
            int orderingIndex = 0;
            // Only clippable occurrences take part. The first ClassicClipping master relation that
            // points at the old work bunch supplies the order and visibility.
            if (this is IClippableObject)
            {
                foreach (IRelation mRel in Nailboard.GetMasterRelationsOcc(ID))
                {
                    if (mRel.Type == RelationType.ClassicClipping && mRel.GetObject() == oldOcc)
                    {
                        masterNWBFound = true;
                        graphicalRelVisible = mRel.TreeViewVisible;
                        orderingIndex = mRel.Order;
                        break;
                    }
                }

                if (masterNWBFound)
                {
                    // The clipping relation is replaced by one to the new work bunch at the same
                    // order, and the occurrence is then asked to clip to it at that order. True is
                    // returned after the ClipMe call.
                    Nailboard.RemoveOccRelations(oldOcc, this, RelationType.ClassicClipping);
                    Nailboard.AddOccOccRelation(newOcc, this, RelationType.ClassicClipping,
                        orderingIndex, Nailboard.GetRelActs(RelationType.ClassicClipping), graphicalRelVisible);

                    //try to clip automatically
                    (this as IClippableObject).ClipMe(newOcc, orderingIndex);
                    return true;
                }
            }
            // False when the occurrence is not clippable or was not clipped to oldOcc; in that
            // case no relation changes.
            return false;
        }

        /// <summary>
        /// Relinks master OccNHookUp to new OccNHookUp
        /// </summary>
        /// <param name="newOccs"></param>
        /// <param name="oldOcc"></param>
        /// <param name="newOcc"></param>
        /// <returns></returns>
        public virtual bool RehookUpMe(List<OccBaseNailboard> newOccs, OccBaseNailboard oldOcc, OccBaseNailboard newOcc, bool move)
        {
            bool masterGRep = false;
            bool graphicalRelVisible = false;
            int orderingIndex = 0;
            OccNHarness oldHarn = null;
            OccNHarness newHarn = null;
            newHarn = newOcc.GetHarness();
            oldHarn = oldOcc.GetHarness();
            // Both hook-ups must resolve to a harness, and a GraphicalRepresentation master
            // relation to oldOcc must exist; without either, no relation changes and false is
            // returned.
            if (newHarn != null && oldHarn != null)
            {
                foreach (IRelation mRel in Nailboard.GetMasterRelationsOcc(ID))
                {
                    if (mRel.Type == RelationType.GraphicalRepresentation && mRel.GetObject() == oldOcc)
                    {
                        masterGRep = true;
                        graphicalRelVisible = mRel.TreeViewVisible;
                        orderingIndex = mRel.Order;
                        break;
                    }
                }

                if (masterGRep)
                {
                    // The master moves to the new hook-up and keeps its order and tree visibility.
                    Nailboard.RemoveOccRelations(oldOcc, this, RelationType.GraphicalRepresentation);
                    Nailboard.AddOccOccRelation(newOcc, this, RelationType.GraphicalRepresentation,
                        orderingIndex, Nailboard.GetRelActs(RelationType.GraphicalRepresentation), graphicalRelVisible);

                    //move
                    if (move)
                    {
                        // With move set, the occurrence is shifted by the difference between the
                        // two default hook-up positions. Example: an old position at (0,0) and a
                        // new one at (50,20) shift it by (50,20).
                        Point3 oldPos = oldOcc.GetHookUpDefaultPosition();
                        Point3 newPos = newOcc.GetHookUpDefaultPosition();
                        this.TransformBy(newPos - oldPos);
                    }

                    //adopt master if drawing level
                    if (GetHarness() == oldHarn)
                    {
                        // Only an occurrence rooted at the old harness is re-rooted and added to
                        // newOccs; one belonging to another harness keeps its root and is left out
                        // of the list.
                        Nailboard.RemoveDrawingDerivationRootRelation(oldHarn, this);
                        Nailboard.AddDrawingDerivationRootRelation(newHarn, this, newOcc);
                        newOccs.Add(this);
                    }

                    return true;
                }
            }
            return false;
        }

        public IDrawingDerivationRoot GetDerivationRootOccurrence()
        {
            // Nailboard occurrences derive from their harness and cable drawing occurrences from
            // their cable unit; any other organizer yields null.
            if (Nailboard != null)
            {
                return GetHarness();
            }
            else if (CableDrawing != null)
            {
                return this.GetCableUnit();
            }
            return null;
        }

        public Nailboard.OccNHarness GetHarness()
        {
            // Returns the first OccNHarness master of this occurrence, found through the drawing's
            // relations.
            return Drawing.GetMasterOccsFirst<OccNHarness>(this);
        }

        public string GetHarnessId()
        {
            // Returns an empty string, not null, when no harness is related.
            OccNHarness harness = GetHarness();
            if (harness == null)
            {
                return string.Empty;
            }
            else
            {
                return harness.ID;
            }
        }

        public Nailboard.OccNSubHarness GetSubHarness()
        {
            // Returns the first OccNSubHarness master of this occurrence, found through the
            // drawing's relations.
            return Drawing.GetMasterOccsFirst<OccNSubHarness>(this);
        }

        public bool IsMyHrnsSubHrns(IDrawingGraphicalOccurrence occ)
        {
            // Compares by reference, first against the sub-harness and then against the harness;
            // outside a nailboard the answer is always false.
            if (occ == null) return false;
            if (Nailboard == null) return false;

            if (occ == GetSubHarness())
            {
                return true;
            }

            if (occ == GetHarness())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stores layerID for quick layer change
        /// </summary>
        public void AssignLayer()
        {
            // Looks up the layer currently holding this occurrence and stores its id through
            // LayerId, so the member-limit check and ChangeRndrLayer also apply. If no layer is
            // found, the id is left unchanged.
            Layer layer = Drawing.LayerMan.GetLayerByOcc(this);
            if (layer != null)
            {
                LayerId = layer.ID;
            }
        }

        /// <summary>
        /// Sync ZOrderManager and LayerManager just before layer assignment is
        /// happening
        /// </summary>
        /// <param name="zorderMan">Preferred ZOrderManager</param>
        public void AssignLayer(ZOrderManager zorderMan)
        {
            // Replaces the layer manager's z-order manager before the lookup so the assignment
            // uses the caller's ordering; the replacement stays in place after the call.
            Drawing.LayerMan.ZOrderMan = zorderMan;
            AssignLayer();
        }

        /// <summary>
        /// Checks layer change
        /// </summary>
        /// <param name="newLayerId">new layer id</param>
        /// <returns>true if no 100000 member</returns>
        private bool CheckLayerChange(string newLayerId)
        {
            int _16BitCnt = 0;
            // Counts every nailboard occurrence in the drawing that already carries the target id,
            // including this one if it is already on that layer. Example: 99999 matches allow the
            // change, while 100000 refuse it.
            foreach (OccBaseNailboard o in Drawing.GetOrganizerOccurrencesIs<OccBaseNailboard, OccBaseNailboard>())
            {
                if (newLayerId == o.LayerId)
                {
                    _16BitCnt++;
                }
            }
            return _16BitCnt < 100000;
        }

        /// <summary>
        /// translates Renderable
        /// </summary>
        /// <param name="translation">Translation vector</param>
        public void TransformBy(Vector3 translation)
        {
            // An invalid center is passed, so only the translation step runs; the rotation of 0
            // and the scale of 0 are never applied.
            this.TransformBy(Point3.Invalid, translation, 0, 0);
        }

        /// <summary>
        /// Transforms renderable
        /// </summary>
        /// <param name="center">center point of transformation</param>
        /// <param name="translation">Translation vector</param>
        /// <param name="rotation">Rotation angle</param>
        public void TransformBy(Point3 center, Vector3 translation, float rotation, float scale = 1f)
        {
            BaseTransform2DVHSyncRenderable rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
            if (rndr != null)
            {
                // The translation is applied first and always. Rotation about Z and uniform
                // scaling around center follow only when center is valid, and the default scale of
                // 1 leaves the size unchanged. Decorations refresh after the change; without a
                // synchronized renderable nothing happens.
                rndr.TranslateBy(translation);
                if (center.IsValid())
                {
                    rndr.RotateBy(new Vector3(0, 0, rotation), center);
                    rndr.ScaleBy(new Vector3(scale, scale, scale), center);
                }
                UpdateDecorations();
            }
        }

        /// <summary>
        /// Rotates around Center
        /// </summary>
        /// <param name="center">center point of transformation</param>
        /// <param name="rotation">Rotation angle</param>
        public void RotateAroundCenter(Point3 center, float rotation)
        {
            BaseTransform2DVHSyncRenderable rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
            if (rndr != null && center.IsValid())
            {
                // The Z rotation around the center is set in one assignment instead of through the
                // incremental RotateBy. An invalid center or a missing renderable leaves the
                // renderable unchanged, and decorations are not refreshed here.
                rndr.RotationAroundCenter = new RotationAroundCenter(new Vector3(0, 0, rotation), center);
            }
        }

        /// <summary>
        /// Scales around Center
        /// </summary>
        /// <param name="center">center point of transformation</param>
        /// <param name="scale">Scale factor</param>
        public virtual void ScaleAroundCenter(Point3 center, float scale)
        {
            BaseTransform2DVHSyncRenderable rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
            if (rndr != null && center.IsValid())
            {
                // The same factor is applied on all three axes around the center; an invalid
                // center or a missing renderable leaves the renderable unchanged.
                ScaleAroundCenter scaleAroundCenter = new ScaleAroundCenter(new Vector3(scale, scale, scale), center);
                rndr.ScaleAroundCenter = scaleAroundCenter;
            }
        }

        /// <summary>
        /// Create value holder from parameters
        /// </summary>
        /// <param name="numVal">numerical value</param>
        /// <param name="unit">unit of value</param>
        /// <returns>the new value holder</returns>
        protected ValueHolder ToValueHolder(float numVal, UNIT unit)
        {
            // Delegates to the shared utility, so the conversion matches the rest of the project.
            return Utilities.ToValueHolder(numVal, unit);
        }

        /// <summary>
        /// Creates parameter from ValueHolder (it is not a reference!)
        /// </summary>
        /// <param name="vh">value holder to convert</param>
        /// <param name="unit">reference to a unit</param>
        /// <returns>numerical value</returns>
        protected float FromValueHolder(ValueHolder vh, ref UNIT unit)
        {
            // NumVal is narrowed to float, so any precision beyond float is dropped. The unit is
            // written to the ref argument, and the holder must not be null.
            var value = (float)vh.NumVal;
            unit = (UNIT)vh.UNIT;
            return value;
        }

        /// <summary>
        /// Creates a two list for two units and numerical values in the 3D-point
        /// Z is ignored !!
        /// </summary>
        /// <param name="pt3">a 3D point</param>
        /// <param name="unit2">a two container for the units</param>
        /// <returns>a two container for the values and the units</returns>
        protected ValueHolderList ToValueHolderList(Point3 pt3, BaseTransform2DVHSyncRenderable.Unit2List unit2)
        {
            // Builds a two-element list that pairs x with unit2[0] and y with unit2[1]; the
            // point's Z is discarded.
            ValueHolderList                     vhl2 = new ValueHolderList(2);
            vhl2[0].NumVal = pt3.x ;       vhl2[0].UNIT = (int)unit2[0] ;
            vhl2[1].NumVal = pt3.y ;       vhl2[1].UNIT = (int)unit2[1] ;
            return vhl2 ;
        }

        /// <summary>
        /// Creates a 3D-point from a two list for two units 
        /// </summary>
        /// <param name="pt3">2D-value and units</param>
        /// <param name="unit2">a two container for the units, the numerical will be taken from ValueHolders</param>
        /// <returns>a 3D-point , Z = 0</returns>
        protected Point3 FromValueHolderList(ValueHolderList vhl , BaseTransform2DVHSyncRenderable.Unit2List unit2 )
        {
            // Reads x and y into a point with Z set to 0 and writes each holder's unit back into
            // unit2, so the caller's unit list is changed.
            Point3 pt3    = new Point3((float)vhl[0].NumVal, (float)vhl[1].NumVal, 0);
            unit2[0] = (UNIT)(vhl[0].UNIT);
            unit2[1] = (UNIT)(vhl[1].UNIT);
            return pt3 ;
        }

        /// <summary>
        /// Creates a string from units taken from current settings
        /// </summary>
        /// <param name="length">numerical value</param>
        /// <param name="showUnits">true if units are to be shown, too</param>
        /// <returns>string with formatted value and unit</returns>
        public string GetLengthStr(float length, bool showUnits)
        {
            // Negative lengths count as undefined and return the localized "Undefined" text. Other
            // values are read in the project's current length unit.
            if (length < 0)
            {
                return LRS.Instance["Undefined", "Undefined"];
            }
            if (!showUnits)
            {
                return LengthToStringWithoutUnit(length);
            }
            return LengthToString(length);
        }

        /// <summary>
        /// Creates a rounded string from units taken from current settings
        /// </summary>
        /// <param name="length">numerical value</param>
        /// <param name="showUnits">true if units are to be shown, too</param>
        /// <returns>string with rounded value and unit</returns>
        public virtual string GetRoundedLengthStr(float length, bool showUnits)
        {
            // Unlike GetLengthStr, this does not map negative lengths to "Undefined"; values are
            // rounded using the current project settings.
            if (!showUnits)
            {
                return RoundedLengthToStringWithoutUnit(length);
            }
            return RoundedLengthToString(length);
        }

        /// <summary>
        /// Creates a string of value holder value with its unit
        /// </summary>
        /// <param name="vh">value holder to be converted</param>
        /// <param name="showUnits">true if units are to be shown, too</param>
        /// <returns>string with formatted value and unit</returns>
        public string GetLengthStr(ValueHolder vh, bool showUnits)
        {
            // A null holder or a negative value gives the localized "Undefined" text; otherwise
            // the holder's own unit is used rather than the current settings.
            if (vh == null || vh.NumVal < 0)
            {
                return LRS.Instance["Undefined", "Undefined"];
            }
            if (!showUnits)
            {
                return LengthToStringWithoutUnit(vh);
            }
            return LengthToString(vh);
        }

        public virtual Point3 GetLinkLinePosition()
        {
            IRenderable rndr = GetRenderable();
            if (rndr != null)
            {
                // The link line attaches to the center of the renderable's bounding box, or to
                // Point3.Invalid when there is no renderable.
                return rndr.BoundingBox.Center;
            }
            return Point3.Invalid;
        }

        /// <summary>
        /// convert length property to a string
        /// </summary>
        /// <param name="value">length</param>
        /// <returns>converted string</returns>
        protected virtual string LengthToString(float value)
        {
            // The float is interpreted in the current settings' length unit, formatted through
            // Property, and returned with its unit.
            Property prp = new Property(UNIT_CLASS.LENGTH, new ValueHolder(value, (UNIT)Settings.GetUnits().Length));
            prp.SetUpStrVal();
            return prp.ValueString();
        }

        /// <summary>
        /// Just to convert any value holder to a string
        /// </summary>
        /// <param name="valueVH">value holder</param>
        /// <returns>converted string</returns>
        protected string LengthToString(ValueHolder valueVH)
        {
            // A null holder yields an empty string; otherwise the holder's own unit is used for
            // formatting.
            if (valueVH == null)
            {
                return string.Empty;
            }

            Property prp = new Property(UNIT_CLASS.LENGTH, valueVH);
            prp.SetUpStrVal();
            return prp.ValueString();
        }

        /// <summary>
        /// convert length property to a string without unit 
        /// </summary>
        /// <param name="value">length</param>
        /// <returns>converted string</returns>
        protected virtual string LengthToStringWithoutUnit(float value)
        {
            // Same conversion as LengthToString, but only the value text is returned, without the
            // unit.
            Property prp = new Property(UNIT_CLASS.LENGTH, new ValueHolder(value, (UNIT)Settings.GetUnits().Length));
            prp.SetUpStrVal();
            return prp.ValueHolder.StrVal;
        }

        /// <summary>
        /// convert length property to a string without unit 
        /// </summary>
        /// <param name="vh">value holder</param>
        /// <returns>converted string</returns>
        protected string LengthToStringWithoutUnit(ValueHolder vh)
        {
            // Formats in the holder's own unit and returns only the value text; unlike
            // LengthToString, there is no null check here.
            Property prp = new Property(UNIT_CLASS.LENGTH, vh);
            prp.SetUpStrVal();
            return prp.ValueHolder.StrVal;
        }

        /// <summary>
        /// convert length property to a string
        /// </summary>
        /// <param name="length">length</param>
        /// <returns>converted string</returns>
        protected virtual string RoundedLengthToString(float length)
        {
            // Rounds according to the current project's settings before formatting, with the unit
            // included.
            return Utils.RoundLengthProperty(length, FlexProject.CurrentProject.Settings).ValueString();
        }

        /// <summary>
        /// convert length property to a string without unit
        /// </summary>
        /// <param name="length">length</param>
        /// <returns>converted string</returns>
        protected virtual string RoundedLengthToStringWithoutUnit(float length)
        {
            // Same rounding, but only the value text is returned.
            return Utils.RoundLengthProperty(length, FlexProject.CurrentProject.Settings).ValueHolder.StrVal;
        }

        /// <summary>
        /// format width string to "1.1/1.2mm"
        /// </summary>
        /// <param name="valueVH">value holder</param>
        /// <returns>converted string</returns>
        protected string UnitClassToString(UNIT_CLASS unit, ValueHolder valueVH)
        {
            // Null or invalid holders give an empty string. Otherwise the value is formatted with
            // the given unit class, including its unit.
            if (valueVH == null || !valueVH.IsValid)
            {
                return string.Empty;
            }
            Property prp = new Property(unit, valueVH);
            prp.SetUpStrVal();
            return prp.ValueString();
        }

        public Point3 GetClipPointPosition(int index)
        {
            // Returns the renderable's key point for index, or Point3.Invalid without a
            // synchronized renderable; range handling is left to the renderable.
            var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
            if (rndr == null)
            {
                return Point3.Invalid;
            }
            return rndr.GetKeyPointPosition(index);
        }

        // The base class has no hook-up position. RehookUpMe with move subtracts two of these
        // values, so subclasses that take part in moves override it.
        public virtual Point3 GetHookUpDefaultPosition()
        {
            return Point3.Invalid;
        }

        // The base class has no BOM annotation master and returns null.
        public virtual IDrawingLibraryPart GetBOMAnnMasterLibraryOcc()
        {
            return null;
        }

        /// <summary>
        /// synchronize with menmber GetModifySignalData
        /// the overloader must reduce the List<DynamicCommandItem>
        /// to a few depending on the OccNBasePoint
        /// </summary>
        /// <returns></returns>
        public virtual object GetModifySignalData(bool init, object data)
        {
            // Returns null in the base class. The rotate send methods call it with init true
            // before applying the move and with init false afterwards, and they use the second
            // result as outData.
            return null;
        }

        protected void StoreUndoTransformListForDynCmd(BaseTransform2DVHSyncRenderable rndr2)
        {
            // The renderable lists its transform properties into a fresh dictionary, which
            // replaces whatever snapshot _internalCustomStorage held.
            // GetDynamicCmdsForUndoTransformList later reads it back.
            var dict = new Dictionary<string, ChangedItem>();
            rndr2.AddToTransformUndoList(dict);
            _internalCustomStorage = dict;
        }

        protected void StoreUndoModifyListForDynCmd(BaseTransform2DVHSyncRenderable rndr2)
        {
            // Same as the transform variant but uses the renderable's modify list; the matching
            // reader is GetDynamicCmdsForUndoModifyList.
            var dict = new Dictionary<string, ChangedItem>();
            rndr2.AddToModifyUndoList(dict);
            _internalCustomStorage = dict;
        }

        protected List<DynamicCommandItem> GetDynamicCmdsForUndoTransformList(BaseTransform2DVHSyncRenderable rndr2)
        {
            // Requires _internalCustomStorage to hold the dictionary from
            // StoreUndoTransformListForDynCmd. Callers test this with "is" first because the same
            // field can hold a TransformSnapshot. The renderable completes the stored entries,
            // which then become a single property-change command with a null owner.
            rndr2.FillTransformUndoList((Dictionary<string, ChangedItem>)_internalCustomStorage);
            var chots = new List<ChangedItem> ();
            chots.AddRange(((Dictionary<string, ChangedItem>)_internalCustomStorage).Values);
            DynamicCommandItem cmd = new DynamicCommandItem(null, DynamicCommands.CmdPropertyChange, chots);
            return new List<DynamicCommandItem>() { cmd };
        }

        protected List<DynamicCommandItem> GetDynamicCmdsForUndoModifyList(BaseTransform2DVHSyncRenderable rndr2)
        {
            // Same pattern as the transform variant, reading the dictionary stored by
            // StoreUndoModifyListForDynCmd.
            rndr2.FillModifyUndoList((Dictionary<string, ChangedItem>)_internalCustomStorage);
            var chots = new List<ChangedItem>();
            chots.AddRange(((Dictionary<string, ChangedItem>)_internalCustomStorage).Values);
            DynamicCommandItem cmd = new DynamicCommandItem(null, DynamicCommands.CmdPropertyChange, chots);
            return new List<DynamicCommandItem>() { cmd };
        }

        protected void InternalSnaphotRotateRotation(object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // Any older snapshot is cleared first, so a missing renderable leaves no stale undo
            // data. With a renderable, its current Z rotation becomes the base angle and its
            // transform undo list is stored. Propagation always continues with UpdateCD2D.
            _internalCustomStorage = null;
            var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
            if (rndr != null)
            {
                _imoveAngle = rndr.Rotation.Z;
                StoreUndoTransformListForDynCmd(rndr);
            }
            outContinue = true;
            outData = data;
            outForcedInvoker = null;
            outAction = RelationAction.UpdateCD2D;
        }

        protected void InternalSnaphotRotateTranslation(object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            _internalCustomStorage = null;
            // The rotation center arrives as a Point3 in data. Any other data counts as invalid,
            // which skips the capture but still lets propagation continue.
            Point3 centerAnchor = data is Point3 ? (Point3)data : Point3.Invalid;
            var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
            if (rndr != null && centerAnchor.IsValid())
            {
                InternalSnaphotRotateTranslationCore(rndr, centerAnchor);
                StoreUndoTransformListForDynCmd(rndr);
            }
            outContinue = true;
            outData = data;
            outForcedInvoker = null;
            outAction = RelationAction.UpdateCD_Internal;
        }

        protected virtual void InternalSnaphotRotateTranslationCore(BaseTransform2DVHSyncRenderable rndr, Point3 centerAnchor)
        {
            // Stores the translation in polar form around the center. Example: a center at (0,0)
            // and a translation of (3,4) give a distance of 5 and the angle of that point measured
            // from the X axis.
            _imoveAngle = Math2D.GetAngleFromXAxis(centerAnchor, (Point3)rndr.Translation);
            _imoveDistance = (rndr.Translation.ToPoint3() - centerAnchor).ToVector3().Length;
        }

        protected List<DynamicCommandItem> SendSignalRotateRotation(object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            List<DynamicCommandItem> res = null;
            // The center's Z carries the extra rotation for this step and is set to 0 before the
            // center is used in 2D. Example: a snapshot angle of 30 and a center of (5,5,15) set a
            // rotation of 45 around (5,5,0). This relies on InternalSnaphotRotateRotation having
            // captured _imoveAngle first.
            Point3 centerAnchor = data is Point3 ? (Point3)data : Point3.Invalid;
            var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
            GetModifySignalData(true, null);
            if (rndr != null && centerAnchor.IsValid())
            {
                float additionalRot = centerAnchor.Z;
                centerAnchor.Z = 0;
                rndr.RotationAroundCenter = new RotationAroundCenter(new Vector3(0, 0, _imoveAngle + additionalRot), centerAnchor, true);
            }
            // Undo commands are produced only when requested and when the storage still holds the
            // dictionary from the snapshot phase; otherwise res stays null.
            if (useSnapshot && rndr != null && _internalCustomStorage is Dictionary<string, ChangedItem>)
            {
                res = GetDynamicCmdsForUndoTransformList(rndr);
            }
            outContinue = true;
            // The second GetModifySignalData call runs after the move, so its result describes the
            // state after the move.
            outData = GetModifySignalData(false, null);
            outForcedInvoker = null;
            outAction = RelationAction.UpdateCD2D;
            return res;
        }

        protected List<DynamicCommandItem> SendSignalRotateTranslation(object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            List<DynamicCommandItem> res = null;
            // Same data contract as SendSignalRotateRotation: the center's Z holds the extra
            // angle, and the move itself is done by SendSignalRotateTranslationCore using the
            // captured distance and angle.
            Point3 centerAnchor = data is Point3 ? (Point3)data : Point3.Invalid;
            var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
            GetModifySignalData(true, null);
            if (rndr != null && centerAnchor.IsValid())
            {
                float additionalRot = centerAnchor.Z;
                centerAnchor.Z = 0;
                SendSignalRotateTranslationCore(rndr, centerAnchor, additionalRot);
            }
            // As in the rotation variant, undo commands are built only from a dictionary snapshot
            // and only when useSnapshot is set.
            if (useSnapshot && rndr != null && _internalCustomStorage is Dictionary<string, ChangedItem>)
            {
                res = GetDynamicCmdsForUndoTransformList(rndr);
            }
            outContinue = true;
            outData = GetModifySignalData(false, null);
            outForcedInvoker = null;
            outAction = RelationAction.UpdateCD_Internal;
            return res;
        }

        protected virtual void SendSignalRotateTranslationCore(BaseTransform2DVHSyncRenderable rndr, Point3 centerAnchor, float angle)
        {
            // Places the translation at the captured distance from the center, along the captured
            // angle plus angle. Example: with a distance of 5 and an extra angle of 0, the result
            // is the translation recorded in the snapshot.
            rndr.Translation = Math2D.GetRelativePoint(centerAnchor, _imoveDistance, _imoveAngle + angle).ToVector3();
        }

        protected List<DynamicCommandItem> SendSignalTranslationHandlerCableDrawing(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // Always returns a list, possibly empty, and passes the action and data through
            // unchanged while propagation continues.
            List<DynamicCommandItem> res = new List<DynamicCommandItem>();
            outData = data;
            outContinue = true;
            outAction = action;
            outForcedInvoker = null;

            // Only UpdateDrawingConstAndDerByCmd carrying a sequence of change items is handled.
            // In that case one command is added even when no Translation item passes the filter.
            if (action == RelationAction.UpdateDrawingConstAndDerByCmd)
            {
                if (data is IEnumerable<ChangedItem>)
                {
                    IEnumerable<ChangedItem> changedItems = (IEnumerable<ChangedItem>)data;

                    //virtual harness modify setback
                    List<ChangedItem> its = new List<ChangedItem>();
                    foreach (ChangedItem it in changedItems.Where(it => it.PropertyName == "Translation" && FilterRotationDynamicCmdChangeItems(action, it)))
                    {
                        ChangedItem newIt = new ChangedItem(this, it.PropertyName, null, null, it.UseBufferValue);

                        // The old and new values are read crosswise, so newVal - oldVal equals the
                        // source item's old value minus its new value. Subtracting that below
                        // therefore applies the source's own delta.
                        Vector3 newVal = (Vector3)it.OldValue;
                        Vector3 oldVal = (Vector3)it.NewValue;
                        Vector3 curVal;
                        if (!it.UseBufferValue)
                        {
                            curVal = Translation;
                        }
                        else
                        {
                            // With UseBufferValue, the base is the translation buffered in the
                            // TransformSnapshot from InternalSnaphotCreate; the cast expects that
                            // snapshot type. When the storage is empty, the live translation is
                            // used instead.
                            if (_internalCustomStorage != null)
                            {
                                TransformSnapshot tfsnap = (TransformSnapshot)_internalCustomStorage;
                                curVal = tfsnap.Translation.ToVector3();
                            }
                            else
                            {
                                curVal = Translation;
                            }
                        }
                        newIt.OldValue = curVal;
                        // Example: a source moved from (0,0,0) to (10,5,0) and a current value of
                        // (100,100,0) give (110,105,0).
                        newIt.NewValue = curVal - (newVal - oldVal);
                        its.Add(newIt);
                    }

                    // All translated items for this occurrence are gathered into one
                    // property-change command owned by this occurrence.
                    res.Add(new DynamicCommandItem(this, DynamicCommands.CmdPropertyChange, its));
                }
            }

            return res;
        }

        protected virtual bool FilterRotationDynamicCmdChangeItems(RelationAction action, ChangedItem chIt)
        {
            // The base class accepts every Translation item; subclasses can narrow the set per
            // action.
            return true;
        }

        /// <summary>
        /// Update all object contents
        /// </summary>
        /// <param name="setStyle">if true UpdateColors with driver
        /// color and its valid config will be called</param>
        public virtual void UpdateContent(bool setStyle = false)
        {
            // Refreshes with the nailboard's current display configuration and, separately, with
            // the cable drawing's. If neither cast matches, nothing is refreshed.
            if (Nailboard != null)
            {
                UpdateContent(Nailboard.CurrentDisplayConfiguration, setStyle);
            }

            if (CableDrawing != null)
            {
                UpdateContent(CableDrawing.CurrentDisplayConfiguration, setStyle);
            }
        }

        public virtual void UpdateContent(DisplayConfiguration displayConfiguration, bool applyDisplayConfiguration)
        {
            // The configuration and decoration set are applied only when requested and not
            // suppressed by AvoidApplyDisplayConfiguration. The decoration set is extracted after
            // the configuration itself has been applied.
            if (applyDisplayConfiguration && !AvoidApplyDisplayConfiguration)
            {
                this.ApplyDisplayConfiguration(displayConfiguration);
                this.SetDecorationSet(displayConfiguration);
            }

            // Graphics, UVP evaluation and color inversion always run in this order, even when the
            // configuration step is skipped. Colors are inverted last, against the drawing
            // background.
            this.SetGraphics();
            this.EvaluateUVP();
            UpdateColors(Drawing.BackgroundColor);
        }

        /// <summary>
        /// Checks nailboard display configuration and sets decorations and primary graphics
        /// </summary>
        /// <param name="setStyle"></param>
        public virtual void UpdateContent(NailboardDisplayConfiguration displayConfiguration, bool setStyle)
        {
            // The cast selects the DisplayConfiguration overload; without it, overload resolution
            // would pick this method again and recurse endlessly.
            this.UpdateContent((DisplayConfiguration)displayConfiguration, setStyle);
        }

        /// <summary>
        /// UVP (multi-purpose callback)
        /// </summary>
        /// <param name="context"></param>
        public override void EvaluateUVP(object context = null)
        {
            // The base evaluation runs first, then the decorations' own UVP, and the layout last
            // so it reflects both.
            base.EvaluateUVP(context);

            this.AsDecorable.EvaluateUVP();
            this.SetLayout();
        }

        // Empty in the base class; UpdateContent calls it only when a configuration is to be
        // applied.
        protected virtual void ApplyDisplayConfiguration(DisplayConfiguration style)
        {

        }

        /// <summary>
        /// called by display configuration to handle post style operation
        /// </summary>
        public virtual void AfterDisplayConfigApplication()
        {

        }

        protected void SetDecorationSet(DisplayConfiguration style)
        {
            // The decorable view extracts this occurrence's decoration set from the configuration,
            // and the set is then stored through the overload below.
            this.SetDecorationSet(this.AsDecorable.ExtractDecorationSet(style));
        }

        protected void SetDecorationSet(DecorationSet dSet)
        {
            IDecorableOccurrence decOcc = AsDecorable;
            // Assignment is skipped when the occurrence is not decorable.
            if (decOcc != null)
            {
                decOcc.DecorationSet = dSet;
            }
        }

        protected virtual void SetGraphics()
        {
            // The decoration occurrence must exist before the decorable view builds its graphics.
            this.AsDecorable.EnsureDecorationOcc();

            this.AsDecorable.SetGraphics();
        }

        protected virtual void SetLayout()
        {
            // Layout is delegated entirely to the decorable view; EvaluateUVP calls this last.
            AsDecorable.SetLayout();
        }

        /// <summary>
        /// Applies line width, pattern and color
        /// </summary>
        /// <param name="styleSettings">settings</param>
        protected void SetStyleWidthPatternColor(LineStyleSettingsItem styleSettings)
        {
            // A clone is assigned so the renderable does not share the settings item's ValueHolder
            // instance. As with the other setters, width and pattern are dropped when no
            // synchronized renderable exists.
            Width_VH = styleSettings.LineWidth.Clone();
            LinePattern = styleSettings.Pattern;
            LineColorSettingsItem lcSettings;
            // Color is applied only for LineColorSettingsItem settings; plain line style settings
            // keep the current color.
            if ((lcSettings = styleSettings as LineColorSettingsItem) != null)
            {
                Color = lcSettings.Color;
                //Drawing is sometimes null if it is initially created, Drawing is added after
                //it will be finished after the first center cmd operation!
                UpdateColors(Drawing.BackgroundColor);
            }
        }

        /// <summary>
        /// Adds graphic representation
        /// Only representation with no flag set will be
        /// the main graphic representation
        /// </summary>
        /// <param name="br">The one to be added</param>
        public override void AddRenderable(IRenderable br)
        {
            // Null is ignored. _graphicLoaded is set before the renderable is handed to the
            // drawing, and _graphicsAttached after that call returns.
            if (br != null)
            {
                _graphicLoaded = true;
                Drawing.AddRenderable(this, br);
                _graphicsAttached = true;
            }
        }

        protected override void HandleLoadedGraphics(IRenderable br, DictionaryBidirectional<string, string> renumber, int level)
        {
            base.HandleLoadedGraphics(br, renumber, level);
            // After the base handling, each loaded renderable whose level is not -1 gets
            // TransferSelection set.
            if (level != -1)
            {
                br.TransferSelection = true;
            }
        }

        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // For derivation-path moves from a sub-harness, the transform undo list is stored so
            // SendSignal can emit undo commands. Without a renderable, this case falls through to
            // the checks below.
            if (action == RelationAction.UpdateModifyDerivationPath && prevInvoker is Nailboard.OccNSubHarness)
            {
                _internalCustomStorage = null;
                var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                if (rndr != null)
                {
                    StoreUndoTransformListForDynCmd(rndr);
                    outContinue = true;
                    outData = data;
                    outForcedInvoker = null;
                    outAction = RelationAction.UpdateCD_Internal;
                    return;
                }
            }

            if (action == RelationAction.UpdateDrawingConstAndDerByCmd)
            {
                // Translation, rotation, scale and matrix are buffered as a TransformSnapshot.
                // SendSignalTranslationHandlerCableDrawing reads its translation for items with
                // UseBufferValue.
                _internalCustomStorage = new TransformSnapshot((Point3)Translation, (Point3)Rotation, (Point3)Scale, Transform.Matrix);
                outData = data;
                outAction = action;
                outForcedInvoker = null;
                outContinue = true;
                return;
            }

            // Any other action stops propagation at this occurrence.
            outContinue = false;
            outData = null;
            outForcedInvoker = null;
            outAction = RelationAction.Nothing;
        }

        public override List<DynamicCommandItem> SendSignal(
                object origInvoker,
                object forcedInvoker,
                object prevInvoker,
                RelationAction action,
                RelationHolder2 relHolder,
                object data,
                out object outForcedInvoker,
                out bool outContinue,
                out RelationAction outAction,
                out object outData, bool useSnapshot)
        {
            if (action == RelationAction.UpdateModifyDerivationPath && prevInvoker is Nailboard.OccNSubHarness)
            {
                // A valid Vector3 offset from the sub-harness moves the occurrence by that amount.
                // Any other data falls through to the later checks.
                if (data != null && data is Vector3 && ((Vector3)data).IsValid())
                {
                    List<DynamicCommandItem> res = null;
                    TransformBy((Vector3)data);
                    // Undo commands are built only from the dictionary stored by
                    // InternalSnaphotCreate for this same case.
                    if (useSnapshot)
                    {
                        var rndr = GetRenderable() as BaseTransform2DVHSyncRenderable;
                        if (rndr != null && _internalCustomStorage is Dictionary<string, ChangedItem>)
                        {
                            res = GetDynamicCmdsForUndoTransformList(rndr);
                        }
                    }
                    outContinue = true;
                    outData = data;
                    outForcedInvoker = null;
                    outAction = RelationAction.UpdateCD_Internal;
                    return res;
                }
            }

            if (action == RelationAction.UpdateModifyDerivationPathCmd)
            {
                List<DynamicCommandItem> res = null;
                // A bool in data means enabled, so Disable takes its negation, and any other data
                // disables. Example: true enables, while false or null disables.
                Disable = data != null && data is bool ? !(bool)data : true;
                if (useSnapshot)
                {
                    // The undo command carries the original data, not the resulting Disable value.
                    DynamicCommandItem cmd = new DynamicCommandItem(this, DynamicCommands.CmdEnableDisableOccs, data);
                    res = new List<DynamicCommandItem>();
                    res.Add(cmd);
                }
                outContinue = true;
                outData = data;
                outForcedInvoker = null;
                outAction = action;
                return res;
            }

            //continue for cable drawing
            if (action == RelationAction.UpdateDrawingConstAndDerByCmd)
            {
                // Changes coming from another nailboard occurrence are ignored unless it is a
                // ClassicClipping master of this one, and ignored cases reach the stop branch
                // below. Every other invoker, including one that is not an occurrence, goes to the
                // cable drawing translation handler.
                if (prevInvoker is OccBaseNailboard && !_organizer.GetMasterOccs(this, RelationType.ClassicClipping).Contains(prevInvoker))
                {
                    //do nothing (dimensions)
                }
                else
                {
                    return SendSignalTranslationHandlerCableDrawing(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
                }

            }


            // Unhandled actions stop propagation and produce no commands.
            outContinue = false;
            outData = null;
            outForcedInvoker = null;
            outAction = RelationAction.Nothing;
            return null;
        }

        public override IEnumerable<IRelation> ConstraintsRelations
        {
            get
            {
                // Forwards to the base class without change; ShowProperty in this class hides it.
                return base.ConstraintsRelations;
            }
            set
            {
                base.ConstraintsRelations = value;
            }
        }

        /// <summary>
        /// Updates drawing representation colors (inverts if nessesary)
        /// </summary>
        /// <param name="backgroundColor">drawing background color</param>
        public virtual void UpdateColors(FlexColor backgroundColor)
        {
            // The delegate is declared as null first so the lambda can call itself when it
            // recurses into children. Each layer renderable's color is replaced by
            // CreateInvertedIfRequired against the background, and the same is done down the child
            // tree. Children that are not layer renderables are skipped along with their
            // descendants.
            Action<BaseTransform2DLayerRenderable> invertColor = null;
            invertColor = renderable =>
            {
                if (renderable == null) return;
                renderable.Color = renderable.Color.CreateInvertedIfRequired(backgroundColor);
                renderable.Children.OfType<BaseTransform2DLayerRenderable>().ForEach(invertColor);
            };
            GetRenderables().OfType<BaseTransform2DLayerRenderable>().ForEach(invertColor);
        }

        public override bool ShowProperty(string name)
        {
            // A property hidden by the base class stays hidden. The checks below hide the library,
            // commercial, relation and read-only mirror properties for nailboard occurrences.
            if (!base.ShowProperty(name))
            {
                return false;
            }

            if ("Anchored" == name)
            {
                return false;
            }

            if ("Width_VH_RO" == name)
            {
                return false;
            }

            if ("LinePattern_RO" == name)
            {
                return false;
            }

            if ("LibraryName" == name)
            {
                return false;
            }

            if ("LibraryVariant" == name)
            {
                return false;
            }

            if ("AvoidApplyDisplayConfiguration" == name)
            {
                // Shown only for occurrences that can be styled, since only those respond to the
                // flag in UpdateContent.
                return this is IStyleableOccurrence;
            }

            if ("LeadTime" == name)
            {
                return false;
            }

            if ("Temperature" == name)
            {
                return false;
            }

            if ("ManufacturingColor" == name)
            {
                return false;
            }

            if ("MinimumOrderQuantity" == name)
            {
                return false;
            }

            if ("ERPNumber" == name)
            {
                return false;
            }

            if ("WeightPerUnit" == name || "WeightPerItem" == name)
            {
                return false;
            }

            if ("CostPerUnit" == name || "CostPerItem" == name)
            {
                return false;
            }

            if ("Supplier" == name)
            {
                return false;
            }

            if ("Manufacturer" == name)
            {
                return false;
            }

            if ("ElOptions" == name)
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

            if ("InBom" == name)
            {
                return false;
            }

            if ("ConstraintsRelations" == name)
            {
                return false;
            }

            // Each transform property disappears when its action is disabled. Example: with
            // Translate in DisabledActions, Translation_VH is hidden while Rotation_VH still shows
            // unless Rotate is also disabled.
            if ("Translation_VH" == name && (DisabledActions & OccurrenceActionType.Translate) != 0)
            {
                return false;
            }

            if ("Rotation_VH" == name && (DisabledActions & OccurrenceActionType.Rotate) != 0)
            {
                return false;
            }

            if ("Scale_VH" == name && (DisabledActions & OccurrenceActionType.Scale) != 0)
            {
                return false;
            }

            // Any name not listed is shown.
            return true;
        }

        protected bool IsMyLibraryProperty(string name, bool isDerivable, bool perItem)
        {
            // Tells whether name is one of the library-backed properties. Library name, variant,
            // lead time, temperature, manufacturing color, minimum order quantity and ERP number
            // always qualify.
            if ("LibraryName" == name)
            {
                return true;
            }

            if ("LibraryVariant" == name)
            {
                return true;
            }

            if ("LeadTime" == name)
            {
                return true;
            }

            if ("Temperature" == name)
            {
                return true;
            }

            if ("ManufacturingColor" == name)
            {
                return true;
            }

            if ("MinimumOrderQuantity" == name)
            {
                return true;
            }

            if ("ERPNumber" == name)
            {
                return true;
            }

            // perItem decides which weight and cost names count. Example: with perItem true,
            // WeightPerItem is accepted and WeightPerUnit is rejected.
            if (!perItem && "WeightPerUnit" == name)
            {
                return true;
            }

            if (!perItem && "CostPerUnit" == name)
            {
                return true;
            }

            if (perItem && "WeightPerItem" == name)
            {
                return true;
            }

            if (perItem && "CostPerItem" == name)
            {
                return true;
            }

            // Supplier, Manufacturer and ElOptions count only for derivable occurrences, and
            // ElOptions only when the nailboard's data source holds at least one option. That
            // ElOptions check reads Nailboard, so it expects a nailboard organizer.
            if (isDerivable)
            {
                if ("Supplier" == name)
                {
                    return true;
                }

                if ("Manufacturer" == name)
                {
                    return true;
                }

                if ("ElOptions" == name && Nailboard.NailboardDataSources.ElOptions.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

    }
}

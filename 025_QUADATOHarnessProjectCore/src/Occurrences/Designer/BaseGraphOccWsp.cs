/*
 * Abstract base for designer occurrences that carry a transform and a renderable in the 3D scene
 * graph. The translation, rotation and scale properties, in vector and value-holder form, read and
 * write the attached R3DBaseTransformRenderable only while graphics are attached; otherwise they
 * return Invalid or null and ignore writes. Each rapid-prototype (RP) sales value has one rule: a
 * per-occurrence override is used only when RP mode is on and the override is set, otherwise the
 * value comes from the library entity. When the project setting RPShareCommonProperties is on, an
 * RP setter copies the value to every occurrence with the same library ID. ShowProperty picks
 * which of these values the property grid shows from the RP flag and whether a library entity
 * exists. While graphics load, material GUIDs on scene nodes are resolved to versioned materials
 * and cached in _materialDictionary, which GetUsedLibObjects then reports.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Base class for occurrences, which have an ability to modify their placement in space and some graphical representation in the 3D space graph
    /// </summary>
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "BaseWsAuxiliaryObject"), ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName = "BaseWdAuxiliaryObject")] 
    [Serializable]
    [ApiPropertyRedefine(ApiName = "Supplier",
            PropertyType = "LibraryPartNumber",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Supplier/*",
			IsReadOnly = false,
			IsRpEnabled = GenerateRpProperty.OverrideValue,
            Style = PropertyStyle.Reference, 
			DataRequest = ApiDataReaderRequest.AllProperties,
			HpdName = "Supplier")]
    [ApiPropertyRedefine(ApiName = "Manufacturer",
            PropertyType = "LibraryPartNumber",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Manufacturer/*",
			IsReadOnly = false,
			IsRpEnabled = GenerateRpProperty.OverrideValue,            
			Style = PropertyStyle.Reference, 
			DataRequest = ApiDataReaderRequest.AllProperties,
			HpdName = "Manufacturer")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] {"Supplier", "Manufacturer", "InBom", "P8Exportable"}, InheritThisAttribute = false)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] {"Anchored" }, InheritThisAttribute = false)]
    public abstract class BaseGraphOccWsp : BaseGraphOcc, IDesignerOccurrence
    {
        // Persisted under the key "hbc" and read and written only through HiddenByConfiguration,
        // which has no side effects such as dirtying the document.
        [Serialized("hbc")] protected bool _hiddenByConfiguration;
        // Maps a scene-node material GUID to the versioned material resolved for it in
        // InitRenderableDuringLoad. It stays null until the first material is resolved, and its
        // values are appended to GetUsedLibObjects.
        [Serialized("matstyle")] protected Dictionary<Guid, GUIDVer> _materialDictionary;
        // Persisted library transformation. Here it is only stored and returned through
        // OriginalLibTransformation, with no dirty marking.
        [Serialized("libtransf")] protected Matrix4 _originalLibTransformation;
        // Persisted with the occurrence under the key "ppcn".
        [Serialized("ppcn")] protected string _proPanelCategoryName;

        // Leaves organizer, library ID and name unset and initializes only the disabled actions.
        // GetDefaultDisabledActions is virtual, so a derived override runs here before the derived
        // constructor body and must not rely on derived fields.
        protected BaseGraphOccWsp()
        {
            // The default here is OccurrenceActionType.Scale, unless a derived class overrides
            // GetDefaultDisabledActions.
            _disabledActions = this.GetDefaultDisabledActions();
        }

        /// <summary>
        /// Constructor for derived classes
        /// </summary>
        /// <param name="workspace">Workspace for which this occurrence is created</param>
        protected BaseGraphOccWsp(FlexBaseOrganizer workspace, bool autoInitiateOccurrenceName = true) : this(workspace, String.Empty, 0, autoInitiateOccurrenceName)
        {
        }

        // The workspace-only constructor chains here with an empty library ID and version 0. The
        // base constructor runs first, so _organizer is already set when the name is generated
        // below.
        protected BaseGraphOccWsp(FlexBaseOrganizer organizer, string libID, int libVersion, bool autoInitiateOccurrenceName = true)
            : base(organizer)
        {
            // Set again here because the parameterless constructor is not part of this chain.
            _disabledActions = this.GetDefaultDisabledActions();

            _libID = libID;
            _libVersion = libVersion;           

            // A name can only be generated through the organizer's factory. With no organizer, or
            // with autoInitiateOccurrenceName false, the name is left as the base constructor set
            // it.
            if (_organizer != null && autoInitiateOccurrenceName)
            {
                _name = _organizer.OccurrenceFactory.GenerateOccName(this);
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether the occurrence is exportable
        /// </summary>
        public virtual bool IsExportable
        {
            // The base default is that nothing is exportable. Derived types override this together
            // with GetExportableChildren.
            get { return false;  }
        }

        public virtual IEnumerable<BaseGraphOccWsp> GetExportableChildren()
        {
            // A new empty list is returned on each call, so by default no children are exported
            // and callers may modify the result.
            return new List<BaseGraphOccWsp>();
        }
      
        /// <summary>
        /// Sets occurrence's Harness object to which it will be attached to
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddToHarness, QUADATO.Harness.Designer", Name = "pgnHarness", Description = "pgdHarness", Category = "pgcGeneral")]
        public override BaseOccurrence PG_Harness
        {
            get
            {
                return base.PG_Harness;
            }
            set
            {
                // The harness relation for all linked parts is created before the base setter
                // stores the value. A value that is not an OccHarness reaches
                // CreateHarnessRelation as null because of the as cast.
                RelationsContructor.CreateHarnessRelation(this.GetLinkedParts(), value as OccHarness);
                base.PG_Harness = value;
            }
        }

        /// <summary>
        /// Sets occurrences part supplier number
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlSupplierNr, QUADATO.Harness.Designer", Name = "pgnSupplierID", Description = "pgdSupplierID", Category = "pgcAdvanced")]
        public override BaseOccurrence PG_SupplierID
        {
            get
            {
                // Both accessors only defer to the base. The override exists to attach the
                // supplier-number editor and the pgcAdvanced category.
                return base.PG_SupplierID;
            }
            set
            {
                base.PG_SupplierID = value;
            }
        }

        /// <summary>
        /// Sets occurrences part manufacturer number
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlManufacturerNr, QUADATO.Harness.Designer", Name = "pgnManufacturerID", Description = "pgdManufacturerID", Category = "pgcAdvanced")]
        public override BaseOccurrence PG_ManufacturerID
        {
            get
            {
                // Pure pass-through to the base. The override only carries the manufacturer-number
                // editor attribute.
                return base.PG_ManufacturerID;
            }
            set
            {
                base.PG_ManufacturerID = value;
            }
        }

        /// <summary>
        /// Sets linked alternate parts
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAlternateParts, QUADATO.Harness.Designer", Name = "pgnAlternativeParts", Description = "pgdAlternativeParts", Category = "pgcGeneral")]
        public override BaseOccurrence PG_AlternativeParts
        {
            get
            {
                // Pure pass-through to the base, so alternate-part linking is handled by the base
                // property. Whether the grid shows it is decided in ShowProperty.
                return base.PG_AlternativeParts;
            }
            set
            {
                base.PG_AlternativeParts = value;
            }
        }

        /// <summary>
        /// Gets or sets occurrence's position in all three dimensions relative to the stage coordinate system
        /// </summary>
        [ApiProperty(ApiName = "Position",
            PropertyType = "TransformProperty<LengthProperty>",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Position/*",
            Style = PropertyStyle.Reference,            
            DataRequest = ApiDataReaderRequest.AllProperties,
			ApiClassNames = new[] 
			{ 
				"OccWdAuxiliaryControlPoint", "OccWsAuxiliaryControlPoint", "OccWdAuxiliaryCoordinateSystem", "OccWsAuxiliaryCoordinateSystem", "OccWdAuxiliaryPlane", "OccWsAuxiliaryPlane", "OccWdAuxiliaryPoint", "OccWsAuxiliaryPoint", 
				"BaseWdConnectableObject", "BaseWsConnectableObject", "OccWsDrawing", "BaseWdLeadingPart", "BaseWsLeadingPart", "OccWdEnclosure", "OccWsEnclosure", "OccWdLayoutSpace", "OccWsLayoutSpace", "OccWdTerminalStrip", "OccWsTerminalStrip", "BaseWdAssembly", "BaseWsAssembly", 
				"OccWdImage", "OccWsImage", "OccWdLoop", "OccWsLoop", "OccWdRibbonControlPoint", "OccWsRibbonControlPoint", "OccWdAnnotation", "OccWsAnnotation", "BaseWdSpecialComponent", "BaseWsSpecialComponent", "OccWdEndControlPoint", "OccWsEndControlPoint", "BaseWdCableTie", "BaseWsCableTie",
				"OccWdSharedControlPoint", "OccWsSharedControlPoint", "OccWsContinuousControlPoint", "OccWdContinuousControlPoint", "OccWdDrawing", "OccWdAuxiliaryPin",
                "BaseWsLabel", "BaseWdLabel", "OccWsAuxiliaryPin"
			})]
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DTranslationEditor, QUADATO.Harness.Designer", Name = "pgnTranslation", Description = "pgdTranslation", Category = "pgcPosition", UnitClass = UNIT_CLASS.LENGTH)]
        public virtual ValueHolderList Translation_VH
        {
            get
            {
                // Returns null when graphics are detached or when the renderable is not an
                // R3DBaseTransformRenderable, so callers of this getter must handle null.
                if (_graphicsAttached)
                {
                    R3DBaseTransformRenderable rndr = GetRenderable() as R3DBaseTransformRenderable;
                    if (rndr != null)
                    {
                        return rndr.Translation_VH;
                    }
                }
                return null;
            }
            set
            {
                // Like the other transform setters, this one marks the document dirty.
                if (_graphicsAttached)
                {
                    R3DBaseTransformRenderable rndr = GetRenderable() as R3DBaseTransformRenderable;
                    if (rndr != null)
                    {
                        // When graphics are not attached, the assigned value is dropped without
                        // any effect.
                        rndr.Translation_VH = value;
                    }
                    // This runs whenever graphics are attached, even when the renderable cast
                    // failed and nothing was written.
                    SetDocumentDirty();
                }
            }
        }

        /// <summary>
        /// Gets or sets occurrence's rotation in all three dimensions around it's axis (Local rotation)
        /// </summary>
        [ApiProperty(ApiName = "Rotation",
            PropertyType = "TransformProperty<AngleProperty>",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Rotation/*",
            Style = PropertyStyle.Reference,            
            DataRequest = ApiDataReaderRequest.AllProperties,
			ApiClassNames = new[] 
			{ 
				"OccWdAuxiliaryControlPoint", "OccWsAuxiliaryControlPoint", "OccWdAuxiliaryCoordinateSystem", "OccWsAuxiliaryCoordinateSystem", "OccWdAuxiliaryPlane", "OccWsAuxiliaryPlane", "OccWdAuxiliaryPoint", "OccWsAuxiliaryPoint", 
				"BaseWdConnectableObject", "BaseWsConnectableObject", "OccWsDrawing", "BaseWdLeadingPart", "BaseWsLeadingPart", "OccWdEnclosure", "OccWsEnclosure", "OccWdLayoutSpace", "OccWsLayoutSpace", "OccWdTerminalStrip", "OccWsTerminalStrip", "BaseWdAssembly", "BaseWsAssembly", 
				"OccWdImage", "OccWsImage", "OccWdLoop", "OccWsLoop", "OccWdDrawing", "OccWsRibbonControlPoint", "OccWdRibbonControlPoint"
			})]
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DRotationEditor, QUADATO.Harness.Designer", Name = "pgnRotation", Description = "pgdRotation", Category = "pgcPosition", UnitClass = UNIT_CLASS.ANGLE)]
        public virtual ValueHolderList Rotation_VH
        {
            get
            {
                // Same rule as Translation_VH: null without attached graphics or without a
                // transform renderable.
                if (_graphicsAttached)
                {
                    R3DBaseTransformRenderable rndr = GetRenderable() as R3DBaseTransformRenderable;
                    if (rndr != null)
                    {
                        return rndr.Rotation_VH;
                    }
                }
                return null;
            }
            set
            {
                if (_graphicsAttached)
                {
                    R3DBaseTransformRenderable rndr = GetRenderable() as R3DBaseTransformRenderable;
                    if (rndr != null)
                    {
                        // The rotation holder goes straight to the renderable. Nothing is stored
                        // on the occurrence, so a detached occurrence cannot hold a rotation
                        // through this property.
                        rndr.Rotation_VH = value;
                    }
                    SetDocumentDirty();
                }
            }
        }

        /// <summary>
        /// REPLACEMENT FOR Transform.Exportable3D
        /// </summary>
        [ApiProperty(ApiName = "Exportable3D",
            DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Exportable3D/*",
            PropertyType = "BooleanProperty",
            Style = PropertyStyle.Reference,
            DataRequest = ApiDataReaderRequest.AllProperties)]
        [Editable(Name = "pgnExportable3D", Description = "pgdExportable3D", Category = "pgcAdvanced")]
        public override bool Exportable3D
        {
            get
            {
                // Reads the base field directly. ShowProperty hides this name unconditionally, so
                // it is reachable through the API attribute but not the grid.
                return _exportable3D; 
            }
            set
            {
                _exportable3D = value;
                // The document is marked dirty on every assignment, including one that repeats the
                // current value.
                SetDocumentDirty();
            }
        }

        /// <summary>
        /// Holder for original library transformation matrix of this object
        /// </summary>
        public Matrix4 OriginalLibTransformation
        {
            // Plain storage: assigning a new matrix does not move the renderable or mark the
            // document dirty.
            get { return _originalLibTransformation; }
            set { _originalLibTransformation = value; }
        }

        /// <summary>
        /// Gets or sets occurrence's scale in all three dimensions relative to parent coordinate system
        /// </summary>
        public virtual ValueHolder Scale_VH
        {
            get
            {
                // Null is returned unless graphics are attached and the renderable is a transform
                // renderable, the same rule as the other value-holder transforms.
                if (_graphicsAttached)
                {
                    R3DBaseTransformRenderable rndr = GetRenderable() as R3DBaseTransformRenderable;
                    if (rndr != null)
                    {
                        return rndr.Scale_VH;
                    }
                }
                return null;
            }
            set
            {
                if (_graphicsAttached)
                {
                    R3DBaseTransformRenderable rndr = GetRenderable() as R3DBaseTransformRenderable;
                    if (rndr != null)
                    {
                        // Scale is in the default disabled actions returned by
                        // GetDefaultDisabledActions, but this setter itself writes whenever a
                        // transform renderable is attached.
                        rndr.Scale_VH = value;
                    }
                    SetDocumentDirty();
                }
            }
        }

        /// <summary>
        /// Gets or sets occurrence's position in all three dimensions relative to the stage coordinate system
        /// </summary>
        public override QUADATO.Harness.MathLib.Vector3 Translation
        {
            get
            {
                // Vector3.Invalid is returned instead of a zero vector, so a detached occurrence
                // can be told apart from one placed at the origin.
                if (_graphicsAttached)
                {
                    R3DBaseTransformRenderable rndr = GetRenderable() as R3DBaseTransformRenderable;
                    if (rndr != null)
                    {
                        return rndr.Translation;
                    }
                }
                return Vector3.Invalid;
            }
            set
            {
                // Invalid vectors are rejected before any other check. Writing back an Invalid
                // read from a detached occurrence therefore changes nothing and does not dirty the
                // document.
                if (!value.IsValid())
                {
                    return;
                }

                if (_graphicsAttached)
                {
                    R3DBaseTransformRenderable rndr = GetRenderable() as R3DBaseTransformRenderable;
                    if (rndr != null)
                    {
                        rndr.Translation = value;
                    }
                    SetDocumentDirty();
                }
            }
        }

        /// <summary>
        /// Gets or sets occurrence's rotation in all three dimensions around it's axis (Local rotation)
        /// </summary>
        public override QUADATO.Harness.MathLib.Vector3 Rotation
        {
            get
            {
                if (_graphicsAttached)
                {
                    R3DBaseTransformRenderable rndr = GetRenderable() as R3DBaseTransformRenderable;
                    if (rndr != null)
                    {
                        return rndr.Rotation;
                    }
                }
                return Vector3.Invalid;
            }
            set
            {
                // Unlike Translation, the value is not checked for validity; it goes straight to
                // the renderable when one is attached.
                if (_graphicsAttached)
                {
                    R3DBaseTransformRenderable rndr = GetRenderable() as R3DBaseTransformRenderable;
                    if (rndr != null)
                    {
                        rndr.Rotation = value;
                    }
                    SetDocumentDirty();
                }
            }
        }

        /// <summary>
        /// Gets or sets occurrence's scale in all three dimensions relative to parent coordinate system
        /// </summary>
        public override QUADATO.Harness.MathLib.Vector3 Scale
        {
            get
            {
                // Returns Vector3.Invalid when detached, like Translation and Rotation.
                if (_graphicsAttached)
                {
                    R3DBaseTransformRenderable rndr = GetRenderable() as R3DBaseTransformRenderable;
                    if (rndr != null)
                    {
                        return rndr.Scale;
                    }
                }
                return Vector3.Invalid;
            }
            set
            {
                if (_graphicsAttached)
                {
                    R3DBaseTransformRenderable rndr = GetRenderable() as R3DBaseTransformRenderable;
                    if (rndr != null)
                    {
                        rndr.Scale = value;
                    }
                    SetDocumentDirty();
                }
            }
        }

        /// <summary>
        /// REPLACEMENT FOR Transform.RotationBy
        /// Gets or sets absolute rotation or rotation by the predefined rotation and rotation center depends on Absolute flag only
        /// </summary>
        /// <remarks>When getting property, returns default value</remarks>
        [Obsolete]
        public virtual RotationAroundCenter RotationBy
        {
            // Reading always yields a fresh default value, not the current rotation, so a
            // read-modify-write through this property starts from defaults.
            get { return new RotationAroundCenter(); }
            set
            {
                if (_graphicsAttached)
                {
                    // Uses the broader ITransformRenderable interface instead of
                    // R3DBaseTransformRenderable because RotateBy and RotationAroundCenter are
                    // needed.
                    ITransformRenderable rndr = GetRenderable() as ITransformRenderable;
                    // An invalid rotation skips the renderable update. The document is still
                    // marked dirty below while graphics are attached.
                    if (rndr != null && value.Rotation.IsValid())
                    {
                        // With Absolut set, the whole rotation-around-center value replaces the
                        // renderable's. Otherwise the renderable is rotated incrementally by
                        // value.Rotation about value.Center.
                        if (value.Absolut)
                        {
                            rndr.RotationAroundCenter = value;
                        }
                        else
                        {
                            rndr.RotateBy(value.Rotation, value.Center);
                        }
                    }
                    SetDocumentDirty();
                }
            }
        }	

        /// <summary>
		/// Lead Time in sales rollup (rapid prototype).
		/// Used lib value or user input if occurrence has RP mode activated.
		/// </summary>
		[Editable(Name = "pgnLeadTime", Description = "pgdLeadTime", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.TIME)]
        public virtual QUADATO.Harness.Core.Props.ValueHolder LeadTime_RP
		{
			get
			{
				// The override is used only in RP mode and only once it has been set. Otherwise
				// the library Lead_Time is used, or a holder of 0 when there is no library entity.
				// The stored instance is returned as is, not a clone.
				if (_rapidPrototype && _leadTime != null)
				{
					return _leadTime;
				}
				LibEntity libEntity = GetLibEntity();
				return libEntity != null ? libEntity.Lead_Time.ValueHolder : new ValueHolder(0d);
			}
			set
			{
				// When sharing is on, every occurrence the organizer returns for this library ID
				// receives its own clone through SetLeadTime_RP. The list is materialized first so
				// the loop works on a fixed set.
				if (_organizer != null && _organizer.Project.Settings.RPShareCommonProperties)
				{					
					List<BaseGraphOccWsp> occ = _organizer.GetOccurrencesByLibID(_libID).OfType<BaseGraphOccWsp>().ToList();
					occ.ForEach(o => o.SetLeadTime_RP(value));
				}
				// The own field is set after the shared loop, so this occurrence ends with a fresh
				// clone even if the loop also reached it.
				_leadTime = value.Clone();
				// Only this occurrence marks the document dirty and resets its tree-view name; the
				// occurrences updated through sharing get neither.
				SetDocumentDirty();
				this.ResetTreeViewName();
			}
		}

        internal void SetLeadTime_RP(QUADATO.Harness.Core.Props.ValueHolder value)
        {
            // Stores a clone only, so later edits to the caller's holder do not leak into this
            // occurrence. No dirty flag and no tree-view reset: the public setter does that once
            // for the edited occurrence.
            this._leadTime = value.Clone();
        }

		/// <summary>
		/// Temperature in sales rollup (rapid prototype)
        /// Used lib value or user input if occurrence has RP mode activated.
		/// </summary>
		[Editable(Name = "pgnTemperature", Description = "pgdTemperature", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.TEMPERATURE)]
        public virtual QUADATO.Harness.Core.Props.ValueHolder Temperature_RP
		{
			get
			{
				// Same pattern as LeadTime_RP: the override applies in RP mode once set; otherwise
				// the library Temperature, or 0 without an entity.
				if (_rapidPrototype && _temperature != null)
				{
					return _temperature;
				}
				LibEntity libEntity = GetLibEntity();
				return libEntity != null ? libEntity.Temperature.ValueHolder : new ValueHolder(0d);
			} 
			set
			{
				if (_organizer != null && _organizer.Project.Settings.RPShareCommonProperties)
				{
					// Each occurrence sharing this library ID gets its own clone, as with lead
					// time.
					List<BaseGraphOccWsp> occ = _organizer.GetOccurrencesByLibID(_libID).OfType<BaseGraphOccWsp>().ToList();
					occ.ForEach(o => o.SetTemperature_RP(value));
				}
				_temperature = value.Clone();
				SetDocumentDirty();
				this.ResetTreeViewName();
			}
		}

        internal void SetTemperature_RP(QUADATO.Harness.Core.Props.ValueHolder value)
        {
            // Clone-only setter used by the sharing loop, with no dirty marking.
            this._temperature = value.Clone();
        }

		/// <summary>
		/// Minimal Order Quantity in sales rollup (rapid prototype)
        /// Used lib value or user input if occurrence has RP mode activated.
		/// </summary>
		[Editable(Name = "pgnMinimumOrderQuantity", Description = "pgdMinimumOrderQuantity", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.COUNT )]
        [ForceRefresh()]
        public virtual QUADATO.Harness.Core.Props.ValueHolder MinimumOrderQuantity_RP
		{
			get
			{
				// The stored override is checked again on each read. An unparsable string resets
				// it to 1, and a negative number is clamped to 0; for example "abc" becomes 1 and
				// "-3" becomes 0. The parsed holder then replaces the field.
				if (_rapidPrototype && _minimumOrderQuantity != null)
				{
					// A temporary Property of kind MIN_ORDER_QUANTITY parses the string into its
					// own value holder.
					Property _tmp = new Property(FLEX_PROPERTY.MIN_ORDER_QUANTITY, true);
					if (!_tmp.Parse(_minimumOrderQuantity.StrVal))
					{
						_minimumOrderQuantity = new ValueHolder(1d, "1");
					}
					else
					{
						if (_tmp.ValueHolder.NumVal < 0)
						{
							_tmp.ValueHolder.SetUp(0, "0");
						}
						_minimumOrderQuantity = _tmp.ValueHolder;
					}
					return _minimumOrderQuantity;
				}
				// Outside RP mode, or with no override set, the field is overwritten with 1 and
				// returned. The library entity is not consulted, and this getter changes state.
				_minimumOrderQuantity = new ValueHolder(1d, "1");
				return _minimumOrderQuantity;
			} 
			set
			{
                QUADATO.Harness.Core.Props.ValueHolder int_value = value;
                // Negative input is rejected silently before sharing: assigning -2 leaves every
                // occurrence unchanged, while 0 is accepted.
                if (int_value.NumVal < 0)
				{
					return;
				}
				if (_organizer != null && _organizer.Project.Settings.RPShareCommonProperties)
				{
					List<BaseGraphOccWsp> occ = _organizer.GetOccurrencesByLibID(_libID).OfType<BaseGraphOccWsp>().ToList();
					// The validated holder is what gets shared, so no occurrence receives a
					// negative quantity through this setter.
					occ.ForEach(o => o.SetMinimumOrderQuantity_RP(int_value));
				}

                _minimumOrderQuantity = int_value.Clone();
				SetDocumentDirty();
				this.ResetTreeViewName();
			}
		}

        internal void SetMinimumOrderQuantity_RP(QUADATO.Harness.Core.Props.ValueHolder value)
        {
            // Clone-only store with no validation; the public setter has already rejected
            // negatives.
            this._minimumOrderQuantity = value.Clone();
        }

		/// <summary>
		/// Cost per item in sales rollup (rapid prototype)
        /// Used lib value or user input if occurrence has RP mode activated.
		/// </summary>
		[Editable(Name = "pgnCostPerItem", Description = "pgdCostPerItem", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.MONEY)]
        public virtual QUADATO.Harness.Core.Props.ValueHolder CostPerItem_RP
		{
			get
			{
				// Override rule as for lead time. For the library value, IsNotCountable decides
				// which of the item and unit costs receives the library Cost.
				if (_rapidPrototype && _costPerItem != null)
				{
					return _costPerItem;
				}
				LibEntity libEntity = GetLibEntity();
				// Library Cost counts as a per-item cost only for countable entities. For example,
				// a countable entity gives CostPerItem_RP = Cost and CostPerUnit_RP = 0.
				return libEntity == null || libEntity.IsNotCountable() ? new ValueHolder(0d) : libEntity.Cost.ValueHolder;					
			} 
			set
			{
				if (_organizer != null && _organizer.Project.Settings.RPShareCommonProperties)
				{
					List<BaseGraphOccWsp> occ = _organizer.GetOccurrencesByLibID(_libID).OfType<BaseGraphOccWsp>().ToList();
					// Cost overrides are shared with every occurrence of this library ID, each
					// getting its own clone.
					occ.ForEach(o => o.SetCostPerItem_RP(value));
				}

				_costPerItem = value.Clone();
				SetDocumentDirty();
				this.ResetTreeViewName();
			}
		}

        internal void SetCostPerItem_RP(QUADATO.Harness.Core.Props.ValueHolder value)
        {
            // Clone-only store used by the sharing loop.
            this._costPerItem = value.Clone();
        }

		/// <summary>
		/// Cost per unit in sales rollup (rapid prototype)
        /// Used lib value or user input if occurrence has RP mode activated.
		/// </summary>
		[Editable(Name = "pgnCostPerUnit", Description = "pgdCostPerUnit", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.MONEY)]
        public virtual QUADATO.Harness.Core.Props.ValueHolder CostPerUnit_RP
		{
			get
			{
				// Override rule as for the other RP values; the library fallback is the complement
				// of CostPerItem_RP.
				if (_rapidPrototype && _costPerUnit != null)
				{
					return _costPerUnit;
				}
				LibEntity libEntity = GetLibEntity();
				// The same library Cost is used here only for entities that are not countable, so
				// for any one entity only one of the two costs is non-zero.
				return libEntity == null || !libEntity.IsNotCountable() ? new ValueHolder(0d) : libEntity.Cost.ValueHolder;					
			} 
			set
			{
				if (_organizer != null && _organizer.Project.Settings.RPShareCommonProperties)
				{
					List<BaseGraphOccWsp> occ = _organizer.GetOccurrencesByLibID(_libID).OfType<BaseGraphOccWsp>().ToList();
					// Shared the same way as CostPerItem_RP.
					occ.ForEach(o => o.SetCostPerUnit_RP(value));
				}

				_costPerUnit = value.Clone();
				SetDocumentDirty();
				this.ResetTreeViewName();
            }
        }

        internal void SetCostPerUnit_RP(QUADATO.Harness.Core.Props.ValueHolder value)
        {
            // Clone-only store used by the sharing loop.
            this._costPerUnit = value.Clone();
        }

		/// <summary>
		/// Weight per item in sales rollup (rapid prototype)
        /// Used lib value or user input if occurrence has RP mode activated.
		/// </summary>
		[Editable(Name = "pgnWeightPerItem", Description = "pgdWeightPerItem", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.MASS)]
        public virtual QUADATO.Harness.Core.Props.ValueHolder WeightPerItem_RP
		{
			get
			{
				// Override rule as for the cost values; the library fallback splits on
				// IsNotCountable.
				if (_rapidPrototype && _weightPerItem != null)
				{
					return _weightPerItem;
				}
				LibEntity libEntity = GetLibEntity();
				// Library Weight counts as a per-item weight only for countable entities;
				// otherwise 0 is returned and the weight appears under WeightPerUnit_RP.
				return libEntity == null || libEntity.IsNotCountable() ? new ValueHolder(0d) : libEntity.Weight.ValueHolder;					
			}
			set
			{
				if (_organizer != null && _organizer.Project.Settings.RPShareCommonProperties)
				{
					List<BaseGraphOccWsp> occ = _organizer.GetOccurrencesByLibID(_libID).OfType<BaseGraphOccWsp>().ToList();
					// Shared across all occurrences with this library ID when the project setting
					// is on.
					occ.ForEach(o => o.SetWeightPerItem_RP(value));
				}

				_weightPerItem = value.Clone();
				SetDocumentDirty();
				this.ResetTreeViewName();
			}
		}

        internal void SetWeightPerItem_RP(QUADATO.Harness.Core.Props.ValueHolder value)
        {
            // Clone-only store used by the sharing loop.
            this._weightPerItem = value.Clone();
        }

		/// <summary>
		/// Weight per unit in sales rollup (rapid prototype)
        /// Used lib value or user input if occurrence has RP mode activated.
		/// </summary>
		[Editable(Name = "pgnWeightPerUnit", Description = "pgdWeightPerUnit", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.MASS_PER_LENGTH)]
        public virtual QUADATO.Harness.Core.Props.ValueHolder WeightPerUnit_RP
		{
			get
			{
				// Override rule as for the other RP values.
				if (_rapidPrototype && _weightPerUnit != null)
				{
					return _weightPerUnit;
				}
				LibEntity libEntity = GetLibEntity();
				// The complement of WeightPerItem_RP: library Weight is returned only for entities
				// that are not countable, which is why the unit class is mass per length.
				return libEntity == null || !libEntity.IsNotCountable()? new ValueHolder(0d) : libEntity.Weight.ValueHolder;					
			}
			set
			{
				if (_organizer != null && _organizer.Project.Settings.RPShareCommonProperties)
				{
					List<BaseGraphOccWsp> occ = _organizer.GetOccurrencesByLibID(_libID).OfType<BaseGraphOccWsp>().ToList();
					// Shared across all occurrences with this library ID when the project setting
					// is on.
					occ.ForEach(o => o.SetWeightPerUnit_RP(value));
				}

				_weightPerUnit = value.Clone();
				SetDocumentDirty();
				this.ResetTreeViewName();
			}
		}

        internal void SetWeightPerUnit_RP(QUADATO.Harness.Core.Props.ValueHolder value)
        {
            // Clone-only store used by the sharing loop.
            this._weightPerUnit = value.Clone();
        }

		/// <summary>
		/// Manufacturing color in sales rollup (rapid prototype)
        /// Used lib value or user input if occurrence has RP mode activated.
		/// </summary>
		[Editable(Name = "pgnManufacturingColor", Description = "pgdManufacturingColor", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.COLOR)]
        public virtual QUADATO.Harness.Core.Props.ValueHolder ManufacturingColor_RP
		{
			get
			{
				// Override rule as for the other RP values. No countability split applies to
				// color.
				if (_rapidPrototype && _manufacturingColor != null)
				{
					return _manufacturingColor;
				}
				LibEntity libEntity = GetLibEntity();
				// The library color is returned for any entity; without an entity it is 0.
				return libEntity == null ? new ValueHolder(0d) : libEntity.Manufacturing_Color.ValueHolder;					
			}
			set
			{
				if (_organizer != null && _organizer.Project.Settings.RPShareCommonProperties)
				{
					List<BaseGraphOccWsp> occ = _organizer.GetOccurrencesByLibID(_libID).OfType<BaseGraphOccWsp>().ToList();
					// Shared across all occurrences with this library ID when the project setting
					// is on.
					occ.ForEach(o => o.SetManufacturingColor_RP(value));
				}

				_manufacturingColor = value.Clone();
				SetDocumentDirty();
				this.ResetTreeViewName();
			}
		}

        internal void SetManufacturingColor_RP(QUADATO.Harness.Core.Props.ValueHolder value)
        {
            // Clone-only store used by the sharing loop.
            this._manufacturingColor = value.Clone();
        }

        /// <summary>
        /// Gets typed references to global data holders
        /// </summary>
        public FlexDesigner Designer
        {
            // Each of these three accessors is an as cast of the same organizer. At most the ones
            // matching its actual type are non-null, and all are null without an organizer.
            get { return _organizer as FlexDesigner; }
        }
        public FlexWorkspace Workspace
        {
            get { return _organizer as FlexWorkspace; }
        }
        public FlexWorkdesk Workdesk
        {
            get { return _organizer as FlexWorkdesk; }
        }

        /// <summary>
        /// Gets or sets value indicating if the occurence has been hide by a configuration
        /// </summary>
        /// <remarks>
        /// Used for Occurences
        /// </remarks>
        public bool HiddenByConfiguration
        {
            // Plain flag access; hiding by configuration through Visible does not change it.
            get { return _hiddenByConfiguration; }
            set { _hiddenByConfiguration = value; }
        }

        protected IRenderableParams RndParams
        {
            get
            {
                // The organizer is read on every access, so this needs an organizer.
                return _organizer.GetRenderableParams();
            }
        }

        /// <summary>
        /// Redefines default relation worker behaviour (filtering of change items).
        /// If change items are known to relation source only, relation visitor internally calls to the relation source to get the items we want to filtrate.
        /// </summary>
        protected virtual bool FilterRotationDynamicCmdChangeItems(RelationAction action, ChangedItem chIt)
        {
            // The default keeps every change item; derived occurrences override this to filter the
            // items a rotation command reports.
            return true;
        }

        /// <summary>
        /// Gets occurrence's bounding shphere
        /// </summary>
        public QUADATO.Harness.MathLib.Geometries.Sphere BoundingSphere
        {
            get 
            {
                // Without a renderable there is nothing to measure, so Sphere.Invalid is returned.
                IRenderable rndPart = this.GetRenderable();
                if (rndPart == null)
                {
                    return QUADATO.Harness.MathLib.Geometries.Sphere.Invalid;
                }
				
                //If gets Bounding sphere and is empty some occurences are not loaded yet.
                Sphere res = rndPart.BoundingSphere;
                if (!res.IsValid())
                {
                    // The sphere is grown by merging, through Add, the renderable sphere of each
                    // occurrence the organizer reports as slaved to this one.
                    IEnumerable<BaseGraphOccWsp> slaves = this._organizer.GetSlavedOccsIs<BaseGraphOccWsp>(this);
                    foreach (BaseGraphOccWsp sOcc in slaves)
                    {
                        IRenderable rndSlave = sOcc.GetRenderable();
                        res.Add(rndSlave.BoundingSphere);
                    }
                }
                return res;   
            }
        }

        /// <summary>
        /// Gets default disabled actions for the occurrence.
        /// </summary>
        /// <returns>Default disabled actions</returns>
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // Scale is the only action disabled by default; both non-delegating constructors store
            // this in _disabledActions.
            return OccurrenceActionType.Scale;
        }

        /// <summary>
        /// Hides or shows occurrence by Designer's configuration settings, and its children
        /// </summary>
        /// <remarks>
        /// Used by Designer configuration management functionality
        /// </remarks>
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                //Set the visible property only of the occurences that are part of configuration.
                if (Designer == null || (!Designer.IsPartOfConfiguration(this) && value))
                {
                    return;
                }
                base.Visible = value;
            }
        }

        public override bool VisibleByUser
        {
            get
            {
                return this._visibleByUser;
            }
            set
            {
                // Same configuration rule as Visible, but the field is written directly without
                // calling the base setter.
                if (Designer == null || (!Designer.IsPartOfConfiguration(this) && value))
                {
                    return;
                }
                this._visibleByUser = value;
            }
        }

        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder,
                                       object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // Only a deletion takes a snapshot: the current translation, rotation, scale and
            // transform matrix are kept in _internalCustomStorage. On a detached occurrence the
            // three vectors in it are Invalid.
            if (action == RelationAction.Deleted)
            {
                this._internalCustomStorage = new TransformSnapshot(this.Translation, this.Rotation, this.Scale, this.Transform.Matrix);
            }
            // The action passes through unchanged, no forced invoker is set, and relation
            // processing always continues.
            outData = null;
            outAction = action;
            outForcedInvoker = null;
            outContinue = true;
        }

		/// <summary>
        /// Adds renderable object to the parent organizer (graphic document)
        /// </summary>
        /// <param name="br">Renderable object to add</param>
        public override void AddRenderable(IRenderable br)
        {
            // Without a parent organizer the renderable is not added anywhere.
            if (this.ParentOrganizer != null)
            {
                this.ParentOrganizer.AddRenderable(this, br);
            }
        }

        protected override void SetRndrsVisibility(IRenderable rndr, bool visible)
        {
            // Applies the flag to this renderable and then recurses into its children.
            rndr.Visible = visible;
            foreach (IRenderable child in rndr.Children)
            {
                // Coordinate-system renderables, and all of their descendants, are forced hidden
                // when the designer settings turn them off, whatever visible is. Designer is
                // dereferenced for each child, so it must be non-null whenever the renderable has
                // children.
                if (child is R3DCoordinateSystemBase && !Designer.Settings.ShowCoordinateSystems)
                {
                    SetRndrsVisibility(child, false);
                }
                else
                {
                    SetRndrsVisibility(child, visible);
                }
            }
        }
        
        /// <summary>
        /// Determines if the property should be included in the user interface of the BaseOccurence Object or not.
        /// </summary>
        /// <param name="name">The property's name.</param>
        /// <returns>True if the Property should be part of the user interface; otherwise false.</returns>
        public override bool ShowProperty(string name)
        {
            // The checks run in order and the first match wins, so these general rules take
            // precedence over the RP branch. ElOptions also needs an organizer here.
            if ("ElOptions" == name && _organizer.Project.ElOptions.Count == 0)
            {
                return false;
            }
            if ("Anchored" == name)
            {
                return false;
            }
			// Supplier and manufacturer numbers are hidden when CheckExpandedPartNr fails; in RP
			// mode they are hidden in any case.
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
                // Alternative parts are shown only for library parts that are not assembly
                // subparts and have at least one alternative; any other case hides them.
                if (IsAssemblySubpart() || !(this is ILibraryPart) || this.GetAlternativeParts().Count == 0)
                {
                    return false;
                }
            }
            if (name == "Exportable3D")
            {
                return false;
            }
            // In RP mode the library-derived names are hidden and their _RP counterparts shown
            // instead.
            if (this.RapidPrototype)
            {
                if ("CostPerUnit" == name || "CostPerItem" == name )
                {
                    return false;
                }
                if ("WeightPerUnit" == name || "WeightPerItem" == name)
                {
                    return false;
                }
                if ("Temperature" == name)
                {
                    return false;
                }
                if ("LeadTime" == name)
                {
                    return false;
                }
                if ("MinimumOrderQuantity" == name)
                {
                    return false;
                }
                if ("ManufacturingColor" == name)
                {
                    return false;
                }
				if (name == "PG_SupplierID")
				{
					return false;
				}
				if (name == "PG_ManufacturerID")
				{
					return false;
				}
				// RP cost and weight need a library entity to be shown. With an entity they fall
				// through to base.ShowProperty.
				if ("CostPerUnit_RP" == name || "CostPerItem_RP" == name)
				{
					if (this.GetLibEntity() == null)
						return false;
				}
				if ("WeightPerUnit_RP" == name || "WeightPerItem_RP" == name)
				{
					if (this.GetLibEntity() == null)
						return false;
				}
				// These four RP values return true directly, bypassing base.ShowProperty, and so
				// are shown even without a library entity.
				if ("Temperature_RP" == name)
				{
					return true;
				}
				if ("LeadTime_RP" == name)
				{
					return true;
				}
				if ("MinimumOrderQuantity_RP" == name)
				{
					return true;
				}
				if ("ManufacturingColor_RP" == name)
				{
					return true;
				}
            }
            //RP false
            else
            {
                // Outside RP mode, the library cost and weight values are shown only when a
                // library entity exists.
                if ("CostPerUnit" == name || "CostPerItem" == name)
				{
                    if (this.GetLibEntity() == null)
                        return false;
				}
				if ("WeightPerUnit" == name || "WeightPerItem" == name)
				{
                    if (this.GetLibEntity() == null)
                        return false;
                }
				// Outside RP mode every _RP property is hidden, whatever the library entity.
				if ("CostPerUnit_RP" == name || "CostPerItem_RP" == name ||
					"WeightPerUnit_RP" == name || "WeightPerItem_RP" == name ||
					"Temperature_RP" == name ||
					"LeadTime_RP" == name ||
					"MinimumOrderQuantity_RP" == name ||
					"ManufacturingColor_RP" == name)
				{
					return false;
				}
            }
            // Any name not decided above is left to the base class.
            return base.ShowProperty(name);
        }

        /// <summary>
        /// Override this to complete context like initialization where it is needed due all renderables loaded.
        /// </summary>
        protected override void GraphicLoadingFinished()
        {
            // The base completes first so renderables are loaded before properties are read from
            // the scene.
            base.GraphicLoadingFinished();
            if (this.GetLibEntity() != null && this.GetLibEntity().Properties != null)
            {
                // When the library entity and its Properties exist, this occurrence's Properties
                // are replaced with a list built from the entity's user-defined properties.
                Properties = this.GetLibEntity().PropertiesUserDefined.ToPropertyList();
            }
            //translates the occurrence custom properties from the nested nodes
            this.Children.OfType<BaseGraphOccWsp>().ForEach(partBase =>
            {
                // Each BaseGraphOccWsp in Children takes its scene node's user properties, or a
                // new empty list when there is no node or no user properties.
                partBase.Properties = partBase.GetSceneNode()?.UserProperties ?? new PropertyList();
            });
        }

        protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
        {
            // The highlight set is exactly the graphical accessories.
            return GetGraphicalAccessories();
        }
       
        /// <summary>
        /// returns all coordiantesystems
        /// </summary>
        protected IEnumerable<BaseOccurrence> CoordinateSystems
        {
            get
            {
                // Without an organizer an empty sequence is returned, not null.
                if (_organizer == null)
                {
                    return Enumerable.Empty<BaseOccurrence>();
                }
                // Returns the slaved occurrences of type OccCoordinateSystemBase, typed as
                // BaseOccurrence.
                return _organizer.GetSlavedOccsIs<OccCoordinateSystemBase, BaseOccurrence>(this);
            }
        }

        /// <summary>
        /// Attaches the list of renderable to the handler
        /// </summary>
        public void GeometryUpdatedHandlerAttach()
        {
            // Calls to attach and detach must be paired: each attach adds a subscription, so
            // attaching twice makes RenderableAfterUpdate run twice per update until detach is
            // also called twice.
            GetSpecialRenderables().ForEach(GeometryUpdatedHandlerAttach);
        }

        /// <summary>
        /// Dettaches the list of renderable to the handler
        /// </summary>
        public void GeometryUpdatedHandlerDettach()
        {
            // Detaching works because a delegate built from the same method and instance compares
            // equal to the one added.
            GetSpecialRenderables().ForEach(GeometryUpdatedHandlerDettach);
        }

        /// <summary>
        /// Attaches the event handler to renderable to dynamically update the occ.geometry.
        /// </summary>
        /// <param name="br">The renderable.</param>
        protected void GeometryUpdatedHandlerAttach(IRenderable br)
        {
            // Subscribes the overridable RenderableAfterUpdate, so derived occurrences react to
            // geometry updates without touching the event.
            br.Updated += new EventHandler(RenderableAfterUpdate);
        }

        /// <summary>
        /// Dettaches the event handler to renderable to dynamically update the occ.geometry.
        /// </summary>
        /// <param name="br">The renderable.</param>
        protected void GeometryUpdatedHandlerDettach(IRenderable br)
        {
            // Removes one matching subscription; removing one that was never added has no effect.
            br.Updated -= new EventHandler(RenderableAfterUpdate);
        }

        /// <summary>
        /// Event handler after the update of each renderable
        /// </summary>
        /// <param name="sender">The R3DNode that have been updated.</param>
        /// <param name="e">The event arguments.</param>
        protected virtual void RenderableAfterUpdate(object sender, EventArgs e)
        {
        }

        // A null renderable is ignored. Without recursive only br is set; with it, every
        // descendant is set depth-first.
        private void SetRndrContent(IRenderable br, GRAPH_TYPE currentContent, bool recursive)
        {
            if (br == null)
            {
                return;
            }
            br.CurrentContent = currentContent;
            if (!recursive)
            {
                return;
            }
            foreach (IRenderable child in br.Children)
            {
                SetRndrContent(child, currentContent, recursive);
            }
        }

        /// <summary>
        /// RP: depending on SceneNodeDataType.ModelMaterialGUID add material to the renderable
        /// </summary>
        /// <param name="renderable"></param>
        protected override void InitRenderableDuringLoad(IRenderable renderable)
        {
            // The base initialization runs first. Only BaseRenderable_New nodes that carry a
            // ModelMaterialGUID are handled further.
            base.InitRenderableDuringLoad(renderable);
            BaseRenderable_New br3d;
            if ((br3d = renderable as BaseRenderable_New) == null)
            {
                return;
            }
            SceneNode node = br3d.Node;
            if (!node.HasData(SceneNodeDataType.ModelMaterialGUID))
            {
                return;
            }
            Guid matGuid = node.GetData<Guid>(SceneNodeDataType.ModelMaterialGUID);
            GUIDVer? matGUIDVer = null;
            // A version taken from the library entity's used materials is preferred: the entry
            // must be a material with the same ID and a version.
            LibEntity entity = this.GetLibEntity();
            if (entity != null)
            {
                    var mandEntry = entity.GetAllUsedMaterials().FirstOrDefault(pm => pm.IsMaterial && pm.Id == matGuid);
                    if (mandEntry != null)
                    {
                        if (mandEntry.Version.HasValue)
                        {
                            matGUIDVer = new GUIDVer(mandEntry.Id, mandEntry.Version.Value);
                        }
                    }
            }
            // When the entity gives no version, the library pool is asked to acquire the material
            // instead.
            if (!matGUIDVer.HasValue)
			{
                matGUIDVer = LibraryPool.AcquireMaterial(matGuid);
			}
			// If either source resolved a version, it is written back to the node and cached.
			if (matGUIDVer.HasValue)
			{
                node.SetData(matGUIDVer.Value, SceneNodeDataType.ModelMaterialGUIDVer);
				// The dictionary is created on the first resolved material, so it stays null for
				// occurrences without materials.
				if (this._materialDictionary == null)
				{
					this._materialDictionary = new Dictionary<Guid, GUIDVer>();
				}
                // The indexer overwrites by GUID, so two nodes sharing a material leave one entry,
                // holding the version resolved last.
                this._materialDictionary[matGuid] = matGUIDVer.Value;
			}
        }

        public override List<GUIDVerClass> GetUsedLibObjects()
        {
            // The base list is extended with one entry per distinct material GUID resolved during
            // load; a null dictionary adds nothing.
            List<GUIDVerClass> res = base.GetUsedLibObjects();
            // used material at this particular part
            if (_materialDictionary != null)
            {
                res.AddRange(_materialDictionary.Values.Select(gv => new GUIDVerClass(gv)));
            }
            return res;
        }

    }
}

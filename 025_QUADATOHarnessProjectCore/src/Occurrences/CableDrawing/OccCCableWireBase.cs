using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.StdProviders;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using HarnessCore = QUADATO.Harness.Core;

#pragma warning disable 1591
namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
	/// <summary>
	/// Abstract base for a wire drawn in a cable drawing. Catalogue values (colours, cross section,
	/// voltage, current, resistivity, strands) are read live from the library entity, except in
	/// rapid prototype mode, where colour, core size and outside diameter come from the fields
	/// copied in CopyProperties.
	/// </summary>
	public abstract class OccCCableWireBase : OccCCableElement, IOccCWire
	{
		#region     =============	Fields  =============

		/// <summary>
		/// Gets and sets the wire simple drawing property of this occurrence
		///</summary>
		[Serialized("simpleDrawing")]
		protected bool _simpleDrawing;
		
		/// <summary>
		/// Gets and sets the wire simple rapid color property of this occurrence
		///</summary>
		[Serialized("rapidColor")]
		protected FlexColor _rapidColor;

		/// <summary>
		/// Gets and sets the wire simple rapid core size property of this occurrence
		///</summary>
		[Serialized("coreSize")]
		protected ValueHolder _rapidCoreSize;

		/// <summary>
		/// Gets and sets the wire simple rapid outside diameter of this occurrence
		///</summary>
		[Serialized("outsDiam")]
		protected ValueHolder _rapidOutsideDiameter;

		/// <summary>
		/// Gets and sets the wire conn pins property of this occurrence
		///</summary>
		[Serialized("connpins")]
		protected string _connPins;

		/// <summary>
		/// Gets and sets the wire imprint property of this occurrence
		///</summary>
		[Serialized("imprint")]
		protected string _imprint;

		/// <summary>
		/// Gets and sets the wire separation code property of this occurrence
		///</summary>
		[Serialized("sepcode")]
		protected string _sepCode;
		
		/// <summary>
		/// Cache for the Start pin
		/// </summary>
		private OccCCachedValue<OccCPin> _startPin;

		/// <summary>
		/// Cache for the End pin
		/// </summary>
		private OccCCachedValue<OccCPin> _endPin;
		#endregion  // fields

		#region     =============	Constructors  =============

		/// <summary>
		/// Parameterless constructor
		/// </summary>
		public OccCCableWireBase()
			: base() 
		{
			// Both constructors must run Initialize, or the pin caches stay null and StartPin,
			// EndPin and ResetCachedProperties would throw.
			Initialize();
		}

		/// <summary>
		/// Constructor
		/// </summary>
        public OccCCableWireBase(FlexCableDrawing organizer)
            : base(organizer) 
        {
			// Same setup as the parameterless constructor, so wires built with an organizer and
			// wires built by deserialization start alike.
			Initialize();
        }
		
		/// <summary>
		/// Initializes the OccCableWireBase
		/// </summary>
		private void Initialize()
		{
			// New wires default to simple drawing. The rapid values start as Invalid rather than
			// zero, so "not copied" can be told apart from a real zero.
			_simpleDrawing			= true;
            _rapidColor				= FlexColor.Invalid;
            // Sets the occurrence type to cWIRE. CableElementType separately reports cCABLEWIRE.
            _type					= OCC_TYPE.cWIRE;
			_rapidCoreSize			= ValueHolder.Invalid;
			_imprint				= String.Empty;
			_connPins				= String.Empty;
			_sepCode				= String.Empty;
			_rapidOutsideDiameter	= ValueHolder.Invalid;
			// The pins are resolved lazily through the utilities and cached. ResetCachedProperties
			// must run whenever the wire's connections change, or a stale pin is returned.
			_startPin				= new OccCCachedValue<OccCPin>(() => CableDrawingUtilities.WireGetStartPin(this));
			_endPin					= new OccCCachedValue<OccCPin>(() => CableDrawingUtilities.WireGetEndPin(this));
		}

		/// <summary>
		/// Resets this occurrence cached properties
		/// </summary>
		public override void ResetCachedProperties()
		{
			// Clears both pin caches before the base reset, so the next StartPin or EndPin read
			// resolves again.
			_startPin.Reset();
			_endPin.Reset();
			base.ResetCachedProperties();
		}
		#endregion  // constructors

        /// <summary>
        /// Calculates length in the given segment
        /// </summary>
        /// <param name="segment">Segment to calculate length in</param>
        /// <returns>Length in the given segment</returns>
        public virtual float GetLengthInSegment(OccCSegment segment)
        {
            return WireUtilities.GetLengthInSegment(this, segment);
        }

		/// <inheritdoc/>
		public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, HarnessCore.Relations.RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
		{
			// Wires take the bundle variant of snapshot creation, so relation signals are handled
			// as for a bundle.
			base.InternalSnaphotCreateBundle(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData);
		}

        /// <inheritdoc/>
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, HarnessCore.Relations.RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            // Signals use the bundle variant too, so they stay in step with the snapshot path
            // above.
            return base.SendSignalCreateBundle(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }

		/// <summary>
		/// Transforms the point to the wire segment coordinate system
		/// </summary>
		/// <param name="point">Point to transform</param>
		/// <returns>Transformed point</returns>
		public override OccCPoint TransformPointToSegmentPoint(OccCPoint point)
		{
			return CableDrawingUtilities.WireTransformPointToSegmentPoint(this, point);
		}

		/// <summary>
		/// Gets all graphical suborder objects
		/// </summary>
		/// <returns>All graphical suborder objects</returns>
		public override IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
		{
			// The utilities may return null for a wire without nodes. Callers always get a
			// sequence, empty in that case.
			IEnumerable<OccCNode> wireNodes = CableDrawingUtilities.WireGetNodes(this);
			if (wireNodes == null)
				return new List<BaseOccurrence>();
			return wireNodes;
		}

        /// <summary>
        /// Applies new DisplayConfiguration onto the object and takes over the cable wire line width from it.
        /// </summary>
        /// <param name="displayConfiguration">new DisplayConfiguration</param>
        protected override void ApplyDisplayConfiguration(DisplayConfiguration displayConfiguration)
        {
            base.ApplyDisplayConfiguration(displayConfiguration);
            // Only cable drawing configurations carry a wire line width. Any other configuration
            // keeps only what the base applied.
            CableDrawingDisplayConfiguration cdDispConfig = displayConfiguration.AsCableDrawingDisplayConfiguration;
            if (cdDispConfig == null)
                return;
            
            // The line width is written both to the render diameter and to the stored width, so
            // drawing and the shown property agree. Rerender then shows it at once.
            RenderDiameter = (float)cdDispConfig.CableWire.LineWidth_VH.NumVal;
            _lineW = (float)cdDispConfig.CableWire.LineWidth_VH.NumVal;

            Rerender();
        }

        /// <summary>
        /// Gets the distance between the original rendered points
        /// </summary>
        /// <param name="point1">1st point</param>
        /// <param name="point2">2nd point</param>
        /// <param name="suppressAssert">Indicates if assert should be suppressed</param>
        /// <returns>Distance between the points</returns>
        public override float GetDistance(OccCPoint point1, OccCPoint point2, bool suppressAssert)
        {
            // The distance is measured between the points chosen by WireUtilities for this wire,
            // not always between the two points passed in.
            Tuple<OccCPoint, OccCPoint> tuple = WireUtilities.GetPointForDistance(this, point1, point2);
            return base.GetDistance(tuple.Item1, tuple.Item2, suppressAssert);
        }

		/// <summary>
		/// Returns a new Renderable for this wire.
		/// </summary>
		/// <returns>Wire renderable item.</returns>
		public override R2DCControlPathSegment GetCpathRenderable()
		{
			// Each call returns a new renderable. No instance is shared between calls.
			return new R2DCWire();
		}

        /// <summary>
        /// Indicates if property with given name should be shown
        /// </summary>
        /// <returns>Value indicating if property should be shown</returns>
        public override bool ShowProperty(string propertyName)
        {
            // The stripe colour row is shown only when the catalogue wire has a stripe colour set.
            if (propertyName == "WireInsulationStripeColor")
				return IsMulticolorWire;

            if(propertyName == "LeadTime")
                return true;

            // Wires are costed and weighed per unit, so the per-item rows are hidden and the
            // per-unit rows are shown.
            if (propertyName == "CostPerItem" || propertyName == "WeightPerItem")
                return false;

            if (propertyName == "CostPerUnit" || propertyName == "WeightPerUnit")
                return true;

            if(propertyName == "ManufacturingColor")
                return true;

            if(propertyName == "MinimumOrderQuantity")
                return true;

            if(propertyName == "Temperature")
                return true;

            if(propertyName == "ElOptions")
                return true;
				
            return base.ShowProperty(propertyName);
        }

        /// <summary>
        /// Gets the DisplayConfiguration of this occurrence from the given cable drawing display configuration; null if not found.
        /// </summary>
        /// <param name="displayConfig">Cable drawing display configuration.</param>
        /// <returns>Requested display configuration item.</returns>
        public override DisplayConfigurationSettingsItem GetDisplayConfiguration(DisplayConfiguration displayConfig)
        {
            // Returns null only when no configuration is given. Otherwise it returns the cable
            // wire settings of the cable drawing configuration.
            return (displayConfig == null) ? null : displayConfig.AsCableDrawingDisplayConfiguration.CableWire;
        }

        /// <summary>
        /// Copies properties from the source Occurrence to this Occurrence.
        /// </summary>
        /// <param name="sourceOccurrence">Occurrence to copy properties from</param>
        public override void CopyProperties(BaseOccurrence sourceOccurrence)
        {
            // The base copy runs first. The wire-specific values below are then taken only from an
            // OccWire source, and any other source leaves them unchanged.
            base.CopyProperties(sourceOccurrence);

            OccWire wire = sourceOccurrence as OccWire;
            if (wire != null)
            {
				// Colour and core size are copied only for rapid prototype sources. For other
				// sources the fields keep their old values, and the getters read the library
				// entity anyway.
				if(wire.RapidPrototype)
				{
					_rapidColor				= wire.Color.Major;
					_rapidCoreSize			= wire.CoreDiameter_RP;
				}

				this._connPins			= wire.ConnectedPinsUI;
				this._imprint			= wire.Imprint;
				this._sepCode			= wire.SeparationCode;
				// The outside diameter is copied whatever the prototype flag, but
				// OutsideDiameter_VH reads it only in rapid prototype mode.
				_rapidOutsideDiameter	= wire.OutsideDiameter_RP;
            }
        }

		/// <summary>
		/// Gets BOM annotation hook up points
		/// </summary>
		/// <param name="segment">Segment control path of this wire that holds the BOM annotation, null is wire is not contained in segment.</param>
		/// <returns>BOM annotation hook up points</returns>
		public MathLib.Point3[] GetBOMAnnotationHookupPoints(out OccCControlPathSegment segment)
        {
            // The segment out parameter receives the control path segment that holds the
            // annotation.
            return CableDrawingUtilities.WireGetBOMAnnotationHookUpPoints(this, out segment);
		}

		/// <summary>
		/// Gets start and end positions. Those points are the start points of my start and my end pin (the first pin that is not a connector).
		/// </summary>
		/// <param name="pt1">First point</param>
		/// <param name="pt2">Second point</param>
		public void GetEndPositions(out Point3 pt1, out Point3 pt2)
		{
			CableDrawingUtilities.WireGetEndPositions(this, out pt1, out pt2);
        }

		#region     =============	Properties	=============

		/// <summary>
		/// The rendered obesity of a <see cref="R2DWire"/> is equal to the line width.
		/// </summary>
		public override float RenderedObesity
        {
            // Obesity follows the line width holder directly, not the render diameter.
            get { return (float)LineW_VH.NumVal; }
        }

		/// <summary>
		/// Indicates if call to ApplyColor method should be made.
		/// For wire we don't alter the color, especially not in QUADATO5 env, that causes some DLLNT AVs.
		/// </summary>
		protected override bool ShouldUseApplyColor { get { return false; } }

		/// <summary>
		/// The render diameter for the underlying renderable.
		/// </summary>
		public override float RenderDiameter
		{
            get
            {
                // An invalid render diameter reads as 0, never as the stale stored value.
                if (!IsRenderDiameterValid)
                    return 0;
                return _renderDiameter;
            }

			protected set
			{
				// Storage and validity are kept by the base. This override only changes how the
				// value is read.
				base.RenderDiameter = value;
			}
		}

		/// <summary>
		/// Gets the start node of this wire
		/// </summary>
		public OccCNodeStart StartNode
		{
			get
			{
				// The start and end nodes are not cached. Each read asks the utilities again.
				return CableDrawingUtilities.WireGetStartNode(this);
			}
		}

		/// <summary>
		/// Gets the end node of this wire
		/// </summary>
		public OccCNodeEnd EndNode
		{
			get
			{
				return CableDrawingUtilities.WireGetEndNode(this);
			}
		}

		/// <summary>
		/// Gets the value indicating if this wire is stripped of multicolor wire
		/// </summary>
		protected bool IsMulticolorWire 
		{
			get
			{
				CableEntWire wireEnt = GetMyLibEntity() as CableEntWire;
				if (wireEnt != null)
				{
					FlexColor value = wireEnt.StripeColor;
					// A stripe colour equal to default(FlexColor) means "no stripe". A non-wire
					// entity also counts as not multicolour.
					return !value.Equals(default(FlexColor));
				}

				return false;
			}
		}

		/// <summary>
        /// Cable element type for elements of this type. This is an abstract enum.
        /// </summary>
        public override OCC_TYPE CableElementType
        {
            // Reports cCABLEWIRE, which differs from the cWIRE occurrence type set in Initialize.
            get { return OCC_TYPE.cCABLEWIRE; }
        }

		/// <summary>
		/// Gets the value indicating if this control path has content
		/// </summary>
		public override bool IsContentControlPath
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the control path with content from this occurrence.
		/// Returns null if this is not a control path with content
		/// </summary>
		public override IControlPathWithContent AsControlPathWithContent
		{
			// Returns null unless a derived class implements IControlPathWithContent.
			get { return this as IControlPathWithContent; }
		}

		/// <summary>
		/// Gets the start pin of the wire base
		/// </summary>
		public OccCPin StartPin
		{
			get { return _startPin.Value; }
		}

		/// <summary>
		/// Gets the end pin of the wire base
		/// </summary>
		public OccCPin EndPin
		{
			get { return _endPin.Value; }
		}

		/// <summary>
		/// Indicates if this object is control path
		/// </summary>
		public bool IsControlPath
		{
			get { return true; }
		}

		/// <summary>
		/// Gets this as control path, if this is control path
		/// </summary>
		public OccCControlPath AsControlPath
		{
			get { return this; }
		}

		/// <summary>
		/// Gets a value indicating whether this wire has jumpers at one or both of its ends
		/// </summary>
		public bool IsJumper
		{
			get
			{
				// True when the utilities find an interconnector at either end.
				return CableDrawingUtilities.WireIsInterconnector(this);
			}
		}

		/// <summary>
		/// The value indicating if the line width property should be shown.
		/// Wire shows line width property in any case.
		/// </summary>
		protected override bool ShowLineWidthProperty
		{
			get { return true; }
		}

		/// <summary>
		/// The value indicating if the line pattern property should be shown.
		/// Wire does not support line patterns, so we always return false.
		/// </summary>
		protected override bool ShowLinePatternProperty
		{
			get { return false; }
		}

		/// <summary>
		/// The value indicating if the hatch property should be shown.
		/// Wire does not support hatching, so we always return false.
		/// </summary>
		protected override bool ShowHatchProperty
		{
			get { return false; }
		}

		/// <summary>
		/// Gets and sets the value indicating if this control path is simple control path
		/// </summary>
		public bool SimpleDrawing
		{
			get { return _simpleDrawing; }
			set { _simpleDrawing = value; }
		}

		/// <summary>
		/// Gets the value of the Strands property
		/// </summary>
		[EditableAttribute(Name = "pgnStrands", Description = "pgdStrands", Category = "pgcAdvanced",
                           ReadOnly = true)]
        [ApiPropertyAttribute(ApiName="Strands", PropertyType="TextProperty", 
			DocumentationFile="../../Documentation/docsOccProperties.xml", 
			DocumentationPath="docs/members[@name='Properties']/Strands/*",
			IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public string Strands
        {
            get
            {
                CableEntWire wireEntity = GetMyLibEntity() as CableEntWire;
                // A wire without a catalogue wire entity shows empty strands.
                return (wireEntity == null) ? String.Empty : wireEntity.Strands;
            }
        }

		/// <summary>
		/// Gets and sets the value of the LineW_VH property
		/// </summary>
		[EditableAttribute(Name = "pgnLineWidth", Description = "pgdLineWidth", Category = "pgcAppearance", UnitClass = UNIT_CLASS.COORDINATE)]
        public override ValueHolder LineW_VH
        {
            get { return base.LineW_VH;}
			set 
			{
				// The base stores the value first. The render diameter then follows it, so the new
				// width is drawn at once.
				base.LineW_VH = value;
				
				RenderDiameter = (float)value.NumVal;
				Rerender();
			}
		}
        
		/// <summary>
		/// Gets the value of the Insulation property
		/// </summary>
		[EditableAttribute(Name = "pgnInsulation", Description = "pgdInsulation", Category = "pgcGeneral",
                           ReadOnly = true)]
        [ApiPropertyAttribute(ApiName="Insulation", PropertyType="BooleanProperty", 
			DocumentationFile="../../Documentation/docsOccProperties.xml", 
			DocumentationPath="docs/members[@name='Properties']/Insulation/*",
			IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public bool Insulation
        {
            get
            {
                CableEntWire wireEntity = GetMyLibEntity() as CableEntWire;
                // With no catalogue wire entity, insulation reads true.
                return (wireEntity == null) ? true : wireEntity.Insulation_PG;
            }
        }

		/// <summary>
		/// Gets the value of the WireInsulationColor property
		/// </summary>
		[EditableAttribute(Name = "pgnWireInsulationColor", Description = "pgdWireInsulationColor", Category = "pgcGeneral",
                           ReadOnly = true)]
        [ApiPropertyAttribute(ApiName="LibraryColor", PropertyType="ColorProperty", 
			DocumentationFile="../../Documentation/docsOccProperties.xml", 
			DocumentationPath="docs/members[@name='Properties']/LibraryColor/*",
			IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public FlexColor WireInsulationColor
        {
			get 
			{
				// In rapid prototype mode the copied colour is returned. It is Invalid if nothing
				// was copied.
				if (RapidPrototype)
					return _rapidColor;

                CableEntity cableEnt = GetMyLibEntity();
                CableEntWire wireEnt;
                // The library entity may be a wire or a shield. Both expose their colour through
                // CableEntityColor. Any other entity gives Invalid.
                if ((wireEnt = cableEnt as CableEntWire) != null)
                    return wireEnt.Color;
                CableEntShield shieldEnt;
                if ((shieldEnt = cableEnt as CableEntShield) != null)
                    return shieldEnt.Color;

                return FlexColor.Invalid;
            }
        }

		/// <summary>
        /// Gets the value of the WireInsulationStripeColor property
        /// </summary>
		[EditableAttribute(Name = "pgnWireInsulationStripeColor", Description = "pgdWireInsulationStripeColor", Category = "pgcGeneral", ReadOnly = true)]
        public FlexColor WireInsulationStripeColor
        {
        	get
			{
				CableEntWire wireEntity = GetMyLibEntity() as CableEntWire;
				if (wireEntity != null)
				{
					FlexColor value = wireEntity.StripeColor;
					// Same "default means no stripe" rule as IsMulticolorWire, mapped to Invalid
					// for display.
					if (!value.Equals(default(FlexColor)))
						return wireEntity.StripeColor;

					return FlexColor.Invalid;
				}

				return FlexColor.Invalid;
			}
		}

		/// <summary>
		/// Gets the value of the CoreSize property
		/// </summary>
		[EditableAttribute(Name = "pgnCoreSize", Description = "pgdCoreSize", Category = "pgcGeneral",
                           UnitClass = UNIT_CLASS.AREA, ReadOnly = true)]
        [ApiPropertyAttribute(ApiName="CrossSection", PropertyType="AreaProperty", 
			DocumentationFile="../../Documentation/docsOccProperties.xml", 
			DocumentationPath="docs/members[@name='Properties']/CrossSection/*",
			IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public ValueHolder CoreSize_VH
        {
			get
			{
				// Rapid prototypes return the copied core size, which stays Invalid until a rapid
				// source is copied.
				if (RapidPrototype)
					return _rapidCoreSize;

                CableEntWire wireEntity = GetMyLibEntity() as CableEntWire;
                // The cast to CableEntWireBase picks the base class's CoreSize_VH member.
                return (wireEntity == null) ? ValueHolder.Invalid : ((CableEntWireBase)wireEntity).CoreSize_VH;
            }
        }

		/// <summary>
		/// Gets the resistivity of this wire occurrence.
		/// </summary>
		[EditableAttribute(Name = "pgnResistivity", Description = "pgdResistivity", Category = "pgcAdvanced", 
			UnitClass = UNIT_CLASS.RESISTIVITY, ReadOnly = true)]
        [ApiPropertyAttribute(ApiName="Resistivity", PropertyType="ResistivityProperty", 
			DocumentationFile="../../Documentation/docsOccProperties.xml", 
			DocumentationPath="docs/members[@name='Properties']/Resistivity/*",
			IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public ValueHolder Resistivity
        {
			get
			{
                CableEntWire wireEntity = GetMyLibEntity() as CableEntWire;
				return (wireEntity == null) ? ValueHolder.Invalid : wireEntity.Resistivity_VH;
			}
		}

		/// <summary>
		/// Maximum voltage of the wire occurrence.
		/// </summary>
		[EditableAttribute(Name = "pgnMaxVoltage", Description = "pgdMaxVoltage", Category = "pgcAdvanced", 
		        		   UnitClass = UNIT_CLASS.VOLTAGE, ReadOnly = true)]
        [ApiPropertyAttribute(ApiName="MaximalVoltage", PropertyType="VoltageProperty", 
			DocumentationFile="../../Documentation/docsOccProperties.xml", 
			DocumentationPath="docs/members[@name='Properties']/MaxVoltage/*",
			IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public ValueHolder MaxVoltage
        {
            get
            {
                CableEntWire wireEntity = GetMyLibEntity() as CableEntWire;
				return (wireEntity == null) ? ValueHolder.Invalid : wireEntity.Voltage_VH;
			}
        }

		/// <summary>
		/// Maximum current of the wire occurrence.
		/// </summary>
		[EditableAttribute(Name = "pgnMaxCurrent", Description = "pgdMaxCurrent", Category = "pgcAdvanced", 
                           UnitClass = UNIT_CLASS.CURRENT, ReadOnly = true)]
        [ApiPropertyAttribute(ApiName="MaximalCurrent", PropertyType="CurrentProperty", 
			DocumentationFile="../../Documentation/docsOccProperties.xml", 
			DocumentationPath="docs/members[@name='Properties']/MaxCurrent/*",
			IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public ValueHolder MaxCurrent
        {
            get
            {
				CableEntWire wireEntity = GetMyLibEntity() as CableEntWire;
				return (wireEntity == null) ? ValueHolder.Invalid : wireEntity.Current_VH;
			}
        }

		/// <summary>
		/// Gets the maximal bending radius of this wire occurrence.
		/// </summary>
		[EditableAttribute(Name = "pgnMaxBendRadius", Description = "pgdMaxBendRadius", Category = "pgcAdvanced", 
                           UnitClass = UNIT_CLASS.NUMBER, ReadOnly = true)]
        [ApiPropertyAttribute(ApiName="MinimalBendingRadiusFactor", PropertyType="DecimalProperty", 
			DocumentationFile="../../Documentation/docsOccProperties.xml", 
			DocumentationPath="docs/members[@name='Properties']/MinBendingRadiusFactor/*",
			IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
		public ValueHolder MinBendRadius
		{
			get
			{
                CableEntWire wireEntity = GetMyLibEntity() as CableEntWire;
                // The property is shown as a minimal bending radius factor with no unit, but it
                // reads the entity's MaxBendRadius_VH.
                return (wireEntity == null) ? ValueHolder.Invalid : wireEntity.MaxBendRadius_VH;
			}
		}

		/// <summary>
		/// Gets the value of the OutsideDiameter_VH property
		/// </summary>
		[EditableAttribute(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral",
                           UnitClass = UNIT_CLASS.COORDINATE, ReadOnly = true)]
		public override HarnessCore.Props.ValueHolder OutsideDiameter_VH
        {
			get
			{
				// Rapid prototypes return the copied outside diameter. Otherwise the catalogue
				// value is used, or Invalid when there is no wire entity.
				if (RapidPrototype)
					return _rapidOutsideDiameter;

                CableEntWire wireEntity = GetMyLibEntity() as CableEntWire;
				return (wireEntity == null) ? ValueHolder.Invalid : wireEntity.OutDiameter_VH;
			}
        }

		/// <summary>
		/// Gets the value of the ConnectedPins property
		/// </summary>
		[EditableAttribute(Name = "pgnConnectedPins", Description = "pgdConnectedPins", Category = "pgcGeneral",
                           ReadOnly = true)]
        [ApiPropertyAttribute(ApiName="ConnectedPins", PropertyType="TextProperty", 
			DocumentationFile="../../Documentation/docsOccProperties.xml", 
			DocumentationPath="docs/members[@name='Properties']/ConnectedPins/*",
			IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public string ConnectedPinsUI
        {
            // Connected pins, imprint and separation code are the strings copied from the design
            // wire. They are empty until CopyProperties sees an OccWire.
            get { return _connPins; }
        }

		/// <summary>
		/// Gets value od the simple Imprint property
		/// </summary>
		[EditableAttribute(Name = "pgnImprint", Description = "pgdImprint", Category = "pgcAdvanced",
                           ReadOnly = true)]
        [ApiPropertyAttribute(ApiName="Imprint", PropertyType="TextProperty", 
			DocumentationFile="../../Documentation/docsOccProperties.xml", 
			DocumentationPath="docs/members[@name='Properties']/Imprint/*",
			IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public string ImprintUI
        {
            get { return _imprint; }
        }

		/// <summary>
		/// Gets value od the simple separation code property
		/// </summary>
		[EditableAttribute(Name = "pgnSeparationCode", Description = "pgdSeparationCode", Category = "pgcAdvanced",
                           ReadOnly = true)]
        [ApiPropertyAttribute(ApiName="SeparationCode", PropertyType="TextProperty", 
			DocumentationFile="../../Documentation/docsOccProperties.xml", 
			DocumentationPath="docs/members[@name='Properties']/SeparationCode/*",
			IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public string SeparationCode
        {
            get { return _sepCode; }
        }

		/// <summary>
		/// Gets the value of the MaterialCode property
		/// </summary>
		[EditableAttribute(Name = "pgnMaterialCode", Description = "pgdMaterialCode", Category = "pgcAdvanced")]
        [ApiPropertyAttribute(ApiName="MaterialCode", PropertyType="TextProperty", 
			DocumentationFile="../../Documentation/docsOccProperties.xml", 
			DocumentationPath="docs/members[@name='Properties']/MaterialCode/*",
			IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        public String MaterialCode
        {
            get
			{
				CableEntWire wireEntity = GetMyLibEntity() as CableEntWire;
				// The cast to CableEntWireBase selects that class's MaterialCode member.
				return (wireEntity == null) ? String.Empty : ((CableEntWireBase)wireEntity).MaterialCode;
			}
        }

		/// <summary>
		/// Holds information about catalog wire setting: Multicolor: TRUE/FALSE
		/// </summary>
		public bool LibMulticolor
		{
			get
			{
				CableEntWire wireEntity = GetMyLibEntity() as CableEntWire;
				return (wireEntity == null) ? false : wireEntity.Multicolor;
			}
		}

		/// <summary>
        /// Gets the manufacturing color property
        /// </summary>
        [EditableAttribute(Name = "pgnManufacturingColor", Description = "pgdManufacturingColor", Category = "pgcAdvanced",
                   UnitClass = UNIT_CLASS.COLOR)]
		public override HarnessCore.Props.ValueHolder ManufacturingColor
        {
            // A manufacturing colour set on this occurrence wins. When it is null, the base value
            // is used.
            get { return _manufacturingColor ?? base.ManufacturingColor; }
        }
        #endregion  // properties
	}
}

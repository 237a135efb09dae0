/*
 * Represents a wire in a cable drawing whose data comes from two places: most read-only properties
 * are read live from the library Wire entity, while a rapid-prototype mode uses values copied into
 * serialized fields by CopyProperties. Topology is not stored on the wire: nodes, start and end
 * pins, end positions and jumper status are all resolved through CableDrawingUtilities and
 * WireUtilities. Pins are cached in OccCCachedValue objects that Initialize creates in both
 * constructors and ResetCachedProperties clears. Render diameter starts out invalid, and so reads
 * as 0, until a line width arrives through the LineW_VH setter or ApplyDisplayConfiguration.
 * ShowProperty decides which editable properties the property grid lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;
using QUADATO.Harness.Core.Relations;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// Represents wire occurrence in the Cable Drawing document. 
    /// </summary>
    [Serializable]
    [SerializedClass("occcwire")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdWire")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "ElClass", "FillPattern" })]
    public class OccCWire : OccCControlPathLibEntity, IOccCWire, IUserBendableConnectableControlPath
    {
        // ------------------- Public Section --------------------

        #region Constructor(s)
        /// <summary>
        /// Default class constructor.
        /// </summary>
        public OccCWire()
            : base()
        {
            // Initialize must run in every constructor because it creates the pin caches; without
            // them StartPin and EndPin would dereference null.
            Initialize();
        }

        /// <summary>
        /// Parametric class constructor.
        /// </summary>
        /// <param name="organizer">Parent document</param>
        public OccCWire(FlexCableDrawing organizer)
            : base(organizer)
        {
            Initialize();
        }
        #endregion

        #region Common properties
        public override float RenderedObesity
        {
            get
            {
                // The rendered thickness is the line width's numeric value, in whatever unit
                // LineW_VH holds.
                return (float)LineW_VH.NumVal;
            }
        }

        /// <summary>
        /// Gets StartNode of this wire. 
        /// Valid only if wire is in the environment of Cable Drawing.
        /// </summary>
        public OccCNodeStart StartNode
        {
            // Start and end nodes are looked up on each read, not cached like the pins.
            get { return CableDrawingUtilities.WireGetStartNode(this); }
        }

        /// <summary>
        /// Gets EndNode of this wire. 
        /// Valid only if wire is in the environment of Cable Drawing.
        /// </summary>
        public OccCNodeEnd EndNode
        {
            get { return CableDrawingUtilities.WireGetEndNode(this); }
        }

        public bool IsControlPath
        {
            get
            {
                return true;
            }
        }

        public OccCControlPath AsControlPath
        {
            get
            {
                return this;
            }
        }


        public virtual OccCPin StartPin
        {
            // The pin is computed by CableDrawingUtilities on first read and reused until
            // ResetCachedProperties resets the cache.
            get { return _startPin.Value; }
        }

        public virtual OccCPin EndPin
        {
            get { return _endPin.Value; }
        }

        public override bool IsContentControlPath
        {
            get { return false; }
        }

        public override IControlPathWithContent AsControlPathWithContent
        {
            // The as-cast yields null unless the runtime type implements IControlPathWithContent,
            // unlike OccCVirtualPath, which returns itself.
            get { return this as IControlPathWithContent; }
        }
        
        
        public bool LibMulticolor
        {
            get
            {
                var libEntity = GetLibEntity() as Wire;
                // False both when there is no library entity and when the entity is not a Wire;
                // ShowProperty uses this to hide the stripe color.
                return libEntity != null && libEntity.IsMulticolor();
            }
        }

        public override float RenderDiameter
        {
            get
            {
                // Initialize marks the diameter invalid, so a fresh wire reports 0 here until a
                // line width or display configuration is applied.
                if (!IsRenderDiameterValid)
                {
                    return 0;
                }
                return _renderDiameter;
            }
            protected set
            {
                base.RenderDiameter = value;
            }
        }

        /// <summary>
        /// Determine if this wire is interconnector.
        /// Interconnector is a wire connecting two separated nodes. 
        /// This nodes are not connected together with any control path.
        /// </summary>
        public bool IsJumper
        {
            get
            { 
               return CableDrawingUtilities.WireIsInterconnector(this);
            }
        }
        
        #endregion


        protected override bool ShowLineWidthProperty
        {
            get
            {
                return true;
            }
        }

        protected override bool ShowLinePatternProperty
        {
            get
            {
                return false;
            }
        }

        protected override bool ShowHatchProperty
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets/Sets line width of the wire in mm.
        /// </summary>
        [EditableAttribute(Name = "pgnLineWidth", Description = "pgdLineWidth", Category = "pgcAppearance", UnitClass = UNIT_CLASS.LENGTH)]
        public override ValueHolder LineW_VH
        {
            get { return base.LineW_VH; }
            set
            {
                // The order matters: the base value is stored first, then the render diameter
                // follows the new width, then the shape is redrawn. For example, a width of 0.5
                // gives a RenderDiameter of 0.5.
                base.LineW_VH = value;
                RenderDiameter = (float)value.NumVal;
                Rerender();
            }
        }

        /// <summary>
        /// Determine if this wire is rendered as simple single line.
        /// If not, it is rendered own shape, based on line width.
        /// Virtual wire cannot be rendered as simple.
        /// </summary>
        public bool SimpleDrawing
        {
            get
            {
                return _simpleDrawing;
            }
            set
            {
                _simpleDrawing = value;
            }
        }
       
        /// <summary>
        /// Gets Length of the wire in mm.
        /// </summary>
        [EditableAttribute(Name = "pgnLength", Description = "pgdLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public override ValueHolder Length_VH
        {
            get
            {
                // Rebuilds the base length's number as a ValueHolder carrying the length unit
                // taken from the current application settings.
                return Utilities.ToValueHolder((float)base.Length_VH.NumVal, (UNIT)Core.Settings.Settings.GetUnits().Length);
            }
        }

        /// <summary>
        /// Gets Temperature property.
        /// </summary>
        [EditableAttribute(Name = "pgnTemperature", Description = "pgdTemperature", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.TEMPERATURE)]
        public override ValueHolder Temperature
        {
            get
            {
                // In rapid-prototype mode a stored temperature wins, but only if it is non-null;
                // otherwise the library value is used.
                if (RapidPrototype && _temperature != null)
                    return _temperature;

                Wire libWire = GetLibEntity() as Wire;
                if (libWire != null)
                    return libWire.Temperature.ValueHolder;
                // With neither a rapid value nor a library Wire, callers receive
                // ValueHolder.Invalid rather than null.
                return ValueHolder.Invalid;
            }
        }

        /// <summary>
        /// Gets lead time property.
        /// </summary>
        [EditableAttribute(Name = "pgnLeadTime", Description = "pgdLeadTime", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.NONE)]
        public override ValueHolder LeadTime
        {
            get
            {
                if (RapidPrototype && _leadTime != null)
                    return _leadTime;

                Wire libWire = GetLibEntity() as Wire;
                if (libWire != null)
                    return libWire.Lead_Time.ValueHolder;
                return ValueHolder.Invalid;
            }
        }

        /// <summary>
        /// Gets outside diameter property.
        /// </summary>
        [EditableAttribute(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public override ValueHolder OutsideDiameter_VH
        {
            get
            {
                // Unlike Temperature, rapid-prototype mode returns the stored diameter even when
                // it is still the ValueHolder.Invalid set in Initialize.
                if (RapidPrototype)
                    return _rapidOutsideDiameter;

                Wire libWire = GetLibEntity() as Wire;
                if (libWire != null)
                    return libWire.OutsideDiameter.ValueHolder;
                return ValueHolder.Invalid;
            }
        }

        /// <summary>
        /// Gets core size property.
        /// </summary>
        [ApiProperty(ApiName = "CrossSection", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CrossSection/*", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence, PropertyType = "AreaProperty")]
        [EditableAttribute(Name = "pgnCoreSize", Description = "pgdCoreSize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.AREA, ReadOnly = true)]
        public ValueHolder CoreSize_VH
        {
            get
            {
                // In rapid-prototype mode this returns the value copied from
                // OccWire.CoreDiameter_RP, or Invalid if nothing was copied.
                if (RapidPrototype)
                    return _rapidCoreSize;

                Wire libWire = GetLibEntity() as Wire;
                if (libWire != null)
                    return libWire.CoreSize.ValueHolder;
                return ValueHolder.Invalid;
            }
        }

        /// <summary>
        /// Gets library name property.
        /// </summary>
        [EditableAttribute(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
        public override string LibraryName
        {
            get
            {
                Wire libWire = GetLibEntity() as Wire;
                if (libWire != null)
                    return libWire.PartNumber;
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets separation code property.
        /// </summary>
        [ApiProperty(ApiName = "SeparationCode", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/SeparationCode/*", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence, PropertyType = "TextProperty")]
        [EditableAttribute(Name = "pgnSeparationCode", Description = "pgdSeparationCode", Category = "pgcAdvanced", ReadOnly = true)]
        public string SeparationCode
        {
            get { return _sepCode; }
        }

        /// <summary>
        /// Gets resistivity property.
        /// </summary>
        [EditableAttribute(Name = "pgnResistivity", Description = "pgdResistivity", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.RESISTIVITY, ReadOnly = true)]
        public ValueHolder Resistivity
        {
            get
            {
                Wire libWire = GetLibEntity() as Wire;
                if (libWire != null)
                {
                    // The library attributes for resistivity, voltage, current and bend radius may
                    // be null, so each getter maps null to Invalid instead of dereferencing it.
                    if (libWire.Resistivity == null)
                        return ValueHolder.Invalid;
                    return libWire.Resistivity.ValueHolder;
                }
                return ValueHolder.Invalid;
            }
        }

        /// <summary>
        /// Gets maximal voltage property.
        /// </summary>
        [EditableAttribute(Name = "pgnMaxVoltage", Description = "pgdMaxVoltage", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.VOLTAGE, ReadOnly = true)]
        public ValueHolder MaxVoltage
        {
            get
            {
                Wire libWire = GetLibEntity() as Wire;
                if (libWire != null)
                {                    
                    if (libWire.Voltage == null)
                        return ValueHolder.Invalid;
                    return libWire.Voltage.ValueHolder;
                }
                return ValueHolder.Invalid;
            }
        }

        /// <summary>
        /// Gets maximal current property.
        /// </summary>
        [EditableAttribute(Name = "pgnMaxCurrent", Description = "pgdMaxCurrent", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.CURRENT, ReadOnly = true)]
        public ValueHolder MaxCurrent
        {
            get
            {
                Wire libWire = GetLibEntity() as Wire;
                if (libWire != null)
                {                    
                    if (libWire.Current == null)
                        return ValueHolder.Invalid;
                    return libWire.Current.ValueHolder;
                }
                return ValueHolder.Invalid;
            }
        }


        /// <summary>
        /// Gets minimal bend radius property.
        /// </summary>
        [EditableAttribute(Name = "pgnMaxBendRadius", Description = "pgdMaxBendRadius", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder MinBendRadius
        {
            get
            {
                Wire libWire = GetLibEntity() as Wire;
                if (libWire != null)
                {                    
                    if (libWire.MaxBendRadius == null)
                        return ValueHolder.Invalid;
                    return libWire.MaxBendRadius.ValueHolder;
                }
                return ValueHolder.Invalid;
            }
        }

        /// <summary>
        /// Gets imprint text object.
        /// </summary>
        [EditableAttribute(Name = "pgnImprint", Description = "pgdImprint", Category = "pgcAdvanced", ReadOnly = true)]
        public string ImprintUI
        {
            get { return _imprint; }
        }  
       
        /// <summary>
        /// Gets strand object.
        /// </summary>
        [EditableAttribute(Name = "pgnStrands", Description = "pgdStrands", Category = "pgcAdvanced", ReadOnly = true)]
        public string Strands
        {
            get
            {                
                Wire libWire = GetLibEntity() as Wire;
                // The library Strands value is cast to string, and an empty string stands for no
                // library entity.
                if (libWire != null)
                    return (string)libWire.Strands;
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets insulation property.
        /// </summary>
        [EditableAttribute(Name = "pgnInsulation", Description = "pgdInsulation", Category = "pgcGeneral", ReadOnly = true)]
        public bool Insulation
        {
            get
            {                
                Wire libWire = GetLibEntity() as Wire;
                // With no library entity the wire reports itself as insulated.
                return libWire == null || (bool)libWire.Insulation;
            }
        }		

        /// <summary>
        /// Get wire insulation stripe color property.
        /// </summary>
        [EditableAttribute(Name = "pgnWireInsulationStripeColor", Description = "pgdWireInsulationStripeColor", Category = "pgcGeneral", ReadOnly = true)]
        public FlexColor WireInsulationStripeColor
        {
            get
            {
                Wire libWire = GetLibEntity() as Wire;
                // The stripe color comes only from the library; ShowProperty lists it only for
                // multicolor library wires.
                return libWire == null ? FlexColor.Invalid : (FlexColor)libWire.StripColor;
            }
        }

        /// <summary>
        /// Gets wire insulation color property.
        /// </summary>
        [EditableAttribute(Name = "pgnWireInsulationColor", Description = "pgdWireInsulationColor", Category = "pgcGeneral", ReadOnly = true)]
        public FlexColor WireInsulationColor
        {
            get
            {
                Wire libWire = GetLibEntity() as Wire;
                // The rapid color applies only when a library Wire also exists; without one the
                // result is Invalid even in rapid-prototype mode.
                if (libWire != null)
                    if (RapidPrototype)
                        return _rapidColor;
                    else
                        return (FlexColor)libWire.Color;
                else
                    return FlexColor.Invalid;
            }
        }

        /// <summary>
        /// Gets connected pins object.
        /// </summary>
        [EditableAttribute(Name = "pgnConnectedPins", Description = "pgdConnectedPins", Category = "pgcGeneral", ReadOnly = true)]
        public string ConnectedPinsUI
        {
            get { return _connPins; }
        }

        /// <summary>
        /// Gets material code text object.
        /// </summary>
        [EditableAttribute(Name = "pgnMaterialCode", Description = "pgdMaterialCode", Category = "pgcAdvanced")]
        public string MaterialCode
        {
            get 
            {
                Wire libWire = GetLibEntity() as Wire;
                if (libWire != null)
                    return libWire.MaterialCode_str;
                return string.Empty;
            }
        }


        bool IUserBendableControlPath.IsNotBundledBetween(BaseOccurrence point1, BaseOccurrence point2)
        {
            // This explicit interface implementation is reachable only through an
            // IUserBendableControlPath reference.
            return CableDrawingUtilities.IsNotBundledBetweenForConnectable(this, point1, point2);
        }

        public Point3[] GetBOMAnnotationHookupPoints(out OccCControlPathSegment segment)
        {
            // The segment the hook-up points belong to is returned through the out parameter
            // together with the points.
            return CableDrawingUtilities.WireGetBOMAnnotationHookUpPoints(this, out segment);
        }

        public virtual float GetLengthInSegment(OccCSegment segment)
        {
            // Virtual, so derived wire types can change how length inside one segment is measured.
            return WireUtilities.GetLengthInSegment(this, segment);
        }

        public void GetEndPositions(out Point3 pt1, out Point3 pt2)
        {
            // Both end positions are resolved in one call and come back through the out
            // parameters.
            CableDrawingUtilities.WireGetEndPositions(this, out pt1, out pt2);
        }


        public override void ResetCachedProperties()
        {
            // The pin caches are reset before the base reset, so the next StartPin or EndPin read
            // recomputes them against the current relations.
            _startPin.Reset();
            _endPin.Reset();
            base.ResetCachedProperties();
        }

        // ---------------- Private notificational section -------------------
        void Initialize()
        {
            // New wires default to simple single-line drawing.
            _simpleDrawing = true;			
            _type = OCC_TYPE.cWIRE;
            _rapidCoreSize = ValueHolder.Invalid;
            _rapidOutsideDiameter = ValueHolder.Invalid;

            // Render diameter stays invalid, and RenderDiameter returns 0, until a width is
            // assigned.
            SetRenderDiameterInvalid();

            // The lambdas capture this, so every recomputation looks the pins up for this wire's
            // current connections.
            _startPin = new OccCCachedValue<OccCPin>(() => CableDrawingUtilities.WireGetStartPin(this));
            _endPin = new OccCCachedValue<OccCPin>(() => CableDrawingUtilities.WireGetEndPin(this));
        }

        #region virtual methods

        public override OccCPoint TransformPointToSegmentPoint(OccCPoint point)
        {
            // The point is mapped to a point on one of this wire's segments by
            // CableDrawingUtilities.
            return CableDrawingUtilities.WireTransformPointToSegmentPoint(this, point);
        }

        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, Core.Relations.RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // The snapshot step goes through the base class's bundle-creation variant, passing
            // every argument and out value straight through.
            InternalSnaphotCreateBundle(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data,
                out outForcedInvoker, out outContinue, out outAction, out outData);
        }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action,
            Core.Relations.RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction,
            out object outData, bool useSnapshot)
        {
            // Signals take the same bundle-creation path as the snapshot, with useSnapshot
            // forwarded unchanged.
            return SendSignalCreateBundle(origInvoker, forcedInvoker, prevInvoker, action,
                relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }

        #endregion

        #region GraphicalObject
                
        protected override void ApplyDisplayConfiguration(DisplayConfiguration displayConfiguration)
        {
            // The base configuration is applied first, so the wire-specific width below overrides
            // anything it set.
            base.ApplyDisplayConfiguration(displayConfiguration);
            CableDrawingDisplayConfiguration cableDrawingDisplayConfiguration = displayConfiguration.AsCableDrawingDisplayConfiguration;
            // Any configuration that is not a cable drawing configuration leaves the wire with
            // only the base settings.
            if (cableDrawingDisplayConfiguration == null) return;
            RenderDiameter = (float)cableDrawingDisplayConfiguration.Wire.LineWidth_VH.NumVal;
            // The width is written to RenderDiameter and to the _lineW field directly, not through
            // the LineW_VH setter, so only the single Rerender below runs.
            _lineW = (float)cableDrawingDisplayConfiguration.Wire.LineWidth_VH.NumVal;
            Rerender();
        }

        /// <summary>
        /// We can calculate distance between start and end point of wire,
        /// because the distance of rest of point is already calculated
        /// and it change distance of wire.
        /// </summary>
        public override float GetDistance(OccCPoint point1, OccCPoint point2, bool suppressAssert = false)
        {
            // The requested points are first mapped by WireUtilities, and the base distance is
            // then measured between the mapped pair.
            var point = WireUtilities.GetPointForDistance(this, point1, point2);
            return base.GetDistance(point.Item1, point.Item2, suppressAssert);
        }

        public override System.Collections.Generic.IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            var occCNodes = CableDrawingUtilities.WireGetNodes(this);
            // A null node list becomes an empty list, so callers can always enumerate the result.
            if (occCNodes == null)
                return new List<BaseOccurrence>();
            return occCNodes;
        }

        /// <summary>
        /// Set style
        /// </summary>
        /// <param name="dispConfig"></param>
        virtual protected void SetStyle(CableDrawingDisplayConfiguration dispConfig)
        {
            // The wire settings come from GetDisplayConfiguration; a missing entry leaves the
            // style untouched.
            WireSettings wireSetting = GetDisplayConfiguration(dispConfig) as WireSettings;
            if (wireSetting == null) return;
            // Set pen
            FlexMultiColor mc = MultiColor;
            MultiColor = mc;
            // Assigning through the LineW_VH setter also updates the render diameter and redraws.
            LineW_VH = wireSetting.LineWidth_VH;

        }

        #endregion

        public override R2DCControlPathSegment GetCpathRenderable()
        {
            return new R2DCWire();
        }

        public override bool ShowProperty(string propertyName)
        {

            // ShowProperty checks in order and the first match decides, so these overrides take
            // precedence over base.ShowProperty.
            if (propertyName == "WireInsulationStripeColor")
                return LibMulticolor;

            if (propertyName == "LeadTime")
            {
                return true;
            }

            if (propertyName == "CostPerUnit" ||
                propertyName == "WeightPerUnit")
                return true;


            if (propertyName == "ManufacturingColor")
            {
                return true;
            }

            if (propertyName == "MinimumOrderQuantity")
                return true;


            if (propertyName == "Temperature")
            {
                return true;
            }

            if (propertyName == "Supplier")
                return true;

            if (propertyName == "Manufacturer")
                return true;

            // Per-item cost and weight are hidden, while the per-unit variants above are shown.
            if (propertyName == "CostPerItem" ||
               propertyName == "WeightPerItem")
                return false;

            if (propertyName == "FillPattern")
                return false;

            // Direction override is offered only for a wire with exactly one segment that is also
            // the control path's main edge, matching the getter, which reads Unset otherwise.
            if (propertyName == "OverriddenDirection")
            {
                return Segments.Count() == 1 && CableDrawingUtilities.IsControlPathMainEdge(this);
            }

            return base.ShowProperty(propertyName);
        }

        public override DisplayConfigurationSettingsItem GetDisplayConfiguration(DisplayConfiguration displayConfig)
        {
            // A null configuration gives null, and callers such as SetStyle then skip styling.
            if (displayConfig == null)
                return null;

            // This reads the Wire settings of the cable drawing view of the configuration.
            return displayConfig.AsCableDrawingDisplayConfiguration.Wire;
        }

        public override void CopyProperties(BaseOccurrence sourceOccurrence)
        {
            // Base properties are copied first; the wire-specific values below are taken only when
            // the source is an OccWire.
            base.CopyProperties(sourceOccurrence);

            OccWire occ = sourceOccurrence as OccWire;
            if (occ != null)
            {
                ElClass = occ.ElClass;
                _sepCode = occ.SeparationCode;
                _connPins = occ.ConnectedPinsUI;
                _imprint = occ.Imprint;
                RapidPrototype = occ.RapidPrototype;
                // Rapid-prototype values are copied only when the source is a rapid prototype, so
                // otherwise the earlier rapid fields keep their values.
                if (RapidPrototype)
                {
                    // The color is read through the IOccWire interface and only its Major
                    // component is kept.
                    _rapidColor = (sourceOccurrence as IOccWire).Color.Major;
                    _rapidCoreSize = occ.CoreDiameter_RP;
                    _rapidOutsideDiameter = occ.OutsideDiameter_RP;
                }
            }
        }

        #region DirectionEnum support
        [ApiProperty(ApiName = "OverriddenDirection", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OverriddenDirection/*", Style = PropertyStyle.AffectsAll, IsReadOnly = false, DataRequest = ApiDataReaderRequest.Occurrence, PropertyType = "ApiBendEdgeDirection", NullCheckEnabled = false)]
        [EditableAttribute(Name = "pgnOutlineType", Description = "pgdOutlineType", Category = "pgcAppearance", Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.BendPicker")]
        public DirectionEnum OverriddenDirection
        {
            get
            {
                // Anything other than exactly one segment reads as Unset.
                var controlPathSegment = ControlPathSegments.SingleOrDefaultSafe();

                if (controlPathSegment == null)
                    return DirectionEnum.Unset;

                return controlPathSegment.OverriddenDirection;
            }
            set
            {
                // Setting the direction is delegated entirely to CableDrawingUtilities, which
                // decides which segment receives it.
                CableDrawingUtilities.ChangeOverridenDirection(this, value);
            }
        }
        #endregion

        #region Private section

        // ------------- Protected Section -------------
        [Serialized("simpleDrawing")]
        protected bool _simpleDrawing;

        // Separation code, connected pins and imprint are copied from an OccWire by CopyProperties
        // and persisted, not read from the library.
        [Serialized("sepcode")]
        protected string _sepCode;

        [Serialized("connpins")]
        protected string _connPins;

        [Serialized("imprint")]
        protected string _imprint;

        [Serialized("rapidColor")]
        protected FlexColor _rapidColor;

        // These values are used in place of the library values only while RapidPrototype is set.
        [Serialized("coreSize")]
        protected ValueHolder _rapidCoreSize;

        [Serialized("outsDiam")]
        protected ValueHolder _rapidOutsideDiameter;

        // The cached pin lookups are not serialized and are rebuilt by Initialize.
        private OccCCachedValue<OccCPin> _startPin;
        private OccCCachedValue<OccCPin> _endPin;

        #endregion
    }
}

/*
 * Holds one session's designer settings for a harness model: default sizes, colours and
 * algorithms, control-point options, add-on length table, export flags, naming templates and
 * rendering options, plus the nested types that store the add-on rows and the naming templates.
 * The constructor registers older stored field names with a removed-field handler, mapping two of
 * them onto current properties, and then calls Reset to assign the defaults.
 * Clone(DesignerSettings) copies this instance into a target that a derived class creates. Value
 * holders and name templates go through their own Clone, and other values are assigned directly.
 * Each NameTemplate keeps its last generated value as running state. GetNewName advances it
 * through Generator and restarts from the initial value when Generator reports an overflow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.MathLib.Algorithms;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.Settings
{
    /// <summary>
    /// Stores the list of settings that determine the internal and visual behaviour of the API for this session
    /// </summary>
    [Obfuscation]
    [ApiClass(ApiName = "DesignerSettings", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
    [ApiIgnoreProperties(IgnoreOnlyInClassApiNames = new[] { "WorkspaceSettings" })]
    public abstract class DesignerSettings : ICloneable, IResetable, IWithRemovedFields
    {
        // Holds the registrations of stored field names that no longer have a property of their
        // own. It is filled in the constructor and exposed through RemovedFieldHandler. Being
        // readonly, this field always refers to the handler object created in the constructor.
        private readonly RemovedFieldHandler _removedFieldHandler;

        // Derived classes must implement this. They can build their own new instance and pass it
        // to Clone(DesignerSettings), which fills in every setting and returns the same object.
        public abstract object Clone();

        // The order matters. The handler is created first, so RemovedFieldHandler is never null.
        // Next the removed fields are registered, and Reset runs last to assign the defaults.
        // Reset is virtual and is called from this base constructor. An override in a derived
        // class therefore runs before that derived class's own constructor body has executed.
        public DesignerSettings()
        {
            _removedFieldHandler = new RemovedFieldHandler();

            // An older int-valued "quality" entry is converted by the compatibility converter into
            // the Quality enum, which is now stored under "quality_4.0". The cast unboxes the
            // value straight to int. A value that is not a boxed int throws InvalidCastException,
            // and a null value throws NullReferenceException.
            this.AddRemovedField("quality", typeof(int), value => Quality = Utils.Utils.QualityCompatibilityConverter.FromInt((int) value));
            // Older "UserViews" camera data is placed in Obsolete_UserViews. The as-cast gives
            // null instead of throwing when the value is not a CameraList, so Obsolete_UserViews
            // can become null this way.
            this.AddRemovedField("UserViews", typeof(CameraList), value => Obsolete_UserViews = value as CameraList);

            // These four names are registered with their stored types but with a null action. This
            // class supplies no code that takes their values into any property.
            this.AddRemovedField("p8Path", typeof(string), null);
            this.AddRemovedField("p8exproject", typeof(Obsolete_P8ExchangeSettings), null);
            this.AddRemovedField("labelwidth", typeof(ValueHolder), null);
            this.AddRemovedField("labelcolor", typeof(FlexColor), null);

            // Reset runs after the registrations and fills in the add-on table, every name
            // template and most other settings. The instance is therefore populated before any
            // later code reads from or writes into it.
            Reset();
        }
        /// <summary>
        /// Gets or sets the view mode
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "Preview", ApiName = "PreviewWLayout", PropertyType = "ApiPreview3DMode",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerPreview\"]/PreviewWLayout/*"
        )]
        public virtual CommonSettings.Preview3DMode PreviewWLayout { get; set; }
        /// <summary>
        /// Gets or sets default diameter for the bundle
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "Bundles", ApiName = "DefaultBundleDiameter", PropertyType = "LengthProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerBundles\"]/DefaultBundleDiameter/*"
        )]
        public virtual ValueHolder DefaultBundleDiameter { get; set; }
        /// <summary>
        /// Gets or sets default diameter for the twist
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "Twist", ApiName = "DefaultDiameter", PropertyType = "LengthProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerTwist\"]/DefaultTwistDiameter/*"
        )]
        public virtual ValueHolder DefaultTwistDiameter { get; set; }
        /// <summary>
        /// Gets or sets the default twist factor (1.0 = regular)
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "Twist", ApiName = "DefaultTwistFactor", PropertyType = "DecimalProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerTwist\"]/DefaultTwistFactor/*"
        )]
        public virtual ValueHolder DefaultTwistFactor { get; set; }
        /// <summary>
        /// Gets or sets visual color for the bundles
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "Bundles", ApiName = "DefaultBundleColor", PropertyType = "ColorProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerBundles\"]/DefaultBundleColor/*"
        )]
        public virtual FlexColor DefaultBundleColor { get; set; }
        /// <summary>
        /// Gets or sets visual color for the twist
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "Twist", ApiName = "DefaultColor", PropertyType = "ColorProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerTwist\"]/DefaultTwistColor/*"
        )]
        public virtual FlexColor DefaultTwistColor { get; set; }

        /// <summary>
        /// Gets or sets algorithm for the calculation of bundle diameter
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "Bundles", ApiName = "BundleDiameterAlg", PropertyType = "ApiBundleDiamAlg",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerBundles\"]/BundleDiameterAlg/*"
        )]
        public virtual BundleDiamAlg BundleDiameterAlg { get; set; }

        /// <summary>
        /// Gets or sets algorithm for the calculation of interpolation of bundles and twist path
        /// </summary>
        public virtual PathInterpolationAlg PathInterpolationAlg { get; set; }


        /// <summary>
        /// Gets or sets the bundle and twist inrterpolation radius factor
        /// The radius is consits of twist/bundle diameter multiply by this ratio
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "Bundles", ApiName = "DefaultBendingRadiusFactor", PropertyType = "DecimalProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerBundles\"]/DefaultBendingRadiusFactor/*"
        )]
        public virtual float DefaultBundleInterpolatioRadiusRatio { get; set; }

        /// <summary>
        /// Gets or sets controlpoint\auxpin size ratio with respect to the cable diameter
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "ControlPoints", ApiName = "ControlPointSizeRatio", PropertyType = "IntegerProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerControlPoints\"]/ControlPointSizeRatio/*"
        )]
        public virtual int ControlPointSizeRatio { get; set; }

        /// <summary>
        /// Gets or sets whether controlpoints and auxpins should take over the color of parental object 
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "ControlPoints", ApiName = "ApplyParentColor", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerControlPoints\"]/ApplyParentColor/*"
        )]
        public virtual bool ControlPointTakeoverColor { get; set; }

        /// <summary>
        /// Gets or sets the color for shared points
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "ControlPoints", ApiName = "SharedPointColor", PropertyType = "ColorProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerControlPoints\"]/SharedPointColor/*"
        )]
        public virtual FlexColor SharePointColor { get; set; }

        /// <summary>
        /// Gets or sets the color for auxiliary points
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "ControlPoints", ApiName = "AuxiliaryPinColor", PropertyType = "ColorProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerControlPoints\"]/AuxiliaryPinColor/*"
        )]
        public virtual FlexColor DummyPinColor { get; set; }

        /// <summary>
        /// Gets or sets the radius for auxiliary points
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "ControlPoints", ApiName = "AuxiliaryPinRadius", PropertyType = "LengthProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerControlPoints\"]/AuxiliaryPinRadius/*"
        )]
        public virtual ValueHolder DummyPinRadius { get; set; }

        /// <summary>
        /// Gets or sets the offset for cable end point
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "ControlPoints", ApiName = "CableEndPointOffset", PropertyType = "LengthProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerControlPoints\"]/CableEndPointOffset/*"
        )]
        public virtual ValueHolder CableEndOffset { get; set; }

        /// <summary>
        /// Gets or sets whether HarnessID will be automatically propagated
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "Automatism", ApiName = "AutoPropagetHarnessID", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerAutomatism\"]/AutoPropagetHarnessID/*"
        )]
        public virtual bool AutoPropagetHarnessID { get; set; }

        /// <summary>
        /// Gets or sets whether electrical options will be automatically propagated
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "Automatism", ApiName = "AutoPropagetElOptions", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerAutomatism\"]/AutoPropagetElOptions/*"
        )]
        public virtual bool AutoPropagetElOptions { get; set; }

        /// <summary>
        /// Gets or sets the addon length used upon an exchan import or user demand
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "LengthCalculation", ApiName = "GlobalAddOn", PropertyType = "ApiExchangeAddOnLength",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerLengthCalculation\"]/GlobalAddOn/*",
            IsReadOnly = true
        )]
        public virtual ExchangeAddOnLength GlobalAddOn
        {
            // The getter wraps the live backing list, not a copy, so adding or removing rows
            // through the returned AddOnLengthes changes these settings directly. UseAddOnLengt is
            // a plain bool copied into the wrapper, so assigning it on the returned object does
            // not change _useGlobalAddOn. To change the flag, assign a whole ExchangeAddOnLength
            // back.
            get { return new ExchangeAddOnLength(_globalAddOn, _useGlobalAddOn); }
            set
            {
                // The incoming list is copied into a new GlobalAddOnLengthList, so later growth or
                // shrinking of the caller's list does not affect this one. GlobalAddOnLength is a
                // class, however, so the row objects stay shared. A null value throws
                // NullReferenceException, and a null AddOnLengthes throws ArgumentNullException
                // from the List constructor.
                _globalAddOn   = new GlobalAddOnLengthList(value.AddOnLengthes);
                _useGlobalAddOn = value.UseAddOnLengt;
            }
        }

        // Flag in the Automatism category for multi-wire terminators. Reset sets it to true and
        // Clone copies it to the target.
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "Automatism", ApiName = "MultiWireTeminator", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerAutomatism\"]/MultiWireTeminator/*"
        )]
        public virtual bool MultiWireTeminator { get; set; }

        /// <summary>
        /// Gets or set default label font
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "Annotation", ApiName = "Font", PropertyType = "ApiFont",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerAnnotation\"]/Font/*",
            IsReadOnly = true
        )]
        public virtual FlexFont DefaultLabelFont { get; set; }

        /// <summary>
        /// Gets or set default quality
        /// </summary>
        public Quality DefaultQuality
        {
            // DefaultQuality has no storage of its own. It reads and writes Quality, so the two
            // names always agree, and only Quality carries a Serialized attribute.
            get { return Quality; }
            set { Quality = value; }
        }
        /// <summary>
        /// Gets or set default rendermode
        /// </summary>
        public RenderMode DefaultRenderMode
        {
            // Same arrangement as DefaultQuality: RenderMode holds the value and is the property
            // stored under "rendermode".
            get { return RenderMode; }
            set { RenderMode = value; }
        }

        // Auto-routing option. Reset sets it to false and Clone copies it.
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "Automatism", ApiName = "AutoRouteUseMiddlePts", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerAutomatism\"]/AutoRouteUseMiddlePts/*"
        )]
        public virtual bool AutoRouteUseMiddlePts { get; set; }

        // Auto-routing option that Reset does not assign. A Reset keeps its current value, and a
        // new instance starts with the bool default, false. Clone copies it.
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "Automatism", ApiName = "AutoRouteOnlyVisible", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerAutomatism\"]/AutoRouteOnlyVisible/*"
        )]
        public virtual bool AutoRouteOnlyVisible { get; set; }

        /// <summary>
        /// Gets or sets whether the wires will be exported
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "DataExchange\\Export", ApiName = "ExportWires", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerExport\"]/ExportWires/*"
        )]
        public virtual bool ExportWires { get; set; }

        /// <summary>
        /// Gets or sets whether the cables will be exported
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "DataExchange\\Export", ApiName = "ExportCables", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerExport\"]/ExportCables/*"
        )]
        public virtual bool ExportCables { get; set; }

        /// <summary>
        /// Gets or sets whether the bundles will be exported
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "DataExchange\\Export", ApiName = "ExportBundles", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerExport\"]/ExportBundles/*"
        )]
        public virtual bool ExportBundles { get; set; }

        /// <summary>
        /// Gets or sets whether the connector will be exported
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "DataExchange\\Export", ApiName = "ExportConnectors", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerExport\"]/ExportConnectors/*"
        )]
        public virtual bool ExportConnectors { get; set; }


        /// <summary>
        /// Gets or sets whether the special conponents (blocks) will be exported
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "DataExchange\\Export", ApiName = "ExportSpecialComponents", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerExport\"]/ExportSpecialComponents/*"
        )]
        public virtual bool ExportSpecialComponents { get; set; }

        /// <summary>
        /// Gets or sets whether imported parts will be exported
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "DataExchange\\Export", ApiName = "ExportImportedParts", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerExport\"]/ExportImportedParts/*"
        )]
        public virtual bool ExportImportedParts { get; set; }

        /// <summary>
        /// Gets or sets whether individual designer Document's parts will be exported
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "DataExchange\\Export", ApiName = "ExportParts", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerExport\"]/ExportParts/*"
        )]
        public virtual bool ExportParts { get; set; }

        /// <summary>
        /// Gets or sets whether designer Document "leading parts" will be exported
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "DataExchange\\Export", ApiName = "ExportLeadingParts", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerExport\"]/ExportLeadingParts/*"
        )]
        public virtual bool ExportLeadingParts { get; set; }

        /// <summary>
        /// Gets or sets whether designer Document's cable ties will be exported
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "DataExchange\\Export", ApiName = "ExportCableTies", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerExport\"]/ExportTies/*"
        )]
        public virtual bool ExportTies { get; set; }

        /// <summary>
        /// Gets or sets whether designer Document's labels will be exported
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "DataExchange\\Export", ApiName = "ExportLabels", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerExport\"]/ExportLabels/*"
        )]
        public virtual bool ExportLabels { get; set; }

        /// <summary>
        /// Gets or sets whether volatile coordinate systems will be exported
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "DataExchange\\Export", ApiName = "ExportCS", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerExport\"]/ExportCS/*"
        )]
        public virtual bool ExportCS { get; set; }

        /// <summary>
        /// Gets or sets whether volatile control points will be exported
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "DataExchange\\Export", ApiName = "ExportControlPoints", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerExport\"]/ExportControlPoints/*"
        )]
        public virtual bool ExportControlPoints { get; set; }

        /// <summary>
        /// Gets or sets whether custom properties can be stored in the template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "Templates", ApiName = "SaveCustomProps", PropertyType = "BooleanProperty",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerTemplates\"]/SaveCustomProps/*"
        )]
        public virtual bool SaveCustomProps { get; set; }
        /// <summary>
        /// Gets or sets the wire name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Wire", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateWire/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateWire { get; set; }

        /// <summary>
        /// Gets or sets the connector name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Connector", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateConnector/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateConnector { get; set; }

        /// <summary>
        /// Gets or sets the cable name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Cable", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateCable/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateCable { get; set; }

        /// <summary>
        /// Gets or sets the rbbon cable name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "RibbonCable", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateFlatCable/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateFlatCable { get; set; }

        /// <summary>
        /// Gets or sets the twist name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Twist", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateTwist/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateTwist { get; set; }

        /// <summary>
        /// Gets or sets the bundle name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Bundle", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateBundle/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateBundle { get; set; }

        /// <summary>
        /// Gets or sets the splice name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Splice", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateSplice/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateSplice { get; set; }

        /// <summary>
        /// Gets or sets the capacitor name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Capacitor", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateCapacitor/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateCapacitor { get; set; }

        /// <summary>
        /// Gets or sets the fuse name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Fuse", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateFuse/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateFuse { get; set; }

        /// <summary>
        /// Gets or sets the light name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Light", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateLight/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateLight { get; set; }

        /// <summary>
        /// Gets or sets the resistor name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Resistor", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateResistor/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateResistor { get; set; }

        /// <summary>
        /// Gets or sets the leading part name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "LeadingPart", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateLeadingPart/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateLeadingPart { get; set; }

        /// <summary>
        /// Gets or sets the loop name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Loop", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateLoop/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateLoop { get; set; }


        /// <summary>
        /// Gets or sets the grommet name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Grommet", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateGrommet/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateGrommet { get; set; }

        /// <summary>
        /// Gets or sets the clip name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Clip", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateClip/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateClip { get; set; }

        /// <summary>
        /// Gets or sets the wrap tape name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "WrapTape", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateWrapTape/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateWrapTape { get; set; }

        /// <summary>
        /// Gets or sets the loom name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Loom", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateLoom/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateLoom { get; set; }

        /// <summary>
        /// Gets or sets the flex tubing name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "FlexTubing", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateFlexTubing/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateFlexTubing { get; set; }

        /// <summary>
        /// Gets or sets the surface protection name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "SurfaceProtection", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateSurfaceProtection/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateSurfaceProtection { get; set; }

        /// <summary>
        /// Gets or sets the braided sleeve name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "BraidedSleeve", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateBraidedSleeve/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateBraidedSleeve { get; set; }

        /// <summary>
        /// Gets or sets the shrink tubing name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "ShrinkTubing", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateShrinkTubing/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateShrinkTubing { get; set; }

        /// <summary>
        /// Gets or sets the control point name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "ControlPoints", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateControlPoints/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateControlPoints { get; set; }

        /// <summary>
        /// Gets or sets the auxiliary pin name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "AuxiliaryPin", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateDummyPin/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateDummyPin { get; set; }

        /// <summary>
        /// Gets or sets the harness name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Harness", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateHarness/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateHarness { get; set; }

        /// <summary>
        /// Gets or sets the terminal strip name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "TerminalStrip", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateTerminalStrip/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateTerminalStrip { get; set; }

        // Name template for assemblies. Reset creates it with the "asm_" prefix and enabled, and
        // Clone gives the target its own copy.
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Assembly", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateAssembly/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateAssembly { get; set; }

        // Name template for devices. Reset creates it with the "dev_" prefix and enabled, and
        // Clone gives the target its own copy.
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Device", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateDevice/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateDevice { get; set; }


        /// <summary>
        /// Gets or sets the back shell name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "BackShell", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateBackShell/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateBackShell { get; set; }

        /// <summary>
        /// Gets or sets the housing name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Housing", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateHousing/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateHousing { get; set; }

        /// <summary>
        /// Gets or sets the tie name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Tie", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateTie/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateTie { get; set; }

        /// <summary>
        /// Gets or sets the label name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Label", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateLabel/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateLabel { get; set; }

        /// <summary>
        /// Gets or sets the wire terminal name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "WireTerminal", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateWireTerminal/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateWireTerminal { get; set; }

        /// <summary>
        /// Gets or sets the cavity seal name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "CavitySeal", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateCavitySeal/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateCavitySeal { get; set; }

        /// <summary>
        /// Gets or sets the plug name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "Plug", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplatePlug/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplatePlug { get; set; }

        /// <summary>
        /// Gets or sets the cable unit name template
        /// </summary>
        [ApiProperty(
            InheritThis = false,
            ApiCategory = "NameTemplates", ApiName = "CableUnit", PropertyType = "ApiNameTemplate",
            DocumentationFile = "../Documentation/docsSettings.xml",
            DocumentationPath = "docs/members[@name=\"DesignerNameTemplates\"]/NameTemplateCableUnit/*",
            IsReadOnly = true
        )]
        public virtual NameTemplate NameTemplateCableUnit { get; set; }

        /// <summary>
        /// Gets or sets the new rendering quality
        /// </summary>
        [Serialized("quality_4.0")]
        public Quality Quality { get; set; }

        /// <summary>
        /// Gets or sets the new rendering mode
        /// </summary>
        [Serialized("rendermode")]
        public RenderMode RenderMode { get; set; }

        /// <summary>
        /// Gets or sets whether coordinate systems are shown
        /// </summary>
        [Serialized("showcs")]
        public bool ShowCoordinateSystems { get; set; }

        /// <summary>
        /// Gets or sets whether control points are shown
        /// </summary>
        [Serialized("showcp")]
        public bool ShowControlPoints { get; set; }

        // Backing list for GlobalAddOn, stored under "globalAddOn". The GlobalAddOn getter hands
        // out this very list object, while its setter replaces it with a new list. Reset recreates
        // it with three rows. Clone goes through the GlobalAddOn setter, which needs this list to
        // be non-null.
        [Serialized("globalAddOn")]
        public GlobalAddOnLengthList _globalAddOn { get; set; }

        // Enable flag for the add-on table, stored under "useGlobalAddOn" and surfaced as
        // GlobalAddOn.UseAddOnLengt. Reset sets it to true.
        [Serialized("useGlobalAddOn")]
        public bool _useGlobalAddOn { get; set; }

        // Gets its value only from the removed "UserViews" entry, from Reset (an empty CameraList)
        // or from Clone. Clone can assign it despite the private setter because Clone runs inside
        // this class. It has no Serialized attribute of its own.
        public CameraList Obsolete_UserViews { get; private set; }


        // Stored under "ShowWholePath". Reset sets it to true and Clone copies it.
        [Serialized("ShowWholePath")]
        public bool ShowWholePath { get; set; }

        // Carries no Serialized attribute and is not assigned by Reset, so a new instance starts
        // at the enum's default value. Clone copies it to the target.
        public virtual VIEWMODE_UI ViewModeUI { get; set; }

        // One row of the add-on length table. The type is stored under "globaladdonlength", with
        // its two floats under "uptolenth" and "addonlength". Because it is a class, any list
        // copied from a list of these shares the same row objects.
        [Serializable]
        [SerializedClass("globaladdonlength")]
        public class GlobalAddOnLength
        {
            [Serialized("uptolenth")]
            public float UpToLenth;

            [Serialized("addonlength")]
            public float AddOnLength;

            /// <summary>
            /// With no arguments, both values start at zero.
            /// </summary>
            public GlobalAddOnLength()
            {
                UpToLenth  = 0f;
                AddOnLength = 0f;
            }

            /// <summary>
            /// Stores both values as given, without range or ordering checks. Reset builds rows (1,
            /// 1), (2, 2) and (5, 2), giving UpToLenth in ascending order.
            /// </summary>
            public GlobalAddOnLength(float upTo, float length)
            {
                UpToLenth  = upTo;
                AddOnLength = length;
            }
        }

        // A List of add-on rows whose serialized class name is "globaladdonlengthlst". It adds no
        // members beyond its two constructors.
        [Serializable]
        [SerializedClass("globaladdonlengthlst")]
        public class GlobalAddOnLengthList : List<GlobalAddOnLength>
        {
            public GlobalAddOnLengthList()
            {
            }

            /// <summary>
            /// Copies the item references from e into a new list, keeping their order. A null e
            /// throws ArgumentNullException from the base constructor.
            /// </summary>
            public GlobalAddOnLengthList(IEnumerable<GlobalAddOnLength> e) : base(e)
            {
            }
        }

        // Transfer object used only for the GlobalAddOn property. It carries no serialization
        // attributes and keeps its list by reference.
        public class ExchangeAddOnLength
        {
            public List<GlobalAddOnLength> AddOnLengthes;

            public bool UseAddOnLengt;

            /// <summary>
            /// Stores the list reference as given, including null. Only the GlobalAddOn setter
            /// makes a copy, and that setter throws if the list is null.
            /// </summary>
            public ExchangeAddOnLength(List<GlobalAddOnLength> addOnLengthes, bool useAddOnLengthes)
            {
                AddOnLengthes = addOnLengthes;
                UseAddOnLengt = useAddOnLengthes;
            }
        }

        // Naming rule for one kind of object, stored as "nametepml" with its four fields. Template
        // and the current LastValue are handed to Generator to produce each new name, and the
        // result becomes the next LastValue.
        [Serializable]
        [SerializedClass("nametepml")]
        public class NameTemplate : ICloneable
        {
            /// <summary>
            /// Stored, constructed and cloned here, but no member of this class reads it. Reset
            /// creates the cable unit, wire terminal, cavity seal and plug templates with it set to
            /// false.
            /// </summary>
            [Serialized("usetemplate")]
            public bool UseTemplate;

            [Serialized("template")]
            public string Template;

            [Serialized("initvalue")]
            public string InitValue;

            /// <summary>
            /// The running state of the sequence. GetNewName passes it to Generator and replaces it
            /// with each non-empty result, and Reset rewinds it to InitValue. It must not be null,
            /// because GetNewName reads its Length first.
            /// </summary>
            [Serialized("lastvalue")]
            public string LastValue;

            /// <summary>
            /// All three strings start empty rather than null, which keeps GetNewName's Length
            /// check from throwing. UseTemplate defaults to true.
            /// </summary>
            public NameTemplate()
            {
                Template = "";
                InitValue = LastValue = "";
                UseTemplate = true;
            }

            /// <summary>
            /// LastValue starts equal to initValue, so the first GetNewName call generates from the
            /// initial value. Passing a null initValue leaves LastValue null, and GetNewName would
            /// then throw NullReferenceException at its first line.
            /// </summary>
            public NameTemplate(string template, string initValue, bool use)
            {
                Template = template;
                InitValue = initValue;
                UseTemplate = use;

                LastValue = initValue;
            }

            /// <summary>
            /// Used only by Clone. It chains to the public constructor, which sets LastValue to
            /// initValue, and then overwrites LastValue with lastValue. The copy therefore resumes
            /// at the same point in the sequence instead of at the start.
            /// </summary>
            private NameTemplate(string template, string initValue, string lastValue, bool use)
                : this(template, initValue, use)
            {
                LastValue = lastValue;
            }

            /// <summary>
            /// Returns a new name and advances LastValue. Traced with the Reset defaults for wires:
            /// LastValue is "w_00000", Generator.GetName("w_?????", "w_00000") is called, and its
            /// non-empty result becomes LastValue for the next call. Exceptions thrown by Generator
            /// never reach the caller. A failure other than an overflow returns an empty string and
            /// leaves LastValue as it was.
            /// </summary>
            public string GetNewName()
            {
                // An empty LastValue falls back to InitValue before generating. This covers an
                // empty "lastvalue" read from storage. With the parameterless constructor,
                // InitValue is empty too, so LastValue stays empty.
                if (LastValue.Length == 0)
                {
                    LastValue = InitValue;
                }

                // Remains empty if Generator throws anything other than an overflow. An empty
                // string is the only sign of failure the caller receives.
                string name = string.Empty;

                try
                {
                    name = Generator.GetName(Template, LastValue);
                }
                catch (Exception ex)
                {
                    // Only GeneratorOverflowException is handled further. The sequence restarts
                    // from InitValue and Generator runs once more. Any other exception is
                    // swallowed and leaves name empty.
                    if (ex is Generator.GeneratorOverflowException)
                    {
                        // The rewind is stored at once, so LastValue stays at InitValue even if
                        // the retry below also fails.
                        LastValue = InitValue;
                        try
                        {
                            // The retry uses the rewound value. For the wire defaults this is
                            // GetName("w_?????", "w_00000") again, the same call a fresh template
                            // would make.
                            name = Generator.GetName(Template, LastValue);
                        }
                        catch (Exception)
                        {
                            // If the retry also throws, the initial value itself is returned as
                            // the name. Because it is non-empty in every Reset default, the next
                            // step stores it as LastValue again, leaving the state unchanged.
                            name = LastValue;
                        }
                    }
                }

                // Only a non-empty name advances the sequence. An empty result keeps the previous
                // LastValue, so the next call tries again from the same point.
                if (name.Length > 0)
                {
                    LastValue = name;
                }

                // After a failed retry the result may equal InitValue, and after any other error
                // it may be empty. Callers must handle both, since no exception signals either
                // case.
                return name;
            }

            public void Reset()
            {
                // Rewinds only the running value. Template, InitValue and UseTemplate are left
                // alone, and the next GetNewName generates from the initial value.
                // DesignerSettings.Reset does not call this; it replaces every template with a new
                // object.
                LastValue = InitValue;
            }

            public object Clone()
            {
                // Passes all four fields to the private constructor, so the copy keeps the same
                // LastValue. Strings are immutable, so advancing one template's LastValue
                // afterwards does not touch the other's.
                return new NameTemplate(Template, InitValue, LastValue, UseTemplate);
            }
        }

        /// <summary>
        /// Restores initial values
        /// </summary>
        public virtual void Reset()
        {
            // Reset assigns new objects rather than changing existing ones, so code still holding
            // an earlier ValueHolder, list or NameTemplate keeps the old instance. Bundle and
            // twist diameters default to 0.01 millimetres, and the twist factor defaults to 1.2
            // with UNIT.NONE.
            DefaultBundleDiameter = new ValueHolder(0.01f, UNIT.MILLIMETER);
            DefaultTwistDiameter  = new ValueHolder(0.01f, UNIT.MILLIMETER);
            DefaultTwistFactor    = new ValueHolder(1.2f, UNIT.NONE);

            // Default colours are assigned directly from FlexColor members: Gray25 for bundles and
            // Black for twists.
            DefaultBundleColor = FlexColor.Gray25;
            DefaultTwistColor  = FlexColor.Black;

            // The defaults are cross-section matching for the bundle diameter and CatmullRomEnh
            // for path interpolation. The interpolation radius ratio defaults to 2.
            BundleDiameterAlg     = BundleDiamAlg.CrossSectionMatching;
            PathInterpolationAlg  = PathInterpolationAlg.CatmullRomEnh;
            DefaultBundleInterpolatioRadiusRatio = 2f;

            // The control point size ratio defaults to the integer 125, and control points do not
            // take over the parent colour. Shared points are PaleBlue and auxiliary pins
            // LightGreen. The auxiliary pin radius is 0.01, built without a unit argument.
            ControlPointSizeRatio    = 125;
            ControlPointTakeoverColor = false;
            SharePointColor          = FlexColor.PaleBlue;
            DummyPinColor            = FlexColor.LightGreen;
            DummyPinRadius           = new ValueHolder(0.01f);

            // The cable end offset defaults to 0.04 millimetres, the same unit as the diameters
            // above.
            CableEndOffset           = new ValueHolder(0.04f, UNIT.MILLIMETER);

            // The add-on table is rebuilt from scratch and enabled. A new list is created first,
            // so the three Add calls never append to rows loaded or set earlier. The result is
            // UpToLenth 1, 2, 5 paired with AddOnLength 1, 2, 2.
            _globalAddOn = new GlobalAddOnLengthList();
            _useGlobalAddOn = true;
            _globalAddOn.Add(new GlobalAddOnLength(1f, 1f));
            _globalAddOn.Add(new GlobalAddOnLength(2f, 2f));
            _globalAddOn.Add(new GlobalAddOnLength(5f, 2f));


            // AutoRouteOnlyVisible, PreviewWLayout and ViewModeUI are not assigned anywhere in
            // Reset, so a Reset leaves them as they are.
            AutoRouteUseMiddlePts = false;

            // Each template pairs a pattern with an initial value of the same length, with the
            // five question marks written as zeros, and LastValue starts at that initial value.
            // All templates are enabled except cable units, wire terminals, cavity seals and
            // plugs. A new template or a change to an existing one must also be added to
            // Clone(DesignerSettings), or the copy would not get it.
            NameTemplateWire = new NameTemplate("w_?????", "w_00000", true);
            NameTemplateTwist = new NameTemplate("t_?????", "t_00000", true);
            NameTemplateBundle = new NameTemplate("b_?????", "b_00000", true);
            NameTemplateConnector = new NameTemplate("cn_?????", "cn_00000", true);
            NameTemplateCable = new NameTemplate("ca_?????", "ca_00000", true);
            NameTemplateFlatCable = new NameTemplate("rc_?????", "rc_00000", true);
            NameTemplateSplice = new NameTemplate("splice_?????", "splice_00000", true);
            NameTemplateCapacitor = new NameTemplate("capacitor_?????", "capacitor_00000", true);
            NameTemplateFuse = new NameTemplate("fuse_?????", "fuse_00000", true);
            NameTemplateLight = new NameTemplate("light_?????", "light_00000", true);
            NameTemplateResistor = new NameTemplate("resistor_?????", "resistor_00000", true);
            NameTemplateControlPoints = new NameTemplate("cp_?????", "cp_00000", true);
            NameTemplateDummyPin = new NameTemplate("ap_?????", "ap_00000", true);
            NameTemplateHarness = new NameTemplate("harness_?????", "harness_00000", true);
            NameTemplateTerminalStrip = new NameTemplate("terminalstrip_?????", "terminalstrip_00000", true);
            NameTemplateCableUnit = new NameTemplate("cableunit_?????", "cableunit_00000", false);

            NameTemplateAssembly = new NameTemplate("asm_?????", "asm_00000", true);
            NameTemplateDevice = new NameTemplate("dev_?????", "dev_00000", true);

            NameTemplateBraidedSleeve = new NameTemplate("braidsleeve_?????", "braidsleeve_00000", true);
            NameTemplateShrinkTubing = new NameTemplate("shrinktube_?????", "shrinktube_00000", true);
            NameTemplateGrommet = new NameTemplate("grommet_?????", "grommet_00000", true);
            NameTemplateClip = new NameTemplate("clip_?????", "clip_00000", true);
            NameTemplateBackShell = new NameTemplate("backshell_?????", "backshell_00000", true);
            NameTemplateHousing = new NameTemplate("housing_?????", "housing_00000", true);
            NameTemplateLabel = new NameTemplate("lbl_?????", "lbl_00000", true);
            NameTemplateLoop = new NameTemplate("loop_?????", "loop_00000", true);
            NameTemplateLeadingPart = new NameTemplate("leadingpart_?????", "leadingpart_00000", true);
            NameTemplateSurfaceProtection = new NameTemplate("surfprot_?????", "surfprot_00000", true);
            NameTemplateLoom = new NameTemplate("loom_?????", "loom_00000", true);
            NameTemplateFlexTubing = new NameTemplate("flextube_?????", "flextube_00000", true);
            NameTemplateWrapTape = new NameTemplate("tape_?????", "tape_00000", true);
            NameTemplateTie = new NameTemplate("tie_?????", "tie_00000", true);
            NameTemplateWireTerminal = new NameTemplate("term_?????", "term_00000", false);
            NameTemplateCavitySeal = new NameTemplate("seal_?????", "seal_00000", false);
            NameTemplatePlug = new NameTemplate("plug_?????", "plug_00000", false);

            // Multi-wire terminators and automatic propagation of harness IDs and electrical
            // options all default to on.
            MultiWireTeminator = true;
            AutoPropagetHarnessID = true;
            AutoPropagetElOptions = true;

            // Coordinate systems and control points are shown by default. Both flags are
            // serialized, under "showcs" and "showcp".
            ShowCoordinateSystems = true;
            ShowControlPoints = true;

            // The font comes from FlexFont.Default, and Clone passes this same reference to the
            // target.
            DefaultLabelFont = FlexFont.Default;

            // Every export flag defaults to true except the two for coordinate systems and control
            // points. Clone copies all twelve.
            ExportWires = true;
            ExportCables = true;
            ExportBundles = true;
            ExportConnectors = true;
            ExportSpecialComponents = true;
            ExportImportedParts = true;
            ExportParts = true;
            ExportLeadingParts = true;
            ExportTies = true;
            ExportLabels = true;
            ExportCS = false;
            ExportControlPoints = false;

            // Quality and RenderMode also back DefaultQuality and DefaultRenderMode, so these two
            // assignments reset all four names at once.
            Quality = Quality.Standard;
            RenderMode = RenderMode.Phong;

            // The whole path is shown by default, and custom properties are not saved into
            // templates.
            ShowWholePath = true;

            SaveCustomProps = false;

            // An empty camera list, so Obsolete_UserViews is non-null after construction. A later
            // "UserViews" entry that is not a CameraList replaces it with null.
            Obsolete_UserViews = new CameraList();
        }

        // Copies every setting of this instance into designSet and returns that same object, for
        // Clone implementations in derived classes. Several properties are cloned without a null
        // check. DefaultBundleDiameter, DefaultTwistDiameter, DefaultTwistFactor, DummyPinRadius,
        // CableEndOffset, every NameTemplate and _globalAddOn must therefore be non-null, as Reset
        // leaves them. A null designSet throws NullReferenceException at the first assignment.
        public object Clone(DesignerSettings designSet)
        {
            designSet.PreviewWLayout = PreviewWLayout;

            // Each ValueHolder goes through its own Clone rather than being assigned by reference,
            // unlike the colours, the font and the enums below.
            designSet.DefaultBundleDiameter = DefaultBundleDiameter.Clone();
            designSet.DefaultTwistDiameter = DefaultTwistDiameter.Clone();
            designSet.DefaultTwistFactor = DefaultTwistFactor.Clone();

            designSet.DefaultBundleColor = DefaultBundleColor;
            designSet.DefaultTwistColor = DefaultTwistColor;

            // The algorithm choices and the radius ratio are enum and float values, assigned as
            // they are.
            designSet.BundleDiameterAlg = BundleDiameterAlg;
            designSet.PathInterpolationAlg = PathInterpolationAlg;
            designSet.DefaultBundleInterpolatioRadiusRatio = DefaultBundleInterpolatioRadiusRatio;


            designSet.ControlPointSizeRatio = ControlPointSizeRatio;
            designSet.ControlPointTakeoverColor = ControlPointTakeoverColor;
            designSet.SharePointColor = SharePointColor;
            designSet.DummyPinColor = DummyPinColor;
            // The auxiliary pin radius and the cable end offset are cloned like the diameters,
            // while the two colours are assigned directly.
            designSet.DummyPinRadius = DummyPinRadius.Clone();

            designSet.CableEndOffset = CableEndOffset.Clone();

            designSet.AutoPropagetHarnessID = AutoPropagetHarnessID;
            designSet.AutoPropagetElOptions = AutoPropagetElOptions;

            // This goes through the GlobalAddOn setter, which builds a new list for the target.
            // The GlobalAddOnLength rows are the same objects in both instances, so changing a
            // row's fields in one also changes it in the other.
            designSet.GlobalAddOn = new ExchangeAddOnLength(_globalAddOn,_useGlobalAddOn);

            designSet.MultiWireTeminator = MultiWireTeminator;
            designSet.ShowControlPoints = ShowControlPoints;


            designSet.DefaultLabelFont = DefaultLabelFont;

            designSet.ShowCoordinateSystems = ShowCoordinateSystems;

            designSet.AutoRouteUseMiddlePts = AutoRouteUseMiddlePts;
            designSet.AutoRouteOnlyVisible = AutoRouteOnlyVisible;

            designSet.ExportWires = ExportWires;
            designSet.ExportCables = ExportCables;
            designSet.ExportBundles = ExportBundles;
            designSet.ExportConnectors = ExportConnectors;
            designSet.ExportSpecialComponents = ExportSpecialComponents;
            designSet.ExportParts = ExportParts;
            designSet.ExportImportedParts = ExportImportedParts;
            designSet.ExportLeadingParts = ExportLeadingParts;
            designSet.ExportTies = ExportTies;
            designSet.ExportLabels = ExportLabels;
            designSet.ExportCS = ExportCS;
            designSet.ExportControlPoints = ExportControlPoints;

            // Each template is cloned through the private constructor, so the target continues
            // numbering from this instance's LastValue. The as-cast cannot give null here, because
            // NameTemplate.Clone always returns a NameTemplate.
            designSet.NameTemplateWire = NameTemplateWire.Clone() as NameTemplate;
            designSet.NameTemplateSplice = NameTemplateSplice.Clone() as NameTemplate;
            designSet.NameTemplateCapacitor = NameTemplateCapacitor.Clone() as NameTemplate;
            designSet.NameTemplateFuse = NameTemplateFuse.Clone() as NameTemplate;
            designSet.NameTemplateLight = NameTemplateLight.Clone() as NameTemplate;
            designSet.NameTemplateResistor = NameTemplateResistor.Clone() as NameTemplate;
            designSet.NameTemplateConnector = NameTemplateConnector.Clone() as NameTemplate;
            designSet.NameTemplateCable = NameTemplateCable.Clone() as NameTemplate;
            designSet.NameTemplateFlatCable = NameTemplateFlatCable.Clone() as NameTemplate;
            designSet.NameTemplateTwist = NameTemplateTwist.Clone() as NameTemplate;
            designSet.NameTemplateBundle = NameTemplateBundle.Clone() as NameTemplate;
            designSet.NameTemplateControlPoints = NameTemplateControlPoints.Clone() as NameTemplate;
            designSet.NameTemplateDummyPin = NameTemplateDummyPin.Clone() as NameTemplate;
            designSet.NameTemplateHarness = NameTemplateHarness.Clone() as NameTemplate;
            designSet.NameTemplateTerminalStrip = NameTemplateTerminalStrip.Clone() as NameTemplate;
            // The cable unit template is copied with its UseTemplate flag, which Reset sets to
            // false.
            designSet.NameTemplateCableUnit = NameTemplateCableUnit.Clone() as NameTemplate;

            designSet.NameTemplateAssembly = NameTemplateAssembly.Clone() as NameTemplate;
            designSet.NameTemplateDevice = NameTemplateDevice.Clone() as NameTemplate;

            designSet.NameTemplateShrinkTubing = NameTemplateShrinkTubing.Clone() as NameTemplate;
            designSet.NameTemplateBraidedSleeve = NameTemplateBraidedSleeve.Clone() as NameTemplate;
            designSet.NameTemplateGrommet = NameTemplateGrommet.Clone() as NameTemplate;
            designSet.NameTemplateClip = NameTemplateClip.Clone() as NameTemplate;
            designSet.NameTemplateBackShell = NameTemplateBackShell.Clone() as NameTemplate;
            designSet.NameTemplateHousing = NameTemplateHousing.Clone() as NameTemplate;
            designSet.NameTemplateLabel = NameTemplateLabel.Clone() as NameTemplate;
            designSet.NameTemplateLeadingPart = NameTemplateLeadingPart.Clone() as NameTemplate;
            designSet.NameTemplateLoop = NameTemplateLoop.Clone() as NameTemplate;
            designSet.NameTemplateSurfaceProtection = NameTemplateSurfaceProtection.Clone() as NameTemplate;
            designSet.NameTemplateLoom = NameTemplateLoom.Clone() as NameTemplate;
            designSet.NameTemplateWrapTape = NameTemplateWrapTape.Clone() as NameTemplate;
            designSet.NameTemplateFlexTubing = NameTemplateFlexTubing.Clone() as NameTemplate;
            designSet.NameTemplateTie = NameTemplateTie.Clone() as NameTemplate;
            designSet.NameTemplateWireTerminal = NameTemplateWireTerminal.Clone() as NameTemplate;
            designSet.NameTemplateCavitySeal = NameTemplateCavitySeal.Clone() as NameTemplate;
            designSet.NameTemplatePlug = NameTemplatePlug.Clone() as NameTemplate;

            designSet.ShowWholePath = ShowWholePath;

            // Only the serialized Quality and RenderMode are copied. DefaultQuality and
            // DefaultRenderMode follow them automatically.
            designSet.Quality = Quality;
            designSet.RenderMode = RenderMode;

            designSet.SaveCustomProps = SaveCustomProps;

            // ViewModeUI is copied here even though Reset never assigns it.
            designSet.ViewModeUI = ViewModeUI;


            // Unlike the other Clone calls in this method, this one is null-conditional, so a null
            // Obsolete_UserViews leaves the target's list null.
            designSet.Obsolete_UserViews = Obsolete_UserViews?.Clone() as CameraList;

            return designSet;
        }

        // Exposes the handler from the constructor under the IVersionDeserializer interface. The
        // field is readonly and assigned first in the constructor, so this property never returns
        // null.
        public IVersionDeserializer RemovedFieldHandler => _removedFieldHandler;
    }
}

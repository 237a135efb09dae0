/*
 * Groups the designer settings into small section objects. Each section keeps only a
 * back-reference to the owning DesignerSettings and passes every property straight through to that
 * owner's HpdSettings core object. A getter wraps the core value in an API type: it constructs a
 * property wrapper, casts to a property type, or casts between two enums. A setter converts the
 * API value back, writes it to the core object and then calls the owner's AfterChangeSettings, all
 * inside one try block. Any exception from that block is replaced by whatever
 * ExceptionResolver.ResolveAllExceptions returns. No section caches a value, so a getter reflects
 * the current core value even when another section or direct core code changed it.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Exposes the 3D preview layout of the owning designer settings. It holds no state besides the
    /// owner reference, so keeping one instance around cannot leave it out of date.
    /// </summary>
    public class DesignerPreview
    {
        /// <summary>
        /// The owner whose HpdSettings every property reads and writes, and whose
        /// AfterChangeSettings runs after each successful write.
        /// </summary>
        private readonly DesignerSettings _mainClass;
        /// <summary>
        /// Internal, so code outside this assembly cannot build a section against an arbitrary
        /// owner.
        /// </summary>
        internal DesignerPreview(DesignerSettings mainClass)
        {
            _mainClass = mainClass;
        }
        public ApiPreview3DMode PreviewWLayout
        {
            get
            {
                // This is a numeric cast between two separate enum types, so each API member must
                // keep the same underlying value as its core counterpart. A core value with no
                // matching API member comes back as an unnamed number rather than failing.
                return (ApiPreview3DMode)_mainClass.HpdSettings.PreviewWLayout;

            }
            set
            {
                // The try covers both the write and the AfterChangeSettings call. If the write
                // throws, the call is skipped. If AfterChangeSettings throws, the new value stays
                // written and the caller still receives the resolved exception.
                try
                {
                    // The cast does no range check, so a value such as (ApiPreview3DMode)99 is
                    // stored as 99 in the core settings.
                    _mainClass.HpdSettings.PreviewWLayout = (QUADATO.Harness.Core.Settings.CommonSettings.Preview3DMode)value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    // Throws the exception the resolver returns in place of the caught one; the
                    // original is passed in so it can be translated.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
    }

    /// <summary>
    /// Default values the designer applies to bundles, backed by the owner's core settings.
    /// </summary>
    public class DesignerBundles
    {
        private readonly DesignerSettings _mainClass;
        internal DesignerBundles(DesignerSettings mainClass)
        {
            _mainClass = mainClass;
        }
        /// <summary>
        /// Standard diameter for new bundles. 
        /// </summary>
        /// <value>
        /// The default bundle diameter.
        /// </value>
        public LengthProperty DefaultBundleDiameter
        {
            get
            {
                // Each read builds a new LengthProperty from the core value. Nothing here ties the
                // returned object to the setting, so the setting only changes through this setter.
                return new LengthProperty(_mainClass.HpdSettings.DefaultBundleDiameter);
            }
            set
            {
                try
                {
                    // GetValueHolder turns the API property into the form the core field stores. A
                    // null argument throws inside the try, so that failure also reaches the caller
                    // through the resolver.
                    _mainClass.HpdSettings.DefaultBundleDiameter = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        
        /// <summary>
        /// Standard color for new bundles
        /// </summary>
        /// <value>
        /// The default bundle color
        /// </value>
        public ColorProperty DefaultBundleColor
        {
            get
            {
                return new ColorProperty(_mainClass.HpdSettings.DefaultBundleColor);
            }
            set
            {
                try
                {
                    // The color is rebuilt as a FlexColor from value.Value cast to
                    // System.Drawing.Color. If that cast fails, the exception is raised inside the
                    // try and translated like any write failure.
                    _mainClass.HpdSettings.DefaultBundleColor = new FlexColor((System.Drawing.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Calculation mode for the effective bundle diameter
        /// </summary>
        /// <value>
        /// The Bundle diameter alg.
        /// </value>
        public ApiBundleDiamAlg BundleDiameterAlg
        {
            get
            {
                // Enum-to-enum cast from the core algorithm type; both enums must agree member by
                // member on their underlying numbers.
                return (QUADATO.Harness.API.Common.Enums.ApiBundleDiamAlg)_mainClass.HpdSettings.BundleDiameterAlg;
            }
            set
            {
                try
                {
                    // The target enum lives in the MathLib algorithms namespace, not in the core
                    // settings namespace used by the preview modes.
                    _mainClass.HpdSettings.BundleDiameterAlg = (QUADATO.Harness.MathLib.Algorithms.BundleDiamAlg)value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Bending radius factor for bundle segments
        /// </summary>
        /// <value>
        /// The default bending radius factor.
        /// </value>
        public DecimalProperty DefaultBendingRadiusFactor
        {
            get
            {
                // The API name differs from the core field it reads,
                // DefaultBundleInterpolatioRadiusRatio.
                return new DecimalProperty(_mainClass.HpdSettings.DefaultBundleInterpolatioRadiusRatio);
            }
            set
            {
                try
                {
                    // Unlike DefaultTwistFactor, this setter takes the holder's NumVal and narrows
                    // it to float. Only single precision is kept, so a value with more significant
                    // digits than a float holds is rounded when stored.
                    _mainClass.HpdSettings.DefaultBundleInterpolatioRadiusRatio = (float)value.GetValueHolder().NumVal;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
    }

    /// <summary>
    /// Default values for new twisted pairs, following the same read-through and write-then-notify
    /// pattern as the bundle section.
    /// </summary>
    public class DesignerTwist
    {
        private readonly DesignerSettings _mainClass;
        internal DesignerTwist(DesignerSettings mainClass)
        {
            _mainClass = mainClass;
        }
        /// <summary>
        /// Standard twist diameter for new twisted pair wires or twisted pair cables.
        /// </summary>
        /// <value>
        /// The default diameter.
        /// </value>
        public LengthProperty DefaultDiameter
        {
            get
            {
                return new LengthProperty(_mainClass.HpdSettings.DefaultTwistDiameter);
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.DefaultTwistDiameter = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Default twisting factor for creating new twisted pair wires or twisted pair cables.
        /// </summary>
        /// <value>
        /// The default twist factor.
        /// </value>
        public DecimalProperty DefaultTwistFactor
        {
            get
            {
                // Wraps the core twist factor directly; there is no float conversion here as there
                // is for the bending radius factor.
                return new DecimalProperty(_mainClass.HpdSettings.DefaultTwistFactor);
            }
            set
            {
                try
                {
                    // The core field takes the value holder itself, so whatever number form the
                    // holder carries is stored without narrowing.
                    _mainClass.HpdSettings.DefaultTwistFactor = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Default color for new twisted pair wires or twisted pair cables.
        /// </summary>
        /// <value>
        /// The color of the default.
        /// </value>
        public ColorProperty DefaultColor
        {
            get
            {
                return new ColorProperty(_mainClass.HpdSettings.DefaultTwistColor);
            }
            set
            {
                try
                {
                    // Same color conversion as the bundle color; value.Value must cast to
                    // System.Drawing.Color.
                    _mainClass.HpdSettings.DefaultTwistColor = new FlexColor((System.Drawing.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
    }

    /// <summary>
    /// Display options for structure points, auxiliary pins and cable end offsets. Colors, lengths,
    /// a ratio and a flag are all stored in the owner's core settings.
    /// </summary>
    public class DesignerControlPoints
    {
        private readonly DesignerSettings _mainClass;
        internal DesignerControlPoints(DesignerSettings mainClass)
        {
            _mainClass = mainClass;
        }
        /// <summary>
        /// Ratio of the display size of the structure points to the component height
        /// </summary>
        /// <value>
        /// The size of the control point.
        /// </value>
        public IntegerProperty ControlPointSizeRatio
        {
            get
            {
                // Unlike the length and color getters, this converts the core integer with a cast
                // to IntegerProperty instead of constructing a wrapper.
                return (IntegerProperty)_mainClass.HpdSettings.ControlPointSizeRatio;
            }
            set
            {
                try
                {
                    // The holder's NumVal is cast to int, which drops any fraction toward zero. A
                    // ratio entered as 2.7 is stored as 2, and -2.7 as -2.
                    _mainClass.HpdSettings.ControlPointSizeRatio = (int)value.GetValueHolder().NumVal;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        /// <summary>
        /// For components with 2 endpoints: Structure points take over the color of components with the same color as the values specified here.
        /// </summary>
        /// <value>
        /// The take over color.
        /// </value>
        public BooleanProperty ApplyParentColor
        {
            get
            {
                // Reads the core flag ControlPointTakeoverColor; the API exposes it under the name
                // ApplyParentColor.
                return (BooleanProperty)_mainClass.HpdSettings.ControlPointTakeoverColor;
            }
            set
            {
                try
                {
                    // Unboxes value.Value as bool. A null argument or a value that is not a bool
                    // fails inside the try and reaches the caller through the resolver.
                    _mainClass.HpdSettings.ControlPointTakeoverColor = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Color with which a end connection of a cable is displayed in the case of an conductor-free component
        /// </summary>
        /// <value>
        /// The color of the shared point.
        /// </value>
        public ColorProperty SharedPointColor
        {
            get
            {
                // Backed by the core field SharePointColor, which is named differently from this
                // property.
                return new ColorProperty(_mainClass.HpdSettings.SharePointColor);
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.SharePointColor = new FlexColor((System.Drawing.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Color of the auxiliary pins of components
        /// </summary>
        /// <value>
        /// The color of the auxiliary pin.
        /// </value>
        public ColorProperty AuxiliaryPinColor
        {
            get
            {
                // Auxiliary pins are stored in core fields named DummyPin, here the color.
                return new ColorProperty(_mainClass.HpdSettings.DummyPinColor);
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.DummyPinColor = new FlexColor((System.Drawing.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Display radius of the auxiliary pins in the preview
        /// </summary>
        /// <value>
        /// The radius of the auxiliary pin.
        /// </value>
        public LengthProperty AuxiliaryPinRadius
        {
            get
            {
                // Reads the core DummyPinRadius, the radius counterpart of the auxiliary pin
                // color.
                return new LengthProperty(_mainClass.HpdSettings.DummyPinRadius);
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.DummyPinRadius = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Distance between cable ends and the structure points at 2-endpoint cable components without pins
        /// </summary>
        /// <value>
        /// The cable end point offset.
        /// </value>
        public LengthProperty CableEndPointOffset
        {
            get
            {
                // Maps to the core CableEndOffset. It is written as a value holder, like the other
                // lengths in this file.
                return new LengthProperty(_mainClass.HpdSettings.CableEndOffset);
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.CableEndOffset = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
    }

    /// <summary>
    /// Flags that switch automatic behaviour of the designer on or off. Each flag is read as a
    /// BooleanProperty cast and written by unboxing value.Value as bool.
    /// </summary>
    public class DesignerAutomatism
    {
        private readonly DesignerSettings _mainClass;
        internal DesignerAutomatism(DesignerSettings mainClass)
        {
            _mainClass = mainClass;
        }

        /// <summary>
        /// The property name matches the core field name exactly, spelling included.
        /// </summary>
        public ApiProperties.BooleanProperty AutoPropagetHarnessID
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.AutoPropagetHarnessID;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.AutoPropagetHarnessID = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public ApiProperties.BooleanProperty AutoPropagetElOptions
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.AutoPropagetElOptions;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.AutoPropagetElOptions = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        public ApiProperties.BooleanProperty MultiWireTeminator
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.MultiWireTeminator;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.MultiWireTeminator = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        public ApiProperties.BooleanProperty AutoRouteUseMiddlePts
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.AutoRouteUseMiddlePts;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.AutoRouteUseMiddlePts = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        public ApiProperties.BooleanProperty AutoRouteOnlyVisible
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.AutoRouteOnlyVisible;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.AutoRouteOnlyVisible = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
    }

    /// <summary>
    /// Holds no setting of its own; it exists to reach the export options through a nested Export
    /// section.
    /// </summary>
    public class DesignerDataExchange
    {
        private readonly DesignerSettings _mainClass;
        private DesignerExport _Export;
        internal DesignerDataExchange(DesignerSettings mainClass)
        {
            _mainClass = mainClass;
        }
        public DesignerExport Export
        {
            get
            {
                // Built on first read and reused afterwards. It is constructed with the owner
                // rather than with this object, so export options read and write the owner's core
                // settings directly.
                if (_Export == null)
                {
                    _Export = new DesignerExport(_mainClass);
                }
                return _Export;
            }
        }
    }

    /// <summary>
    /// Twelve export flags. Each one casts the core bool to BooleanProperty on read, and unboxes
    /// value.Value as bool before writing and calling AfterChangeSettings.
    /// </summary>
    public class DesignerExport
    {
        private readonly DesignerSettings _mainClass;
        internal DesignerExport(DesignerSettings mainClass)
        {
            _mainClass = mainClass;
        }

        public ApiProperties.BooleanProperty ExportWires
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.ExportWires;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.ExportWires = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        
        public ApiProperties.BooleanProperty ExportCables
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.ExportCables;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.ExportCables = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public ApiProperties.BooleanProperty ExportBundles
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.ExportBundles;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.ExportBundles = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        public ApiProperties.BooleanProperty ExportConnectors
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.ExportConnectors;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.ExportConnectors = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public ApiProperties.BooleanProperty ExportSpecialComponents
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.ExportSpecialComponents;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.ExportSpecialComponents = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public ApiProperties.BooleanProperty ExportImportedParts
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.ExportImportedParts;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.ExportImportedParts = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public ApiProperties.BooleanProperty ExportParts
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.ExportParts;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.ExportParts = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        public ApiProperties.BooleanProperty ExportLeadingParts
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.ExportLeadingParts;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.ExportLeadingParts = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        public ApiProperties.BooleanProperty ExportCableTies
        {
            get
            {
                // The public name is ExportCableTies, but the core field it reads and writes is
                // ExportTies.
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.ExportTies;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.ExportTies = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public ApiProperties.BooleanProperty ExportLabels
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.ExportLabels;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.ExportLabels = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        public ApiProperties.BooleanProperty ExportCS
        {
            get
            {
                // Reads the core field ExportCS; the name is kept as it is in the core settings.
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.ExportCS;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.ExportCS = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public ApiProperties.BooleanProperty ExportControlPoints
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.ExportControlPoints;
            }
            set
            {
                try
                {
                    _mainClass.HpdSettings.ExportControlPoints = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
    }
    /// <summary>
    /// Template options of the designer. Its one flag is written through the designer owner's
    /// HpdSettings, while DrawingTemplates exposes a flag of the same name through the drawing
    /// owner's core object.
    /// </summary>
    public class DesignerTemplates
    {
        private readonly DesignerSettings _mainClass;
        internal DesignerTemplates(DesignerSettings mainClass)
        {
            _mainClass = mainClass;
        }

        public ApiProperties.BooleanProperty SaveCustomProps
        {
            get
            {
                return (ApiProperties.BooleanProperty)_mainClass.HpdSettings.SaveCustomProps;
            }
            set
            {
                try
                {
                    // Stores the flag and then calls AfterChangeSettings, the same order every
                    // setter in this file follows.
                    _mainClass.HpdSettings.SaveCustomProps = (bool)value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
    }
}

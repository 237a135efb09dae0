/*
 * Exposes the studio settings to API callers as groups of properties: export, general, platform
 * paths, name separators, component defaults, workspace display and measure font. No property
 * value is cached in these classes: every getter reads the shared core settings singleton when it
 * is called and converts the value to an API property type, enum or wrapper. Every setter does
 * three things in order. It converts the incoming API value back, writes it to that singleton,
 * then calls AfterChangeSettings on the owning StudioSettings. Any exception from those steps is
 * passed to ExceptionResolver.ResolveAllExceptions, and the result is thrown instead. Identity,
 * the language list and the measure font are returned as fresh wrappers that write themselves back
 * through the setter when they raise PropertyChanged; the nested groups are created lazily and
 * kept.
 */
using System;
using QUADATO.Harness.Common.Extensions;
using CM = System.ComponentModel;
using D = System.Drawing;
using EHAA = QUADATO.Harness.API.ApiProperties;
using EHC2 = QUADATO.Harness.API.Common.Enums;
using EHAE = QUADATO.Harness.API.Exceptions;
using EHASC = QUADATO.Harness.API.Settings.Common;
using EHCSS = QUADATO.Harness.Core.Settings.StudioSettings;
using EHCA = QUADATO.Harness.AppCore.AttributeEvents;
using EHMS = QUADATO.Harness.MathLib.Styling;
using MMAS = QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Groups the export options; values are held in the core settings singleton, and the class
    /// keeps only its owner so each setter can notify it after a write.
    /// </summary>
    public class SExport
    {
        /// <summary>
        /// Owner whose AfterChangeSettings runs after every successful write. It is never checked
        /// for null here, so a null owner makes each setter fail only after the singleton has
        /// already taken the new value; that failure then goes through the resolver like any other.
        /// </summary>
        readonly StudioSettings _mainClass;

        /// <summary>
        /// Internal, so only code in this assembly can build the group; the same owner reference is
        /// shared by every setter of the instance.
        /// </summary>
        internal SExport(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }

        #region Properties
        public EHAA.BooleanProperty InvertGrayScaleColors
        {
            get
            {
                // The stored bool is turned into a BooleanProperty by implicit conversion on each
                // read, so the caller always sees the singleton's current value.
                return EHCSS.Instance.DXFUseColorInversionEx;
            }
            set
            {
                try
                {
                    // Order matters: the singleton is written first and the owner notified second.
                    // If reading value.Value or the assignment throws, AfterChangeSettings is
                    // skipped. A null value fails at value.Value inside the try, so it is also
                    // resolved rather than escaping raw.
                    EHCSS.Instance.DXFUseColorInversionEx = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    // The caught exception itself is not rethrown; whatever ResolveAllExceptions
                    // returns is thrown from here, with null passed as the second argument, the
                    // same as in every setter in this file.
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        public EHAA.BooleanProperty ConvertMTEXTColorsToACI
        {
            get
            {
                return EHCSS.Instance.DXFUseColorCompatibleMode;
            }
            set
            {
                try
                {
                    // Same write-then-notify sequence as InvertGrayScaleColors; only the core
                    // field differs.
                    EHCSS.Instance.DXFUseColorCompatibleMode = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        public EHC2.ApiStepExportFormat StepFormat
        {
            get
            {
                // The core enum is cast to the API enum by underlying number, not by name. C# does
                // no range check, so an undefined core value comes out as that same number in the
                // API type.
                return (EHC2.ApiStepExportFormat)EHCSS.Instance.StepFormat;
            }
            set
            {
                try
                {
                    // The reverse cast also passes numbers through unchecked. For example,
                    // (ApiStepExportFormat)99 is stored as StepExportFormat 99 with no exception,
                    // so both enums must keep matching numeric members.
                    EHCSS.Instance.StepFormat = (MMAS.CommonSettings.StepExportFormat)value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        public EHC2.ApiJtExportFormat JtFormat
        {
            get
            {
                // Same numeric enum mapping as StepFormat, between ApiJtExportFormat and the core
                // JtExportFormat.
                return (EHC2.ApiJtExportFormat)EHCSS.Instance.JtFormat;
            }
            set
            {
                try
                {
                    // An undefined API value is stored unchanged, as in StepFormat.
                    EHCSS.Instance.JtFormat = (MMAS.CommonSettings.JtExportFormat)value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        public EHAA.TextProperty DrawingExchangeFilePrefix {
            get {
                // MMAS.StudioSettings resolves to the same type as the EHCSS alias
                // (QUADATO.Harness.Core.Settings.StudioSettings), so prefix and suffix live in the
                // same singleton as the other export options.
                return MMAS.StudioSettings.Instance.DrawingExchangeFilePrefix;
            }
            set {
                try
                {
                    // The string inside the TextProperty is stored as is; no trimming or
                    // validation happens here.
                    MMAS.StudioSettings.Instance.DrawingExchangeFilePrefix = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        public EHAA.TextProperty DrawingExchangeFileSuffix {
            get {
                return MMAS.StudioSettings.Instance.DrawingExchangeFileSuffix;
            }
            set {
                try
                {
                    // Stored the same way as the prefix, followed by a single owner notification.
                    MMAS.StudioSettings.Instance.DrawingExchangeFileSuffix = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        #endregion Properties
    }
}
namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Groups the general UI and behaviour options, plus two nested groups (platform paths and name
    /// separators) that are created on demand.
    /// </summary>
    public class SGeneral
    {
        readonly StudioSettings _mainClass;

        internal SGeneral(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }

        #region Properties
        public EHAA.BooleanProperty InvertMouseZoom
        {
            get
            {
                // Plain bool pass-through, converted to BooleanProperty on read.
                return EHCSS.Instance.InvertMouseZoom;
            }
            set
            {
                try
                {
                    EHCSS.Instance.InvertMouseZoom = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        public EHAA.TextProperty WidthHandleName {
            get {
                return EHCSS.Instance.WidthHandleName;
            }
            set {
                try
                {
                    // The handle name string is copied into the singleton from the TextProperty's
                    // Value.
                    EHCSS.Instance.WidthHandleName = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// IDENTITY
        /// </summary>
        public ApiIdentitySettings Identity
        {
            get
            {
                // Each read builds a new ApiIdentitySettings around the current core identity, so
                // two reads give two distinct wrapper objects.
                ApiIdentitySettings retVal = new ApiIdentitySettings(
                    EHCSS.Instance.Identity);
                // The handler makes the wrapper write-through. Any change the wrapper raises
                // assigns the whole wrapper back through the Identity setter, so one edited field
                // converts and stores the complete identity and calls AfterChangeSettings once per
                // raised event. The as-cast yields null if the sender is not an
                // ApiIdentitySettings.
                retVal.PropertyChanged += (object sender, CM.PropertyChangedEventArgs arg) =>
                {
                    this.Identity = sender as ApiIdentitySettings;
                };
                return retVal;
            }
            set
            {
                try
                {
                    // ToHpd converts the API wrapper back to the core identity form before it
                    // replaces the stored one.
                    EHCSS.Instance.Identity = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// UNDO STEPS
        /// </summary>
        public EHAA.IntegerProperty UndoSteps
        {
            get
            {
                // The stored int reaches the caller through an implicit conversion to
                // IntegerProperty.
                return EHCSS.Instance.UndoSteps;
            }
            set
            {
                try
                {
                    // Only the numeric payload of the value holder is kept, narrowed by an
                    // explicit int cast. If NumVal is a floating value, the cast drops the
                    // fraction toward zero, so 12.7 would store 12.
                    EHCSS.Instance.UndoSteps = (int)value.GetValueHolder().NumVal;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// COLOR FOR QUADATO HARNESS GUI
        /// </summary>
        public EHAA.ColorProperty UIColor
        {
            get
            {
                // The core FlexColor is wrapped in a new ColorProperty on every read.
                return new EHAA.ColorProperty(EHCSS.Instance.UIColor);
            }
            set
            {
                try
                {
                    // value.Value is cast to System.Drawing.Color and wrapped in a new FlexColor,
                    // so the singleton receives its own FlexColor rather than the API object.
                    EHCSS.Instance.UIColor = new EHMS.FlexColor((D.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// LOAD DIFFERENT LANGUAGE FILES
        /// </summary>
        public EHASC.ApiSelectionList Languages
        {
            get
            {
                // Same write-through pattern as Identity. Because the setter below is private,
                // changing the list through the returned object's PropertyChanged event is the
                // only way this class lets callers change languages.
                EHASC.ApiSelectionList retVal = new EHASC.ApiSelectionList(EHCSS.Instance.Languages);
                retVal.PropertyChanged += (object sender, CM.PropertyChangedEventArgs arg) =>
                {
                    this.Languages = sender as EHASC.ApiSelectionList;
                };
                return retVal;
            }
            // Private: within this class it is reached only from the PropertyChanged handler
            // above.
            private set
            {
                try
                {
                    // ToHpd turns the API selection list back into the core form before storing,
                    // followed by one owner notification.
                    EHCSS.Instance.Languages = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// SIZE OF LENGTH MANIPULATOR ELEMENT
        /// </summary>
        public EHC2.ApiManipSize HandlerSize
        {
            get
            {
                // HandlerSize reads the core ManipulatorSize field, mapped by number between
                // ApiManipSize and ManipSize.
                return (EHC2.ApiManipSize)EHCSS.Instance.ManipulatorSize;
            }
            set
            {
                try
                {
                    // An undefined API number is stored unchanged, as with the export enums.
                    EHCSS.Instance.ManipulatorSize = (MMAS.CommonSettings.ManipSize)value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// SWITCH COLLAPSING OF TREE VIEW 
        /// BY MOUSE CLICK IN DIAGRAM
        /// </summary>
        public EHAA.BooleanProperty DoNotExpandTreeView
        {
            get
            {
                // The API name differs from the core field it maps to (DisableTreeLookup). The
                // bool passes through both ways without inversion.
                return EHCSS.Instance.DisableTreeLookup;
            }
            set
            {
                try
                {
                    EHCSS.Instance.DisableTreeLookup = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// DISABLE HIGHLIGHTING IN TREE VIEW CLICK IN DIAGRAM
        /// </summary>
        public EHAA.BooleanProperty SuppressTreeViewHighlighting
        {
            get
            {
                // Maps to the core SuppressHighlight field; the bool passes through without
                // inversion.
                return EHCSS.Instance.SuppressHighlight;
            }
            set
            {
                try
                {
                    EHCSS.Instance.SuppressHighlight = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// ACTIVATE PDM FUNCTIONS
        /// </summary>
        public EHAA.BooleanProperty EnablePdm
        {
            get
            {
                // Bool pass-through, with the usual write-then-notify order on set.
                return EHCSS.Instance.EnablePdm;
            }
            set
            {
                try
                {
                    EHCSS.Instance.EnablePdm = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// SIZE OF KEY POINT DISPLAY
        /// </summary>
        public EHC2.ApiManipSize KeyPointRadius
        {
            get
            {
                // KeyPointRadius reuses the ApiManipSize/ManipSize pair, so it follows the same
                // numeric mapping as HandlerSize.
                return (EHC2.ApiManipSize)EHCSS.Instance.KeyPointRadius;
            }
            set
            {
                try
                {
                    EHCSS.Instance.KeyPointRadius = (MMAS.CommonSettings.ManipSize)value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// VISIBILITY TIME OF KEY POINT
        /// </summary>
        public EHAA.TimeProperty KeyPointVisibleTime
        {
            get
            {
                // A new TimeProperty is built around the stored time value on each read.
                return new EHAA.TimeProperty(EHCSS.Instance.KeyPointVisibleTime);
            }
            set
            {
                try
                {
                    // The value holder is stored directly, without extracting or converting a
                    // number (unlike UndoSteps).
                    EHCSS.Instance.KeyPointVisibleTime = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// PATHS OF QUADATO PLATFORM DATA AND DOCUMENT FOLDERS
        /// </summary>
        PlatformPaths _PlatformPaths;
        /// <summary>
        /// Nested path group, with no setter; its own properties write through to the singleton.
        /// </summary>
        public PlatformPaths PlatformPaths
        {
            get
            {
                // Lazy creation: the first access builds the group and later accesses on this
                // SGeneral return the same instance. The group holds no values of its own, so
                // reuse only saves allocations. Nothing is synchronized, so two threads reading it
                // first at the same time could each build one.
                if (this._PlatformPaths == null)
                {
                    this._PlatformPaths = new PlatformPaths(_mainClass);
                }
                return _PlatformPaths;
            }
        }
        /// <summary>
        /// MULTIPART & MULTI-CONN-POINT NAME SEPARATORS
        /// </summary>
        NameSeparators _NameSeparators;
        public NameSeparators NameSeparators
        {
            get
            {
                // Same lazy, single-instance pattern as PlatformPaths, sharing the same owner.
                if (this._NameSeparators == null)
                {
                    this._NameSeparators = new NameSeparators(_mainClass);
                }
                return _NameSeparators;
            }
        }
        #endregion Properties
    }
    /// <summary>
    /// Holds the data and documents folder paths; LoadPathFromP8 can fill both from the platform
    /// path lookup.
    /// </summary>
    public class PlatformPaths {
        /// <summary>
        /// Owner notified after each path write, including writes made by LoadPathFromP8.
        /// </summary>
        readonly StudioSettings _mainClass;

        internal PlatformPaths(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }

        #region Properties
        public EHAA.TextProperty QuadatoData
        {
            get
            {
                // The stored path string is converted to a TextProperty on read.
                return EHCSS.Instance.Path_QuadatoData;
            }
            set
            {
                try
                {
                    // The path is stored as given; its existence on disk is not checked here.
                    EHCSS.Instance.Path_QuadatoData = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        public EHAA.TextProperty QuadatoDocuments
        {
            get
            {
                return EHCSS.Instance.Path_QuadatoDocuments;
            }
            set
            {
                try
                {
                    // Stored the same way as the data path, followed by one notification.
                    EHCSS.Instance.Path_QuadatoDocuments = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        #endregion Properties

        /// <summary>
        /// LOAD PATHS, CURRENTLY DEFINES IN QUADATO P8 DESKTOP CLIENT
        /// </summary>
        public void LoadPathFromP8()
        {
            // The event-args object is used here only as a loader: LoadPaths fills its PathMap,
            // and the shown code never raises it as an event.
            var paths = new EHCA.LoadPlatformPathsEventArgs();
            // PathMap must be filled before the lookups below; without this call both keys would
            // be read from an unloaded map.
            paths.LoadPaths();

            //OBTAIN LOCATION OF PLATFORM DATA FOLDER
            string pathData = paths.PathMap.TryGet("pathData");

            // A null or empty lookup result leaves the current setting untouched. A non-empty
            // string goes through the QuadatoData setter via implicit string-to-TextProperty
            // conversion, so it triggers its own AfterChangeSettings. For example, if only
            // pathData is found, one path changes and the owner is notified once.
            if (pathData.IsNotNullOrEmpty()) QuadatoData = pathData;

            //OBTAIN PROJECT DOCUMENTS LOCATION
            string pathDocuments = paths.PathMap.TryGet("pathDocuments");

            // Handled independently of the data path. If the QuadatoData setter threw above, the
            // method exits before this line, and the documents path stays as it was.
            if (pathDocuments.IsNotNullOrEmpty()) QuadatoDocuments = pathDocuments;
        }
    }
    /// <summary>
    /// Groups the separator strings used when names are composed; each property writes straight to
    /// the singleton.
    /// </summary>
    public class NameSeparators {
        /// <summary>
        /// Owner notified after each separator write.
        /// </summary>
        readonly StudioSettings _mainClass;

        internal NameSeparators(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }

        #region Properties
        public EHAA.TextProperty NameSeparator
        {
            get
            {
                return EHCSS.Instance.NameSeparator;
            }
            set
            {
                try
                {
                    // Separators are stored as given; empty strings or duplicates across these
                    // four properties are not rejected here.
                    EHCSS.Instance.NameSeparator = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        public EHAA.TextProperty SeparatorBetweenDeviceAndPin
        {
            get
            {
                return EHCSS.Instance.SeparatorBetweenDeviceAndPin;
            }
            set
            {
                try
                {
                    // Stored in the singleton, then one owner notification, like the other
                    // separators.
                    EHCSS.Instance.SeparatorBetweenDeviceAndPin = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        public EHAA.TextProperty FullPinNameSeparator
        {
            get
            {
                return EHCSS.Instance.FullPinNameSeparator;
            }
            set
            {
                try
                {
                    // Same write-then-notify order; a failure in the assignment skips the
                    // notification.
                    EHCSS.Instance.FullPinNameSeparator = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        public EHAA.TextProperty ConnPointDesignationsSeparator
        {
            get
            {
                return EHCSS.Instance.ConnPointDesignationsSeparator;
            }
            set
            {
                try
                {
                    // Same pattern, applied to the connection-point designations separator.
                    EHCSS.Instance.ConnPointDesignationsSeparator = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        #endregion Properties
    }
}
namespace QUADATO.Harness.API.Settings
{
    /// <summary>
    /// Holds default sizes applied to newly created components. All five properties wrap core
    /// length values in LengthProperty on read and store the value holder on write.
    /// </summary>
    public class SDefaults
    {
        readonly StudioSettings _mainClass;

        internal SDefaults(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }

        #region Properties
        /// <summary>
        /// DEFAULT SIZE OF NEW CAPACITORS
        /// </summary>
        public EHAA.LengthProperty CapacitorSize
        {
            get
            {
                // A new LengthProperty is built on each read, so the caller's object is detached
                // from later changes to the stored default.
                return new EHAA.LengthProperty(EHCSS.Instance.Defaults_CapacitorSize);
            }
            set
            {
                try
                {
                    // The value holder is stored directly, keeping whatever unit or number it
                    // carries without conversion here.
                    EHCSS.Instance.Defaults_CapacitorSize = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// DEFAULT SIZE OF NEW FUSES
        /// </summary>
        public EHAA.LengthProperty FuseSize
        {
            get
            {
                return new EHAA.LengthProperty(EHCSS.Instance.Defaults_FuseSize);
            }
            set
            {
                try
                {
                    // Same storage as CapacitorSize, for fuses.
                    EHCSS.Instance.Defaults_FuseSize = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// DEFAULT SIZE OF NEW LIGHTS
        /// </summary>
        public EHAA.LengthProperty LightSize
        {
            get
            {
                return new EHAA.LengthProperty(EHCSS.Instance.Defaults_LightSize);
            }
            set
            {
                try
                {
                    // Same storage as CapacitorSize, for lights.
                    EHCSS.Instance.Defaults_LightSize = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// DEFAULT SIZE OF NEW RESISTORS
        /// </summary>
        public EHAA.LengthProperty ResistorSize
        {
            get
            {
                return new EHAA.LengthProperty(EHCSS.Instance.Defaults_ResistorSize);
            }
            set
            {
                try
                {
                    // Same storage as CapacitorSize, for resistors.
                    EHCSS.Instance.Defaults_ResistorSize = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// DEFAULT SIZE OF NEW SPLICES
        /// </summary>
        public EHAA.LengthProperty SpliceSize
        {
            get
            {
                return new EHAA.LengthProperty(EHCSS.Instance.Defaults_SpliceSize);
            }
            set
            {
                try
                {
                    // Same storage as CapacitorSize, for splices.
                    EHCSS.Instance.Defaults_SpliceSize = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        #endregion Properties
    }
    /// <summary>
    /// Workspace display options; the Measure, Graphics and QuadatoImportPanel groups are created
    /// on first access and then reused.
    /// </summary>
    public class SWorkspaceWorkdesk
    {
        /// <summary>
        /// Shared with the three lazy groups below, so their writes notify the same owner.
        /// </summary>
        readonly StudioSettings _mainClass;

        internal SWorkspaceWorkdesk(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }

        #region Properties
        /// <summary>
        /// SIZE OF REFERENCE ORIGIN
        /// (3D ONLY)
        /// </summary>
        public EHAA.LengthProperty ReferencePlanesSize {
            get {
                // ReferencePlanesSize maps to the core CenterPlaneSize3D field; a new
                // LengthProperty is built per read.
                return new EHAA.LengthProperty(EHCSS.Instance.CenterPlaneSize3D);
            }
            set {
                try
                {
                    // The value holder is stored as is, like the component defaults.
                    EHCSS.Instance.CenterPlaneSize3D = value.GetValueHolder();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// VISIBILITY OF REFERENCE ORIGIN
        /// (3D ONLY)
        /// </summary>
        public EHAA.BooleanProperty ReferencePlanesVisible {
            get {
                // Maps to CenterPlane3DVisible; the bool passes through unchanged.
                return EHCSS.Instance.CenterPlane3DVisible;
            }
            set {
                try
                {
                    EHCSS.Instance.CenterPlane3DVisible = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// DEFAULT COLOR OF DESIGN STRUCTURE's 
        /// 3D REPRESENTATION OF ELEMENTS
        /// </summary>
        public EHAA.ColorProperty DefaultColor {
            get {
                // A new ColorProperty is built around the stored FlexColor on each read.
                return new EHAA.ColorProperty(EHCSS.Instance.DefaultColor);
            }
            set {
                try
                {
                    // Cast to System.Drawing.Color and wrapped in a new FlexColor before storing,
                    // as with UIColor.
                    EHCSS.Instance.DefaultColor = new EHMS.FlexColor((D.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// CHECK TO INCREASE SIZE OF HIGHLIGHTED
        /// SYMBOLS IN 2D VIEW OF SCHEMATIC
        /// </summary>
        public EHAA.BooleanProperty ControlPointHighlightEnlarge {
            get {
                // The API name maps to the core PinsHighlightEnlarge field; the bool passes
                // through without inversion.
                return EHCSS.Instance.PinsHighlightEnlarge;
            }
            set {
                try
                {
                    EHCSS.Instance.PinsHighlightEnlarge = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// VISIBILITY OF AXIS TRIAD
        /// </summary>
        public EHAA.BooleanProperty AxisTriadVisible {
            get {
                // Plain bool pass-through with write-then-notify on set.
                return EHCSS.Instance.AxisTriadVisible;
            }
            set {
                try
                {
                    EHCSS.Instance.AxisTriadVisible = value.Value;
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// HIGHLIGHT DESIGN STRUCTURE's OBJECT's COLOR
        /// </summary>
        public EHAA.ColorProperty ColorForHighlightedObjects {
            get {
                return new EHAA.ColorProperty(
                    EHCSS.Instance.HighlightSetDSGColor);
            }
            set {
                try
                {
                    // Same color conversion as DefaultColor, stored in HighlightSetDSGColor.
                    EHCSS.Instance.HighlightSetDSGColor = new EHMS.FlexColor((D.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// SELECT DESIGN STRUCTURE's OBJECT's COLOR
        /// </summary>
        public EHAA.ColorProperty ColorForSelectedObjects {
            get {
                return new EHAA.ColorProperty(
                    EHCSS.Instance.SelectSetDSGColor);
            }
            set {
                try
                {
                    // Same color conversion, stored in SelectSetDSGColor.
                    EHCSS.Instance.SelectSetDSGColor = new EHMS.FlexColor((D.Color)value.Value);
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        /// <summary>
        /// FONT OF MEASURE INFO ITEM
        /// (3D ONLY)
        /// </summary>
        WSWDSMeasure _Measure;
        public WSWDSMeasure Measure
        {
            get
            {
                // Created on first access and reused afterwards; it holds only the owner, so reuse
                // only saves allocations.
                if (this._Measure == null)
                {
                    this._Measure = new WSWDSMeasure(_mainClass);
                }
                return _Measure;
            }
        }
        /// <summary>
        /// GRAPHICS SETINGS
        /// (3D ONLY)
        /// </summary>
        WSWDSGraphics _Graphics;
        public WSWDSGraphics Graphics
        {
            get
            {
                // Same lazy, single-instance pattern as Measure.
                if (this._Graphics == null)
                {
                    this._Graphics = new WSWDSGraphics(_mainClass);
                }
                return _Graphics;
            }
        }
        /// <summary>
        /// QUADATO IMPORT SETINGS FOR BOM PANEL (3D ONLY)
        /// </summary>
        WSWDSQuadatoImportPanel _QuadatoImportPanel;
        public WSWDSQuadatoImportPanel QuadatoImportPanel
        {
            get
            {
                // Same lazy pattern; it is built with the shared owner so its writes notify the
                // same StudioSettings.
                if (this._QuadatoImportPanel == null)
                {
                    this._QuadatoImportPanel = new WSWDSQuadatoImportPanel(_mainClass);
                }
                return _QuadatoImportPanel;
            }
        }
        #endregion Properties
    }
    /// <summary>
    /// Holds the measure font setting; it is reachable through SWorkspaceWorkdesk.Measure.
    /// </summary>
    public class WSWDSMeasure {
        readonly StudioSettings _mainClass;

        internal WSWDSMeasure(StudioSettings mainClass)
        {
            _mainClass = mainClass;
        }

        #region Properties
        /// <summary>
        /// FONT OF MEASUE INFO ITEM
        /// (3D ONLY)
        /// </summary>
        public EHASC.ApiFont MeasureFont3D {
            get {
                // Each read wraps the current core font in a new ApiFont, and the handler below
                // writes the whole font back whenever that wrapper raises PropertyChanged.
                EHASC.ApiFont retVal = new EHASC.ApiFont(
                    EHCSS.Instance.MeasureFont3D);
                retVal.PropertyChanged += (object sender, CM.PropertyChangedEventArgs arg) =>
                {
                    // Calls the private setter; if the sender is not an ApiFont, the as-cast
                    // passes null.
                    this.MeasureFont3D = sender as EHASC.ApiFont;
                };
                return retVal;
            }
            private set {
                try
                {
                    // ToHpd converts the API font back to the core form, then the owner is
                    // notified once for each raised change.
                    EHCSS.Instance.MeasureFont3D = value.ToHpd();
                    _mainClass.AfterChangeSettings();
                }
                catch (Exception ex)
                {
                    throw EHAE.ExceptionResolver.ResolveAllExceptions(ex, null);
                }
            }
        }
        #endregion Properties
    }
}

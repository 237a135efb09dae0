using System;

namespace QUADATO.Harness.CodeGenAttributes
{
    // Declarations of the attributes and enums that mark the members the API code generator exposes.
    // They carry data only; the generator that reads them is not part of the program.

    /// <summary>
    /// How the generated API reads the value of a property. One member per meaning.
    /// </summary>
    [Flags]
    public enum ApiDataReaderRequest : long
    {
        /// <summary>Callers also spell it: No, NoCache, WithoutData, WithoutPropertyValues, Literal, Out, NoReadersForRead, NONE, manualOnly.</summary>
        None = 0,
        /// <summary>Callers also spell it: Common, ApiDataReaderRequestYes, Yes, Item, Data, Load, SingleItem, DataReader, MinimumContext, Reader, SingleModeRead, ReadRequired, Single, DrawingDataReader, Get, Hpd, DataReader1, HpdRequest, Draw, Exec, Minimal, EarliestPossible, Auto, Explicit, LightWeight, Request, ForceData, LOAD_OBJECT, DataOnly, DataDescriptor, Required, Default, Optional, Generate, NeedTopUp, ReadData, Basic, Mandatory.</summary>
        Read = 1L << 0,
        /// <summary>Callers also spell it: Full, Property, ALL_PROPS, PropertyValuesOnRequest, AllPropertyDefinitions, OccProperty, Attributes, FULL, DataReaderRequestAllDataFilter, WholeProject.</summary>
        AllProperties = 1L << 1,
        /// <summary>Callers also spell it: Part, PointList, DrawingParts, SelectedOccs, Renderable, OccConstructor, SpecifyOccName, Graphicals, Selection.</summary>
        Occurrence = 1L << 2,
        /// <summary>Callers also spell it: Metadata, EnterpriseServer, LIB_DATA, CatalogData, Model, HardwareSelection, DefaultPriceRequest, DataBase, MASTER_FATHER, MASTER, MaterialCodeRequest, ImprintRequest.</summary>
        LibraryData = 1L << 3,
        /// <summary>Callers also spell it: CurrentState, OnlyAsDataTableValue.</summary>
        ReadOnly = 1L << 4,
        /// <summary>Callers also spell it: IUserISettings, CALLBACK_REQUEST, ApiObject, FromUI, UiUpdate, RequiresDataFromPG.</summary>
        Ui = 1L << 5,
        /// <summary>Callers also spell it: Is2DAllowed, DocumentData, CableDrawingDefinition, ProjectOpen, NailboardAndCableDrawing, NailboardCollect, Designer, EllmerDesignerIO, WhenProjectSynchronizing, Bundle.</summary>
        ProjectData = 1L << 6,
        /// <summary>Callers also spell it: UnitClass, MATH, LengthRequest, LengthSumRequest, LengthScaleReplacementRequest, OutDiameterRequest, CrossSectionRequest.</summary>
        Length = 1L << 7,
        /// <summary>Callers also spell it: Manipulation, Edit, Editable.</summary>
        Write = 1L << 8,
        /// <summary>Callers also spell it: ApiDRRefreshRemote, RefresPropertyCache, DataCacheOnly.</summary>
        Cached = 1L << 9,
        /// <summary>Callers also spell it: SFlexColor, ColorRequest, ColorInstR5Request, ColorRuleR5Request, ColorSymbVarRequest, ColorAssignRequest, ColorProductionReplacementRequest, ColorBomReplacementRequest.</summary>
        Color = 1L << 10,
    }

    /// <summary>
    /// How a generated API property behaves. One member per meaning.
    /// </summary>
    [Flags]
    public enum PropertyStyle : long
    {
        /// <summary>Callers also spell it: EnabledEditable, ReadWrite, Normal, HpdReadWrite, Visible, Regular, ReadWire, Direct, Standard, Both, Visual.</summary>
        Default = 0,
        /// <summary>Callers also spell it: Get, ReadOnlyField, ReadOnlyInScheme, ro, ReadOnly_Data, ReadOnlyAtRuntime, ReadWriteAtFirstLoad.</summary>
        ReadOnly = 1L << 0,
        Optional = 1L << 1,
        Point2D = 1L << 2,
        Symbol = 1L << 3,
        /// <summary>Callers also spell it: SimpleExport, ApiAndDynCmdGenerated, DoesNotRequireDesignerBinding.</summary>
        OwnImplementation = 1L << 4,
        /// <summary>Callers also spell it: OutputParameter, Write.</summary>
        WriteOnly = 1L << 5,
        /// <summary>Callers also spell it: ReferenceProperty.</summary>
        Reference = 1L << 6,
        /// <summary>Callers also spell it: Dynamic, Derivable.</summary>
        Calculated = 1L << 7,
        /// <summary>Callers also spell it: Control, LocalUIStyle.</summary>
        Editor = 1L << 8,
        /// <summary>Callers also spell it: SystemInternal, Guardian.</summary>
        Hidden = 1L << 9,
        /// <summary>Callers also spell it: Expert.</summary>
        Advanced = 1L << 10,
        VHObject = 1L << 11,
        EnabledIfOriginalMaterialExists = 1L << 12,
        AffectsAll = 1L << 13,
        Structure = 1L << 14,
        NotNullable = 1L << 15,
    }

    /// <summary>
    /// How a member is derived in the generated API classes. One member per meaning.
    /// </summary>
    [Flags]
    public enum MemberDerivationCase
    {
        /// <summary>Callers also spell it: Instance, Setter, NewlyGenerated, Obligatory.</summary>
        Direct = 0,
        /// <summary>Callers also spell it: DerivationWithDeclare, ParentFinalObject.</summary>
        Derived = 1 << 0,
        HarnessDb = 1 << 1,
        /// <summary>Callers also spell it: RedefinitionMemberDataBinding, MDC_NONVIRTUAL_OVERRIDE, Redefine.</summary>
        Redefinition = 1 << 2,
        ReToolInterface = 1 << 3,
        PLC = 1 << 4,
        /// <summary>Callers also spell it: BothButNoDerived.</summary>
        Both = 1 << 5,
    }

    /// <summary>
    /// Whether a rapid-prototype property is generated for the member. One member per meaning.
    /// </summary>
    public enum GenerateRpProperty
    {
        /// <summary>Callers also spell it: NoTriState, False.</summary>
        None = 0,
        /// <summary>Callers also spell it: GenerateRpPropertyYes, Yes.</summary>
        Generate = 1,
        OverrideValue = 2,
    }

    /// <summary>
    /// Kinds of value of a generated property: the strings that ApiPropertyAttribute.PropertyType takes
    /// (callers give the kind either as one of these or as the same string written out).
    /// </summary>
    public static class ApiPropertyType
    {
        public const string Stored = "Stored";
        public const string LengthProperty = "LengthProperty";
        public const string DecimalProperty = "DecimalProperty";
        public const string Metadata = "Metadata";
        public const string PercentProperty = "PercentProperty";
        public const string BooleanProperty = "BooleanProperty";
        public const string TextProperty = "TextProperty";
        public const string ColorProperty = "ColorProperty";
        public const string VoltageProperty = "VoltageProperty";
    }

    /// <summary>
    /// Base of the API attributes: the API name of the member and where its documentation is.
    /// </summary>
    public abstract class ApiAttribute : Attribute
    {
        /// <summary>Documentation file of the settings classes.</summary>
        public const string DocumentationFile = "Settings.xml";

        /// <summary>Documentation path of the display configuration members.</summary>
        public const string DispConfigDocPath = "docs/members[@name='DisplayConfiguration']";

        /// <summary>
        /// Documents (and parts of the documentation) a member belongs to. One member per meaning.
        /// </summary>
        [Flags]
        public enum DocumentSelectionFlags : long
        {
        /// <summary>Callers also spell it: PPDefault, Either, Yes.</summary>
        Default = 0,
        CLASS = 1L << 0,
        METHODS = 1L << 1,
        PROPERTIES = 1L << 2,
        StaticMethods = 1L << 3,
        /// <summary>Callers also spell it: ProjectDocument, ProjectOpen, CreateProject, PROJECT, ProjectsOrPartsOrParentStructures, PROJECT_GRAPHICAL, Open, CracowDocument, EmptyTemplate, ProjectStructure, OnlyProject.</summary>
        Project = 1L << 4,
        /// <summary>Callers also spell it: E3D, DesktopHarness, BundledConnectionDocument, Spatial, Design, Harness, FlexDesigner, Construction, Bundle, Loom, W3D.</summary>
        Designer = 1L << 5,
        /// <summary>Callers also spell it: Nb, NailBoardOcc, NBDOC, FLATNAILBOARD, NbDrawing, ElectricalNailing, NailboardOnly, NailBoardOnly, NailboardDrawingView, NailboardDocument, NailboardHarness, NAILBOARD.</summary>
        Nailboard = 1L << 6,
        /// <summary>Callers also spell it: Cd, CDDOC, CDOnly, Cabledrawing, CableDiagram, FlexCableDrawingNames, CdDrawing, CD, CABEL_DOCUMENT_ONLY, CdOcc, Cable, CablePlanDocument, FLAT_CAB_DRAWING, Cabledefinitions, CableDrawingProduct.</summary>
        CableDrawing = 1L << 7,
        /// <summary>Callers also spell it: WD, WdDocument, Wd, wireStudySingle_WD, wiringDiagramSingle_WD, WdHarness, wd, FlexWorkDesk, WdContext, ForWorkdesk.</summary>
        Workdesk = 1L << 8,
        /// <summary>Callers also spell it: WS, Worksheet, WSK, WsDocument, WORK_SCHEMA, Ws, WsHarness, ws, WSD, DocumentSelectionWorkspace.</summary>
        Workspace = 1L << 9,
        WorkspaceWorkdesk = 1L << 10,
        /// <summary>Callers also spell it: Circuit, SchematicDiagram, Schematics, SLD.</summary>
        Schematic = 1L << 11,
        /// <summary>Callers also spell it: Wire, Wiring, WIRING, WireHarness, WireSpread, WireDetectedLayout, WireSet, Wiredoc, WiringSchematic, WiringScheme, DocumentSelectionWiredrawing, W2D.</summary>
        WiringDiagram = 1L << 12,
        /// <summary>Callers also spell it: Document, OperatingDocument, NonreferenceDocument, DrawingDocument, Drawing2D, ExternalDocument, Sheet.</summary>
        Drawing = 1L << 13,
        /// <summary>Callers also spell it: Terminal, Cabinet, Assembly, OnlyDevice.</summary>
        Device = 1L << 14,
        Studio = 1L << 15,
        /// <summary>Callers also spell it: LibraryData.</summary>
        Library = 1L << 16,
        Settings = 1L << 17,
        DisplayConfiguration = 1L << 18,
        /// <summary>Callers also spell it: Api2, ApiMp, Native, JalteviaJson, JalteviaXml.</summary>
        API = 1L << 19,
        /// <summary>Callers also spell it: UvpDocumentApi.</summary>
        UvpApi = 1L << 20,
        /// <summary>Callers also spell it: Introduction, Spec.</summary>
        Documentation = 1L << 21,
        ObjectAndVariant = 1L << 22,
        ElPl = 1L << 23,
        ElBd = 1L << 24,
        Layout = 1L << 25,
        Topology = 1L << 26,
        WithNeighbors = 1L << 27,
        All = -1,
        RACEW = 1L << 29,
        Interactive = 1L << 30,
        DimensionalRepresentation = 1L << 31,
        LdContext = 1L << 32,
        DisallowSelectionOfFunctions = 1L << 33,
        EpsCad = 1L << 34,
        NOT_OWNER = 1L << 35,
        Single = 1L << 36,
        Occurrences = 1L << 37,
        SHRG = 1L << 38,
        SHSG = 1L << 39,
        IgnoreProtectionScheme = 1L << 40,
        BDO = 1L << 41,
        ControlledProduct = 1L << 42,
        NewPlatform = 1L << 43,
        ForIntegrationModuleOrDirectProcess = 1L << 44,
        Manufacturing = 1L << 45,
        }

        protected ApiAttribute()
        {
        }

        protected ApiAttribute(string apiName)
        {
            ApiName = apiName;
        }

        public string ApiName { get; set; }

        public string DocumentationPath { get; set; }

        public DocumentSelectionFlags DocumentSelection { get; set; }
    }

    /// <summary>A class exposed by the generated API.</summary>
    /// <remarks>A class may carry one per document kind (each with its own API name).</remarks>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum, AllowMultiple = true, Inherited = false)]
    public class ApiClassAttribute : ApiAttribute
    {
        public ApiClassAttribute()
        {
        }

        public ApiClassAttribute(string apiName) : base(apiName)
        {
        }

        public ApiClassAttribute(string apiName, DocumentSelectionFlags documentSelection) : base(apiName)
        {
            DocumentSelection = documentSelection;
        }

        public ApiClassAttribute(DocumentSelectionFlags documentSelection, string apiName) : this(apiName, documentSelection)
        {
        }

        /// <summary>Whether the generated class gets an access end (the object's way back into the program).</summary>
        public bool GenerateAccessEnd { get; set; } = true;

        public bool GenerateUserDefinedProperties { get; set; }
    }

    /// <summary>A property exposed by the generated API.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
    public class ApiPropertyAttribute : ApiAttribute
    {
        public ApiPropertyAttribute()
        {
        }

        public ApiPropertyAttribute(string apiName) : base(apiName)
        {
        }

        public ApiPropertyAttribute(string apiName, string documentationFile, string documentationPath) : base(apiName)
        {
            DocumentationFile = documentationFile;
            DocumentationPath = documentationPath;
        }

        /// <summary>Documentation file of the member (the base class constant names the settings file).</summary>
        public new string DocumentationFile { get; set; }

        public string ApiCategory { get; set; }

        /// <summary>Kind of value ("LengthProperty", "TextProperty", ...).</summary>
        public string PropertyType { get; set; }

        public bool IsReadOnly { get; set; }

        public ApiDataReaderRequest DataRequest { get; set; }

        public PropertyStyle Style { get; set; }

        public MemberDerivationCase DerivationCase { get; set; }

        public GenerateRpProperty IsRpEnabled { get; set; }

        public bool IsRpReadOnly { get; set; }

        public bool InheritThis { get; set; }

        public bool NullCheckEnabled { get; set; }

        public string CodeSuffix { get; set; }

        /// <summary>API classes that get the property (all when null).</summary>
        public string[] ApiClassNames { get; set; }
    }

    /// <summary>A property that redefines, for the generated API, a property of a base class.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class ApiPropertyRedefineAttribute : ApiPropertyAttribute
    {
        public ApiPropertyRedefineAttribute()
        {
        }

        public ApiPropertyRedefineAttribute(string apiName) : base(apiName)
        {
        }

        /// <summary>Name of the program's property the API property stands for.</summary>
        public string HpdName { get; set; }
    }

    /// <summary>Properties of the class (by their program names) that the generated API leaves out.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = true, Inherited = true)]
    public class ApiIgnorePropertiesAttribute : Attribute
    {
        public ApiIgnorePropertiesAttribute()
        {
        }

        public ApiIgnorePropertiesAttribute(params string[] ignoredPropertiesHpdNames)
        {
            IgnoredPropertiesHpdNames = ignoredPropertiesHpdNames;
        }

        public string[] IgnoredPropertiesHpdNames { get; set; }

        /// <summary>API classes in which only the properties are left out (all when null).</summary>
        public string[] IgnoreOnlyInClassApiNames { get; set; }

        public bool InheritThisAttribute { get; set; }
    }

    /// <summary>Documentation of the API taken in from another file.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public class DocumentationIncludeAttribute : ApiAttribute
    {
        public DocumentationIncludeAttribute()
        {
        }

        public new string DocumentationFile { get; set; }
    }

    /// <summary>The class or property can be read through the API's data readers.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class ApiDataReadableAttribute : Attribute
    {
    }

    /// <summary>A documentation path that the generated API documentation leaves out for the member.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class SuppressApiDocAttribute : Attribute
    {
        public SuppressApiDocAttribute(string documentationPath)
        {
            DocumentationPath = documentationPath;
        }

        public string DocumentationPath { get; private set; }
    }

    /// <summary>The class is taken into the generated project of the given kind (e.g. ".NET").</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = true, Inherited = false)]
    public class IncludeInProjectAttribute : Attribute
    {
        public IncludeInProjectAttribute(string project)
        {
            Project = project;
        }

        public string Project { get; private set; }
    }
}

using System;

namespace QUADATO.Harness.Common
{
    /// <summary>
    /// Kind and origin flags of a property definition (callers test them with HasFlag and &amp;).
    /// One member per meaning.
    /// </summary>
    [Flags]
    public enum PROP_TYPE
    {
        /// <summary>No flag. Callers also spell it: NONE.</summary>
        EMPTY = 0,
        /// <summary>Library data property. Callers also spell it: PI_TECH_PROPERTY, TECHNICAL, STANDARD, PT_REGULAR, MASTER, PROP_PREDEFINED, SIMPLE.</summary>
        DATA = 1 << 0,
        /// <summary>Callers also spell it: DataSourceSpecific.</summary>
        DATA_LIST = 1 << 1,
        DATA_CACHED = 1 << 2,
        DATA_OP = 1 << 3,
        /// <summary>User defined. Callers also spell it: USER_DEF.</summary>
        USER = 1 << 4,
        /// <summary>Callers also spell it: CustomProp, CUSTOM_PROP, PROP_VARIABLE.</summary>
        CUSTOM = 1 << 5,
        EXTENSION = 1 << 6,
        PR_CABLE = 1 << 7,
        /// <summary>Callers also spell it: PROP_TYPE_DIN.</summary>
        DIN = 1 << 8,
        LibraryOnly = 1 << 9,
        /// <summary>Callers also spell it: AUTOIS.</summary>
        AUTO = 1 << 10,
        READONLY = 1 << 11,
        /// <summary>Callers also spell it: CT_CONSTRAINT.</summary>
        CONSTRAINT = 1 << 12,
        SYMBOLIC = 1 << 13,
        /// <summary>Floating point value. Callers also spell it: PROP_TYPE_DOUBLE, PROPERTY_DOUBLE, PRT_NUMERIC, wPT_REAL_1, REAL, Real, PVT_DOUBLE, PT_NUMBER, NUM, VALUE, LENGTH.</summary>
        DOUBLE = 1 << 16,
        /// <summary>Callers also spell it: PT_INTEGER, Integer, Int.</summary>
        INT = 1 << 17,
        /// <summary>Text value. Callers also spell it: _string, PT_STRING, FT_TEXT, STR_VAL, STR, TEXT.</summary>
        STRING = 1 << 18,
    }

    /// <summary>
    /// Type of a property value. One member per meaning.
    /// </summary>
    public enum VAR_TYPE
    {
        PV_NONE = 0,
        PV_REAL = 1,
        /// <summary>Callers also spell it: STRING.</summary>
        PV_TEXT = 2,
        PV_DATETIME = 3,
        PV_BOOL = 4,
    }

    /// <summary>
    /// Number format of a value. One member per meaning.
    /// </summary>
    public enum VAL_FORMAT
    {
        /// <summary>Callers also spell it: VF_NONE, V0.</summary>
        INVALID = 0,
        DOUBLE = 1,
        FRACTION = 2,
    }

    /// <summary>
    /// Whether a value may be an interval. One member per meaning.
    /// </summary>
    public enum INTERVAL_SUPPORT
    {
        /// <summary>Single numbers only. Callers also spell it: NO_INTERVAL, NUMS_ONLY_ALLOWED, No, none, _none, NONE.</summary>
        NO_INTERVAL = 0,
        /// <summary>Callers also spell it: INTERVAL_ONLY.</summary>
        INTERVAL = 1,
        /// <summary>Numbers and intervals. Callers also spell it: BOTH, YES, USED, MinMax, UNLIMITED_NUMS_ALLOWED, I_E.</summary>
        BOTH = 2,
        /// <summary>Only the lower bound is given. Callers also spell it: ONLY_LOWER.</summary>
        ONLY_LOWER = 3,
        /// <summary>Only the upper bound is given. Callers also spell it: ON_SECOND_SIDE, Height.</summary>
        ONLY_UPPER = 4,
    }

    /// <summary>
    /// Documents an export can produce. One member per meaning.
    /// </summary>
    public enum OutputDocumentTypes
    {
        /// <summary>Callers also spell it: Undefined, Invalid.</summary>
        None = 0,
        /// <summary>Callers also spell it: ProjectFile, HpdProject, Project_Project, ReleaseProject.</summary>
        Project = 1,
        /// <summary>Callers also spell it: HpD2PdmTransferMetadata, ReleaseInformation.</summary>
        Metadata = 2,
        Technical = 3,
        /// <summary>Callers also spell it: OutputPDF, PdfProject_Project, Combined_PDF_Printout, Output_Printable.</summary>
        Pdf = 4,
        SinglePagePdf = 5,
        StructuredPDF = 6,
        StructuredPDFFull = 7,
        /// <summary>Callers also spell it: StructuredBOMReport, ProjectStructuredBom.</summary>
        StructuredBom = 8,
        /// <summary>Callers also spell it: BoM_Project, SimpleBom, Report.</summary>
        BOM = 9,
        ESB_CSV = 10,
        /// <summary>Callers also spell it: XML. The four report formats carry the numbers of 018's ApiExportReportType, which Report.Export casts to this type.</summary>
        Xml = 2000,
        /// <summary>Callers also spell it: CSV.</summary>
        Csv = 2010,
        /// <summary>Callers also spell it: TXT.</summary>
        Txt = 2020,
        /// <summary>Callers also spell it: XLSX.</summary>
        Xlsx = 2030,
        /// <summary>Callers also spell it: Html_Project.</summary>
        Html = 15,
        /// <summary>Callers also spell it: HtmlBoM_Project.</summary>
        HtmlBom = 16,
        /// <summary>Callers also spell it: Dxf_Project.</summary>
        Dxf = 17,
        /// <summary>Callers also spell it: Dwg_Project.</summary>
        Dwg = 18,
        /// <summary>Callers also spell it: Bitmap_Project.</summary>
        Bmp = 19,
        /// <summary>Callers also spell it: Jpeg_Project.</summary>
        Jpg = 20,
        /// <summary>Callers also spell it: TaggedInternetGraphic_Project.</summary>
        Tiff = 21,
        /// <summary>Callers also spell it: ScalableVectorGraphics_Project.</summary>
        Svg = 22,
        /// <summary>Callers also spell it: ViewOverview_Project.</summary>
        ViewOverview = 23,
        /// <summary>Callers also spell it: Drawing, GrafFrame, _2DWireHarnessDrawings.</summary>
        WireHarnessDrawings = 24,
        _2DWHDrawingsWithoutBranching = 25,
        Step = 26,
        /// <summary>Callers also spell it: ACIS_SAT_File.</summary>
        AcisText = 27,
        /// <summary>Callers also spell it: ACIS_SAB_File.</summary>
        AcisBinary = 28,
        /// <summary>Callers also spell it: IGES_File.</summary>
        Iges = 29,
        /// <summary>Callers also spell it: JT_File.</summary>
        JtOpen = 30,
        /// <summary>Callers also spell it: Parasolid_XT_File.</summary>
        Parasolid = 31,
        /// <summary>Callers also spell it: PRC_File.</summary>
        Prc3DReviewer = 32,
        /// <summary>Callers also spell it: VRML_File.</summary>
        Vrml = 33,
        CableUnits3dStep = 34,
        CableUnits3dAcisText = 35,
        CableUnits3dAcisBinary = 36,
        CableUnits3dIges = 37,
        CableUnits3dJtOpen = 38,
        CableUnits3dParasolid = 39,
        CableUnits3dPrc3DReviewer = 40,
        CableUnits3dVrml = 41,
        /// <summary>Callers also spell it: HpD2PdmTransfer.</summary>
        PdmTransfer = 42,
        Mwb = 43,
        Harnesses3dStep = 44,
        Harnesses3dAcisText = 45,
        Harnesses3dAcisBinary = 46,
        Harnesses3dIges = 47,
        Harnesses3dJtOpen = 48,
        Harnesses3dParasolid = 49,
        Harnesses3dPrc3DReviewer = 50,
        Harnesses3dVrml = 51,
        /// <summary>The second ESB BOM (020 HpDConfig: exported with ESB_CSV, the two give one file).</summary>
        ESB_ProductList = 52,
    }
}

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Attributes;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>Search type used for <see cref="QUADATO.Harness.ProjectCore.CableDrawingDoc.Searching"/>.</summary>
    public enum CableDrawingSearchType
    {
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCControlPoint"/></summary>
        nstControlPoints = 1018,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCSplice"/></summary>
        nstSplices = 1013,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCFuse"/></summary>
        nstFuses = 189,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCLight"/></summary>
        nstLights = 187,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCCapacitor"/></summary>
        nstCapacitors = 190,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCResistor"/></summary>
        nstResistors = 188,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCTie"/></summary>
        nstTies = 1006,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCLabel"/></summary>
        nstLabels = 1007,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCWire"/></summary>
        nstWires = 1015,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCBundle"/></summary>
        nstBundles = 1010,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccTwist"/></summary>
        nstTwists = 1025,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCCable"/></summary>
        nstCables = 1001,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCLeadingPart"/></summary>
        nstLeadingParts = 1008,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCConnSymbol"/></summary>
        nstConnSymbols = 144,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCSpliceSpider"/></summary>
        nstSpliceSpiders = 146,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCConnTable"/></summary>
        nstConnTables = 145,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCSpecialComponentTable"/></summary>
        nstSpecialComponentTables = 147,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCBOMTable"/></summary>
        nstBOMTable = 149,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCSurfaceProtectionTable"/></summary>
        nstSurfaceProtectionTable = 175,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCWireTable"/></summary>
        nstWireTable = 148,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCSurfaceProtectionLegendTable"/></summary>
        nstSurfaceProtectionLegendTable = 176,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCBundleContentTable"/></summary>
        nstBundleContentTable = 169,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCWireNode"/></summary>
        nstWireNode = 1014,
        /// <summary>Entities2D</summary>
        nstEntities2D = -2,
        /// <summary>Texts</summary>
        nstTexts = 113,
        /// <summary>Annotations</summary>
        nstAnnotations = 100,
        /// <summary>BOMAnnotations</summary>
        nstBOMAnnotations = 123,
        /// <summary>Tables</summary>
        nstTables = 112,
        /// <summary>Symbols</summary>
        nstSymbols = 111,
        /// <summary>Dims</summary>
        nstDims = 119,
        /// <summary>OuterDims</summary>
        nstOuterDims = 1037,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCPin"/></summary>
        nstPins = 1005,
        /// <summary>DrawingHeader</summary>
        nstDrawingHeader = 114,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCSpliceSymbol"/></summary>
        nstSpliceSymbols = 152,
        /// <summary>FuseSymbols</summary>
        nstFuseSymbols = 193,
        /// <summary>LightSymbols</summary>
        nstLightSymbols = 195,
        /// <summary>CapacitorSymbols</summary>
        nstCapacitorSymbols = 194,
        /// <summary>ResistorSymbols</summary>
        nstResistorSymbols = 192,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCTieSymbol"/></summary>
        nstTieSymbols = 153,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCLabelSymbol"/></summary>
        nstLabelSymbols = 154,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCSurfaceProtection"/></summary>
        nstSurfaceProtections = 1004,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCLoom"/></summary>
        nstLooms = 1019,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCWrapTape"/></summary>
        nstWrapTapes = 1026,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCFlexTubing"/></summary>
        nstFlexTubings = 1021,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCBraidedSleeve"/></summary>
        nstBraidedSleeves = 1020,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCShrinkTubing"/></summary>
        nstShrinkTubings = 1024,
        /// <summary>Images</summary>
        nstImages = 124,
        /// <summary><see cref="QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.OccCLoop"/></summary>
        nstLoop = 1038,
        /// <summary>PlotFrames</summary>
        nstPlotFrames = 174,

        /// <summary>Location of accessories table used for interchangeable documentation.</summary>
        nstLoATable = 200,

        /// <summary>Part accessories table used for interchangeable documentation.</summary>
        nstPartAccTable = 202,

        /// <summary>Assembly/device table used for interchangeable documentation.</summary>
        nstAssDevTable = 208,
    }


    /// <summary>
    /// Status immediately after inserting of nailboard and reports, and immediately before their clear.
    /// 
    /// Data reader status is used to determine whether particular documents been modified since the last data reading.
    /// For this purpose, <see cref="QUADATO.Harness.ProjectCore.AbstractDocument.ReadData"/>, <see cref="QUADATO.Harness.ProjectCore.AbstractDocument.NewDoc"/> and constructor of <see cref="QUADATO.Harness.ProjectCore.AbstractDocument"/> reset <see cref="QUADATO.Harness.ProjectCore.AbstractDocument.DataReaderStatus"/>.
    /// 
    /// Any systemic way of the object modifying should send DataChanged events to document, which receiving a DataChanged event set appropriate status.
    /// Documents are derived from <see cref="QUADATO.Harness.ProjectCore.AbstractDocument"/> and <see cref="QUADATO.Harness.ProjectCore.I2DDrawable"/> (Nailboards and Reports). Every <see cref="QUADATO.Harness.ProjectCore.AbstractDocument"/> has <see cref="System.Data"/> object, sperated for metadata and common(basic) data information.
    /// </summary>
    public enum DataReaderStatus
    {
        /// <summary>Nothing.</summary>
        Empty,
        /// <summary>Metadata.</summary>
        Common,
        /// <summary>Metadata and Full data.</summary>
        Metadata,
        /// <summary>Metadata, Common and Full data.</summary>
        Full,
        /// <summary>Fail.</summary>
        Failed = -1,
        /// <summary>The drawing data of a document read (017's document export reads no further).</summary>
        DrawingData = 4,
        /// <summary>A designer read up to its cable units (017's document export reads no further).</summary>
        CableUnits = 5,
        /// <summary>A read the API makes for its own access (018 HpdAccessEnd releases only these); no reader of this part sets it.</summary>
        Writer = 6,
        /// <summary>A read the API makes for its own access (018 HpdAccessEnd releases only these); no reader of this part sets it.</summary>
        Temporary = 7,
        /// <summary>A read the API makes for its own access (018 HpdAccessEnd releases only these); no reader of this part sets it.</summary>
        DataLoaded = 8,
    }

    /// <summary>
    /// Request status for <see cref="QUADATO.Harness.ProjectCore.Data.DataReader"/>.
    /// </summary>
    public enum DataReaderRequest
    {
        /// <summary>
        /// Values start at 1, so the default value 0 of this enum matches no named request.
        /// </summary>
        Common = 1,
        /// <summary>
        /// These numbers do not line up with DataReaderStatus, where Common is 1 and Metadata 2 by
        /// declaration order while Full is 3; compare by name, not by casting between the two
        /// enums.
        /// </summary>
        Metadata = 2,
        Full = 3,
        /// <summary>
        /// A designer up to its cable units (017's document export); the reader reads no part of a
        /// designer on its own, so the request is served as a full read.
        /// </summary>
        CableUnits = Full,
    }

    /// <summary>
    /// Data source for active dimensions derivation
    /// </summary>
    public enum DerivationSourceDataType : int
    {
        /// <summary>Use cable unit to derivate active dimensions.</summary>
        HarnessOrCableUnit = 0,
        /// <summary>Use designer unit to derivate active dimensions.</summary>
        Designer = 1,
        /// <summary>Use occurrences to derivate active dimensions.</summary>
        Occurrence = 2,
        /// <summary>Derived from a designer file; its parent designer id is kept in ParentID.</summary>
        File = 3,
        /// <summary>
        /// Derived from an occurrence (harness or cable unit) of an organizer: BaseReporter's spelling of
        /// HarnessOrCableUnit, the source the nailboard and cable drawing derivations create.
        /// </summary>
        OrganizerOccurrence = HarnessOrCableUnit,
    }

    /// <summary>
    /// This enumeration contains all types of drawing, schematical, documentation and other documents, recognized by the application.
    /// The keys (identification values) of enumeration <see cref="QUADATO.Harness.ProjectCore.FlexDocType"/> are also used during <see cref="QUADATO.Harness.ProjectCore.Data.IDataReader.Create(QUADATO.Harness.ProjectCore.FlexDocType)"/>.
    /// The sections of 'list of values' of extension attributes are denoted with _[DocType]. Types, denoted '__Unknown' is a reserved for future possible modifications.
    /// </summary>
    public enum FlexDocType
    {
        /// <summary>
        /// Members carry no explicit values, so each number is its position; inserting or
        /// reordering entries shifts every later value, including any that are stored or passed to
        /// IDataReader.Create.
        /// </summary>
        Project,
        Variant,
        Workspace,
        Nailboard,
        Report,
        AttachedDoc,
        /// <summary>Extension attribute (material specified).
        /// <para>It is used in the value of extension attribute of objects with an associated ID card.</para></summary>
        _Variants,
        /// <summary>Extension attribute (project specified).
        /// <para>It is used in the value of extension attribute of objects with an associated ID card.</para></summary>
        _Workspaces,
        /// <summary>Extension attribute (material specified).
        /// <para>It is used in the value of extension attribute of objects with an associated ID card.</para></summary>
        _Nailboards,
        /// <summary>Extension attribute (project specified).
        /// <para>It is used in the value of extension attribute of objects with an associated ID card.</para></summary>
        _Reports,
        /// <summary>Extension attribute (project specified).
        /// <para>It is used in the value of extension attribute of objects with an associated ID card.</para></summary>
        _AttachedDocs,
        /// <summary>
        /// Numbering continues from the entries above, so this is 12 by position.
        /// </summary>
        ProjectTemplate,
        NailboardTemplate,
        ReportTeplate,
        Workdesk,
        /// <summary>Extension attribute (project specified).
        /// <para>It is used in the value of extension attribute of objects with an associated ID card.</para></summary>
        _Workdesks,
        ComplexEntity,
        /// <summary>Extension attribute (project specified).
        /// <para>It is used in the value of extension attribute of objects with an associated ID card.</para></summary>
        _ComplexEntity,
        /// <summary>Unknown.</summary>
        __Unknown,
        /// <summary>
        /// Entries after __Unknown continue the implicit numbering, so new types must be appended
        /// at the end to keep existing values stable.
        /// </summary>
        Revision,
        NaiboardGraphicTemplate,
        /// <summary>
        /// CableDrawing and its related types come last and therefore take the highest values.
        /// </summary>
        CableDrawing,
        _CableDrawings,
        CableDrawingTemplate,
        WorkspaceTemplate,
        WorkdeskTemplate,
        // Types callers name with no counterpart above (024 structure rows), appended so earlier values stay.
        Template,
        Protocol,
        Style,
        SketchedSymbols,
        WiringRoutes,
        TwistPairs,
        JalteviaRoutes,
        JalteviaElProject,
        JalteviaWorkspace,
    }


    /// <summary>
    /// DerivationState ensures that optimized derivation actions are done only when necessary, thus
    /// saving processing resources and at the same time guaranteeing stability of the results.
    /// 
    /// There is no order in states Derived, Arranged and Positioned - all states ara eqully
    /// important. In case a state should be set past one which has been previously set,
    /// an inappropriateness of this stage cannot be guaranteed for the same reason.
    /// 
    /// </summary>
    public enum DerivationState
    {
        /// <summary>Data is derived.</summary>
        Derived,
        /// <summary>Topology is arranged.</summary>
        Arranged,
        /// <summary>Elements are positioned.</summary>
        Positioned
    }

    /// <summary>
    /// Definition of generic types of <see cref="DisplayConfiguration"/>
    /// </summary>
    public enum DisplayConfigurationTypes
    {
        /// <summary>
        /// Nailboard
        /// </summary>
        Nailboard = 1,
        /// <summary>
        /// Cable drawing
        /// </summary>
        CableDrawing = 2,
        // No display configuration type (callers also spell it Unknown).
        None = 0
    }

    /// <summary>
    /// Fantout pin note text types.
    /// </summary>
    [SerializedClass("fanoutinnernote")]
    public enum FanOutInnerPinNote
    {
        /// <summary>Get length.</summary>
        Length = 0,
        /// <summary>Get Stripping Length.</summary>
        StrippingLength = 1,
        /// <summary>Get coating length.</summary>
        CoatingLength = 2,
        /// <summary>Get coating length with material.</summary>
        CoatingLengthWithMaterial = 3,
        /// <summary>Get wire name.</summary>
        WireName = 4,
        // 019's fan-out editors name these:
        /// <summary>No inner note.</summary>
        None = 5,
        /// <summary>Get the wire's signal type.</summary>
        SignalType = 6,
    }

    /// <summary>
    /// Fantout pin note text types.
    /// </summary>
    [SerializedClass("fanoutnote")]
    public enum FanOutPinNote
    {
        /// <summary>Pin note.</summary>
        fopPin = 0,
        /// <summary>Connector note.</summary>
        fopConn = 1,
        /// <summary>Connector pin note.</summary>
        fopPinConn = 2,
        /// <summary>Pin length note.</summary>
        fopPinLength = 3,
        /// <summary>Connector length note.</summary>
        fopConnLength = 4,
        /// <summary>Wire name note.</summary>
        fopWireName = 5,
        /// <summary>Unknown fanout type.</summary>
        [EnumDisplay(false)]
        Unknown = 6,
        // 019's fan-out editors name this one:
        /// <summary>Signal type and wire name note.</summary>
        SignalTypeAndWireName = 7
    }
}

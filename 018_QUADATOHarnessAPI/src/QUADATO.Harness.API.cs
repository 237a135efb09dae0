#pragma warning disable 1591

namespace QUADATO.Harness.API
{
    namespace Common
    {
        namespace Enums
        {
            
            /// <summary>
            /// Center, Left and Right hold 0 to 2 and DimensionPoint holds 3; because Center is 0,
            /// default(ApiDimensionPointType) and any unassigned field of this type read as Center.
            /// </summary>
            public enum ApiDimensionPointType
            {
                
                Center = 0,
                
                Left = 1,
                
                Right = 2,
                
                /// <summary>
                /// The cursor click position where the dimension will be placed
                /// </summary>
                DimensionPoint = 3,
            }
            
            /// <summary>
            /// Internal, so only this assembly can name it; no member has 0, so
            /// default(ApiDisplayConfigurationType) matches neither Nailboard nor CableDrawing, and
            /// a switch over such a value falls to its default branch.
            /// </summary>
            internal enum ApiDisplayConfigurationType
            {
                
                /// <summary>
                /// Starts at 1; these numbers differ from ApiHpDModule's CableDrawing (4) and
                /// NailBoard (8), so casting between the two enums by number does not map
                /// like-named members onto each other.
                /// </summary>
                Nailboard = 1,
                
                CableDrawing = 2,
            }
            
            /// <summary>
            /// Api wrapper of <see cref="QUADATO.Harness.Actuator.DriverType"/>
            /// </summary>
            public enum ApiDriverType
            {
                
                /// <summary>
                /// OpenGL is 0, so it is what a freshly declared ApiDriverType field or
                /// default(ApiDriverType) holds.
                /// </summary>
                OpenGL = 0,
                
                OpenGL2 = 1,
                
                Direct3D = 2,
                
                GDI = 3,
                
                /// <summary>
                /// Image is the highest member at 4; an int above 4 cast to this enum still
                /// compiles and runs but matches no name, and ToString then returns the bare
                /// number.
                /// </summary>
                Image = 4,
            }
            
            /// <summary>
            /// lineend symbol types
            /// </summary>
            public enum ApiEndSymbolType
            {
                
                /// <summary>
                /// NotSet is 0, so an end symbol left unassigned reads as NotSet rather than as a
                /// drawn shape such as Point.
                /// </summary>
                NotSet = 0,
                
                Point = 1,
                
                Square = 2,
                
                Plus = 3,
                
                Cross = 4,
                
                Star = 5,
                
                /// <summary>
                /// Arrow is the largest value at 6; the members run consecutively from 0, so
                /// Enum.GetValues returns all seven in declaration order.
                /// </summary>
                Arrow = 6,
            }
            
            /// <summary>
            /// Three consecutive values from 0 to 2; the first member is therefore the default of
            /// the enum.
            /// </summary>
            public enum ApiQuadatoProducts
            {
                
                ElectricP8 = 0,
                
                ProPanel = 1,
                
                Fluid = 2,
            }
            
            /// <summary>
            /// Defines all supported 3D CAD export file formats
            /// </summary>
            public enum ApiExport3DFileType
            {
                
                /// <summary>
                /// Supported extension .jt
                /// </summary>
                [Extension("jt")]
                JtFile = 0,
                
                /// <summary>
                /// Supported extension .stp
                /// </summary>
                [Extension("stp")]
                StepFile = 1,
                
                /// <summary>
                /// Supported extension .prc
                /// </summary>
                [Extension("prc")]
                PrcFile = 2,
                
                /// <summary>
                /// Supported extension .igs
                /// </summary>
                [Extension("igs")]
                IgesFile = 3,
                
                /// <summary>
                /// Supported extension .x_t
                /// </summary>
                [Extension("x_t")]
                ParasolidFile = 4,
                
                /// <summary>
                /// Supported extension .sat
                /// </summary>
                [Extension("sat")]
                AcisTextFile = 5,
                
                /// <summary>
                /// Supported extension .sab
                /// </summary>
                [Extension("sab")]
                AcisBinFile = 6,
                
                /// <summary>
                /// Supported extension .stpz
                /// </summary>
                [Extension("stpz")]
                CompressedStepFile = 7,
                
                /// <summary>
                /// Supported extension .vrml
                /// </summary>
                [Extension("vrml")]
                VrmlFile = 8,
                
                /// <summary>
                /// Supported extension .u3d
                /// </summary>
                [Extension("u3d")]
                Universal3DFile = 9,
                
                /// <summary>
                /// Supported extension .stl
                /// </summary>
                [Extension("stl")]
                StlFile = 10,
                
                /// <summary>
                /// Supported extension .3mf
                /// </summary>
                [Extension("3mf")]
                ThreeDimManufacturingFormat = 11,
                
                /// <summary>
                /// Supported extension .obj
                /// </summary>
                [Extension("obj")]
                WavefrontFile = 12,
            }
            
            /// <summary>
            /// Each member carries an Extension attribute holding a lowercase suffix without the
            /// dot; JPEG maps to "jpg" and TIFF to "tif", so a suffix built from the member name
            /// would differ from the attribute for those two.
            /// </summary>
            public enum ApiExportDrawingType
            {
                
                /// <summary>
                /// Drawing Interchange Format
                /// </summary>
                [Extension("dxf")]
                DXF = 0,
                
                /// <summary>
                /// Drawing file
                /// </summary>
                [Extension("dwg")]
                DWG = 1,
                
                /// <summary>
                /// Portable Document Format
                /// </summary>
                [Extension("pdf")]
                PDF = 2,
                
                /// <summary>
                /// PostScript
                /// </summary>
                [Extension("ps")]
                PS = 3,
                
                /// <summary>
                /// Scalable Vector Graphic
                /// </summary>
                [Extension("svg")]
                SVG = 4,
                
                /// <summary>
                /// Bitmap
                /// </summary>
                [Extension("bmp")]
                BMP = 5,
                
                /// <summary>
                /// Tagged Image File Format
                /// </summary>
                [Extension("tif")]
                TIFF = 6,
                
                /// <summary>
                /// Graphics Interchange Format
                /// </summary>
                [Extension("gif")]
                GIF = 7,
                
                /// <summary>
                /// Joint Photographic Experts Group
                /// </summary>
                [Extension("jpg")]
                JPEG = 8,
                
                /// <summary>
                /// Portable Network Graphics
                /// </summary>
                [Extension("png")]
                PNG = 9,
            }
            
            /// <summary>
            /// Values are spaced ten apart from 2000 (2000, 2010, 2020, 2030) and none is 0, so
            /// default(ApiExportReportType) matches no member; the explicit numbers do not follow
            /// from the declaration order.
            /// </summary>
            public enum ApiExportReportType
            {
                
                XmlReport = 2000,
                
                CsvReport = 2010,
                
                TxtReport = 2020,
                
                XlsxReport = 2030,
            }
            
            /// <summary>
            /// Numbers 0 to 4 match ApiPinInnerNoteType name for name, Length 0 through WireName 4,
            /// so an int cast carries a value between the two enums without changing its member
            /// name.
            /// </summary>
            public enum ApiFanPointInnerNoteType
            {
                
                Length = 0,
                
                StrippingLength = 1,
                
                CoatingLength = 2,
                
                CoatingLengthWithMaterial = 3,
                
                WireName = 4,
            }
            
            /// <summary>
            /// Same numbering as ApiPinNoteType, so a cast through int keeps the name:
            /// (ApiPinNoteType)(int)ApiFanPointNoteType.PinLength is ApiPinNoteType.PinLength, both
            /// 3.
            /// </summary>
            public enum ApiFanPointNoteType
            {
                
                Pin = 0,
                
                ConnectableObject = 1,
                
                PinConnectableObject = 2,
                
                PinLength = 3,
                
                ConnectableObjectLength = 4,
                
                WireName = 5,
            }
            
            /// <summary>
            /// FanIn is 0, so an unassigned fan point state reads as FanIn.
            /// </summary>
            public enum ApiFanPointState
            {
                
                FanIn = 0,
                
                FanOut = 1,
            }
            
            /// <summary>
            /// None (0) and NotSet (1) are separate values, and default(ApiFillPattern) is None, so
            /// a comparison against NotSet alone does not catch a default-initialised field.
            /// </summary>
            public enum ApiFillPattern
            {
                
                None = 0,
                
                NotSet = 1,
                
                Solid = 2,
                
                Crosshatch = 3,
                
                Horizontal = 4,
                
                Vertical = 5,
                
                LeftSlant = 6,
                
                RightSlant = 7,
                
                Dotted = 8,
                
                Diamond = 9,
                
                /// <summary>
                /// Chessboard is the largest at 10; Solid sits at 2 and the hatch styles Crosshatch
                /// to Diamond fill 3 to 9.
                /// </summary>
                Chessboard = 10,
            }
            
            public enum ApiFoldType
            {
                
                None = 0,
                
                Simple = 1,
                
                Double = 2,
            }
            
            /// <summary>
            /// OnlyGapSymbol is 0 and so the default; the three other label kinds take 1 to 3.
            /// </summary>
            public enum ApiGapLabelType
            {
                
                OnlyGapSymbol = 0,
                
                ResidualLengthRatio = 1,
                
                GapLength = 2,
                
                Shrinking = 3,
            }
            
            /// <summary>
            /// Custom (3) follows the three fixed presets, so the test value &lt;= BestQuality
            /// separates Performance, Balanced and BestQuality from Custom.
            /// </summary>
            public enum ApiGraphicsPreset
            {
                
                Performance = 0,
                
                Balanced = 1,
                
                BestQuality = 2,
                
                Custom = 3,
            }
            
            /// <summary>
            /// Holds only the first ten numbers of ApiLinePattern and ApiLPattern, NotSet 0 to
            /// DraftingCenterLine 9, with the same names. A grid pattern cast through int lands on
            /// the same-named line pattern, while a line pattern of 11 or more cast the other way
            /// has no name here.
            /// </summary>
            public enum ApiGridLinePattern
            {
                
                NotSet = 0,
                
                Solid = 1,
                
                SimpleDashed = 2,
                
                LongDashes = 3,
                
                LongDashesDoubleShortDash = 4,
                
                DottedLine = 5,
                
                DashesDots = 6,
                
                DashesDoubleDot = 7,
                
                DashesTrippleDot = 8,
                
                DraftingCenterLine = 9,
            }
            
            /// <summary>
            /// Defines the grid options
            /// </summary>
            public enum ApiGridSteppingOption
            {
                
                /// <summary>
                /// stepping fix with total value
                /// </summary>
                FixedDistance = 0,
                
                /// <summary>
                /// stepping fix with initial lines, a changing total value and same line count
                /// </summary>
                RelativeToInitialDistance = 1,
            }
            
            /// <summary>
            /// Alignment options
            /// </summary>
            public enum ApiHorizontalVerticalAlignment
            {
                
                /// <summary>
                /// The nine placed values form a 3 by 3 grid numbered row by row, value = row * 3 +
                /// column. Rows run Top, Middle, Bottom and columns Left, Centered, Right; for
                /// example MiddleRight = 1 * 3 + 2 = 5.
                /// </summary>
                TopLeft = 0,
                
                TopCentered = 1,
                
                TopRight = 2,
                
                /// <summary>
                /// For 0 to 8, integer division by 3 gives the row and the remainder gives the
                /// column: BottomCentered 7 yields row 7 / 3 = 2 and column 7 % 3 = 1.
                /// </summary>
                MiddleLeft = 3,
                
                MiddleCentered = 4,
                
                MiddleRight = 5,
                
                BottomLeft = 6,
                
                BottomCentered = 7,
                
                BottomRight = 8,
                
                /// <summary>
                /// None (9) lies outside the 3 by 3 numbering, and row arithmetic on it gives row
                /// 3, which names no row; it is also not the default, which is TopLeft (0).
                /// </summary>
                None = 9,
            }
            
            /// <summary>
            /// FlagsAttribute on an int base; every module except Studio and All is a single bit,
            /// so modules combine with |. For example, WorkSpace | Report = 1 | 128 = 129, and
            /// ToString on 129 lists both names.
            /// </summary>
            [System.FlagsAttribute()]
            public enum ApiHpDModule : int
            {
                
                /// <summary>
                /// Lowest bit; the eight single-bit modules from WorkSpace through Report occupy
                /// bits 0 to 7.
                /// </summary>
                WorkSpace = 1,
                
                WorkDesk = 2,
                
                CableDrawing = 4,
                
                NailBoard = 8,
                
                Variant = 16,
                
                StartPage = 32,
                
                ProjectPage = 64,
                
                Report = 128,
                
                /// <summary>
                /// 255 is 1+2+4+8+16+32+64+128, the sum of the eight modules above, so
                /// Studio.HasFlag(x) is true for each of them but false for Library.
                /// </summary>
                Studio = 255,
                
                /// <summary>
                /// 1048576 is 2 to the 20th, a single bit far above the 255 that Studio covers, so
                /// Library is never part of Studio.
                /// </summary>
                Library = 1048576,
                
                /// <summary>
                /// -1 in two's complement sets all 32 bits of the int, so (All &amp; x) == x and
                /// All.HasFlag(x) hold for every member and any other bit.
                /// </summary>
                All = -1,
            }
            
            /// <summary>
            /// Starts at 1 with no member for 0, so default(ApiImportUnit) matches no unit; the
            /// numbers do not follow size, e.g. Millimeter 2, Centimeter 5, Kilometer 6.
            /// </summary>
            public enum ApiImportUnit
            {
                
                Meter = 1,
                
                Millimeter = 2,
                
                Inch = 3,
                
                Foot = 4,
                
                Centimeter = 5,
                
                Kilometer = 6,
            }
            
            /// <summary>
            /// Internal; None is 0 and so the default, with Allow 1 and Demand 2 above it.
            /// </summary>
            internal enum ApiIntervalSupport
            {
                
                None = 0,
                
                Allow = 1,
                
                Demand = 2,
            }
            
            /// <summary>
            /// JT81 is 0, so an unassigned format reads as the lowest of the three listed versions.
            /// </summary>
            public enum ApiJtExportFormat
            {
                
                /// <summary>
                /// Version 8.1
                /// </summary>
                JT81 = 0,
                
                /// <summary>
                /// Version 9.5
                /// </summary>
                JT95 = 1,
                
                /// <summary>
                /// Version 10.0
                /// </summary>
                JT100 = 2,
            }
            
            /// <summary>
            /// Predefined line style pattern objects
            /// </summary>
            public enum ApiLPattern
            {
                
                /// <summary>
                /// NotSet is 0 and the default; the numbers skip 10, so the ACAD_ISO group runs 11
                /// to 24 and the arrow group 25 to 30, 30 members in all.
                /// </summary>
                NotSet = 0,
                
                Solid = 1,
                
                SimpleDashed = 2,
                
                LongDashes = 3,
                
                LongDashesDoubleShortDash = 4,
                
                DottedLine = 5,
                
                DashesDots = 6,
                
                DashesDoubleDot = 7,
                
                DashesTrippleDot = 8,
                
                DraftingCenterLine = 9,
                
                /// <summary>
                /// From here the value is the two digits after ISO plus 9, e.g. ACAD_ISO02W100 = 2
                /// + 9 = 11 and ACAD_ISO15W100 = 15 + 9 = 24.
                /// </summary>
                ACAD_ISO02W100 = 11,
                
                ACAD_ISO03W100 = 12,
                
                ACAD_ISO04W100 = 13,
                
                ACAD_ISO05W100 = 14,
                
                ACAD_ISO06W100 = 15,
                
                ACAD_ISO07W100 = 16,
                
                ACAD_ISO08W100 = 17,
                
                ACAD_ISO09W100 = 18,
                
                ACAD_ISO10W100 = 19,
                
                ACAD_ISO11W100 = 20,
                
                ACAD_ISO12W100 = 21,
                
                ACAD_ISO13W100 = 22,
                
                ACAD_ISO14W100 = 23,
                
                ACAD_ISO15W100 = 24,
                
                /// <summary>
                /// The arrow group takes 25 to 30: ArrowHead, ArrowTail and ArrowBoth, then their
                /// Px forms exactly 3 higher, e.g. ArrowBothPx 30 = ArrowBoth 27 + 3.
                /// </summary>
                ArrowHead = 25,
                
                ArrowTail = 26,
                
                ArrowBoth = 27,
                
                ArrowHeadPx = 28,
                
                ArrowTailPx = 29,
                
                ArrowBothPx = 30,
            }
            
            /// <summary>
            /// Values form two explicit blocks, 0 to 9 and 100 to 143, so source order does not
            /// matter: CableTieSymbols is declared between SpliceSymbols (127) and LabelSymbols
            /// (128) yet keeps 142. The numbers 117 and 136 to 139 name no layer, and Backgrounds
            /// (0) is the default.
            /// </summary>
            public enum ApiLayerTypes
            {
                
                /// <summary>
                /// Backgrounds
                /// </summary>
                Backgrounds = 0,
                
                /// <summary>
                /// Nailboard2DElements
                /// </summary>
                Nailboard2DElements = 1,
                
                /// <summary>
                /// UserDefinedTables
                /// </summary>
                UserDefinedTables = 2,
                
                /// <summary>
                /// Symbols used in graphical layout
                /// </summary>
                Symbols = 3,
                
                /// <summary>
                /// WireHarnessComponents
                /// </summary>
                WireHarnessComponents = 4,
                
                /// <summary>
                /// WireHarnessComponentSymbols
                /// </summary>
                WireHarnessComponentsSymbols = 5,
                
                /// <summary>
                /// WireHarnessComponentsTables
                /// </summary>
                WireHarnessComponentsTables = 6,
                
                /// <summary>
                /// WireBomTables
                /// </summary>
                WireBomTables = 7,
                
                /// <summary>
                /// Dimensions
                /// </summary>
                Dimensions = 8,
                
                /// <summary>
                /// Nails
                /// </summary>
                Nails = 9,
                
                /// <summary>
                /// Control Points
                /// </summary>
                ControlPoints = 100,
                
                /// <summary>
                /// Splices
                /// </summary>
                Splices = 101,
                
                /// <summary>
                /// Cabletie
                /// </summary>
                CableTies = 102,
                
                /// <summary>
                /// Labels
                /// </summary>
                Labels = 103,
                
                /// <summary>
                /// Wires
                /// </summary>
                Wires = 104,
                
                /// <summary>
                /// Bundles
                /// </summary>
                Bundles = 105,
                
                /// <summary>
                /// Cables
                /// </summary>
                Cables = 106,
                
                /// <summary>
                /// Leading parts
                /// </summary>
                LeadingParts = 107,
                
                /// <summary>
                /// Connectable object symbols
                /// </summary>
                ConnectableObjectSymbols = 108,
                
                /// <summary>
                /// Splice spider diagrams
                /// </summary>
                SpliceSpiderDiagrams = 109,
                
                /// <summary>
                /// Connector Tables
                /// </summary>
                ConnectableObjectTables = 110,
                
                /// <summary>
                /// Splice Tables
                /// </summary>
                SpliceTables = 111,
                
                /// <summary>
                /// BOM Tables
                /// </summary>
                BOMTables = 112,
                
                /// <summary>
                /// Surface Protections
                /// </summary>
                SurfaceProtectionTables = 113,
                
                /// <summary>
                /// Wire Tables
                /// </summary>
                WireTables = 114,
                
                /// <summary>
                /// Surface Protection Legends
                /// </summary>
                SurfaceProtectionLegendTables = 115,
                
                /// <summary>
                /// Bundle Content
                /// </summary>
                BundleContentTables = 116,
                
                /// <summary>
                /// Texts
                /// </summary>
                Texts = 118,
                
                /// <summary>
                /// Annotations
                /// </summary>
                Annotations = 119,
                
                /// <summary>
                /// For own tables, i.e. tables not linked to any part
                /// </summary>
                Tables = 120,
                
                /// <summary>
                /// Symbols in drawing
                /// </summary>
                CableDrawingSymbols = 121,
                
                /// <summary>
                /// Dimensions in drawing
                /// </summary>
                CableDrawingDimensions = 122,
                
                /// <summary>
                /// Outer dimensions
                /// </summary>
                OuterDimensions = 123,
                
                /// <summary>
                /// Inner dimensions
                /// </summary>
                InnerDimensions = 124,
                
                /// <summary>
                /// Pins
                /// </summary>
                Pins = 125,
                
                /// <summary>
                /// Drawing header
                /// </summary>
                DrawingHeader = 126,
                
                /// <summary>
                /// Spliceinstance symbols
                /// </summary>
                SpliceSymbols = 127,
                
                /// <summary>
                /// Cabletie symbols
                /// </summary>
                CableTieSymbols = 142,
                
                /// <summary>
                /// Labelinstance symbols
                /// </summary>
                LabelSymbols = 128,
                
                /// <summary>
                /// SurfaceProtections
                /// </summary>
                SurfaceProtections = 129,
                
                /// <summary>
                /// Looms
                /// </summary>
                Looms = 130,
                
                /// <summary>
                /// WrapTapes
                /// </summary>
                WrapTapes = 131,
                
                /// <summary>
                /// FlexTubings
                /// </summary>
                FlexTubings = 132,
                
                /// <summary>
                /// BraidedSleeves
                /// </summary>
                BraidedSleeves = 133,
                
                /// <summary>
                /// ShrinkTubings
                /// </summary>
                ShrinkTubings = 134,
                
                /// <summary>
                /// Images
                /// </summary>
                Images = 135,
                
                /// <summary>
                /// CableDrawing2DElements
                /// </summary>
                CableDrawing2DElements = 140,
                
                /// <summary>
                /// Balloons
                /// </summary>
                Balloons = 141,
                
                /// <summary>
                /// DrawingBorder
                /// </summary>
                DrawingBorder = 143,
            }
            
            /// <summary>
            /// Always is 0, so an unassigned setting reads as Always; FixedLengthsOnly 1 and Never
            /// 2 are the other two choices.
            /// </summary>
            public enum ApiLengthAnnotationsVisibility
            {
                
                Always = 0,
                
                FixedLengthsOnly = 1,
                
                Never = 2,
            }
            
            /// <summary>
            /// Same 30 names with the same numbers as ApiLPattern, so
            /// (ApiLinePattern)(int)ApiLPattern.ArrowHead is ArrowHead (25); the first ten also
            /// match ApiGridLinePattern.
            /// </summary>
            public enum ApiLinePattern
            {
                
                NotSet = 0,
                
                Solid = 1,
                
                SimpleDashed = 2,
                
                LongDashes = 3,
                
                LongDashesDoubleShortDash = 4,
                
                DottedLine = 5,
                
                DashesDots = 6,
                
                DashesDoubleDot = 7,
                
                DashesTrippleDot = 8,
                
                DraftingCenterLine = 9,
                
                /// <summary>
                /// As in ApiLPattern, 10 is skipped and the ACAD_ISO run starts at 11.
                /// </summary>
                ACAD_ISO02W100 = 11,
                
                ACAD_ISO03W100 = 12,
                
                ACAD_ISO04W100 = 13,
                
                ACAD_ISO05W100 = 14,
                
                ACAD_ISO06W100 = 15,
                
                ACAD_ISO07W100 = 16,
                
                ACAD_ISO08W100 = 17,
                
                ACAD_ISO09W100 = 18,
                
                ACAD_ISO10W100 = 19,
                
                ACAD_ISO11W100 = 20,
                
                ACAD_ISO12W100 = 21,
                
                ACAD_ISO13W100 = 22,
                
                ACAD_ISO14W100 = 23,
                
                ACAD_ISO15W100 = 24,
                
                /// <summary>
                /// ArrowHead, ArrowTail and ArrowBoth at 25 to 27, with the Px variants at 28 to
                /// 30, three above each.
                /// </summary>
                ArrowHead = 25,
                
                ArrowTail = 26,
                
                ArrowBoth = 27,
                
                ArrowHeadPx = 28,
                
                ArrowTailPx = 29,
                
                ArrowBothPx = 30,
            }
            
            /// <summary>
            /// Link type enumeration
            /// </summary>
            [System.FlagsAttribute()]
            public enum ApiLinkType
            {
                
                /// <summary>
                /// None 0, Optional 1, Mandatory 2 and AlternatePart 4 are separate bits, so they
                /// combine, e.g. Mandatory | AlternatePart = 2 | 4 = 6; HasFlag(None) returns true
                /// for every value because None is 0.
                /// </summary>
                None = 0,
                
                /// <summary>
                /// Optional and Mandatory are distinct bits, so the type itself permits both at
                /// once (value 3); nothing in the enum excludes that combination.
                /// </summary>
                Optional = 1,
                
                Mandatory = 2,
                
                /// <summary>
                /// AlternatePart is encoded a bit in the hexadecimal representation
                /// </summary>
                AlternatePart = 4,
            }
            
            /// <summary>
            /// Above is 0 and therefore the default loop position.
            /// </summary>
            public enum ApiLoopPosition
            {
                
                Above = 0,
                
                Below = 1,
            }
            
            /// <summary>
            /// Sizes rise with their numbers from Tiny 0 to XXL 4, so relational operators order
            /// them, e.g. Small &lt; Large compares 1 &lt; 3.
            /// </summary>
            public enum ApiManipSize
            {
                
                Tiny = 0,
                
                Small = 1,
                
                Medium = 2,
                
                Large = 3,
                
                XXL = 4,
            }
            
            /// <summary>
            /// Internal (0) is the default; the four part number types are consecutive.
            /// </summary>
            public enum ApiPartNumberType
            {
                
                Internal = 0,
                
                Supplier = 1,
                
                CrossReference = 2,
                
                Manufacturer = 3,
            }
            
            /// <summary>
            /// Not marked Flags. Part through Backshell are distinct powers of two from 1 to 2 to
            /// the 29th, declared out of numeric order. Loop is Grommet plus 1 (134217729), and
            /// from Backshell on the members count up by one from 536870912, so Applicator =
            /// Backshell | Part and RibbonCable = Backshell | Connector. These share bits with the
            /// single-bit members, so a bit mask or HasFlag cannot tell them apart and == is
            /// needed.
            /// </summary>
            public enum ApiPartType
            {
                
                /// <summary>
                /// No parts
                /// </summary>
                None = 0,
                
                /// <summary>
                /// A basic <see cref="QUADATO.Harness.API.Parts.Part"/>
                /// </summary>
                Part = 1,
                
                /// <summary>
                /// A <see cref="QUADATO.Harness.API.Parts.WireHarnessConnector"/>
                /// </summary>
                Connector = 2,
                
                /// <summary>
                /// A Wire
                /// </summary>
                Wire = 4,
                
                /// <summary>
                /// A <see cref="QUADATO.Harness.API.Parts.WireHarnessSplice"/>
                /// </summary>
                Splice = 8,
                
                /// <summary>
                /// A <see cref="QUADATO.Harness.API.Parts.WireHarnessCable"/>
                /// </summary>
                Cable = 16,
                
                /// <summary>
                /// LeadingPart is 32768, 2 to the 15th, declared before Tie (256) and
                /// SurfaceProtection (32), so source order and numeric order differ here.
                /// </summary>
                LeadingPart = 32768,
                
                /// <summary>
                /// A cable tie
                /// </summary>
                Tie = 256,
                
                /// <summary>
                /// A surface protection
                /// </summary>
                SurfaceProtection = 32,
                
                /// <summary>
                /// A flex tube
                /// </summary>
                FlexTube = 64,
                
                /// <summary>
                /// A wrap tape
                /// </summary>
                WrapTape = 128,
                
                /// <summary>
                /// A loom part
                /// </summary>
                Loom = 512,
                
                /// <summary>
                /// A wire lug or terminal
                /// </summary>
                WireTerminal = 1024,
                
                /// <summary>
                /// A label
                /// </summary>
                Label = 2048,
                
                /// <summary>
                /// A cavity plug
                /// </summary>
                CavityPlug = 4096,
                
                /// <summary>
                /// A cavity seal
                /// </summary>
                CavitySeal = 8192,
                
                /// <summary>
                /// A part with custom attached point
                /// </summary>
                CustomAttached = 16384,
                
                /// <summary>
                /// A 2D symbol
                /// </summary>
                Symbol2D = 65536,
                
                /// <summary>
                /// A <see cref="QUADATO.Harness.API.Parts.DrawingHeader"/>
                /// </summary>
                DrawingHeader = 131072,
                
                /// <summary>
                /// A <see cref="QUADATO.Harness.API.Parts.Drawbox"/>
                /// </summary>
                Border = 262144,
                
                /// <summary>
                /// A part that holds other parts in form of attached parts
                /// </summary>
                Assembly = 524288,
                
                /// <summary>
                /// A braided sleeve
                /// </summary>
                BraidedSleeve = 2097152,
                
                /// <summary>
                /// A shrink tube
                /// </summary>
                ShrinkTube = 4194304,
                
                /// <summary>
                /// A nail
                /// </summary>
                Nail = 8388608,
                
                /// <summary>
                /// A device as per IEC-61346
                /// </summary>
                Device = 16777216,
                
                /// <summary>
                /// A connector housing
                /// </summary>
                Housing = 67108864,
                
                /// <summary>
                /// A connector grommet
                /// </summary>
                Grommet = 134217728,
                
                /// <summary>
                /// A cable loop
                /// </summary>
                Loop = 134217729,
                
                /// <summary>
                /// A clip
                /// </summary>
                Clip = 268435456,
                
                /// <summary>
                /// A shell or backshell
                /// </summary>
                Backshell = 536870912,
                
                /// <summary>
                /// A crimping tool or applicator
                /// </summary>
                Applicator = 536870913,
                
                /// <summary>
                /// A ribbon cable
                /// </summary>
                RibbonCable = 536870914,
                
                /// <summary>
                /// An image
                /// </summary>
                Image = 536870915,
                
                /// <summary>
                /// A multiple pin seal
                /// </summary>
                MultiplePinSeal = 536870916,
                
                /// <summary>
                /// A undefined part
                /// </summary>
                Uncategorized = 536870917,
                
                /// <summary>
                /// A wire symbol
                /// </summary>
                WireSymbol = 536870918,
                
                /// <summary>
                /// A material
                /// </summary>
                Material = 536870919,
                
                /// <summary>
                /// A wire metal pattern
                /// </summary>
                Pattern = 536870920,
                
                /// <summary>
                /// A wire metal lug or terminal
                /// </summary>
                Terminal = 536870921,
                
                /// <summary>
                /// A passive electrical device or connectable object
                /// </summary>
                ConnectableObject = 536870922,
                
                /// <summary>
                /// Fuse through SignalDevice continue the run upward by one from ConnectableObject
                /// 536870922; 536870928 lies between AccessoryList 536870927 and
                /// SensorSwitchPushButton 536870929 and names no member.
                /// </summary>
                Fuse = 536870923,
                
                Light = 536870924,
                
                Capacitor = 536870925,
                
                Resistor = 536870926,
                
                AccessoryList = 536870927,
                
                SensorSwitchPushButton = 536870929,
                
                RelayContactor = 536870930,
                
                /// <summary>
                /// SignalDevice 536870931 is the largest member, still below int.MaxValue
                /// 2147483647, so the default int base holds every value.
                /// </summary>
                SignalDevice = 536870931,
            }
            
            /// <summary>
            /// Spline is 0 and so the default interpolation.
            /// </summary>
            public enum ApiPathInterpolationAlgorithm
            {
                
                Spline = 0,
                
                RoundedCorners = 1,
            }
            
            /// <summary>
            /// Same names and numbers as ApiFanPointInnerNoteType, Length 0 to WireName 4.
            /// </summary>
            public enum ApiPinInnerNoteType
            {
                
                Length = 0,
                
                StrippingLength = 1,
                
                CoatingLength = 2,
                
                CoatingLengthWithMaterial = 3,
                
                WireName = 4,
            }
            
            /// <summary>
            /// Mirrors ApiFanPointNoteType exactly, Pin 0 through WireName 5.
            /// </summary>
            public enum ApiPinNoteType
            {
                
                Pin = 0,
                
                ConnectableObject = 1,
                
                PinConnectableObject = 2,
                
                PinLength = 3,
                
                ConnectableObjectLength = 4,
                
                WireName = 5,
            }
            
            /// <summary>
            /// Undefined is 0, so an unassigned pin type reads as Undefined; the named pin kinds
            /// take 1 to 5.
            /// </summary>
            public enum ApiPinType
            {
                
                Undefined = 0,
                
                ConnectorPin = 1,
                
                TerminalPin = 2,
                
                ConnectableObjectPin = 3,
                
                SplicePin = 4,
                
                ContactCoilPin = 5,
            }
            
            /// <summary>
            /// Current is 0 here and in ApiPreview3DMode, so an unassigned mode reads as Current in
            /// both.
            /// </summary>
            public enum ApiPreview2DMode
            {
                
                Current = 0,
                
                FitToBackground = 1,
                
                FitToAllEntities = 2,
            }
            
            /// <summary>
            /// Iso takes 1 and the six axis views Front, Back, Left, Right, Top and Bottom take 2
            /// to 7.
            /// </summary>
            public enum ApiPreview3DMode
            {
                
                Current = 0,
                
                Iso = 1,
                
                Front = 2,
                
                Back = 3,
                
                Left = 4,
                
                Right = 5,
                
                Top = 6,
                
                Bottom = 7,
            }
            
            /// <summary>
            /// Ordered from Worst 0 to Best 4, with the member named Default at 2;
            /// default(ApiQuality) is therefore Worst, not Default.
            /// </summary>
            public enum ApiQuality
            {
                
                Worst = 0,
                
                Low = 1,
                
                Default = 2,
                
                High = 3,
                
                Best = 4,
            }
            
            /// <summary>
            /// Numbers match RapidConnectorShape: Box and Cuboid are both 1 and Cylinder is 2, so
            /// an int cast carries a shape between the two enums.
            /// </summary>
            public enum ApiRPConnectorShape
            {
                
                /// <summary>
                /// Connector has no body.
                /// </summary>
                None = 0,
                
                /// <summary>
                /// Connector has a cuboid.
                /// </summary>
                Box = 1,
                
                /// <summary>
                /// Connector has a cylinder.
                /// </summary>
                Cylinder = 2,
            }
            
            /// <summary>
            /// Each reverse member is its plain form plus 4, e.g. NumbersReverse 5 = Numbers 1 + 4,
            /// so value % 4 picks the label kind and value &gt;= 4 marks reversed.
            /// </summary>
            public enum ApiRasterLabelType
            {
                
                Letters = 0,
                
                Numbers = 1,
                
                BasicGrid = 2,
                
                Chessboard = 3,
                
                LettersReverse = 4,
                
                NumbersReverse = 5,
                
                BasicGridReverse = 6,
                
                ChessboardReverse = 7,
            }
            
            /// <summary>
            /// Eleven consecutive reporters from 0 to 10; CableUnitsReporter, as 0, is the default.
            /// </summary>
            public enum ApiReportType
            {
                
                CableUnitsReporter = 0,
                
                HarnessesReporter = 1,
                
                AssemblyReporter = 2,
                
                AggregatedBOMReporter = 3,
                
                FlatBOMReporter = 4,
                
                CableReporter = 5,
                
                ConnectorReporter = 6,
                
                SpecialComponentsReporter = 7,
                
                SurfaceProtectionReporter = 8,
                
                WireListReporter = 9,
                
                AccessoryReporter = 10,
            }
            
            /// <summary>
            /// Flat is 0 and the default shading model; the four values are consecutive.
            /// </summary>
            public enum ApiShadingModel
            {
                
                Flat = 0,
                
                Gouraud = 1,
                
                Phong = 2,
                
                Gooch = 3,
            }
            
            /// <summary>
            /// Sorting direction
            /// </summary>
            public enum ApiSortOrder
            {
                
                /// <summary>
                /// None is 0 and the default; Descending has the lower number (1) and Ascending the
                /// higher (2).
                /// </summary>
                None = 0,
                
                Descending = 1,
                
                Ascending = 2,
            }
            
            /// <summary>
            /// Abutting is 0, so an unassigned splice type reads as Abutting.
            /// </summary>
            public enum ApiSpliceType
            {
                
                Abutting = 0,
                
                Overlapping = 1,
            }
            
            /// <summary>
            /// AP203 is 0 and so the default protocol.
            /// </summary>
            public enum ApiStepExportFormat
            {
                
                /// <summary>
                /// Application Protocol 203
                /// </summary>
                AP203 = 0,
                
                /// <summary>
                /// Application Protocol 214
                /// </summary>
                AP214 = 1,
                
                /// <summary>
                /// Application Protocol 242
                /// </summary>
                AP242 = 2,
            }
            
            /// <summary>
            /// Flags on a long base, because the upper bits pass the int range: CableUnitIsNotValid
            /// is 2147483648, one above int.MaxValue, and IncorrectTwist is 34359738368, 2 to the
            /// 35th. Tasks combine with |, e.g. BendingRadiiCheck | DiameterCheck = 32 | 512 = 544.
            /// </summary>
            [System.FlagsAttribute()]
            public enum ApiTaskType : long
            {
                
                None = 0,
                
                /// <summary>
                /// The lowest task bit is 32 (2 to the 5th); the bits for 1 to 16 belong to no
                /// member, so a mask built from these tasks never sets them.
                /// </summary>
                BendingRadiiCheck = 32,
                
                RedundantAttachedParts = 64,
                
                MissingObjects = 128,
                
                MissingAttachedParts = 256,
                
                DiameterCheck = 512,
                
                UnconnectedWires = 1024,
                
                AmbiguousNames = 2048,
                
                WireHarnessIdCheck = 4096,
                
                SurfaceProtectionCheck = 8192,
                
                StrippingLengthCheck = 16384,
                
                /// <summary>
                /// 65536 directly follows StrippingLengthCheck 16384; 32768 belongs to no task.
                /// </summary>
                FixedLenghtCheck = 65536,
                
                UserDefinedTasks = 131072,
                
                ElectricalClassCheck = 262144,
                
                SeparationCodeCheck = 524288,
                
                EmptyBundles = 1048576,
                
                WireHarnessCollisions = 2097152,
                
                AttachedPartsSize = 4194304,
                
                ObsoleteParts = 8388608,
                
                CheckForHighestLibraryVersion = 16777216,
                
                DifferentVersionsOfTheSamePart = 33554432,
                
                ImportedGeometryVersionCheck = 67108864,
                
                LatentWire = 134217728,
                
                RapidPrototypePartInUse = 268435456,
                
                NonRoutedWireFound = 536870912,
                
                WireDoesNotFitToCavity = 1073741824,
                
                /// <summary>
                /// This is the first value beyond the int range, so an int-based enum could not
                /// hold it.
                /// </summary>
                CableUnitIsNotValid = 2147483648,
                
                TerminalStripCheck = 4294967296,
                
                UnusedWireHarnesses = 8589934592,
                
                UnusedCableUnits = 17179869184,
                
                /// <summary>
                /// IncorrectTwist at 2 to the 35th is the highest bit; a mask of every task is the
                /// sum of all listed values and fits in a long.
                /// </summary>
                IncorrectTwist = 34359738368,
            }
            
            /// <summary>
            /// Left 0, Center 1, Right 2, None 3; ApiTextHorizontalAlign and
            /// ApiTextHorizontalLocation use the same numbers, the former naming its middle member
            /// Centered instead of Center.
            /// </summary>
            public enum ApiTextAlignment
            {
                
                Left = 0,
                
                Center = 1,
                
                Right = 2,
                
                None = 3,
            }
            
            /// <summary>
            /// Shares numbers with ApiTextAlignment; None sits at 3, not 0, so an unassigned
            /// alignment is Left.
            /// </summary>
            public enum ApiTextHorizontalAlign
            {
                
                Left = 0,
                
                Centered = 1,
                
                Right = 2,
                
                None = 3,
            }
            
            /// <summary>
            /// Identical names and numbers to ApiTextAlignment, so a cast through int keeps the
            /// member name.
            /// </summary>
            public enum ApiTextHorizontalLocation
            {
                
                Left = 0,
                
                Center = 1,
                
                Right = 2,
                
                None = 3,
            }
            
            /// <summary>
            /// Runs bottom-up, Bottom 0, Middle 1, Top 2, which is the reverse of the top-first row
            /// order in ApiHorizontalVerticalAlignment; mapping a value to that enum's row takes
            /// row = 2 - value, e.g. Top 2 gives row 0.
            /// </summary>
            public enum ApiTextVerticalAlign
            {
                
                Bottom = 0,
                
                Middle = 1,
                
                Top = 2,
                
                None = 3,
            }
            
            /// <summary>
            /// Same numbers as ApiTextVerticalAlign; Bottom is the default.
            /// </summary>
            public enum ApiTextVerticalLocation
            {
                
                Bottom = 0,
                
                Middle = 1,
                
                Top = 2,
                
                None = 3,
            }
            
            /// <summary>
            /// Absolute is 0 and so the default tolerance type.
            /// </summary>
            public enum ApiToleranceTypeEnum
            {
                
                Absolute = 0,
                
                Relative = 1,
            }
            
            /// <summary>
            /// WithConnectableObject is 0 and so the default.
            /// </summary>
            public enum ApiTotalLengthType
            {
                
                WithConnectableObject = 0,
                
                WithoutConnectableObject = 1,
            }
            
            /// <summary>
            /// Specifies the different item types
            /// </summary>
            public enum ApiTreeNameItemType
            {
                
                /// <summary>
                /// Root property
                /// </summary>
                Root = 0,
                
                /// <summary>
                /// Separator
                /// </summary>
                Separator = 1,
                
                /// <summary>
                /// UvProperty
                /// </summary>
                UvProperty = 2,
            }
            
            /// <summary>
            /// Internal; explicit values in blocks: 0 to 4, then 5 to 23, then 50 to 58, then 110
            /// to 112, with CUSTOM at 127. CUSTOM is declared among the first block yet keeps 127,
            /// so source order does not give the numbers.
            /// </summary>
            internal enum ApiUnitClass
            {
                
                /// <summary>
                /// EMPTY is 0, so default(ApiUnitClass) is EMPTY, not NULL, which is 4.
                /// </summary>
                EMPTY = 0,
                
                TEXT = 1,
                
                DAT = 2,
                
                BOOL = 3,
                
                NULL = 4,
                
                /// <summary>
                /// 127 is the largest member; Enum.GetValues returns it last although it is
                /// declared sixth.
                /// </summary>
                CUSTOM = 127,
                
                ANGLE = 5,
                
                TIME = 6,
                
                LENGTH = 7,
                
                AREA = 8,
                
                VOLUME = 9,
                
                VELOCITY = 10,
                
                ACCELERATION = 11,
                
                FLOW = 12,
                
                MASS = 13,
                
                DENSITY = 14,
                
                FORCE = 15,
                
                MOMENT = 16,
                
                INERTIA = 17,
                
                PRESSURE = 18,
                
                WORK = 19,
                
                POWER = 20,
                
                VISCOSITY = 21,
                
                TEMPERATURE = 22,
                
                LENGTH_DENSITY = 23,
                
                /// <summary>
                /// VOLTAGE opens the block at 50; 24 to 49 name no unit class.
                /// </summary>
                VOLTAGE = 50,
                
                CURRENT = 51,
                
                RESISTIVITY = 52,
                
                CONDUCTIVITY = 53,
                
                CURRENCY = 54,
                
                COLOR = 55,
                
                PERCENT = 56,
                
                CAPACITY = 57,
                
                RESISTANCE = 58,
                
                /// <summary>
                /// DOUBLE 110, MULTITEXT 111 and ENUM 112 form the last block below CUSTOM.
                /// </summary>
                DOUBLE = 110,
                
                MULTITEXT = 111,
                
                ENUM = 112,
            }
            
            /// <summary>
            /// Defines the WDSK diameter grid options
            /// </summary>
            public enum ApiWdskRadialGridMode
            {
                
                /// <summary>
                /// steping fix with total diameter value
                /// </summary>
                FixedDistance = 0,
                
                /// <summary>
                /// steping fix with ring count and variable distance
                /// </summary>
                FixedCount = 1,
            }
            
            /// <summary>
            /// Values are 0, 5, 10, 20, 50 and 100; WR_NONE, as 0, is the default.
            /// </summary>
            public enum ApiWireRounding
            {
                
                WR_NONE = 0,
                
                WR_0_5 = 5,
                
                WR_1 = 10,
                
                WR_2 = 20,
                
                WR_5 = 50,
                
                /// <summary>
                /// WR_10 at 100 is the largest; the numbers are not consecutive, so adding 1 to a
                /// member leaves the named set.
                /// </summary>
                WR_10 = 100,
            }
        }
    }
}
namespace QUADATO.Harness.API
{
    namespace DataStructures
    {
        /// <summary>
        /// Internal delegate with the same parameter list as
        /// System.ComponentModel.ListChangedEventHandler; its ListChangedEventArgs carries the
        /// change kind (ListChangedType) and the affected index, so a handler can react per item.
        /// </summary>
        internal delegate void ViewsChangedEventHandler(object sender, System.ComponentModel.ListChangedEventArgs e);
    }
}
namespace QUADATO.Harness.API
{
    namespace DataStructures
    {
        namespace RapidPrototypes
        {
            
            /// <summary>
            /// Api wrapper of <see cref="QUADATO.Harness.StdProviders.RapidPrototypes.RPConnectorShape"/>
            /// </summary>
            public enum RapidConnectorShape
            {
                
                /// <summary>
                /// None is 0 and so the default shape.
                /// </summary>
                None = 0,
                
                /// <summary>
                /// Cuboid corresponds by number to ApiRPConnectorShape.Box, both 1.
                /// </summary>
                Cuboid = 1,
                
                Cylinder = 2,
            }
        }
    }
}
namespace QUADATO.Harness.API
{
    namespace Interfaces
    {
        
        /// <summary>
        /// Each occurrence interface below lists this among its bases, so every occurrence exposes
        /// a string ID.
        /// </summary>
        public interface IApiObject
        {
            
            /// <summary>
            /// Only a getter is declared, so callers can read the identifier but cannot assign one
            /// through this interface.
            /// </summary>
            string ID
            {
                get;
            }
        }
        
        /// <summary>
        /// Hands out a DecorationController; with no setter declared, the controller instance
        /// cannot be swapped through this interface.
        /// </summary>
        public interface IDecorableDisplayConfigSetting
        {
            
            QUADATO.Harness.API.DataStructures.DisplayConfigurations.DecorationController DecorationController
            {
                get;
            }
        }
    }
}
namespace QUADATO.Harness.API
{
    namespace LibraryParts
    {
        namespace Interfaces
        {
            
            /// <summary>
            /// Read-only view of a library 2D element's catalog data: identifying texts, a decimal
            /// version, creation and change stamps with their authors, a description, tags,
            /// user-defined properties, attached documents and a preview image. Every member is
            /// get-only, so the property objects and list instances cannot be replaced through this
            /// interface.
            /// </summary>
            public interface ILib2DElement
            {
                
                QUADATO.Harness.API.ApiProperties.TextProperty PartNumber
                {
                    get;
                }
                
                QUADATO.Harness.API.ApiProperties.TextProperty PartVariant
                {
                    get;
                }
                
                QUADATO.Harness.API.ApiProperties.TextProperty CategoryPath
                {
                    get;
                }
                
                QUADATO.Harness.API.ApiProperties.TextProperty Family
                {
                    get;
                }
                
                QUADATO.Harness.API.ApiProperties.TextProperty Status
                {
                    get;
                }
                
                /// <summary>
                /// Version is a DecimalProperty, not text like PartNumber and PartVariant.
                /// </summary>
                QUADATO.Harness.API.ApiProperties.DecimalProperty Version
                {
                    get;
                }
                
                /// <summary>
                /// Created and LastChange are DateTimeProperty values, paired with the Creator and
                /// LastModifiedBy texts below.
                /// </summary>
                QUADATO.Harness.API.ApiProperties.DateTimeProperty Created
                {
                    get;
                }
                
                QUADATO.Harness.API.ApiProperties.DateTimeProperty LastChange
                {
                    get;
                }
                
                QUADATO.Harness.API.ApiProperties.TextProperty Creator
                {
                    get;
                }
                
                QUADATO.Harness.API.ApiProperties.TextProperty LastModifiedBy
                {
                    get;
                }
                
                QUADATO.Harness.API.ApiProperties.TextProperty Description
                {
                    get;
                }
                
                /// <summary>
                /// The getter returns a List&lt;T&gt;, whose type permits Add and Remove on
                /// whatever instance the implementation returns.
                /// </summary>
                System.Collections.Generic.List<QUADATO.Harness.API.ApiProperties.TextProperty> Tags
                {
                    get;
                }
                
                System.Collections.Generic.List<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
                {
                    get;
                }
                
                System.Collections.Generic.List<QUADATO.Harness.API.DataStructures.AttachedDocumentInfo> AttachedDocumentsAndLinks
                {
                    get;
                }
                
                System.Drawing.Image Preview
                {
                    get;
                }
            }
        }
    }
}
namespace QUADATO.Harness.API
{
    namespace Occurrences
    {
        namespace Interfaces
        {
            
            /// <summary>
            /// Adds a Decorations sequence on top of I2DStyleableOccurrence; I2DSymbol and
            /// I2DSpecialComponent both build on it.
            /// </summary>
            public interface I2DDecorableOccurrence : I2DStyleableOccurrence, IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>
            {
                
                /// <summary>
                /// Typed as IEnumerable, so this interface offers only enumeration and no way to
                /// add or remove decorations.
                /// </summary>
                System.Collections.Generic.IEnumerable<QUADATO.Harness.API.DataStructures.DecorationItem> Decorations
                {
                    get;
                }
            }
            
            /// <summary>
            /// Contract for a 2D dimension: styling (layer, thickness, color, pattern, font),
            /// selectability and the text pieces around the measured value. Value, Font and ZOrder
            /// are read-only, while Prefix, Suffix, Text and UserDefinedText are settable, and
            /// I2DTranslatable is added to the styleable base.
            /// </summary>
            public interface I2DDimension : I2DStyleableOccurrence, IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>, I2DTranslatable
            {
                
                /// <summary>
                /// Checks whether the element is able to be selected
                /// </summary>
                QUADATO.Harness.API.ApiProperties.BooleanProperty Selectable
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets the associated <see cref="QUADATO.Harness.API.DataStructures.LayerInfo"/> of the element.
                /// </summary>
                QUADATO.Harness.API.DataStructures.LayerInfo Layer
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets the thickness of the lines of the occurrence
                /// </summary>
                QUADATO.Harness.API.ApiProperties.LengthProperty LineThickness
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets the color of the lines of the occurrence
                /// </summary>
                QUADATO.Harness.API.ApiProperties.ColorProperty Color
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets the pattern with which the line of the occurrence is drawn
                /// </summary>
                QUADATO.Harness.API.Common.Enums.ApiLinePattern LinePattern
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets the value of the dimension
                /// </summary>
                QUADATO.Harness.API.ApiProperties.TextProperty Value
                {
                    // Value has only a getter here, so a caller cannot assign another
                    // TextProperty; the surrounding text is set through Prefix, Suffix and Text.
                    get;
                }
                
                /// <summary>
                /// Determines if the dimension text is user defined
                /// </summary>
                QUADATO.Harness.API.ApiProperties.BooleanProperty UserDefinedText
                {
                    get;
                    set;
                }

                /// <summary>
                /// Gets the additional user defined text. This text appears behind the dimension
                /// </summary>
                QUADATO.Harness.API.ApiProperties.TextProperty Text
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets the text appears before the dimensions measurement value.
                /// </summary>
                QUADATO.Harness.API.ApiProperties.TextProperty Prefix
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets the text appears after the dimensions measurement value.
                /// </summary>
                QUADATO.Harness.API.ApiProperties.TextProperty Suffix
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Determines if the value units are shown in the value
                /// </summary>
                QUADATO.Harness.API.ApiProperties.BooleanProperty ShowUnits
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets the <see cref="T:QUADATO.Harness.API.Settings.Common.ApiFont"/> with which the dimension is written.
                /// </summary>
                QUADATO.Harness.API.Settings.Common.ApiFont Font
                {
                    // Font is get-only, unlike most styling members of this interface, so the
                    // ApiFont instance cannot be replaced through it.
                    get;
                }
                
                /// <summary>
                /// Gets the ordering number of the objects to define which objects should be drawn above the others.
                /// </summary>
                int ZOrder
                {
                    // ZOrder is a plain int, not a property wrapper, and read-only; the same
                    // member is also declared on I2DFreeDrawing, I2DGeometricObjectBase,
                    // I2DSpecialComponent and I2DTransformable.
                    get;
                }
            }
            
            /// <summary>
            /// Adds line visibility and orientation to I2DDimension; its base list restates
            /// I2DDimension's own bases.
            /// </summary>
            public interface I2DDimensionWithLines : I2DDimension, I2DStyleableOccurrence, IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>, I2DTranslatable
            {
                
                /// <summary>
                /// Determines if dimension lines should be shown or not
                /// </summary>
                QUADATO.Harness.API.ApiProperties.BooleanProperty ShowLines
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets the <see cref="QUADATO.Harness.API.Common.Enums.ApiDimensionOrientation"/> of the dimension
                /// </summary>
                QUADATO.Harness.API.Common.Enums.ApiDimensionOrientation Orientation
                {
                    get;
                    set;
                }
            }
            
            /// <summary>
            /// Combines transformable, rotateable and free-drawing capabilities with a name and a
            /// selectable flag. Layer comes from both I2DRotateable and I2DFreeDrawing with the
            /// same type and accessors, so one public Layer property on an implementing class
            /// satisfies both.
            /// </summary>
            public interface I2DDrawing : I2DTransformable, I2DTranslatable, IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>, I2DRotateable, I2DFreeDrawing
            {
                
                /// <summary>
                /// Gets or sets the name of this object
                /// </summary>
                QUADATO.Harness.API.ApiProperties.TextProperty Name
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.ApiProperties.BooleanProperty Selectable
                {
                    get;
                    set;
                }
            }
            
            /// <summary>
            /// Minimal drawn-element contract of a read-only ZOrder and a settable Layer; I2DImage,
            /// I2DDrawing and I2DLibrarySymbol all include it.
            /// </summary>
            public interface I2DFreeDrawing : IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>
            {
                
                /// <summary>
                /// Gets the ordering number of the objects to define which objects should be drawn above the others.
                /// </summary>
                int ZOrder
                {
                    get;
                }
                
                QUADATO.Harness.API.DataStructures.LayerInfo Layer
                {
                    get;
                    set;
                }
            }
            
            /// <summary>
            /// Name, selectability, layer, color and ZOrder for geometric objects;
            /// I2DGeometricObjectWithLine and then I2DGeometricObjectWithClosedLine extend it in
            /// that order.
            /// </summary>
            public interface I2DGeometricObjectBase : I2DTranslatable, IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>
            {
                
                /// <summary>
                /// Gets the name of this object
                /// </summary>
                QUADATO.Harness.API.ApiProperties.TextProperty Name
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.ApiProperties.BooleanProperty Selectable
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.DataStructures.LayerInfo Layer
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets the color of the element
                /// </summary>
                QUADATO.Harness.API.ApiProperties.ColorProperty Color
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets the ordering number of the objects to define which objects should be drawn above the others.
                /// </summary>
                int ZOrder
                {
                    get;
                }
            }
            
            /// <summary>
            /// Adds only Filling to the line contract, so a closed-line object carries pattern,
            /// thickness, color and fill.
            /// </summary>
            public interface I2DGeometricObjectWithClosedLine : I2DGeometricObjectWithLine, I2DGeometricObjectBase, I2DTranslatable, IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>, I2DTransformable, I2DRotateable
            {
                
                QUADATO.Harness.API.DataStructures.ApiFilling Filling
                {
                    get;
                    set;
                }
            }
            
            /// <summary>
            /// Adds line pattern and thickness and pulls in I2DTransformable and I2DRotateable, so
            /// line objects also expose Scale and Rotation.
            /// </summary>
            public interface I2DGeometricObjectWithLine : I2DGeometricObjectBase, I2DTranslatable, IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>, I2DTransformable, I2DRotateable
            {
                
                /// <summary>
                /// Gets the pattern with which the line of the occurrence is drawn
                /// </summary>
                QUADATO.Harness.API.Common.Enums.ApiLinePattern LinePattern
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.ApiProperties.LengthProperty LineThickness
                {
                    get;
                    set;
                }
            }
            
            /// <summary>
            /// Grid style as an environment occurrence, with spacing, pattern, thickness and color
            /// all settable. It uses ApiGridLinePattern, which holds only the first ten
            /// line-pattern values, so the ACAD_ISO and arrow patterns are not available for grid
            /// lines.
            /// </summary>
            public interface I2DGlobalGridStyle : IEnvironmentOccurrence, IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>
            {
                
                /// <summary>
                /// Gets or sets the distance configuration between to grid lines of the grid.
                /// </summary>
                QUADATO.Harness.API.ApiProperties.Transform2DProperty<QUADATO.Harness.API.ApiProperties.LengthProperty> Distance
                {
                    // Typed Transform2DProperty<LengthProperty>, the same wrapper that I2DImage
                    // uses for its corner positions.
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets or sets the linepattern with which the lines of the grid are drawn
                /// </summary>
                QUADATO.Harness.API.Common.Enums.ApiGridLinePattern LinePattern
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets or sets the thickness of the grid lines
                /// </summary>
                QUADATO.Harness.API.ApiProperties.LengthProperty LineThickness
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets or sets the color of the grid lines
                /// </summary>
                QUADATO.Harness.API.ApiProperties.ColorProperty Color
                {
                    get;
                    set;
                }
            }
            
            /// <summary>
            /// Image placed on the drawing, with size, rotation, an optional border and four corner
            /// positions. It gets Layer and ZOrder from I2DFreeDrawing but declares its own
            /// Rotation.
            /// </summary>
            public interface I2DImage : I2DTranslatable, IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>, I2DFreeDrawing
            {
                
                /// <summary>
                /// Gets or sets the name of this object
                /// </summary>
                QUADATO.Harness.API.ApiProperties.TextProperty Name
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.ApiProperties.BooleanProperty Selectable
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets the thickness of the lines of the occurrence
                /// </summary>
                QUADATO.Harness.API.ApiProperties.LengthProperty LineThickness
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets the color of the lines of the occurrence
                /// </summary>
                QUADATO.Harness.API.ApiProperties.ColorProperty Color
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Rotation is declared here with the same type as I2DRotateable.Rotation, but
                /// I2DImage does not list I2DRotateable, so an I2DImage is not an I2DRotateable.
                /// </summary>
                QUADATO.Harness.API.ApiProperties.AngleProperty Rotation
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.ApiProperties.LengthProperty Width
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.ApiProperties.LengthProperty Height
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// AspectRatio is a BooleanProperty, a flag rather than a ratio number.
                /// </summary>
                QUADATO.Harness.API.ApiProperties.BooleanProperty AspectRatio
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.ApiProperties.BooleanProperty Border
                {
                    get;
                    set;
                }

                /// <summary>
                /// Gets the pattern with which the line of the occurrence is drawn
                /// </summary>
                QUADATO.Harness.API.Common.Enums.ApiLinePattern LinePattern
                {
                    get;
                    set;
                }

                /// <summary>
                /// Each corner position is settable on its own; the interface ties them neither to
                /// each other nor to Width, Height or Rotation.
                /// </summary>
                QUADATO.Harness.API.ApiProperties.Transform2DProperty<QUADATO.Harness.API.ApiProperties.LengthProperty> PositionTopLeftCorner
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.ApiProperties.Transform2DProperty<QUADATO.Harness.API.ApiProperties.LengthProperty> PositionTopRightCorner
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.ApiProperties.Transform2DProperty<QUADATO.Harness.API.ApiProperties.LengthProperty> PositionBottomRightCorner
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.ApiProperties.Transform2DProperty<QUADATO.Harness.API.ApiProperties.LengthProperty> PositionBottomLeftCorner
                {
                    get;
                    set;
                }
            }
            
            /// <summary>
            /// Represents the base interface for Library 2D symbol occurrences at Workspace level
            /// </summary>
            public interface I2DLibrarySymbol : I2DSymbol, I2DTransformable, I2DTranslatable, IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>, I2DRotateable, I2DDecorableOccurrence, I2DStyleableOccurrence, I2DFreeDrawing
            {
                
                /// <summary>
                /// Gets the <see cref="QUADATO.Harness.API.LibraryParts.BaseLibraryPart"/> back referenced from an occurrence to its library part
                /// </summary>
                QUADATO.Harness.API.LibraryParts.BaseLibraryPart LibraryPart
                {
                    // Getter only, so the back reference to the library part cannot be reassigned
                    // through the occurrence.
                    get;
                }
            }
            
            /// <summary>
            /// Exposes Position with a getter only; I2DSpecialComponent and I2DSplice inherit it,
            /// so their position cannot be reassigned through these interfaces.
            /// </summary>
            public interface I2DPositionReadOnly : IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>
            {
                
                QUADATO.Harness.API.ApiProperties.Transform2DProperty<QUADATO.Harness.API.ApiProperties.LengthProperty> Position
                {
                    get;
                }
            }
            
            /// <summary>
            /// Pairs Rotation with Layer; I2DTransformable extends it, and Layer is also declared
            /// on I2DFreeDrawing and I2DGeometricObjectBase with the same type.
            /// </summary>
            public interface I2DRotateable : IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>
            {
                
                QUADATO.Harness.API.DataStructures.LayerInfo Layer
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.ApiProperties.AngleProperty Rotation
                {
                    get;
                    set;
                }
            }
            
            /// <summary>
            /// Read-only identity data (RefDes, LibraryPart, NumberOfPins, CavitySize,
            /// SpecialComponentSize, Manufacturer, Supplier) sits next to settable display styling
            /// (Selectable, ShowDrawing, Layer, LinePattern, LineThickness, Color, Size). Position
            /// comes read-only through I2DPositionReadOnly.
            /// </summary>
            public interface I2DSpecialComponent : I2DDecorableOccurrence, I2DStyleableOccurrence, IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>, IReadOnlyElectricalOptionsMember, I2DPositionReadOnly
            {
                
                QUADATO.Harness.API.ApiProperties.BooleanProperty Selectable
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.ApiProperties.BooleanProperty ShowDrawing
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.ApiProperties.TextProperty RefDes
                {
                    get;
                }
                
                QUADATO.Harness.API.LibraryParts.BaseLibraryPart LibraryPart
                {
                    get;
                }
                
                /// <summary>
                /// NumberOfPins is an IntegerProperty with only a getter, so the pin count cannot
                /// be set through this interface.
                /// </summary>
                QUADATO.Harness.API.ApiProperties.IntegerProperty NumberOfPins
                {
                    get;
                }
                
                QUADATO.Harness.API.ApiProperties.LengthProperty CavitySize
                {
                    get;
                }
                
                QUADATO.Harness.API.ApiProperties.LengthProperty SpecialComponentSize
                {
                    get;
                }
                
                QUADATO.Harness.API.DataStructures.LayerInfo Layer
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.Common.Enums.ApiLinePattern LinePattern
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.ApiProperties.LengthProperty LineThickness
                {
                    get;
                    set;
                }

                /// <summary>
                /// Gets the color of the element
                /// </summary>
                QUADATO.Harness.API.ApiProperties.ColorProperty Color
                {
                    get;
                    set;
                }

                /// <summary>
                /// Size is settable, whereas SpecialComponentSize above is read-only; they are
                /// separate members.
                /// </summary>
                QUADATO.Harness.API.ApiProperties.LengthProperty Size
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.DataStructures.LibraryPartNumber Manufacturer
                {
                    get;
                }
                
                QUADATO.Harness.API.DataStructures.LibraryPartNumber Supplier
                {
                    get;
                }
                
                /// <summary>
                /// Gets the ordering number of the objects to define which objects should be drawn above the others.
                /// </summary>
                int ZOrder
                {
                    get;
                }
            }
            
            /// <summary>
            /// Adds only a read-only SpliceType, Abutting 0 or Overlapping 1, to
            /// I2DSpecialComponent.
            /// </summary>
            public interface I2DSplice : I2DSpecialComponent, I2DDecorableOccurrence, I2DStyleableOccurrence, IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>, IReadOnlyElectricalOptionsMember, I2DPositionReadOnly
            {
                
                /// <summary>
                /// Gets the splice type
                /// </summary>
                QUADATO.Harness.API.Common.Enums.ApiSpliceType SpliceType
                {
                    get;
                }
            }
            
            /// <summary>
            /// A single settable AvoidDisplayConfiguration flag; I2DDimension,
            /// I2DDecorableOccurrence and the symbol interfaces all inherit it.
            /// </summary>
            public interface I2DStyleableOccurrence : IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>
            {
                
                QUADATO.Harness.API.ApiProperties.BooleanProperty AvoidDisplayConfiguration
                {
                    get;
                    set;
                }
            }
            
            /// <summary>
            /// Transformable, rotateable, decorable and styleable, with a name and a selectable
            /// flag; I2DLibrarySymbol extends it with its LibraryPart link.
            /// </summary>
            public interface I2DSymbol : I2DTransformable, I2DTranslatable, IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>, I2DRotateable, I2DDecorableOccurrence, I2DStyleableOccurrence
            {
                
                /// <summary>
                /// Gets or sets the name of this object
                /// </summary>
                QUADATO.Harness.API.ApiProperties.TextProperty Name
                {
                    get;
                    set;
                }
                
                QUADATO.Harness.API.ApiProperties.BooleanProperty Selectable
                {
                    get;
                    set;
                }
            }
            
            /// <summary>
            /// Adds a settable Scale and a read-only ZOrder on top of I2DTranslatable and
            /// I2DRotateable; I2DDrawing, I2DSymbol and the line-object interfaces inherit it.
            /// </summary>
            public interface I2DTransformable : I2DTranslatable, IOccurrence, QUADATO.Harness.API.Interfaces.IApiObject, IUserDefinedProperties, System.IEquatable<IOccurrence>, I2DRotateable
            {
                
                /// <summary>
                /// Gets or sets the scale of the element
                /// </summary>
                QUADATO.Harness.API.ApiProperties.DecimalProperty Scale
                {
                    get;
                    set;
                }
                
                /// <summary>
                /// Gets the ordering number of the objects to define which objects should be drawn above the others.
                /// </summary>
                int ZOrder
                {
                    get;
                }
            }
        }
    }
}

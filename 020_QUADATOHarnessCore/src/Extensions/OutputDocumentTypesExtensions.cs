/*
 * Maps each OutputDocumentTypes value to a fixed record holding its export category, localized
 * labels and XML configuration keys. The static constructor builds this table once, and most
 * extension methods read it through the shared dictionary. The constructor first adds one record
 * per value. It then walks the table to fill the labels of the harness and cable-unit variants and
 * to derive each SchemaString. Finally, when RedPillMod is active, it asserts that every enum
 * value has a record. Most query methods return a stored field or compare the stored category. The
 * three conversion methods work on enum member names instead, so they depend on how the
 * OutputDocumentTypes members are named.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Core.Extensions
{
    /// <summary>
    /// Represents supported export output formats and types
    /// </summary>
    public static class OutputDocumentTypesExtensions
    {
        /// <summary>
        /// Per-type record that is changed after it is added. It is a class so the constructor's
        /// final loop can assign fields through _pair.Value while enumerating. With a struct stored
        /// as the dictionary value, those assignments would not compile.
        /// </summary>
        private class OutputDocumentTypesData
        {
            /// <summary>
            /// Format-specific scheme label. It starts as string.Empty and keeps that value
            /// wherever the table does not assign it, which is what HasSchema tests.
            /// </summary>
            public string ExportScheme = string.Empty;
            /// <summary>
            /// Every record except None sets this explicitly. None therefore gets the first member,
            /// Project.
            /// </summary>
            public ExportType ExportType;
            /// <summary>
            /// Label shared by related types under one heading; for example, Bmp, Jpg, Tiff and Svg
            /// all use the Image text. Technical never gets one, and harness and cable-unit records
            /// receive theirs only in the constructor's final loop.
            /// </summary>
            public string OutputString = string.Empty;
            /// <summary>
            /// Has no initializer, so it is null for None, Technical and every harness and
            /// cable-unit variant. GetXmlConfigGroup returns that null to callers.
            /// </summary>
            public string XmlConfigGroup;
            /// <summary>
            /// Also null where unset. For Metadata, Project and StructuredBom the item repeats the
            /// group name. Schema-based types share a group and are told apart by the item; for
            /// example, Xml and Csv both use DocumentSchemas, with XML-Report and CSV-Report as
            /// items.
            /// </summary>
            public string XmlConfigItem;
            /// <summary>
            /// Never assigned in the table itself. The final constructor loop derives it after all
            /// records exist.
            /// </summary>
            public string SchemaString = string.Empty;
        }

        /// <summary>
        /// Private category. Callers outside the class see it only through the boolean checks and
        /// GetDrawingSourceType.
        /// </summary>
        enum ExportType
        {
            /// <summary>
            /// Used by Metadata and Project, and implicitly by None because it is the default
            /// value.
            /// </summary>
            Project,
            /// <summary>
            /// Covers the PDF, DXF/DWG and image formats.
            /// </summary>
            Drawing2D,
            /// <summary>
            /// Plain 3D model formats only. The prefixed harness and cable-unit variants use their
            /// own categories, so the two kinds are never confused.
            /// </summary>
            Drawing3D,
            /// <summary>
            /// Covers Technical, StructuredBom and the Xml, Csv, Txt and Xlsx document formats.
            /// </summary>
            Report,
            /// <summary>
            /// Tested by IsDrawingSource3DExport and IsHarness3DExport. GetDrawingSourceType maps
            /// it to Harness.
            /// </summary>
            WireHarnessGroup,
            /// <summary>
            /// Tested by IsDrawingSource3DExport and IsCableUnit3DExport. GetDrawingSourceType maps
            /// it to CableUnit.
            /// </summary>
            CableUnitGroup
        }

        /// <summary>
        /// Filled only by the static constructor and only read afterwards. Any _data[type] lookup
        /// for a value without a key throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<OutputDocumentTypes, OutputDocumentTypesData> _data;

        /// <summary>
        /// Runs once, before the class is first used. Add throws on a duplicate key, and any
        /// exception here surfaces as TypeInitializationException on this access and on every later
        /// use of the class.
        /// </summary>
        static OutputDocumentTypesExtensions()
        {
            _data = new Dictionary<OutputDocumentTypes, OutputDocumentTypesData>();
            // None gets an all-default record: empty ExportScheme, OutputString and SchemaString,
            // null XML keys and the Project category.
            _data.Add(OutputDocumentTypes.None, new OutputDocumentTypesData());
            // Metadata and Project have labels and XML keys but no ExportScheme, so HasSchema is
            // false for them.
            _data.Add(OutputDocumentTypes.Metadata, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Project,
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Metadata", "Meta Data"],
                XmlConfigGroup = "ExportMetadata",
                XmlConfigItem = "ExportMetadata",
            });
            // Project shares the Project category with Metadata, so no category check tells the
            // two apart.
            _data.Add(OutputDocumentTypes.Project, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Project,
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.ProjectFile", "Project file"],
                XmlConfigGroup = "ExportProjectFile",
                XmlConfigItem = "ExportProjectFile",
            });
            // Technical carries only its category. It has no labels and no XML keys, and
            // GetStandardEPISDocumentTypes excludes it by name.
            _data.Add(OutputDocumentTypes.Technical, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Report
            });
            // StructuredBom is a report with its own XML group and no scheme, unlike the document
            // formats that follow.
            _data.Add(OutputDocumentTypes.StructuredBom, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Report,
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.StructuredBom", "Structured BOM"],
                XmlConfigGroup = "ExportStructuredBom",
                XmlConfigItem = "ExportStructuredBom",
            });
            // From here on, each format pairs its own ExportScheme with a shared OutputString.
            // Xml, Csv, Txt and Xlsx therefore all appear under the Documents label while still
            // reporting a schema.
            _data.Add(OutputDocumentTypes.Xml, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Report,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Xml", "Xml"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Documents", "Documents"],
                XmlConfigItem = "XML-Report",
                XmlConfigGroup = "DocumentSchemas",
            });
            // Shares the DocumentSchemas group with the other document formats and differs only by
            // item.
            _data.Add(OutputDocumentTypes.Csv, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Report,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Csv", "Csv"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Documents", "Documents"],
                XmlConfigItem = "CSV-Report",
                XmlConfigGroup = "DocumentSchemas",
            });
            _data.Add(OutputDocumentTypes.Txt, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Report,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Txt", "Txt"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Documents", "Documents"],
                XmlConfigItem = "TXT-Report",
                XmlConfigGroup = "DocumentSchemas",
            });
            _data.Add(OutputDocumentTypes.Xlsx, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Report,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Xlsx", "Xlsx"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Documents", "Documents"],
                XmlConfigItem = "XLSX-Report",
                XmlConfigGroup = "DocumentSchemas",
            });
            // Pdf and SinglePagePdf differ only in scheme and item, and share the Pdf label and
            // the PdfSchemas group.
            _data.Add(OutputDocumentTypes.Pdf, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing2D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Multipage", "Multipage"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Pdf", "Pdf"],
                XmlConfigItem = "Multipage",
                XmlConfigGroup = "PdfSchemas",
            });
            // Shares the Pdf label and PdfSchemas group with Pdf, so IsPdfOutputType checks both
            // values by name.
            _data.Add(OutputDocumentTypes.SinglePagePdf, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing2D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Singlepage", "Singlepage"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Pdf", "Pdf"],
                XmlConfigItem = "Singlepage",
                XmlConfigGroup = "PdfSchemas"
            });
            // Dxf and Dwg share the DXF / DWG label and the DxfDwgSchemas group.
            _data.Add(OutputDocumentTypes.Dxf, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing2D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Dxf", "DXF"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.DxfDwg", "DXF / DWG"],
                XmlConfigItem = "DXF",
                XmlConfigGroup = "DxfDwgSchemas",
            });
            // Differs from Dxf only in its scheme and item.
            _data.Add(OutputDocumentTypes.Dwg, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing2D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Dwg", "DWG"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.DxfDwg", "DXF / DWG"],
                XmlConfigItem = "DWG",
                XmlConfigGroup = "DxfDwgSchemas",
            });
            // The four image formats share the Image label and the ImageSchemas group.
            _data.Add(OutputDocumentTypes.Bmp, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing2D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Bmp", "Bmp"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Image", "Image"],
                XmlConfigItem = "BMP",
                XmlConfigGroup = "ImageSchemas",
            });
            _data.Add(OutputDocumentTypes.Jpg, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing2D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Jpg", "Jpg"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Image", "Image"],
                XmlConfigItem = "JPG",
                XmlConfigGroup = "ImageSchemas",
            });
            _data.Add(OutputDocumentTypes.Tiff, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing2D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Tiff", "Tiff"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Image", "Image"],
                XmlConfigItem = "TIFF",
                XmlConfigGroup = "ImageSchemas",
            });
            _data.Add(OutputDocumentTypes.Svg, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing2D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Svg", "Svg"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.Image", "Image"],
                XmlConfigItem = "SVG",
                XmlConfigGroup = "ImageSchemas",
            });
            // The plain 3D formats share the 3D model label and the Models group. Each of the
            // eight has a Harnesses3d and a CableUnits3d counterpart further down.
            _data.Add(OutputDocumentTypes.Step, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing3D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.stp", "STEP"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.3Dmodel", "3D model"],
                XmlConfigItem = "STEP",
                XmlConfigGroup = "Models",
            });
            // Its XML item text contains a space, unlike most items above.
            _data.Add(OutputDocumentTypes.AcisBinary, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing3D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.sab", "ACIS Binary"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.3Dmodel", "3D model"],
                XmlConfigItem = "ACIS Binary",
                XmlConfigGroup = "Models",
            });
            _data.Add(OutputDocumentTypes.AcisText, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing3D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.sat", "ACIS Text"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.3Dmodel", "3D model"],
                XmlConfigItem = "ACIS Text",
                XmlConfigGroup = "Models",
            });
            // Same pattern as the other plain 3D formats, with its own scheme and item.
            _data.Add(OutputDocumentTypes.Iges, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing3D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.igs", "IGES"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.3Dmodel", "3D model"],
                XmlConfigItem = "IGES",
                XmlConfigGroup = "Models",
            });
            _data.Add(OutputDocumentTypes.JtOpen, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing3D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.jt", "JTOpen"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.3Dmodel", "3D model"],
                XmlConfigItem = "JTOpen",
                XmlConfigGroup = "Models",
            });
            _data.Add(OutputDocumentTypes.Parasolid, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing3D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.x_t", "Parasolid"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.3Dmodel", "3D model"],
                XmlConfigItem = "Parasolid",
                XmlConfigGroup = "Models",
            });
            // Last plain 3D format before Vrml. Its item also contains spaces.
            _data.Add(OutputDocumentTypes.Prc3DReviewer, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing3D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.prc", "PRC 3D Reviewer"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.3Dmodel", "3D model"],
                XmlConfigItem = "PRC 3D Reviewer",
                XmlConfigGroup = "Models",
            });
            // Its harness and cable-unit counterparts are the last entries of each prefixed group.
            _data.Add(OutputDocumentTypes.Vrml, new OutputDocumentTypesData()
            {
                ExportType = ExportType.Drawing3D,
                ExportScheme = Singleton<LRS>.Instance["Epis", "OutputDocumentType.vrml", "VRML"],
                OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.3Dmodel", "3D model"],
                XmlConfigItem = "VRML",
                XmlConfigGroup = "Models",
            });
            // Harness variants set only their category here; their OutputString and SchemaString
            // come from the loop after the table. Each name must be Harnesses3d plus a plain
            // member name for GetRawOutputType and GetWireHarnessType to map it.
            _data.Add(OutputDocumentTypes.Harnesses3dStep, new OutputDocumentTypesData()
            {
                ExportType = ExportType.WireHarnessGroup,
            });
            // Pairs with AcisBinary through the Harnesses3d prefix.
            _data.Add(OutputDocumentTypes.Harnesses3dAcisBinary, new OutputDocumentTypesData()
            {
                ExportType = ExportType.WireHarnessGroup,
            });
            _data.Add(OutputDocumentTypes.Harnesses3dAcisText, new OutputDocumentTypesData()
            {
                ExportType = ExportType.WireHarnessGroup,
            });
            _data.Add(OutputDocumentTypes.Harnesses3dIges, new OutputDocumentTypesData()
            {
                ExportType = ExportType.WireHarnessGroup,
            });
            _data.Add(OutputDocumentTypes.Harnesses3dJtOpen, new OutputDocumentTypesData()
            {
                ExportType = ExportType.WireHarnessGroup,
            });
            _data.Add(OutputDocumentTypes.Harnesses3dParasolid, new OutputDocumentTypesData()
            {
                ExportType = ExportType.WireHarnessGroup,
            });
            _data.Add(OutputDocumentTypes.Harnesses3dPrc3DReviewer, new OutputDocumentTypesData()
            {
                ExportType = ExportType.WireHarnessGroup,
            });
            // Pairs with Vrml through the Harnesses3d prefix.
            _data.Add(OutputDocumentTypes.Harnesses3dVrml, new OutputDocumentTypesData()
            {
                ExportType = ExportType.WireHarnessGroup,
            });
            // Cable-unit variants follow the same pattern with the CableUnits3d prefix, which
            // GetRawOutputType and GetCableUnitType rely on.
            _data.Add(OutputDocumentTypes.CableUnits3dStep, new OutputDocumentTypesData()
            {
                ExportType = ExportType.CableUnitGroup,
            });
            // Pairs with AcisBinary through the CableUnits3d prefix.
            _data.Add(OutputDocumentTypes.CableUnits3dAcisBinary, new OutputDocumentTypesData()
            {
                ExportType = ExportType.CableUnitGroup,
            });
            _data.Add(OutputDocumentTypes.CableUnits3dAcisText, new OutputDocumentTypesData()
            {
                ExportType = ExportType.CableUnitGroup,
            });
            _data.Add(OutputDocumentTypes.CableUnits3dIges, new OutputDocumentTypesData()
            {
                ExportType = ExportType.CableUnitGroup,
            });
            _data.Add(OutputDocumentTypes.CableUnits3dJtOpen, new OutputDocumentTypesData()
            {
                ExportType = ExportType.CableUnitGroup,
            });
            _data.Add(OutputDocumentTypes.CableUnits3dParasolid, new OutputDocumentTypesData()
            {
                ExportType = ExportType.CableUnitGroup,
            });
            _data.Add(OutputDocumentTypes.CableUnits3dPrc3DReviewer, new OutputDocumentTypesData()
            {
                ExportType = ExportType.CableUnitGroup,
            });
            // Pairs with Vrml through the CableUnits3d prefix and completes the table.
            _data.Add(OutputDocumentTypes.CableUnits3dVrml, new OutputDocumentTypesData()
            {
                ExportType = ExportType.CableUnitGroup,
            });

            // Runs after every Add, so all records exist. Assigning fields of the values during
            // enumeration is allowed because the dictionary's own entries are not replaced.
            foreach (var _pair in _data)
            {
                // Order matters here. The label is set before SchemaString below, because
                // SchemaString copies OutputString for these types.
                if (_pair.Value.ExportType == ExportType.WireHarnessGroup)
                {
                    _pair.Value.OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.3Dmodel(hrns)", "3D model (harness)"];
                }
                if (_pair.Value.ExportType == ExportType.CableUnitGroup)
                {
                    _pair.Value.OutputString = Singleton<LRS>.Instance["Epis", "OutputDocumentType.3Dmodel(cu)", "3D model (cable unit)"];
                }
                // Example: for Harnesses3dStep both strings become the harness 3D model label, and
                // for Pdf SchemaString takes the Multipage scheme. For Metadata it stays empty.
                // IsDrawingSource3DExport reads _data while the constructor is still running; this
                // works because the field is already assigned and the running thread may re-enter
                // the class.
                _pair.Value.SchemaString = _pair.Key.IsDrawingSource3DExport() ? _pair.Value.OutputString : _pair.Value.ExportScheme;
            }

            // Consistency check that runs only when RedPillMod is active. Without a record for
            // each enum value, the _data[type] lookups would throw for that value.
            if (RedPillMod.IsActive == true)
            {
                // Enumerates all declared members, including any later added to
                // OutputDocumentTypes.
                foreach (OutputDocumentTypes outputDocumentType in
                    (OutputDocumentTypes[])Enum.GetValues(typeof(OutputDocumentTypes)))
                {
                    RedPillMod.Assert(_data.ContainsKey(outputDocumentType), "john.doe",
                        $"Missing data for enum type {outputDocumentType}");
                }
            }
        }

        /// <summary>
        /// Gets default export scheme name
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetExportScheme(this OutputDocumentTypes type)
        {
            // Throws KeyNotFoundException for a value without a record. Types whose record leaves
            // the scheme unset return string.Empty.
            return _data[type].ExportScheme;
        }

        /// <summary>
        /// Gets output string for export wizard
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetOutputString(this OutputDocumentTypes type)
        {
            // Several types share a label, so different values can return the same text; for
            // example, Xml, Csv, Txt and Xlsx all return Documents.
            return _data[type].OutputString;
        }

        /// <summary>
        /// Gets schema string name used for loca export as key
        /// </summary>
        public static string GetSchemaString(this OutputDocumentTypes type)
        {
            // Harness and cable-unit types return their 3D model label, and all other types return
            // their ExportScheme, as fixed by the constructor loop.
            return _data[type].SchemaString;
        }

        /// <summary>
        /// Checks if any export scheme is defined for <paramref name="type"/>
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool HasSchema(this OutputDocumentTypes type)
        {
            // True for the document, 2D and plain 3D formats. False for None, Metadata, Project,
            // Technical, StructuredBom and every harness and cable-unit variant, whose scheme
            // stays at the empty initializer.
            return type.GetExportScheme() != string.Empty;
        }

        /// <summary>
        /// Gets xml configuration group for <paramref name="type"/>
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetXmlConfigGroup(this OutputDocumentTypes type)
        {
            // Returns null for types whose record leaves the group unset.
            return _data[type].XmlConfigGroup;
        }

        /// <summary>
        /// Gets xml configuration item for <paramref name="type"/>
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetXmlConfigItem(this OutputDocumentTypes type)
        {
            // Returns null for the same types as GetXmlConfigGroup.
            return _data[type].XmlConfigItem;
        }

        /// <summary>
        /// Checks if <paramref name="type"/> is 3D export plot.
        /// </summary>
        public static bool IsDrawingSource3DExport(this OutputDocumentTypes type)
        {
            // Only the prefixed harness and cable-unit variants match. Plain formats such as Step
            // return false here; IsDrawing3DOutputType covers those.
            return _data[type].ExportType == ExportType.WireHarnessGroup ||
                   _data[type].ExportType == ExportType.CableUnitGroup;
        }

        /// <summary>
        /// Checks if <paramref name="type"/> is 3D harness plot.
        /// </summary>
        public static bool IsHarness3DExport(this OutputDocumentTypes type)
        {
            return _data[type].ExportType == ExportType.WireHarnessGroup;
        }

        /// <summary>
        /// Checks if <paramref name="type"/> is 3D cable unit plot.
        /// </summary>
        public static bool IsCableUnit3DExport(this OutputDocumentTypes type)
        {
            return _data[type].ExportType == ExportType.CableUnitGroup;
        }

        /// <summary>
        /// Gets drawing source type from <paramref name="type"/>.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static DrawingSourceType GetDrawingSourceType(this OutputDocumentTypes type)
        {
            // Categories map one to one: the harness group to Harness, the cable-unit group to
            // CableUnit, and every other category, including plain 3D formats, to Undefined.
            if (_data[type].ExportType == ExportType.WireHarnessGroup)
            {
                return DrawingSourceType.Harness;
            }

            if (_data[type].ExportType == ExportType.CableUnitGroup)
            {
                return DrawingSourceType.CableUnit;
            }

            // Reached for None, Technical and every non-prefixed format.
            return DrawingSourceType.Undefined;
        }

        /// <summary>
        /// Gets raw output type from <paramref name="type"/>.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static OutputDocumentTypes GetRawOutputType(this OutputDocumentTypes type)
        {
            // Strips the source prefix from the enum name: "Harnesses3dStep" becomes "Step". The
            // lookup succeeds only if a member with that remaining name exists, and otherwise
            // returns None. Names without a prefix parse back to themselves.
            return Enum.TryParse<OutputDocumentTypes>(type.ToString()
                                                           .Replace("CableUnits3d", "")
                                                           .Replace("Harnesses3d", ""), out var _newType)
                ? _newType
                : OutputDocumentTypes.None;
        }

        /// <summary>
        /// Gets cable unit output type from <paramref name="type"/>.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static OutputDocumentTypes GetCableUnitType(this OutputDocumentTypes type)
        {
            // Builds a name such as "CableUnits3dStep" from the value's name. It returns None when
            // no member has that name, so the caller needs to check for None.
            return Enum.TryParse<OutputDocumentTypes>("CableUnits3d" + type, out var _newType)
                ? _newType
                : OutputDocumentTypes.None;
        }

        /// <summary>
        /// Gets wire harness output type from <paramref name="type"/>.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static OutputDocumentTypes GetWireHarnessType(this OutputDocumentTypes type)
        {
            // Same scheme as GetCableUnitType, using the "Harnesses3d" prefix. An unmatched name
            // yields None.
            return Enum.TryParse<OutputDocumentTypes>("Harnesses3d" + type, out var _newType)
                ? _newType
                : OutputDocumentTypes.None;
        }

        /// <summary>
        /// Check if <paramref name="type"/> is 2D drawing export.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsDrawing2DOutputType(this OutputDocumentTypes type)
        {
            // True for Pdf, SinglePagePdf, Dxf, Dwg, Bmp, Jpg, Tiff and Svg.
            return _data[type].ExportType == ExportType.Drawing2D;
        }

        /// <summary>
        /// Check if <paramref name="type"/> is 3D drawing export.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsDrawing3DOutputType(this OutputDocumentTypes type)
        {
            // Plain 3D formats only. Harnesses3dStep gives false, while its GetRawOutputType
            // result, Step, gives true.
            return _data[type].ExportType == ExportType.Drawing3D;
        }

        /// <summary>
        /// Check if <paramref name="type"/> is report export.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsReportOutputType(this OutputDocumentTypes type)
        {
            // Also true for Technical, which GetStandardEPISDocumentTypes leaves out.
            return _data[type].ExportType == ExportType.Report;
        }

        /// <summary>
        /// Check if <paramref name="type"/> is Pdf export.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsPdfOutputType(this OutputDocumentTypes type)
        {
            // Compares the two values directly instead of reading the table, so it does not throw
            // for a value without a record.
            return type == OutputDocumentTypes.Pdf || type == OutputDocumentTypes.SinglePagePdf;
        }

        /// <summary>
        /// Gets the standard plot types
        /// </summary>
        public static OutputDocumentTypes[] GetStandardEPISDocumentTypes()
        {
            // Lists every enum value the table describes except None, Technical and the harness and cable-unit
            // variants. The result follows Enum.GetValues order, which is the order of the
            // underlying values.
            return ((OutputDocumentTypes[])Enum.GetValues(typeof(OutputDocumentTypes))).Where(val =>
                _data.ContainsKey(val) && val.IsDrawingSource3DExport() == false && val != OutputDocumentTypes.None &&
                val != OutputDocumentTypes.Technical).ToArray();
        }
    }
}

/*
 * Wraps an Excel workbook that carries the typical markers and gives access to its typical
 * worksheets, rule definitions, version property and helper sheets. The constructor rejects any
 * workbook that fails IsTypicalWorkbook. That check needs a marker custom property under the
 * current or legacy name, plus two very hidden sheets with fixed names. Visible typical worksheets
 * are found by one scan through TypicalWorksheet.IsTypicalWorksheet, and GetTypicals,
 * GetTypicalWorksheetNames and GetUsedFormulas all build on it. Rules come from row 1 of the rules
 * sheet, which is looked up once at construction; the properties and records sheets are looked up
 * on each request and created when missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using IxreVio.BusinnesLogic.Exceptions;
using IxreVio.Common;
using IxreVio.Excel;
using IxreVio.Excel.Enumerations;
using IxreVio.Excel.Interface;
using log4net;
using StringResources = IxreVio.Resources.Strings;

namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// Every instance wraps a workbook that passed IsTypicalWorkbook, so the marker property and
    /// both very hidden sheets existed when it was built.
    /// </summary>
    public class TypicalWorkbook
    {
        /// <summary>
        /// Shared by all instances; GetDefinedRule logs swallowed deserialization failures through
        /// it at Info level.
        /// </summary>
        private static readonly ILog _log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Throws ArgumentException, with the parameter name as its message, before any field is
        /// set, so a rejected workbook never yields a half-built object.
        /// </summary>
        public TypicalWorkbook(IWorkbook workbook, ITypicalSettings settings)
        {
            if (!IsTypicalWorkbook(workbook))
            {
                throw new ArgumentException("workbook");
            }
            _workbook = workbook;
            _settings = settings;
            // Name and FullName are copied once, so a later rename or save-as in Excel is not
            // reflected here.
            Name = _workbook.Name;
            FullName = _workbook.FullName;

            // Resolved once and cached; GetOldRule and GetDefinedRule read cells through this
            // property, so it must be set before rules are read.
            DefinedRulesWorksheet = GetDefinedRulesWorksheet();
        }

        public string Name { get; private set; }
        public string FullName { get; private set; }

        public IWorksheet DefinedRulesWorksheet { get; private set; }

        /// <summary>
        /// Both conditions must hold; a workbook with the marker property but without both very
        /// hidden sheets is not typical.
        /// </summary>
        public static bool IsTypicalWorkbook(IWorkbook workbook)
        {
            return HasTypicalCustomProperty(workbook) && HasTypicalHiddenWorksheets(workbook);
        }

        /// <summary>
        /// Only sheets whose visibility is SheetVeryHidden count, so a normally hidden or visible
        /// sheet with the right name does not satisfy the check.
        /// </summary>
        private static bool HasTypicalHiddenWorksheets(IWorkbook workbook)
        {
            var hasRulesWorksheet = false;
            var hasParameterWorksheet = false;

            foreach (IWorksheet worksheet in workbook.Worksheets)
            {
                if (worksheet.Visible != SheetVisibility.SheetVeryHidden)
                {
                    continue;
                }

                // string.Equals(string) is an ordinal, case-sensitive comparison, so the sheet
                // names must match exactly.
                if (!hasRulesWorksheet && worksheet.Name.Equals(NameOfRulesWorksheet))
                {
                    hasRulesWorksheet = true;
                }

                if (!hasParameterWorksheet && worksheet.Name.Equals(NameOfParametersWorksheet))
                {
                    hasParameterWorksheet = true;
                }

                // Stops scanning as soon as both sheets are seen; the result is the same as a full
                // scan.
                if (hasRulesWorksheet && hasParameterWorksheet)
                {
                    break;
                }
            }

            return hasRulesWorksheet && hasParameterWorksheet;
        }

        /// <summary>
        /// Returns true at the first property whose name matches either marker; a workbook without
        /// custom properties yields false.
        /// </summary>
        private static bool HasTypicalCustomProperty(IWorkbook workbook)
        {
            var found = false;

            foreach (IDocumentProperty property in workbook.CustomDocumentProperties)
            {
                if (IsTypicalCustomProperty(property.Name))
                {
                    found = true;
                    break;
                }
            }

            return found;
        }

        /// <summary>
        /// Null or empty names are rejected before the exact, case-sensitive comparison against the
        /// current and legacy marker names.
        /// </summary>
        private static bool IsTypicalCustomProperty(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            return name.Equals(TypicalCustomPropertyName)
                   || name.Equals(LegacyTypicalCustomPropertyName);
        }

        /// <summary>
        /// Reading this property can change the workbook: each access looks the sheet up by its
        /// localized name and adds it when missing, returning a new wrapper every time.
        /// </summary>
        public PropertiesWorksheet PropertiesWorksheet => GetPropertiesWorksheet();

        private PropertiesWorksheet GetPropertiesWorksheet()
        {
            var worksheetName = IxreVio.BusinnesLogic.PropertiesWorksheet.GetLocalizedWorksheetName();
            var existing = true;
            var worksheet = GetWorksheetByName(worksheetName);
            if (worksheet == null)
            {
                worksheet = AddPropertiesWorksheet(worksheetName);
                // The flag tells the PropertiesWorksheet wrapper that the sheet was just created
                // rather than found.
                existing = false;
            }
            return new PropertiesWorksheet(worksheet, existing);
        }

        /// <summary>
        /// The new sheet keeps whatever visibility Worksheets.Add gives it; unlike the records
        /// sheet, it is not made very hidden.
        /// </summary>
        private IWorksheet AddPropertiesWorksheet(string name)
        {
            var newWorksheet = _workbook.Worksheets.Add();
            newWorksheet.Name = name;
            return newWorksheet;
        }

        /// <summary>
        /// Returns the first sheet with the rules name whatever its visibility, or null when none
        /// exists.
        /// </summary>
        private IWorksheet GetDefinedRulesWorksheet()
        {
            IWorksheet worksheet = null;
            foreach (IWorksheet item in _workbook.Worksheets)
            {
                if (item.Name.Equals(NameOfRulesWorksheet))
                {
                    worksheet = item;
                    break;
                }
            }
            return worksheet;
        }

        /// <summary>
        /// Each non-empty cell in row 1 of the rules sheet holds one rule; columns are visited left
        /// to right, so the list follows column order.
        /// </summary>
        public List<Rule> GetDefinedRules()
        {
            var rules = new List<Rule>();
            var rulesWorksheet = DefinedRulesWorksheet;

            //Vorlage ist noch nicht ixreVio (Rules werden...)
            if (rulesWorksheet == null) return rules;

            // The loop bound is the number of columns in UsedRange, and column indexes start at 1
            // for the cell reads.
            int columnsCount = rulesWorksheet.UsedRange.Columns.Count;
            for (int columnIndex = 1; columnIndex <= columnsCount; columnIndex++)
            {
                var cellstring = TypicalBlock.GetValue(rulesWorksheet.Cells, 1, columnIndex);
                if (string.IsNullOrEmpty(cellstring))
                    continue;

                Rule rule;
                // The XML format is tried first; only when it fails is the same cell read by
                // OldRuleReader, and a cell neither reader accepts is skipped without an error.
                if (GetDefinedRule(columnIndex, cellstring, out rule))
                    rules.Add(rule);
                else if (GetOldRule(columnIndex, out rule))
                    rules.Add(rule);
            }
            return rules;
        }

        /// <summary>
        /// Called only from GetDefinedRules after its null check, so DefinedRulesWorksheet is
        /// non-null here.
        /// </summary>
        private bool GetOldRule(int column, out Rule rule)
        {
            var xlsReader = new OldRuleReader(DefinedRulesWorksheet.Cells[1, column]);
            return xlsReader.GetDefinedRule(out rule);
        }

        /// <summary>
        /// Any exception, such as malformed XML or a failure inside Rule creation, is logged and
        /// turned into false with rule left null, which lets the caller fall back to the old
        /// format.
        /// </summary>
        private bool GetDefinedRule(int column, string cellValue, out Rule rule)
        {
            var definedRule = false;
            rule = null;
            try
            {
                var memoryStream = new MemoryStream();
                var stremWriter = new StreamWriter(memoryStream);
                stremWriter.Write(cellValue);
                // Flush pushes the written text into the MemoryStream, and resetting Position to 0
                // rewinds it; without both, the serializer would read nothing.
                stremWriter.Flush();
                var xmlSerializer = new XmlSerializer(typeof(RuleSerializationData));
                memoryStream.Position = 0;
                var serializationData = xmlSerializer.Deserialize(memoryStream) as RuleSerializationData;
                if (serializationData != null)
                {
                    // The rule object is created from its calculation type first and then filled
                    // with the deserialized data.
                    var newRule = Rule.CreateRule(RuleDefinition.Create(serializationData.CalculationType));
                    newRule.SetSerializationData(serializationData);
                    // Keeps the address of the row-1 cell that held the definition, so the rule
                    // can be tied back to its column.
                    newRule.CellAddress = DefinedRulesWorksheet.Cells[1, column].Address;
                    rule = newRule;
                    definedRule = true;
                }
            }
            catch (Exception ex)
            {
                _log.Info(System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                definedRule = false;
            }
            return definedRule;
        }

        /// <summary>
        /// search for first empty cell in row, starting at firstColumn
        /// </summary>
        /// <param name="worksheet">worksheet to search for</param>
        /// <param name="row">where to search in</param>
        /// <param name="startColumn">start search at which column?</param>
        /// <returns>Address as string of found cell</returns>
        public static string FindFirstEmtpyCellInRow(IWorksheet worksheet, int row, int startColumn)
        {
            // Converts the column from FindFirstEmtpyColumnInRow into an address; an
            // UnableToFindEmptyColumnException from it passes through unchanged.
            var emptyColumn = FindFirstEmtpyColumnInRow(worksheet, row, startColumn);
            return worksheet.Cells[row, emptyColumn].Address;
        }

        /// <summary>
        /// When startColumn is 1, column 1 is checked directly and 1 is returned if it is empty;
        /// otherwise the search goes on as if startColumn were 2.
        /// </summary>
        public static int FindFirstEmtpyColumnInRow(IWorksheet worksheet, int row, int startColumn)
        {
            int emptyColumn = 0;
            if (startColumn == 1)
            {
                var firstColumnValue = TypicalBlock.GetValue(worksheet.Cells, row, startColumn);
                if (string.IsNullOrEmpty(firstColumnValue))
                {
                    return 1;
                }
                startColumn = 2;
            }

            //you never know what's in the first column... only two colums are valid, but we found one with
            //entries reaching to the XFD
            if (startColumn > 1)
            {
                // The search range begins one column left of startColumn; for example startColumn
                // 10 with 16384 columns gives a start at column 9 and a resize argument of 16384 -
                // 9 + 1 = 16376.
                var cells = worksheet.Cells[row, startColumn - 1];
                var columnsCount = worksheet.Columns.Count - (startColumn - 1) + 1;
                if (columnsCount > 0)
                {
                    cells = cells.Resize(columnsCount);
                }
                // find first empty cell from start column till the end
                var result = cells.Find(string.Empty, LookAt.xlWhole, FindLookIn.xlValues);
                // Find returns null when no cell in the range matches an empty string as a whole
                // value, and that case is reported as UnableToFindEmptyColumnException with the
                // sheet name and row.
                if (result != null)
                {
                    emptyColumn = result.Column;
                }
                else
                {
                    throw new UnableToFindEmptyColumnException(
                        string.Format(StringResources.UnableToFindEmptyWorksheetColumnForVariable,
                            worksheet.Name, row));
                }
            }

            return emptyColumn;
        }

        /// <summary>
        /// An empty filter list means no filtering, so every visible typical worksheet is returned.
        /// </summary>
        public IList<TypicalWorksheet> GetTypicals()
        {
            return GetTypicalsInternal(new List<string>());
        }

        public IList<TypicalWorksheet> GetTypicals(IList<string> typicalNamesFilter)
        {
            return GetTypicalsInternal(typicalNamesFilter);
        }

        /// <summary>
        /// Only SheetVisible sheets are considered; each is tested with both the typical and
        /// Pro_Panel identifiers from the settings, and the result keeps workbook order.
        /// </summary>
        public List<IWorksheet> GetTypicalWorksheets()
        {
            var worksheets = new List<IWorksheet>();
            foreach (IWorksheet worksheet in _workbook.Worksheets)
            {
                if (worksheet.Visible != SheetVisibility.SheetVisible)
                    continue;

                if (TypicalWorksheet.IsTypicalWorksheet(worksheet,
                    _settings.TypicalWorksheetIdentifier, _settings.ProPanelWorksheetIdentifier))
                    worksheets.Add(worksheet);
            }

            return worksheets;
        }

        /// <summary>
        /// Uses ordinal comparison and returns the first exact match, or null when no custom
        /// property has that name.
        /// </summary>
        private IDocumentProperty GetDocumentPropertyByName(string name)
        {
            IDocumentProperty exactProperty = null;
            foreach (IDocumentProperty item in _workbook.CustomDocumentProperties)
            {
                if (0 == string.CompareOrdinal(item.Name, name))
                {
                    exactProperty = item;
                    break;
                }
            }

            return exactProperty;
        }

        /// <summary>
        /// Reads only the current version property, never the legacy one, and returns an empty
        /// string when it is missing.
        /// </summary>
        public string GetVersion()
        {
            var result = string.Empty;
            var existingProperty = GetDocumentPropertyByName(TypicalVersionCustomPropertyName);
            if (existingProperty != null)
            {
                result = existingProperty.Value;
            }
            return result;
        }

        /// <summary>
        /// Deletes any legacy version property first, so afterwards the version lives only under
        /// the current name.
        /// </summary>
        public void SetVersion(string version)
        {
            var legacyProperty = GetDocumentPropertyByName(LegacyTypicalVersionCustomPropertyName);
            if (legacyProperty != null)
            {
                legacyProperty.Delete();
            }

            var ixreVioProperty = GetDocumentPropertyByName(TypicalVersionCustomPropertyName);
            if (ixreVioProperty != null)
            {
                ixreVioProperty.Value = version;
            }
            else
            {
                // Adds the property as a string not linked to content, then assigns Value again on
                // the returned property.
                _workbook
                    .CustomDocumentProperties
                    .Add(TypicalVersionCustomPropertyName, false, OfficeDocumentProperties.String, version)
                    .Value = version;
            }
        }

        /// <summary>
        /// Names come from the same visible-sheet scan as GetTypicalWorksheets, in workbook order.
        /// </summary>
        public IList<string> GetTypicalWorksheetNames()
        {
            return new List<string>(from typicalWorksheet in GetTypicalWorksheets()
                                    select typicalWorksheet.Name);
        }

        /// <summary>
        /// A null filter throws on Count; a non-empty filter keeps only sheets whose exact name is
        /// in it, and a new TypicalWorksheet is built for each kept sheet.
        /// </summary>
        private IList<TypicalWorksheet> GetTypicalsInternal(IList<string> typicalsNamesFileter)
        {
            var list = new List<TypicalWorksheet>();
            foreach (var worksheet in GetTypicalWorksheets())
            {
                bool found = true;
                if ((typicalsNamesFileter.Count > 0) && !typicalsNamesFileter.Contains(worksheet.Name))
                {
                    found = false;
                }

                if (found)
                {
                    list.Add(new TypicalWorksheet(worksheet, _settings));
                }
            }
            return list;
        }

        /// <summary>
        /// Creates the records sheet under RecordsWorkheetName and sets SheetVeryHidden, which in
        /// Excel keeps the sheet out of the normal Unhide dialog.
        /// </summary>
        private IWorksheet AddRecordsWorksheet()
        {
            var result = _workbook.Worksheets.Add();
            result.Name = RecordsWorkheetName;
            result.Visible = SheetVisibility.SheetVeryHidden;
            return result;
        }

        public void ClearNamedRange(string uniqueRecordName)
        {
            _workbook.GetNamedRange(uniqueRecordName).Clear();
        }

        /// <summary>
        /// Null or empty names return null without scanning; otherwise the first sheet with an
        /// exactly matching, case-sensitive name is returned.
        /// </summary>
        public IWorksheet GetWorksheetByName(string lookForName)
        {
            if (string.IsNullOrEmpty(lookForName))
            {
                return null;
            }

            foreach (IWorksheet worksheet in _workbook.Worksheets)
            {
                if (worksheet.Name.Equals(lookForName))
                {
                    return worksheet;
                }
            }
            return null;
        }

        /// <summary>
        /// Reuses the records sheet when it exists and otherwise creates it very hidden, so
        /// repeated calls share one sheet; the wrapper also receives this workbook.
        /// </summary>
        public PlaceholderRecordCache.RecordsWorksheet GetRecordsWorksheet()
        {
            var worksheet = GetWorksheetByName(RecordsWorkheetName);
            if (worksheet == null)
            {
                worksheet = _workbook.Worksheets.Add();
                worksheet.Name = RecordsWorkheetName;
                worksheet.Visible = SheetVisibility.SheetVeryHidden;
            }
            return new PlaceholderRecordCache.RecordsWorksheet(this, worksheet);
        }

        /// <summary>
        /// Collects the distinct source formulas of list-type data validations across all visible
        /// typical worksheets, in first-seen order.
        /// </summary>
        public IList<string> GetUsedFormulas()
        {
            var typicalWorksheets = GetTypicalWorksheets();
            var usedFormulas = new List<string>();

            foreach (var worksheet in typicalWorksheets)
            {
                var cells = worksheet.Cells.SpecialCells(CellType.xlCellTypeAllValidation);
                // A sheet whose SpecialCells lookup yields null contributes nothing.
                if (cells == null)
                    continue;

                foreach (IExcelRange cell in cells)
                {
                    if (cell.Validation.Type == ValidationTypeList)
                    {
                        // Strips the leading '=' so "=Colors" is stored as "Colors"; the Contains
                        // check then keeps each formula once.
                        var formula = cell.Validation.Formula1.Remove(0, 1); //first character is "="
                        if (!usedFormulas.Contains(formula))
                        {
                            usedFormulas.Add(formula);
                        }
                    }
                }
            }

            return usedFormulas;
        }

        /// <summary>
        /// GetUsedFormulas compares Validation.Type with this value to pick out list validations.
        /// </summary>
        private const int ValidationTypeList = 3;

        /// <summary>
        /// Both names must exist as very hidden sheets for IsTypicalWorkbook; the rules sheet also
        /// feeds GetDefinedRules.
        /// </summary>
        private const string NameOfRulesWorksheet = "wksHidden_RALROVO_Rules_Calc";
        private const string NameOfParametersWorksheet = "wksHidden_RALROVO_Typ_Params";

        private const string MacroCacheWorksheetName = "wksHiddenIxreVioMacroCache";

        /// <summary>
        /// The legacy names are still accepted when a workbook is detected, and SetVersion removes
        /// the legacy version property.
        /// </summary>
        private const string LegacyTypicalCustomPropertyName = "RALROVO_TYPICAL";
        private const string LegacyTypicalVersionCustomPropertyName = "RALROVO_TYPICAL_VERSION";
        private const string TypicalCustomPropertyName = "IXREVIO_TYPICAL";
        private const string TypicalVersionCustomPropertyName = "IXREVIO_TYPICAL_VERSION";
        /// <summary>
        /// Public so other code can recognise the very hidden records sheet by name.
        /// </summary>
        public const string RecordsWorkheetName = "<###_PHVARIABLES_###>";

        /// <summary>
        /// Both fields are set only in the constructor and shared by every method.
        /// </summary>
        private readonly IWorkbook _workbook;
        private readonly ITypicalSettings _settings;
    }
}

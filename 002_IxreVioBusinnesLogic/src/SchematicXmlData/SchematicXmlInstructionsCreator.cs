/*
 * Turns the header and data rows of one typical worksheet into an ordered list of instruction
 * objects. Each row is skipped if it lies above the first user data row or is commented. Otherwise
 * it becomes a mode, script or report-update instruction when its first cell is a mode sequence,
 * and an insert-macro instruction when it is not. Blank page-structure fields and blank variable
 * values are filled from the previous processed row, so a value stays in effect until a later row
 * overrides it. GetInstructions stores its input in fields and rebuilds the list on every call, so
 * one instance handles one call at a time.
 */
using System.Collections.Generic;
using Connector.Macro;
using IxreVio.BusinnesLogic.Macro;
using IxreVio.BusinnesLogic.TypicalConverters;
using Quadato.Generator.Serializers;

namespace IxreVio.BusinnesLogic.SchematicXmlData
{
    public class SchematicXmlInstructionsCreator
    {
        private readonly IMacroFilePathExpander _macroFilePathExpander;
        private readonly ITypicalBlockXmlGeneratorFacade _typicalBlockFacade;
        /// <summary>
        /// This field, and the rows and instruction list below, are reassigned by each
        /// GetInstructions call.
        /// </summary>
        private TypicalCommentColumnFinder _commentColumnFinder;
        private List<TypicalRowData> _dataRows;

        private TypicalRowData _headerRow;
        private List<InstructionType> _xmlInstructions;

        public SchematicXmlInstructionsCreator(ITypicalBlockXmlGeneratorFacade typicalBlockFacade, IMacroFilePathExpander macroFilePathExpander)
        {
            _typicalBlockFacade = typicalBlockFacade;
            _macroFilePathExpander = macroFilePathExpander;
        }

        public List<InstructionType> GetInstructions(TypicalRowData headerRow, List<TypicalRowData> dataRows)
        {
            _headerRow = headerRow;
            _dataRows = dataRows;

            // Built from the first user data column and all rows. Its CommentColumn is excluded
            // from macro variables, and IsRowCommented drops whole rows.
            _commentColumnFinder = new TypicalCommentColumnFinder(_typicalBlockFacade.FirstUserDataColumn, _headerRow, _dataRows);
            
            ParseTypicalData();
            
            return _xmlInstructions;
        }

        private void ParseTypicalData()
        {
            // Both caches start as fresh objects, so blanks in the first processed row have
            // nothing to inherit.
            var pageStructureCache = new PageStructureType();
            var macroVariablesCache = new VariablesType();

            _xmlInstructions = new List<InstructionType>();

            foreach (var singleRowData in _dataRows)
            {
                if (_typicalBlockFacade.FirstUserDataRow > singleRowData.Row)
                    continue;    // Skip parsing header with variable descriptions
                
                if (IsRowCommented(singleRowData))
                    continue;

                // Variables are parsed for mode rows too. Because the cache is replaced below, a
                // mode row's values also carry forward to later macro rows.
                VariablesType macroVariables = ParseMacroVariables(singleRowData);
                ApplyMacroVariablesCache(macroVariables, macroVariablesCache);

                // The filled-in set becomes the cache. Example: row 5 has Voltage "24" and row 6
                // leaves Voltage blank, so row 6 gets "24" and row 7 can inherit it from row 6.
                macroVariablesCache = macroVariables;

                InstructionType xmlInstruction;

                // Column 1 holds either a mode sequence or the macro path.
                string cellData = singleRowData.ItemAt(1);
                
                if (TypicalWorksheet.IsModeSequence(cellData))
                {
                    // TrimStart with a character array strips every leading '#', not just four:
                    // "######Insert" becomes "Insert".
                    string modeCellData = cellData.TrimStart("####".ToCharArray());   // Get the mode string "####" removed
                    
                    InstructionWithPageStructureType instruction = ParseModeInstruction(modeCellData);
                    // Mode rows read and update the same page-structure cache as macro rows, so
                    // both kinds inherit from each other.
                    instruction.PageStructure = CreateAndCachePageStructure(singleRowData, ref pageStructureCache);
                    instruction.Row = singleRowData.Row;

                    xmlInstruction = instruction;
                }
                else
                {
                    // The raw cell text goes to the expander, which was built with the settings'
                    // macro directory.
                    var macroFilePath = _macroFilePathExpander.ExpandPath(cellData);
                    var instruction = new InsertMacroInstructionType
                    {
                        MacroFilePath = macroFilePath
                    };
                    instruction.Row = singleRowData.Row;
                    
                    // Only Lordemex blocks read the representation type and variant. The variant is set
                    // from the cell only when the cell holds exactly one character. Otherwise a
                    // default Variant is used.
                    if (_typicalBlockFacade.Structure == TypicalBlock.Structure.Lordemex)
                    {
                        // Reads the fixed columns 10 and 11. ItemAt throws
                        // ArgumentOutOfRangeException if the row is shorter than that.
                        string macroRepresentationTypeCellData = singleRowData.ItemAt(_typicalBlockFacade.RepresentationTypeColumn);
                        instruction.MacroRepresentationType = new RtParser(macroRepresentationTypeCellData).GetAsShortName();
                        
                        string macroVariantCellData = singleRowData.ItemAt(_typicalBlockFacade.VariantColumn);
                        var macroVariant = new Variant();
                        
                        if (macroVariantCellData.Length == 1)
                            macroVariant = new Variant(macroVariantCellData[0]);
                            
                        instruction.MacroVariant = macroVariant.GetAsString();
                    }
                    
                    // Set after the representation fields, but the order has no effect because
                    // neither step reads the other.
                    instruction.PageStructure = CreateAndCachePageStructure(singleRowData, ref pageStructureCache);
                    instruction.Variables = macroVariables;

                    xmlInstruction = instruction;
                }

                _xmlInstructions.Add(xmlInstruction);
            }
        }

        private bool IsRowCommented(TypicalRowData singleRowData)
        {
            return _commentColumnFinder.IsRowCommented(singleRowData.Row);
        }

        /// <summary>
        /// The ref parameter moves the caller's cache to this row's structure. That same object is
        /// returned and stored on the instruction. Later rows only read from it, because
        /// ApplyPageStructureCache writes only to the new structure.
        /// </summary>
        private PageStructureType CreateAndCachePageStructure(TypicalRowData singleRowData, ref PageStructureType pageStructureCache)
        {
            PageStructureType typicalPageStructure = ParseTypicalPageStructure(singleRowData);
            ApplyPageStructureCache(typicalPageStructure, pageStructureCache);

            pageStructureCache = typicalPageStructure;

            return typicalPageStructure;
        }

        /// <summary>
        /// Only null or empty values are filled, by exact case-sensitive name match. If the cache
        /// holds duplicate names, Find takes the first. A variable missing from the cache stays
        /// blank.
        /// </summary>
        private void ApplyMacroVariablesCache(VariablesType variablesType, VariablesType variablesTypeCache)
        {
            foreach (VariableType variableType in variablesType.Variables)
            {
                var varName = variableType.Name;
                
                if (string.IsNullOrEmpty(variableType.Value))
                {
                    var variableTypeCache = variablesTypeCache.Variables.Find(x => x.Name.Equals(varName));
                    if (variableTypeCache != null)
                        variableType.Value = variableTypeCache.Value;
                }
            }
        }

        /// <summary>
        /// Each of the eight fields inherits on its own. Once a field has a value, later blank
        /// cells keep repeating it.
        /// </summary>
        private void ApplyPageStructureCache(PageStructureType pageStructure, PageStructureType pageStructureCache)
        {
            if (string.IsNullOrEmpty(pageStructure.FunctionalAssignment))
                pageStructure.FunctionalAssignment = pageStructureCache.FunctionalAssignment;

            if (string.IsNullOrEmpty(pageStructure.HigherLevelFunction))
                pageStructure.HigherLevelFunction = pageStructureCache.HigherLevelFunction;

            if (string.IsNullOrEmpty(pageStructure.InstallationSite))
                pageStructure.InstallationSite = pageStructureCache.InstallationSite;

            if (string.IsNullOrEmpty(pageStructure.MountingLocation))
                pageStructure.MountingLocation = pageStructureCache.MountingLocation;

            if (string.IsNullOrEmpty(pageStructure.HigherLevelFunctionNumber))
                pageStructure.HigherLevelFunctionNumber = pageStructureCache.HigherLevelFunctionNumber;

            if (string.IsNullOrEmpty(pageStructure.DocumentType))
                pageStructure.DocumentType = pageStructureCache.DocumentType;

            if (string.IsNullOrEmpty(pageStructure.UserDefined))
                pageStructure.UserDefined = pageStructureCache.UserDefined;

            if (string.IsNullOrEmpty(pageStructure.PageName))
                pageStructure.PageName = pageStructureCache.PageName;
        }

        /// <summary>
        /// Runs from the first user data column to the header width, which ends at the first blank
        /// header cell. A data row shorter than the header gives empty values for the missing
        /// columns. The comment column is not included.
        /// </summary>
        private VariablesType ParseMacroVariables(TypicalRowData singleRowData)
        {
            var macroVariables = new VariablesType();
            
            for (var column = _typicalBlockFacade.FirstUserDataColumn; column <= _headerRow.Columns; column++)
            {
                if (column == _commentColumnFinder.CommentColumn)
                    continue;    // Skip parsing comment

                var variableName = _headerRow.ItemAt(column);
                var variableValue = string.Empty;
                
                if (column <= singleRowData.Columns)
                    variableValue = singleRowData.ItemAt(column);
                
                macroVariables.Variables.Add(new VariableType
                {
                    Name = variableName,
                    Value = variableValue
                });
            }

            return macroVariables;
        }

        /// <summary>
        /// The prefixes are checked in order and ignore case. "[reports]" gives an update-reports
        /// instruction. Any text matching neither prefix, such as "Insert", becomes a
        /// ModeInstructionType whose Type is that text unchanged.
        /// </summary>
        private InstructionWithPageStructureType ParseModeInstruction(string modeCellData)
        {
            InstructionWithPageStructureType instructionType;

            if (modeCellData.StartsWith("[Script=", System.StringComparison.OrdinalIgnoreCase))
            {
                instructionType = new ScriptInstructionType
                {
                    FileName = GetScriptPath(modeCellData)
                };
            }
            else if (modeCellData.StartsWith("[reports]", System.StringComparison.OrdinalIgnoreCase))
            {
                instructionType = new UpdateReportsInstructionType();
            }
            else
            {
                instructionType = new ModeInstructionType
                {
                    Type = modeCellData
                };
            }

            return instructionType;
        }
        
        /// <summary>
        /// The text runs from just after the first '=' up to, but not including, the final
        /// character. Example: "[Script=C:\a.cs]" has 16 characters, and the '=' at index 7 gives
        /// start 8 and length 16-8-1 = 7, so the result is "C:\a.cs". The prefix check in
        /// ParseModeInstruction guarantees an '=' exists.
        /// </summary>
        private string GetScriptPath(string scriptCellData)
        {
            var equalMarkIndex = scriptCellData.IndexOf('=') + 1;
            var path = scriptCellData.Length - equalMarkIndex - 1;
            return scriptCellData.Substring(equalMarkIndex, path);
        }

        /// <summary>
        /// Column numbers 2 to 9 map to fixed fields. Only columns between the facade's start and
        /// end are read, so fields outside that range stay unset and can then inherit from the
        /// cache.
        /// </summary>
        private PageStructureType ParseTypicalPageStructure(TypicalRowData singleRowData)
        {
            var pageStructure = new PageStructureType();
            for (int column = _typicalBlockFacade.PageStructureStartColumn; column <= _typicalBlockFacade.PageStructureEndColumn; column++)
            {
                string cellValue = singleRowData.ItemAt(column);

                if (column == 2)
                {
                    pageStructure.FunctionalAssignment = cellValue;
                }
                else if (column == 3)
                {
                    pageStructure.HigherLevelFunction = cellValue;
                }
                else if (column == 4)
                {
                    pageStructure.InstallationSite = cellValue;
                }
                else if (column == 5)
                {
                    pageStructure.MountingLocation = cellValue;
                }
                else if (column == 6)
                {
                    pageStructure.HigherLevelFunctionNumber = cellValue;
                }
                else if (column == 7)
                {
                    pageStructure.DocumentType = cellValue;
                }
                else if (column == 8)
                {
                    pageStructure.UserDefined = cellValue;
                }
                else if (column == 9)
                {
                    pageStructure.PageName = cellValue;
                }
            }

            return pageStructure;
        }
    }
}

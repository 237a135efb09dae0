/*
 * Holds the add-in's English texts as get-only properties that return string literals, grouped by
 * the area that shows them. Messages with numbered placeholders are format strings for
 * string.Format. Labels, file-dialog names and patterns, and the part data separator are used as
 * they stand. No member holds state or reads a resource, so every read returns the same text.
 */
namespace IxreVio.Resources
{
    /// <summary>
    /// The add-in's user-visible texts.
    /// Texts with {n} are format strings; the number of places follows their callers.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// Has one placeholder, {0}. Formatting with no argument throws FormatException, while
        /// extra arguments are ignored.
        /// </summary>
        public static string ProblemOccurendInQuadatoGenerator => "A problem occurred in the generator: {0}";

        /// <summary>
        /// Plain text with no placeholder. The example 10011_3 shows the expected form: digits, one
        /// underscore, digits.
        /// </summary>
        public static string IdAndIndex => "The id and index must be two whole numbers joined by an underscore, e.g. 10011_3.";

        // Command-line options (IxreVio.Common.CommandLineParser).
        public static string LanguageOptionMissing => "The option '/Language:' needs a language, e.g. /Language:en_US.";
        public static string LogFileOptionMissing => "The option '/Log:' needs a file name.";
        /// <summary>
        /// The four level names are written into the text itself; no placeholder fills them in.
        /// </summary>
        public static string LogLevelOptionMissing => "The option '/LogLevel:' needs a level: NoMessages, Messages, Warnings or Errors.";
        /// <summary>
        /// {0} takes the directory, e.g. formatting with "Macros" gives "The macro directory
        /// 'Macros' was not found."
        /// </summary>
        public static string MacroDirectoryNotFound => "The macro directory '{0}' was not found.";
        public static string MeasureOptionNotRecognized => "The measuring unit '{0}' is not recognized; use 'mm' or 'inch'.";
        public static string ProjectNotFound => "The project '{0}' was not found.";
        public static string TypicalNotFound => "The typical workbook '{0}' was not found.";
        public static string TypicalOptionMissing => "The option '/K:' needs a typical identifier.";
        /// <summary>
        /// Has three placeholders. E.g. "A", "XFD" and 16384 give "The first data column must be a
        /// column name from A to XFD or a number from 1 to 16384." Fewer than three arguments throw
        /// FormatException.
        /// </summary>
        public static string WrongColumnValue => "The first data column must be a column name from {0} to {1} or a number from 1 to {2}.";
        /// <summary>
        /// Has one placeholder for the upper bound, e.g. 1048576 gives "The first data row must be
        /// a number from 1 to 1048576."
        /// </summary>
        public static string WrongRowValue => "The first data row must be a number from 1 to {0}.";

        // Licences and the platform service.
        public static string PanelLayoutLicenseNotAvailable => "The panel layout licence is not available.";
        public static string SchematicLicenseNotAvailable => "The schematic licence option is not available.";
        public static string QuadatoServiceIsNoAvailable => "The platform service is not available.";
        public static string IxreVioServiceInFaultedState => "The connection to the platform service is in a faulted state.";

        // Typical worksheets.
        public static string InvalidTypicalIdentifier => "The typical identifier '{0}' is not valid.";
        public static string TypicalDoesntSupportRTVariant => "This typical does not support representation types and variants.";
        public static string AnalyzeTypicalHeader => "Analyzing the header of worksheet '{0}'";
        public static string Analyzing => "Analyzing...";
        public static string Parsing => "Parsing...";
        /// <summary>
        /// {0} takes the macro name. The two texts just above are the same kind of progress text,
        /// without a name.
        /// </summary>
        public static string ParsingMacro => "Parsing macro {0}";
        public static string PleaseWait => "Please wait";
        /// <summary>
        /// Has two placeholders, in order: the macro file, then the worksheet name.
        /// </summary>
        public static string MacroFileNotFoundInWorksheet => "The macro file '{0}' used in worksheet '{1}' was not found.";
        public static string ExecutingRuleForWorksheet => "Executing the rule for worksheet '{0}'";
        public static string groupProjectPropertiesLabel => "Project properties";
        public static string Yes => "Yes";
        public static string No => "No";
        public static string Column => "column";
        /// <summary>
        /// File-dialog texts come in description and pattern pairs. SetFilter("Typical files",
        /// "*.txt") followed by SetFilter("All files", "*.*") on MsoSelectSingleFileDialog builds
        /// "Typical files|*.txt|All files|*.*".
        /// </summary>
        public static string TypicalInitialFileName => "Typical.txt";
        public static string TypicalFilesFilterDescription => "Typical files";
        public static string TypicalFilesFilter => "*.txt";
        public static string AllFilesFilterDescription => "All files";
        public static string AllFilesFilter => "*.*";

        // Rules.
        public static string Increment => "Increment";
        public static string Decrement => "Decrement";
        public static string NumberBlockwise => "Number blockwise";
        public static string StartValue => "Start value";
        public static string Distance => "Distance";
        public static string Number => "Number";
        public static string PlcAddressing8BitDigital => "PLC addressing 8 bit digital";
        public static string PlcAddressing16BitDigital => "PLC addressing 16 bit digital";
        public static string PlcAddressingAnalog => "PLC addressing analog";
        public static string StartByte => "Start byte";
        public static string StartBit => "Start bit";
        public static string Prefix => "Prefix";

        // Parts.
        public static string PartSynchronizationTitle => "Synchronizing part data";
        public static string PartSelectionProgressTitle => "Selecting a part";
        /// <summary>
        /// These two confirmation questions differ only in whether the cells hold values or
        /// formulas.
        /// </summary>
        public static string PartSelectionConfirm => "The part data cells already hold values. Overwrite them?";
        public static string PartSelectionFormulaConfirm => "The part data cells hold formulas. Overwrite them?";
        public static string SelectOnlyOneCellWithPartNumber => "Select only one cell with a part number.";
        public static string SelectePartNumberVariable => "Select a cell of a part number variable.";
        public static string WorksheetHasNoPartNumberVariables => "The worksheet has no part number variables.";
        public static string WorkbookHasNoPartNumberVariables => "The workbook has no part number variables.";
        public static string PartDataBlockDoesNotStartWithPartNrVariable => "The part data block does not start with the part number variable.";
        public static string PartDataBlockIsNotContinuous => "The part data block is not continuous.";
        /// <summary>
        /// {0} takes the variables to order and is appended after the colon.
        /// </summary>
        public static string PleaseOrderPartDataBlockVariables => "Please order the part data block variables: {0}";
        /// <summary>
        /// Not a message but a one-character separator. It is the same '|' character that
        /// MountingPointFunctionNameIsIncorrect names as its separator.
        /// </summary>
        public static string BOMPartDataSeparator => "|";
        /// <summary>
        /// Has two placeholders: the worksheet name, then the row number.
        /// </summary>
        public static string UnableToFindEmptyWorksheetColumnForVariable => "No empty column is left in worksheet '{0}', row {1}.";

        // Macros.
        public static string MacroImportTypicalCompatibilityError => "A macro of representation type '{0}' cannot be imported into a typical of structure '{1}'.";
        public static string PageMacroCantBeImportedToProPanelTypical => "A page macro cannot be imported into a Pro Panel typical.";
        /// <summary>
        /// Has two placeholders, e.g. "value set" and 255 give "The value set is longer than 255
        /// characters." The Extended form adds a third, the macro name.
        /// </summary>
        public static string MacroDataTextTooLongException => "The {0} is longer than {1} characters.";
        public static string MacroDataTextTooLongExtendedException => "The {0} is longer than {1} characters in macro '{2}'.";
        public static string ValueSet => "value set";
        public static string Default => "Default";
        public static string Neutral => "Neutral";
        public static string MultiLine => "Multi-line";
        public static string SingleLine => "Single-line";
        public static string PairCrossReference => "Pair cross-reference";
        public static string Overview => "Overview";
        public static string Graphic => "Graphic";
        public static string PanelLayout => "Panel layout";
        public static string PAndIFlowChart => "P&I flow chart";
        public static string FluidMultiLine => "Fluid multi-line";
        public static string Topology => "Topology";
        public static string Placement3D => "3D placement";
        public static string Functional => "Functional";
        public static string Variant => "Variant";
        public static string First => "(first)";
        public static string Undefined => "(undefined)";

        // Project structures.
        public static string HigherLevelFunction => "Higher-level function";
        public static string MountingLocation => "Mounting location";
        public static string FunctionalAssignment => "Functional assignment";
        public static string InstallationSite => "Installation site";
        public static string UserDefined => "User-defined";
        public static string HigherLevelFunctionNumber => "Higher-level function number";
        public static string MountingSite => "Mounting site";

        // Pro Panel.
        public static string PlaceableFunctions => "Placeable functions {0}";
        public static string RailNameVisible => "Rail name {0}";
        public static string MountingPointPlaceablePartName => "Placeable part";
        /// <summary>
        /// {0} is the header text. MountingPointNameIsEmpty below takes the same argument.
        /// </summary>
        public static string MountingPointNameParseFailed => "The mounting point name could not be read from the header '{0}'.";
        public static string MountingPointNameIsEmpty => "The mounting point name in the header '{0}' is empty.";
        /// <summary>
        /// The placeholder receives the whole entry. A valid entry has the shape
        /// code|architecture|article, with two separators.
        /// </summary>
        public static string MountingPointFunctionNameIsIncorrect => "The mounting point entry '{0}' must hold code, architecture and article separated by '|'.";
        public static string MountingRailsNotFound => "No mounting rails were found.";
        /// <summary>
        /// Has two placeholders, row first, then column, e.g. 5 and 3 give "Wrong function
        /// definition id in row 5, column 3."
        /// </summary>
        public static string WrongFunctionDefinitionId => "Wrong function definition id in row {0}, column {1}.";
        public static string IXREVIO_INVALID_PLACEMENT_OPTION => "The placement option value '{0}' is not valid.";
        public static string ProPanelFilteringSchemesNotSupported => "Pro Panel filtering schemes are not supported by this platform version.";
        /// <summary>
        /// {0} is the scheme name, here and in the next text.
        /// </summary>
        public static string ProPanelFilteringSchemeAlreadyExist => "The filtering scheme '{0}' already exists.";
        public static string ProPanelFilteringSchemeNotExist => "The filtering scheme '{0}' does not exist.";
        /// <summary>
        /// Shown in place of a scheme name. The angle brackets are part of the literal, and it has
        /// no braces, so string.Format leaves it unchanged.
        /// </summary>
        public static string SchemeNotActivatedName => "<not activated>";
        public static string DefaultFilter => "Default filter";
        public static string PlacingMode => "Placing mode";
        /// <summary>
        /// Four placing modes, each combining a horizontal direction with a vertical one.
        /// </summary>
        public static string FromLeftToRightFromTopToBottom => "From left to right, from top to bottom";
        public static string FromLeftToRightFromBottomToTop => "From left to right, from bottom to top";
        public static string FromRightToLeftFromTopToBottom => "From right to left, from top to bottom";
        public static string FromRightToLeftFromBottomToTop => "From right to left, from bottom to top";
        public static string DistanceReference => "Distance reference";
        public static string IntermediateSpaceDistance => "Intermediate space";
        public static string OffsetX => "Offset X";
        public static string OffsetY => "Offset Y";
        public static string RotationAngle => "Rotation angle";
        public static string Spacing => "Spacing";
        public static string Handle => "Handle";
        public static string GraphicalMacro => "Graphical macro";
        /// <summary>
        /// Nine reference points of a 3×3 grid: lower, center and upper rows, each with left,
        /// center and right.
        /// </summary>
        public static string LowerLeft => "Lower left";
        public static string LowerCenter => "Lower center";
        public static string LowerRight => "Lower right";
        public static string CenterLeft => "Center left";
        public static string Center => "Center";
        public static string CenterRight => "Center right";
        public static string UpperLeft => "Upper left";
        public static string UpperCenter => "Upper center";
        public static string UpperRight => "Upper right";
        public static string MountingClearanceForTerminalStrips => "Mounting clearance for terminal strips";
        public static string IncludeMountingClearancesOfParts => "Include mounting clearances of parts";
        public static string ConsiderMountingClearanceInOffset => "Consider mounting clearance in offset";
    }
}

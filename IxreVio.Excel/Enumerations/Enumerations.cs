namespace IxreVio.Excel.Enumerations
{
    // The spreadsheet enumerations that the add-in's files use. Values follow the spreadsheet
    // program's own numbers; a meaning that callers spelt in two ways has one member here and the
    // callers point at it.

    public enum BorderIndexes
    {
        xlDiagonalDown = 5,
        xlDiagonalUp = 6,
        ColoredEdgeLeft = 7,
        ColoredEdgeTop = 8,
        ColoredEdgeBottom = 9,
        ColoredEdgeRight = 10,
        ColoredInnerEdgeVerctical = 11
    }

    public enum LineStyle
    {
        Solid = 1,
        xlLineStyleNone = -4142
    }

    public enum BorderWeight
    {
        xlThin = 2,
        Medium = -4138
    }

    public enum HorizontalAlignments
    {
        SXlGeneral = 1,
        SXlCenter = -4108
    }

    public enum VerticalAlign
    {
        SXlCenter = -4108,
        xlVAlignBottom = -4107
    }

    public enum Pattern
    {
        xlPatternSolid = 1
    }

    public enum LookAt
    {
        xlWhole = 1
    }

    public enum FindLookIn
    {
        xlFormulas = -4123,
        xlValues = -4163,
        Comments = -4144
    }

    public enum SheetVisibility
    {
        SheetVisible = -1,
        SheetHidden = 0,
        SheetVeryHidden = 2
    }

    public enum DVType
    {
        List = 3
    }

    public enum DVAlertStyle
    {
        Stop = 1
    }

    public enum FormatConditionOperator
    {
        Equal = 3
    }

    public enum DeleteShiftDirection
    {
        xlShiftUp = -4162
    }

    public enum CellType
    {
        xlCellTypeAllValidation = -4174
    }

    public enum OfficeDocumentProperties
    {
        String = 4
    }

    public enum ApplicationInternational
    {
        ListSeparator = 5
    }
}

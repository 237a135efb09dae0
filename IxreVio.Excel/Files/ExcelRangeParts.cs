/*
 * Holds the helper objects an ExcelRange hands out for fill, font, borders, data validation,
 * comments and COUNTIF. Each wrapper keeps only the range and works through its Style, FirstCell,
 * XlArea or Edge members, so getters read the first cell while setters go through Style, which
 * widens to whole rows, columns or the sheet. ColorIndexes converts palette indexes to ClosedXML
 * colours and back. Wildcards turns the spreadsheet program's wildcard patterns into regular
 * expressions, used both by ExcelRange.Find and by CountIf.
 */
namespace IxreVio.Excel
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using ClosedXML.Excel;
    using IxreVio.Excel.Enumerations;
    using IxreVio.Excel.Interface;

    /// <summary>
    /// Palette indexes to and from ClosedXML colours; -4142 (none) and -4105 (automatic) are the
    /// spreadsheet program's special indexes.
    /// </summary>
    internal static class ColorIndexes
    {
        public const int Automatic = -4105;
        private const int SystemForeground = 64;

        public static XLColor ToColor(int index)
        {
            // Both special indexes are stored as the SystemForeground palette entry.
            return index == Automatic || index == ExcelColorIndex.None ? XLColor.FromIndex(SystemForeground) : XLColor.FromIndex(index);
        }

        /// <summary>
        /// An indexed colour comes back as its index, except that SystemForeground reads as
        /// Automatic, so ToColor(Automatic) reads back as Automatic. An RGB colour is matched
        /// against palette entries 1 to 56 and gives the first with equal ARGB. Theme colours and
        /// unmatched ones give whenNotIndexed.
        /// </summary>
        public static int FromColor(XLColor color, int whenNotIndexed)
        {
            if (color.ColorType == XLColorType.Indexed)
            {
                return color.Indexed == SystemForeground ? Automatic : color.Indexed;
            }
            if (color.ColorType == XLColorType.Color)
            {
                for (var index = 1; index <= 56; index++)
                {
                    if (XLColor.FromIndex(index).Color.ToArgb() == color.Color.ToArgb())
                    {
                        return index;
                    }
                }
            }
            return whenNotIndexed;
        }
    }

    /// <summary>
    /// The spreadsheet's wildcards: "*" any text, "?" any one character, "~" takes the next
    /// character as it is; case is ignored.
    /// </summary>
    internal static class Wildcards
    {
        /// <summary>
        /// The pattern is anchored at both ends, so the whole text must match: "a*c" becomes ^a.*c$
        /// and matches "ABC" but not "abcd". A lone "~" at the end has no next character and is
        /// matched literally. Singleline lets "*" and "?" match line breaks too.
        /// </summary>
        public static Regex ToRegex(string pattern)
        {
            var text = new System.Text.StringBuilder("^");
            for (var i = 0; i < pattern.Length; i++)
            {
                var c = pattern[i];
                if (c == '~' && i + 1 < pattern.Length)
                {
                    text.Append(Regex.Escape(pattern[++i].ToString()));
                }
                else if (c == '*')
                {
                    text.Append(".*");
                }
                else if (c == '?')
                {
                    text.Append('.');
                }
                else
                {
                    text.Append(Regex.Escape(c.ToString()));
                }
            }
            return new Regex(text.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }

    internal class ExcelInterior : IInterior
    {
        private readonly ExcelRange _range;

        public ExcelInterior(ExcelRange range)
        {
            _range = range;
        }

        public int ColorIndex
        {
            get
            {
                // The getter reads the first cell; a fill with no pattern counts as none whatever
                // its colour.
                var fill = _range.FirstCell.Style.Fill;
                return fill.PatternType == XLFillPatternValues.None ? ExcelColorIndex.None : ColorIndexes.FromColor(fill.BackgroundColor, ExcelColorIndex.None);
            }
            set
            {
                var fill = _range.Style.Fill;
                // Setting none clears the pattern and leaves the colour; any other index sets the
                // background colour only.
                if (value == ExcelColorIndex.None)
                {
                    fill.PatternType = XLFillPatternValues.None;
                }
                else
                {
                    fill.BackgroundColor = ColorIndexes.ToColor(value);
                }
            }
        }

        public Pattern Pattern
        {
            set { _range.Style.Fill.PatternType = XLFillPatternValues.Solid; }
        }
    }

    internal class ExcelFont : IExcelFont
    {
        private readonly ExcelRange _range;

        public ExcelFont(ExcelRange range)
        {
            _range = range;
        }

        public int ColorIndex
        {
            // A font colour outside the palette, such as a theme colour, reads as Automatic. The
            // setter stores the Text1 theme colour for none and automatic, which therefore reads
            // back as Automatic.
            get { return ColorIndexes.FromColor(_range.FirstCell.Style.Font.FontColor, ColorIndexes.Automatic); }
            set
            {
                _range.Style.Font.FontColor = value == ColorIndexes.Automatic || value == ExcelColorIndex.None
                    ? XLColor.FromTheme(XLThemeColor.Text1)
                    : XLColor.FromIndex(value);
            }
        }

        public bool Bold
        {
            set { _range.Style.Font.Bold = value; }
        }
    }

    internal class ExcelBorders : IExcelBorders
    {
        private readonly ExcelRange _range;

        public ExcelBorders(ExcelRange range)
        {
            _range = range;
        }

        public IExcelBorder this[BorderIndexes index] => new ExcelBorder(_range, index);
    }

    /// <summary>
    /// One edge of a range: the edges are the outer sides, the inner vertical is the right side of
    /// every column but the last, the diagonals cross each cell.
    /// </summary>
    internal class ExcelBorder : IExcelBorder
    {
        private readonly ExcelRange _range;
        private readonly BorderIndexes _index;

        public ExcelBorder(ExcelRange range, BorderIndexes index)
        {
            _range = range;
            _index = index;
        }

        /// <summary>
        /// Any style other than none only switches on a thin line when the first cell has no line
        /// on that edge, so an existing weight is kept; none removes the edge.
        /// </summary>
        public LineStyle LineStyle
        {
            set
            {
                if (value == LineStyle.xlLineStyleNone)
                {
                    SetStyle(XLBorderStyleValues.None);
                }
                else if (GetStyle() == XLBorderStyleValues.None)
                {
                    SetStyle(XLBorderStyleValues.Thin);
                }
            }
        }

        public BorderWeight Weight
        {
            // Medium stays medium; every other weight becomes thin.
            set { SetStyle(value == BorderWeight.Medium ? XLBorderStyleValues.Medium : XLBorderStyleValues.Thin); }
        }

        public int ColorIndex
        {
            set
            {
                var edge = _range.Edge(_index);
                // A single-column range has no inner vertical edge, so the colour is dropped.
                if (edge == null)
                {
                    return;
                }
                var color = ColorIndexes.ToColor(value);
                var border = edge.Style.Border;
                switch (_index)
                {
                    case BorderIndexes.ColoredEdgeLeft: border.LeftBorderColor = color; break;
                    case BorderIndexes.ColoredEdgeTop: border.TopBorderColor = color; break;
                    case BorderIndexes.ColoredEdgeBottom: border.BottomBorderColor = color; break;
                    case BorderIndexes.ColoredEdgeRight:
                    // The inner vertical is drawn as the right border of every column but the last
                    // (see Edge).
                    case BorderIndexes.ColoredInnerEdgeVerctical: border.RightBorderColor = color; break;
                    default: border.DiagonalBorderColor = color; break;
                }
            }
        }

        private XLBorderStyleValues GetStyle()
        {
            // The current style is read from the first cell only.
            var border = _range.FirstCell.Style.Border;
            switch (_index)
            {
                case BorderIndexes.ColoredEdgeLeft: return border.LeftBorder;
                case BorderIndexes.ColoredEdgeTop: return border.TopBorder;
                case BorderIndexes.ColoredEdgeBottom: return border.BottomBorder;
                case BorderIndexes.ColoredEdgeRight:
                case BorderIndexes.ColoredInnerEdgeVerctical: return border.RightBorder;
                default: return border.DiagonalBorder;
            }
        }

        private void SetStyle(XLBorderStyleValues style)
        {
            var edge = _range.Edge(_index);
            if (edge == null)
            {
                return;
            }
            var border = edge.Style.Border;
            switch (_index)
            {
                case BorderIndexes.ColoredEdgeLeft: border.LeftBorder = style; break;
                case BorderIndexes.ColoredEdgeTop: border.TopBorder = style; break;
                case BorderIndexes.ColoredEdgeBottom: border.BottomBorder = style; break;
                case BorderIndexes.ColoredEdgeRight:
                case BorderIndexes.ColoredInnerEdgeVerctical: border.RightBorder = style; break;
                // Both diagonals share one DiagonalBorder style, so the later setting wins for
                // both. Only xlDiagonalDown sets the down flag, and every other index reaching
                // this switch sets the up flag.
                case BorderIndexes.xlDiagonalDown:
                    border.DiagonalBorder = style;
                    border.DiagonalDown = style != XLBorderStyleValues.None;
                    break;
                default:
                    border.DiagonalBorder = style;
                    border.DiagonalUp = style != XLBorderStyleValues.None;
                    break;
            }
        }
    }

    /// <summary>
    /// Data validation kept in the workbook file. A list from items is stored with commas between
    /// the items, as the file format wants, and handed out with the application's list separator.
    /// </summary>
    internal class ExcelValidation : IValidation
    {
        private readonly ExcelRange _range;

        public ExcelValidation(ExcelRange range)
        {
            _range = range;
        }

        /// <summary>
        /// The current culture's list separator, which is ";" in many cultures.
        /// </summary>
        private static string ListSeparator => CultureInfo.CurrentCulture.TextInfo.ListSeparator;

        /// <summary>
        /// A formula1 starting with "=" is a reference or formula and is stored without the "=".
        /// Anything else is a literal list: with ";" as separator, "a;b" is stored as "a,b" inside
        /// quotes. The validation is always an in-cell list that stops invalid entries.
        /// </summary>
        public void Add(DVType type, DVAlertStyle alertStyle, string formula1, FormatConditionOperator conditionOperator)
        {
            var validation = _range.XlArea.CreateDataValidation();
            if (formula1.StartsWith("="))
            {
                validation.List(formula1.Substring(1), true);
            }
            else
            {
                validation.List("\"" + formula1.Replace(ListSeparator, ",") + "\"", true);
            }
            validation.ErrorStyle = XLErrorStyle.Stop;
            validation.Operator = XLOperator.EqualTo;
        }

        public void Delete()
        {
            // Clears validation from every cell of the rectangle, not only the first.
            _range.XlArea.Clear(XLClearOptions.DataValidation);
        }

        /// <summary>
        /// Read from the first cell; it throws when that cell has none, so Type and Formula1 need a
        /// validation in place.
        /// </summary>
        private IXLDataValidation Existing
        {
            get
            {
                var cell = _range.FirstCell;
                if (!cell.HasDataValidation)
                {
                    throw new InvalidOperationException("The cell " + _range.Address + " has no validation.");
                }
                return cell.GetDataValidation();
            }
        }

        public int Type => (int)Existing.AllowedValues;

        public string Formula1
        {
            get
            {
                var value = Existing.Value ?? string.Empty;
                // Quoted text is a literal list and gets the local separator back, so Add followed
                // by Formula1 returns "a;b" unchanged. Anything else is a reference and gets its
                // "=" back.
                if (value.StartsWith("\"") && value.EndsWith("\"") && value.Length >= 2)
                {
                    return value.Substring(1, value.Length - 2).Replace(",", ListSeparator);
                }
                return "=" + value;
            }
        }

        public bool IgnoreBlank
        {
            // Unlike Existing, these setters go straight to the first cell's validation without
            // testing HasDataValidation.
            set { _range.FirstCell.GetDataValidation().IgnoreBlanks = value; }
        }

        public bool InCellDropdown
        {
            set { _range.FirstCell.GetDataValidation().InCellDropdown = value; }
        }
    }

    internal class ExcelComment : IComment
    {
        public ExcelComment(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    /// <summary>
    /// COUNTIF: a criteria counts the cells equal to it, "*" and "?" standing for any text and
    /// any one character (text cells only), case ignored; a leading "&lt;&gt;" counts the others.
    /// </summary>
    internal class ExcelWorksheetFunction : IWorksheetFunction
    {
        /// <summary>
        /// A leading "=" is dropped as a plain comparison. Blank cells match only an empty
        /// criteria; text cells go through the wildcard regex; other values are compared as
        /// current-culture text without wildcards. Example: "&lt;&gt;a*" over "apple", "Bob" and a
        /// blank counts 2, because only "apple" matches and the match is inverted.
        /// </summary>
        public double CountIf(IExcelRange range, string criteria)
        {
            var negate = criteria.StartsWith("<>");
            var pattern = negate ? criteria.Substring(2) : criteria.StartsWith("=") ? criteria.Substring(1) : criteria;
            var regex = Wildcards.ToRegex(pattern);
            var count = 0;
            // The range is walked with its own enumerator, so a Cells range gives one item per
            // cell.
            foreach (var cell in range)
            {
                var value = cell.Value;
                bool match;
                if (value == null)
                {
                    match = pattern.Length == 0;
                }
                else if (value is string)
                {
                    match = regex.IsMatch((string)value);
                }
                else
                {
                    match = string.Equals(Convert.ToString(value, CultureInfo.CurrentCulture), pattern, StringComparison.OrdinalIgnoreCase);
                }
                if (match != negate)
                {
                    count++;
                }
            }
            return count;
        }
    }
}

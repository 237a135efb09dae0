/*
 * Describes a modal dialog that collects settings for inserting or editing a table: text styles
 * for the caption, header, content and note, border and inner line styles, sorting, column order
 * and cell data. Style flags are CheckState values, which allow an indeterminate state besides
 * checked and unchecked. After ShowDialog returns, callers read the properties individually or get
 * them combined from GetTableSettings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore {
    public interface IInsertTableForm : IDisposable {
        CheckState AutoSizeText { get; }
        FlexColor BorderLinesColor { get; }
        LPattern BorderLinesPattern { get; }
        ValueHolder BorderLinesWidth { get; }
        string Caption { get; }
        FlexAlignment CaptionAlignment { get; }
        CheckState CaptionBold { get; }
        FlexColor CaptionColor { get; }
        string CaptionFont { get; }
        CheckState CaptionItalic { get; }
        float CaptionSize {get;}
        /// <summary>
        /// Content holds cell text as strings and ContentData holds cell values as objects, both as
        /// two-dimensional arrays.
        /// </summary>
        string[,] Content { get; }
        FlexLocation ContentLocation { get; }
        FlexSpacing ContentSpacing { get; }
        CheckState ContentBold { get; }
        FlexColor ContentColor { get; }
        object[,] ContentData { get; }
        string ContentFont { get; }
        CheckState ContentItalic { get; }
        float ContentSize { get; }
        /// <summary>
        /// The only settable property in this interface, so a caller can hand in an existing table
        /// occurrence before showing the dialog.
        /// </summary>
        BaseOccurrence EditedTable { get; set; }
        FlexLocation HeaderLocation { get; }
        FlexSpacing HeaderSpacing { get; }
        CheckState HeaderBold { get; }
        FlexColor HeaderColor { get; }
        string HeaderFont { get; }
        CheckState HeaderItalic { get; }
        float HeaderSize { get; }
        FlexColor InnerLinesColor { get; }
        LPattern InnerLinesPattern { get; }
        ValueHolder InnerLinesWidth { get; }
        bool MultiSelect { get; }
        string Note { get; }
        CheckState NoteBold { get; }
        FlexColor NoteColor { get; }
        string NoteFont { get; }
        FlexAlignment NoteAlignment { get; }
        CheckState NoteItalic { get; }
        float NoteSize { get; }
        int SortColumn { get; }
        SortedOrder SortOrder { get; }
        CheckState UseCaption { get; }
        CheckState UseHeader { get; }
        CheckState UseNote { get; }

        /// <summary>
        /// Column order changes are given as a list of integer pairs.
        /// </summary>
        List<Tuple<int, int>> ColumnReorder { get; }


        TableSettings GetTableSettings();

        /// <summary>
        /// Returns the standard Windows Forms DialogResult, so callers can check for OK or Cancel
        /// before reading any values.
        /// </summary>
        DialogResult ShowDialog();
    }
}

/*
 * Tags header cells as mounting-rail or mounting-point columns by writing a marker text as the
 * cell's comment. It also tells whether a given cell lies in a tagged column by reading the
 * comment of row 1 in that column. ProPanelCellsCollector searches row-1 comments for these same
 * marker texts.
 */
using IxreVio.Excel.Interface;

namespace IxreVio.BusinnesLogic.ProPanel
{
    public class ProPanelTypicalMarking
    {
        public const string MountingRailMarker = "MountingRailMarker";
        public const string MountingPointMarker = "MountingPointMarker";
        private readonly IWorksheet worksheet;

        public ProPanelTypicalMarking(IWorksheet activeWorksheet) { worksheet = activeWorksheet; }

        /// <summary>
        /// Marking accepts any header row, but IsMountingRailCell, IsMountingPointCell and the
        /// collector look only at row 1, so a marker placed elsewhere is not found by them.
        /// </summary>
        public void MarkCellAsPlaceableFunction(int headerRow, int column)
        {
            WriteTextAsComment(worksheet.Cells[headerRow, column], MountingRailMarker);
        }

        public void MarkCellAsPlaceablePart(int headerRow, int column)
        {
            WriteTextAsComment(worksheet.Cells[headerRow, column], MountingPointMarker);
        }

        public static bool IsMountingRailCell(IExcelRange activeCell)
        {
            bool result = false;

            string commentText = ReadTextFromComment(FindHeaderCell(activeCell.Worksheet, activeCell.Column));
            // Only a comment whose whole text equals the marker counts, matching the collector's
            // whole-text search.
            if (!string.IsNullOrEmpty(commentText) && commentText == MountingRailMarker)
            {
                result = true;
            }

            return result;
        }

        public static bool IsMountingPointCell(IExcelRange activeCell)
        {
            bool result = false;

            string commentText = ReadTextFromComment(FindHeaderCell(activeCell.Worksheet, activeCell.Column));
            if (!string.IsNullOrEmpty(commentText) && commentText == MountingPointMarker)
            {
                result = true;
            }

            return result;
        }

        private static IExcelRange FindHeaderCell(IWorksheet worksheet, int column)
        {
            return worksheet.Cells[1, column];
        }

        private static void WriteTextAsComment(IExcelRange oneCell, string text)
        {
            if (oneCell != null)
            {
                // Clearing first makes the marker replace any earlier comment, so a column marked
                // as a point and then as a rail carries only the rail marker.
                oneCell.ClearComments();
                oneCell.AddComment(text);
            }
        }

        private static string ReadTextFromComment(IExcelRange oneCell)
        {
            string text = string.Empty;

            if ((oneCell != null) && (oneCell.Comment != null))
            {
                text = oneCell.Comment.Text;
            }

            return text;
        }

    }
}

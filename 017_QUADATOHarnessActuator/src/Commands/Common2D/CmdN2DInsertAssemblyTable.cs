/*
 * Fills the hooks of CmdN2DInsertTableBase for an assembly table. CreateTable makes an
 * OccNAssemblyTable, and the content, content data and default column widths are read from that
 * occurrence. The renderable is an R2DAssemblyTable with a translated caption and
 * AssemblyTableCols columns. The casts of _occ rely on the base Execute running CreateTable before
 * the other hooks.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
    public class CmdN2DInsertAssemblyTable : CmdN2DInsertTableBase
    {
        public CmdN2DInsertAssemblyTable(Flex2DDrawing drawing2D, IRenderable parentNode) : base(drawing2D, parentNode)
        {
        }

        public CmdN2DInsertAssemblyTable(Flex2DDrawing drawing, Point3 position) : base(drawing, position)
        {
        }

        protected override string GetLrsKeyForDesc(int stage)
        {
            // The same description key is returned for every stage.
            return "csdPlaceDrawing";
        }

        protected override BaseGraphOcc CreateTable(Flex2DDrawing drawing)
        {
            // The drawing argument is the one the base Execute passes in, so the occurrence
            // belongs to that drawing.
            return new OccNAssemblyTable(drawing);
        }

        protected override string GetCaption()
        {
            return Singleton<UserTranslation>.Instance["Nailboard", "AssemblyTableCaption"];
        }

        protected override TableColumns GetColumns(bool init)
        {
            return new AssemblyTableCols(init);
        }

        protected override float[] GetColumnWidths(string[,] content, object[,] contentData)
        {
            // Widths come from the occurrence's defaults for the content and data the base just
            // gathered.
            return ((OccNAssemblyTable) _occ).GetDefaultColWidths(content, contentData);
        }

        protected override IRenderable GetRenderable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption,
            string note, TableColumns columns, float[] widths, TableSettings tsets, bool register)
        {
            // The as-cast gives null for any other column type; GetColumns here always supplies
            // AssemblyTableCols. Unlike the other table commands, register is passed on as
            // received.
            return new R2DAssemblyTable(topPosition, bottomPosition, content, caption, note, columns as AssemblyTableCols,
                widths, tsets,register);
        }

        protected override string[,] GetTableContent()
        {
            // The cast throws InvalidCastException if _occ is not the OccNAssemblyTable created by
            // CreateTable.
            return ((OccNAssemblyTable) _occ).GetTableContent();
        }

        protected override object[,] GetTableContentData()
        {
            return ((OccNAssemblyTable)_occ).GetTableContentData();
        }
    }
}

/*
 * Fills the hooks of the shared table-insertion command for the surface protection table of a
 * nailboard drawing. CreateTable builds an OccNSurfProtectionTable. Later hooks cast _occ back to
 * that type to get text content, cell data and default column widths. GetColumns and GetRenderable
 * pair SurfProtTableCols with an R2DSurfProtTable. SetTableContent refreshes that renderable from
 * the data grid.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
    /// <summary>
    /// Command class for "inserting" the surface protection table
    /// of a nailboard drawing.
    /// </summary>
    public class CmdN2DInsertSurfProtTable : CmdN2DInsertTableBase
    {
        public CmdN2DInsertSurfProtTable(Flex2DDrawing drawing, IRenderable parentNode)
                : base(drawing, parentNode) { }

        public CmdN2DInsertSurfProtTable(Flex2DDrawing drawing,  Point3 position)
                : base(drawing, position) { }

        /// <summary>
        /// Every stage of this command returns the same description key.
        /// </summary>
        protected override string GetLrsKeyForDesc(int stage)
        {
            return "csdPlaceDrawing";
        }

        public override object Clone()
        {
            // The clone is built through the parent-node constructor, so it carries only the
            // drawing and parent node.
            return new CmdN2DInsertSurfProtTable(Drawing, _parentNode);
        }

        protected override BaseGraphOcc CreateTable(Flex2DDrawing drawing)
        {
            // The occurrence is built from the drawing handed in by the base command.
            return new OccNSurfProtectionTable(drawing);
        }

        protected override string[,] GetTableContent()
        {
            return ((OccNSurfProtectionTable)_occ).GetTableContent();
        }

        protected override object[,] GetTableContentData()
        {
            return ((OccNSurfProtectionTable)_occ).GetTableContentData();
        }

        protected override float[] GetColumnWidths(string[,] content, object[,] contentData)
        {
            // The occurrence works out the widths from the same text and data grids that the base
            // command passes in.
            return ((OccNSurfProtectionTable)_occ).GetDefaultColWidths(content, contentData);
        }

        protected override Graphics.Renderables.Lib2D.TableColumns GetColumns(bool init)
        {
            return new SurfProtTableCols(init);
        }

        protected override string GetCaption()
        {
            return Singleton<UserTranslation>.Instance["Nailboard", "SurfaceProtectionTableCaption"];
        }

        protected override Graphics.Renderables.Common.IRenderable GetRenderable(Point3 topPosition, Point3 bottomPosition,
                         string[,] content, string caption, string note,
                         Graphics.Renderables.Lib2D.TableColumns columns, float[] widths, TableSettings tsets, bool register)
        {
            // The as-cast yields null for any other column type; GetColumns is what supplies the
            // matching SurfProtTableCols.
            return new R2DSurfProtTable(topPosition, bottomPosition, content, caption, note, columns as SurfProtTableCols, widths, tsets, register);
        }

        /// <summary>
        /// Only the data grid is handed to the renderable here. The cast assumes _CreatedEntity was
        /// produced by GetRenderable.
        /// </summary>
        protected override void SetTableContent(string[,] content, object[,] contentData)
        {
            ((R2DSurfProtTable)_CreatedEntity).SetTableData(contentData);
        }
    }
}

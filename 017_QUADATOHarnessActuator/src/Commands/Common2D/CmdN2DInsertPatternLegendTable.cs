/*
 * Fills the hooks of the shared table-insertion command for the pattern legend table of a
 * nailboard drawing. CreateTable builds the OccNPatternLegendTable occurrence. The content, data
 * and column-width hooks all cast _occ to that type, so they depend on the occurrence having come
 * from CreateTable. GetColumns and GetRenderable pair PatternLegendTableCols with an
 * R2DPatternLegendTable. SetTableContent later pushes both the data grid and the text grid into
 * that renderable.
 */
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
    /// <summary>
    /// Command class for "inserting" the pattern legend table
    /// of a nailboard drawing.
    /// </summary>
    public class CmdN2DInsertPatternLegendTable : CmdN2DInsertTableBase
    {
        public CmdN2DInsertPatternLegendTable(Flex2DDrawing drawing, IRenderable parentNode)
                : base(drawing, parentNode) { }

        public CmdN2DInsertPatternLegendTable(Flex2DDrawing drawing, Point3 position)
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
            // The clone is built through the parent-node constructor, so it starts from the
            // drawing and parent node only.
            return new CmdN2DInsertPatternLegendTable(Drawing, _parentNode);
        }

        protected override BaseGraphOcc CreateTable(Flex2DDrawing drawing)
        {
            return new OccNPatternLegendTable(Drawing);
        }

        protected override string[,] GetTableContent()
        {
            return ((OccNPatternLegendTable)_occ).GetTableContent();
        }

        protected override object[,] GetTableContentData()
        {
            return ((OccNPatternLegendTable)_occ).GetTableContentData();
        }

        /// <summary>
        /// The occurrence works out the widths from the same text and data grids that the base
        /// command passes in.
        /// </summary>
        protected override float[] GetColumnWidths(string[,] content, object[,] contentData)
        {
            return ((OccNPatternLegendTable)_occ).GetDefaultColWidths(content, contentData);
        }

        protected override Graphics.Renderables.Lib2D.TableColumns GetColumns(bool init)
        {
            return new PatternLegendTableCols(init);
        }

        protected override string GetCaption()
        {
            // The caption is looked up in the user translation table under the Nailboard section.
            return Singleton<UserTranslation>.Instance["Nailboard", "PatternLegendTableCaption"];
        }

        protected override IRenderable GetRenderable(Point3 topPosition, Point3 bottomPosition,
                         string[,] content, string caption, string note,
                         Graphics.Renderables.Lib2D.TableColumns columns, float[] widths, TableSettings tsets, bool register)
        {
            // The as-cast yields null for any other column type; GetColumns is what supplies the
            // matching PatternLegendTableCols.
            return new R2DPatternLegendTable(topPosition, bottomPosition, content, caption, note, columns as PatternLegendTableCols, widths, tsets, register);
        }

        /// <summary>
        /// Sets the data grid first, then the text grid. Both casts assume _CreatedEntity is the
        /// R2DPatternLegendTable made by GetRenderable.
        /// </summary>
        protected override void SetTableContent(string[,] content, object[,] contentData)
        {
            ((R2DPatternLegendTable)_CreatedEntity).SetTableData(contentData);

            ((R2DPatternLegendTable)_CreatedEntity).SetTableContent(content);
        }

        /// <summary>
        /// This table type uses a fixed cell height of 1.
        /// </summary>
        protected override float CellHeight { get { return 1.0f; } }
    }
}

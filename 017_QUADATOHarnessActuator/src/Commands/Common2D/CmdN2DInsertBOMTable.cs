/*
 * Places a bill-of-materials table through the shared table-insert flow, either interactively
 * under a parent node or directly at a given position. The base command asks for a table
 * occurrence, its content, cell data, column widths, columns, caption and renderable. Each hook
 * here answers with the BOM variants, and the content and widths are read back from the occurrence
 * made by CreateTable.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using LRS = QUADATO.Harness.Common.LrsSystem.LRS;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
    public class CmdN2DInsertBOMTable : CmdN2DInsertTableBase
    {
        public CmdN2DInsertBOMTable(Flex2DDrawing nailboard, IRenderable parentNode)
            : base(nailboard, parentNode) { }
        /// <summary>
        /// New Constructor used for dynamic placement
        /// </summary>
        /// <param name="drawing"></param>
        /// <param name="position"></param>
        public CmdN2DInsertBOMTable(Flex2DDrawing drawing, Point3 position) : base(drawing, position) { }

        protected override string GetLrsKeyForDesc(int stage) => "csdPlaceDrawing";

        protected override BaseGraphOcc CreateTable(Flex2DDrawing drawing) => new OccNBOMTable(Drawing);

        /// <summary>
        /// These casts assume _occ was created by CreateTable and is therefore an OccNBOMTable.
        /// </summary>
        protected override string[,] GetTableContent() => ((OccNBOMTable)_occ).GetTableContent();
        protected override object[,] GetTableContentData() => ((OccNBOMTable)_occ).GetTableContentData();

        /// <summary>
        /// Widths are the occurrence's defaults for the content and cell data passed in.
        /// </summary>
        protected override float[] GetColumnWidths(string[,] content, object[,] contentData) => ((OccNBOMTable)_occ).GetDefaultColWidths(content, contentData);

        /// <summary>
        /// The clone uses the interactive constructor, so it carries no placement position.
        /// </summary>
        public override object Clone() =>new CmdN2DInsertBOMTable(Drawing, _parentNode);

        /// <summary>
        /// The flag is passed straight to the BOM column set.
        /// </summary>
        protected override TableColumns GetColumns(bool init)=>new BOMTableCols(init);

        /// <summary>
        /// The caption is looked up in the user translation table under the Nailboard section.
        /// </summary>
        protected override string GetCaption() => UserTranslation.Instance["Nailboard", "BOMListCaption"];

        protected override IRenderable GetRenderable(Point3 topPosition, Point3 bottomPosition, string[,] content, string caption, string note, TableColumns columns, float[] widths, TableSettings tsets, bool register) =>
            new R2DBOMTable(Point3.Zero, bottomPosition, content, caption,"", columns as BOMTableCols, widths, tsets, true);

    }
}

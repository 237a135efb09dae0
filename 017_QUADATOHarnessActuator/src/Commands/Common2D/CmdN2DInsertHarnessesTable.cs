/*
 * Fills the hooks of CmdN2DInsertTableBase for a harnesses table. CreateTable makes an
 * OccNHarnessesTable; content, content data and default column widths are read from it, and the
 * renderable is an R2DHarnessesTable with a translated caption. The hooks that cast _occ expect
 * CreateTable to have run first, as the base Execute does.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
    public class CmdN2DInsertHarnessesTable : CmdN2DInsertTableBase
    {
        public CmdN2DInsertHarnessesTable(Flex2DDrawing nailboard, IRenderable parentNode) : base(nailboard, parentNode)
        {
        }

        public CmdN2DInsertHarnessesTable(Flex2DDrawing nailboard, Point3 position) : base(nailboard, position)
        {
        }

        public override object Clone()
        {
            // The clone uses the parent-node constructor, so it does not copy a position set
            // through the other constructor.
            return new CmdN2DInsertHarnessesTable(this.Drawing, this._parentNode);
        }

        protected override string GetLrsKeyForDesc(int stage)
        {
            // One description key serves every stage.
            return "csdPlaceDrawing";
        }

        protected override BaseGraphOcc CreateTable(Flex2DDrawing drawing)
        {
            // The Drawing property is used, not the argument; the base Execute passes Drawing, so
            // there both refer to the same drawing.
            return new OccNHarnessesTable(Drawing);
        }

        protected override string[,] GetTableContent()
        {
            // Throws InvalidCastException if _occ is not the OccNHarnessesTable from CreateTable.
            return ((OccNHarnessesTable)_occ).GetTableContent();
        }

        protected override object[,] GetTableContentData()
        {
            return ((OccNHarnessesTable) _occ).GetTableContentData();
        }

        protected override float[] GetColumnWidths(string[,] content, object[,] contentData)
        {
            return ((OccNHarnessesTable)_occ).GetDefaultColWidths(content, contentData);
        }

        protected override TableColumns GetColumns(bool init)
        {
            // The init flag is passed through; the base Execute uses true.
            return new HarnessesTableCols(init);
        }

        protected override string GetCaption()
        {
            return Singleton<UserTranslation>.Instance["Nailboard", "HarnessesTableCaption"];
        }

        protected override IRenderable GetRenderable(Point3 topPosition, Point3 bottomPosition, string[,] content,
            string caption, string note, TableColumns columns, float[] widths, TableSettings tsets, bool register)
        {
            // The renderable is anchored at Point3.Zero with an empty note, which matches what the
            // base Execute passes. tsets and register are not forwarded, and the columns become
            // null if they are not HarnessesTableCols.
            return new R2DHarnessesTable(Point3.Zero, bottomPosition, content, caption, "",
                columns as HarnessesTableCols, widths, true);
        }
    }
}

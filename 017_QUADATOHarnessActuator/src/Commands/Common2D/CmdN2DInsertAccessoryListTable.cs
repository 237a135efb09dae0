/*
 * Fills the hooks of CmdN2DInsertTableBase for an accessory list table. CreateTable makes an
 * OccNAccessoryListTable, and the content, content data and default column widths are then read
 * back from that occurrence. GetRenderable wraps them in an R2DAccessoryListTable with a
 * translated caption. The hooks that read _occ depend on the base Execute assigning _occ from
 * CreateTable before it asks for content, data or widths.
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
    public class CmdN2DInsertAccessoryListTable : CmdN2DInsertTableBase
    {
        public CmdN2DInsertAccessoryListTable(Flex2DDrawing drawing, IRenderable parentNode) : base(drawing, parentNode)
        {
        }

        public CmdN2DInsertAccessoryListTable(Flex2DDrawing drawing, Point3 position) : base(drawing, position)
        {
        }

        protected override string GetLrsKeyForDesc(int stage)
        {
            // Every stage returns the same description key.
            return "csdPlaceDrawing";
        }

        protected override BaseGraphOcc CreateTable(Flex2DDrawing drawing)
        {
            return new OccNAccessoryListTable(drawing);
        }

        protected override string[,] GetTableContent()
        {
            // The cast expects _occ to be the OccNAccessoryListTable built by CreateTable; any
            // other type throws InvalidCastException.
            return ((OccNAccessoryListTable) _occ).GetTableContent();
        }

        protected override object[,] GetTableContentData()
        {
            return ((OccNAccessoryListTable)_occ).GetTableContentData();
        }

        protected override float[] GetColumnWidths(string[,] content, object[,] contentData)
        {
            return ((OccNAccessoryListTable)_occ).GetDefaultColWidths(content, contentData);
        }

        public override object Clone()
        {
            // The clone uses the parent-node constructor, so its position stays at the base
            // default Point3.Invalid rather than this command's position.
            return new CmdN2DInsertAccessoryListTable(this.Drawing, this._parentNode);
        }

        protected override TableColumns GetColumns(bool init)
        {
            // The init flag is handed straight to the column set; the base Execute passes true.
            return new AccessoryListTableCols(init);
        }

        protected override string GetCaption()
        {
            return Singleton<UserTranslation>.Instance["Nailboard", "AccessoryListCaption"];
        }

        protected override IRenderable GetRenderable(Point3 topPosition, Point3 bottomPosition, string[,] content,
            string caption, string note, TableColumns columns, float[] widths, TableSettings tsets, bool register)
        {
            // The as-cast yields null for any other column type; GetColumns in this class always
            // returns AccessoryListTableCols. The final argument is the literal true, whatever
            // register holds.
            return new R2DAccessoryListTable(topPosition, bottomPosition, content, caption, note,
                columns as AccessoryListTableCols, widths, tsets, true);
        }
    }
}

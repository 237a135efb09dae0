/*
 * Template for commands that insert a 2D table into a drawing. Execute creates the table
 * occurrence through CreateTable, adds it to the drawing, and gathers columns, content, content
 * data and widths from the subclass hooks. It then builds the renderable and attaches it to the
 * parent node. With a valid position from the constructor, the table is moved there and the
 * command finishes at once. Otherwise an OpN2DPlaceDrawing operator carries the table, and the
 * command waits for its events. A refused Add on the parent node breaks the command.
 */
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage(category: "Spelling", checkId: "SP2100",
        Justification = "Please ignore this mistake.")]
    public abstract class CmdN2DInsertTableBase : BaseN2DPlaceCommand
    {
        protected abstract BaseGraphOcc CreateTable(Flex2DDrawing drawing);

        protected abstract string[,] GetTableContent();

        protected abstract object[,] GetTableContentData();

        protected abstract float[] GetColumnWidths(string[,] content, object[,] contentData);

        protected abstract TableColumns GetColumns(bool init);

        protected abstract string GetCaption();

        protected abstract IRenderable GetRenderable(Point3 topPosition, Point3 bottomPosition, string[,] content,
            string caption, string note, TableColumns columns, float[] widths, TableSettings tsets, bool register);

        /// <summary>
        /// Stays Point3.Invalid with the parent-node constructor; PlaceTableToPosition tests
        /// IsValid on it to choose direct or interactive placement.
        /// </summary>
        private Point3 _position = Point3.Invalid;

        public CmdN2DInsertTableBase(Flex2DDrawing drawing,
            IRenderable parentNode) : base(drawing, parentNode)
        {
        }

        public CmdN2DInsertTableBase(Flex2DDrawing drawing,
            Point3 position) : base(drawing, drawing.CurrentView.Scene)
        {
            _position = position;
        }

        /// <summary>
        /// Hook called after the renderable is built; subclasses may use it to push the gathered
        /// content on.
        /// </summary>
        protected virtual void SetTableContent(string[,] content, object[,] contentData)
        {
            // Do nothing in base class
        }
        /// <summary>
        /// Height per entry of the content's second dimension, used only for the initial bounds.
        /// </summary>
        protected virtual float CellHeight => 0.008f;

        public override void Execute()
        {
            base.Execute();

            // _occ must be set here, before the content hooks, because the derived hooks read
            // their data from it.
            _occ = CreateTable(Drawing);
            Drawing.AddOccurrence(_occ);

            TableColumns cols = GetColumns(true);
            cols.UpdateCustomPropsList(Drawing);

            string[,] content = GetTableContent();
            object[,] contentData = GetTableContentData();
            float[] widths = GetColumnWidths(content, contentData);

            // The first dimension is scaled by 0.02 and the second by -CellHeight. For example, a
            // 5 by 10 array gives (0.1, -0.08, 0) with the default 0.008, so the y extent is
            // negative.
            Point3 tableBounds = new Point3(content.GetLength(0) * 0.02f, -content.GetLength(1) * this.CellHeight, 0);

            TableSettings tsets = new TableSettings();
            string tableCaption = GetCaption();
            _CreatedEntity = GetRenderable(Point3.Zero, tableBounds, content, tableCaption, "", cols, widths, tsets, true);
            SetTableContent(content, contentData);
            // Only an accepted Add leads to refreshing the actions, fitting the table, registering
            // the renderable with the occurrence and placing it. Otherwise the command breaks, and
            // the occurrence already added to the drawing is left as is.
            if (_parentNode.Add(_CreatedEntity))
            {
                _showActs = true;
                DoHideActions();
                ExposedMainActions = null;
                DoShowActions();
                ((R2DTable)_CreatedEntity).FitTable();
                _occ.AddRenderable(_CreatedEntity, _parentNode);
                PlaceTableToPosition();
            }
            else
            {
                Break();
            }
        }

        protected override string GetLrsKeyForDesc(int stage)
        {
            // The derived classes will override this method
            return string.Empty;
        }

        private void PlaceTableToPosition()
        {
            if (_position.IsValid())
            {
                // The stored position becomes the table's translation, and the command finishes
                // without an operator.
                this._CreatedEntity.Translation = _position.ToVector3();
                Drawing.CurrentView.Render();
                Finish();
            }
            else
            {
                // The operator gets the table as its symbol, and the command stays open until the
                // operator raises ObjectCreated or OperatorBreak.
                _OpDraw = new OpN2DPlaceDrawing(Drawing, _parentNode);
                ((OpN2DPlaceDrawing)_OpDraw).SetSymbol(((R2DTable)_CreatedEntity));
                _OpDraw.ObjectCreated += Cmd2DCommand_ObjectCreated;
                _OpDraw.OperatorBreak += Cmd2DCommand_KillMe;
            }
        }
    }
}

/*
 * Imports a symbol file into a 2D drawing and places it immediately. A worker command performs the
 * import; on success the imported renderable is named after the file, registered, moved to the
 * stored position and wrapped in a new symbol occurrence that is added to the drawing and its
 * layer. Any other outcome breaks the command, and only an exchange error is logged. Undo and Redo
 * remove and re-add the same occurrence.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DImportSymbolDynamic : BaseN2DImportDynamicCommand
    {
        #region Fields
        private OccNSymbol _occSymbol;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes an instance of CmdN2DImportImage
        /// </summary>
        public CmdN2DImportSymbolDynamic(Flex2DDrawing drawing, string fileName, Point3 position)
            : base(drawing, fileName, position)
        {
        }

        /// <summary>
        /// Gets the image that was created after finishing the command
        /// </summary>
        public OccNSymbol CreatedSymbol
        {
            get { return _occSymbol; }
        }
        #endregion

        #region ICommand
        #region Execute
        /// <summary>
        /// Override. Places the import image and sets the new image as current panel.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            var importSymbolWorkerCmd = new Cmd2DImportSymbolWorker(_graphicsControl, _fileName);
            importSymbolWorkerCmd.Execute();
            // The name comes from the worker's Filename and is computed before the status check so
            // the error log can use it.
            var symName = FlexIOBase.GetFileNameWithoutExt(importSymbolWorkerCmd.Filename);

            // Both a successful finish and an Ok exchange result are required; a finished worker
            // with any other result still reaches Break.
            if ((importSymbolWorkerCmd.Status == CommandStatus.FINISHED_SUCCESSFUL) && (importSymbolWorkerCmd.OperationResult == ExchangeResult.Ok))
            {
                _CreatedEntity = importSymbolWorkerCmd.ImportedSymbol;
                _CreatedEntity.Name = symName;
                _CreatedEntity.Register();
                // The stored point is applied as the renderable's translation.
                _CreatedEntity.Translation = _position.ToVector3();

                _occSymbol = new OccNSymbol(_drawing, false)
                {
                    Name = _CreatedEntity.Name
                };

                _drawing.AddOccurrence(_occSymbol);
                // Graphics are attached before the renderable is added, and the renderable itself
                // goes under the parent node.
                _occSymbol.AttachGraphics(null);
                _occSymbol.AddRenderable(_CreatedEntity, _parentNode);
                _occSymbol.AssignLayer();

                Finish();
                return;
            }
            else if(importSymbolWorkerCmd.OperationResult == ExchangeResult.Error)
            {
                Log.Error("Cmd2DImportSymbolDynamic - Import failed {0}", symName);
            }
            Break();
        }
        #endregion

        #region Undo

        /// <summary>
        /// Undoes the command
        /// </summary>
        public override void Undo()
        {
            // Removes the occurrence created in Execute; Redo adds the same instance back and
            // reattaches its graphics.
            _occSymbol.DetachGraphics();
            _drawing.RemoveOccurrence(_occSymbol);
            _drawing.CurrentView.Render();
        }
        #endregion
        #region Redo
        /// <summary>
        /// Redoes the command
        /// </summary>
        public override void Redo()
        {
            _drawing.AddOccurrence(_occSymbol);
            _occSymbol.AttachGraphics(null);
            _drawing.CurrentView.Render();
        }
        #endregion

        #region Clone

        public override object Clone()
        {
            // The clone repeats the import from the same file and position rather than sharing the
            // created symbol.
            return new CmdN2DImportSymbolDynamic(_drawing, _fileName, _position);
        }
        #endregion
        #endregion
    }
}

/*
 * Imports a 2D vector symbol. The shared import flow in CmdImportSymbolWorker handles the file,
 * and this subclass only routes it to the importer's 2D entry point.
 */
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    public class Cmd2DImportSymbolWorker : CmdImportSymbolWorker
    {
        public Cmd2DImportSymbolWorker(Graphics.GraphicsControls.IGraphicsControl grControl) : base(grControl)
        {
        }

        public Cmd2DImportSymbolWorker(Graphics.GraphicsControls.IGraphicsControl grControl, string fileName) : base(grControl)
        {
            // Stores a preset file name in the base field _fileName.
            _fileName = fileName;
        }

        protected override IImportedVectorSymbol CallImporterMethod(IImportSymbol importer, string filename)
        {
            return importer.Import2D(filename);
        }
    }
}

/*
 * Imports a 3D vector symbol through the shared flow in CmdImportSymbolWorker, handing the
 * graphics control to the importer as render parameters.
 */
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    public class Cmd3DImportSymbolWorker : CmdImportSymbolWorker
    {
        public Cmd3DImportSymbolWorker(Graphics.GraphicsControls.IGraphicsControl grControl) : base(grControl)
        {
        }

        protected override IImportedVectorSymbol CallImporterMethod(IImportSymbol importer, string filename)
        {
            // The 'as' cast yields null when the control does not implement IRenderableParams.
            return importer.Import3D(filename, _graphicsControl as IRenderableParams);
        }
    }
}

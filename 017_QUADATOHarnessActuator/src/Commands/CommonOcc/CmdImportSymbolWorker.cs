/*
 * Base for symbol import commands. DoExchange takes the first chosen file and resolves an
 * IImportSymbol from the IoC container. It lets the subclass's CallImporterMethod produce the
 * symbol, then keeps the symbol and file name.
 */
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    public abstract class CmdImportSymbolWorker : Common.CmdImportBase
    {
        protected abstract IImportedVectorSymbol CallImporterMethod(IImportSymbol importer, string filename);

        public CmdImportSymbolWorker(IGraphicsControl grControl) : base(grControl) { ;}
        public IImportedVectorSymbol ImportedSymbol { get; private set; }
        public string Filename { get; private set; }

        protected override string[] SupportedExtensions
        {
            get { return ExchangeManager.Import2DExtensions; }
        }
        protected override string InitialDirectory
        {
            get { return Core.Settings.Settings.Common.Path_2DImport; }
            // Setting this changes the shared 2D import path in the common settings.
            set { Core.Settings.Settings.Common.Path_2DImport = value; }
        }

        public override  bool CheckLicense { get { return false; /* 2D/3D import don't require License*/} }

        protected override ExchangeResult DoExchange(string[] filenames)
        {
            // Only the first file name is used, so the array must hold at least one.
            Filename = filenames[0];
            IImportSymbol importer = SimpleIoCContainer.GetInstance<IImportSymbol>();
            ImportedSymbol = CallImporterMethod(importer, Filename);
            // The result comes from the importer's OperationResult after the call, not from the
            // returned symbol.
            return importer.OperationResult;
        }
    }
}

using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Command for exporting graphics from graphics control.
    /// </summary>
    public class Cmd3DExportGraphics : CmdExportBase
    {
        /// <summary>
        /// Creates an instance of the <see cref="Cmd3DExportGraphics"/> type.
        /// </summary>
        /// <param name="graphicsControl">The graphics control.</param>
        /// <param name="parentNode">The parent node.</param>
        public Cmd3DExportGraphics(IGraphicsControl graphicsControl, IRenderable parentNode)
            : this(graphicsControl, parentNode, String.Empty)
        {
        }
        
        /// <summary>
        /// Creates an instance of the <see cref="Cmd3DExportGraphics"/> type.
        /// </summary>
        /// <param name="graphicsControl">The graphics control.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="fileName">The file name.</param>
        public Cmd3DExportGraphics(IGraphicsControl graphicsControl, IRenderable parentNode, String fileName)
            : base(graphicsControl, fileName)
        {
            // Restores the file-type filter chosen last time; Finish stores it back.
            InitialSaveFilterIndex = LibrarySettings.Instance.LibraryExport3D_FilterIndex;
            // An export does not change the model, so it is left out of the command history.
            AddToHistoryList = false;
        }

        /// <summary>
        /// Gets the supported by command extensions.
        /// </summary>
        /// <value>The supported by command extensions.</value>
        protected override String[] SupportedExtensions => ExchangeManager.Export3DExtensions;

        /// <summary>
        /// Gets the initial directory.
        /// </summary>
        /// <value>The initial directory.</value>
        protected override String InitialDirectory
        {
            get
            {
                // An empty or whitespace-only stored folder falls back to the user's personal
                // directory.
                String dir = Settings.Common.Path_3DExport;
                if (!String.IsNullOrWhiteSpace(dir))
                    return dir;

                return Core.IO.FlexIO.GetPersonalDir();
            }
            set
            {
                // Whatever folder the dialog reports is saved as the folder for the next export.
                Settings.Common.Path_3DExport = value;
            }
        }

        protected override void Finish(CommandStatus FinishType)
        {
            // Saved before the base finish on every outcome, so the next dialog opens with the
            // same format.
            LibrarySettings.Instance.LibraryExport3D_FilterIndex = InitialSaveFilterIndex;
            base.Finish(FinishType);
        }

        protected override Boolean IsLicenseAvailable()
        {
            // Export needs a commercial licence as well as every check made by the base class.
            return Lamparna.Instance.IsCommercial() && base.IsLicenseAvailable();
        }

        protected override ExchangeResult DoExchange(string[] filenames)
        {
            // The cast assumes a GraphicsControl_New; any other control type throws here.
            GraphicsControl_New graphicsControl = (GraphicsControl_New)_graphicsControl;

            IExport3D export3DControl = SimpleIoCContainer.GetInstance<IExport3D>();
            if (graphicsControl.Scene is BaseRenderable_New scene)
            {
                // Only the visible top-level nodes of the scene are exported; hidden nodes are
                // skipped.
                IEnumerable<ExportNode> us = scene.Node.SubNodes.Where(node => node.IsVisible).Select(node => new ExportRenderableNode(node, true));

                // Only the first file name is used, and the exported root is named "Scene".
                export3DControl.Export3DWithProgressBar(filenames[0], "Scene",
                                us, Core.Exchange.LoggerType.WinForm);

                return export3DControl.OperationResult;
            }
            // A scene that is not a BaseRenderable_New cannot be walked, so the export reports
            // failure.
            return ExchangeResult.Error;
        }
    }
}

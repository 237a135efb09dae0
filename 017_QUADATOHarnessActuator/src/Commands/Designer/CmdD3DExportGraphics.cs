using QUADATO.Harness.Actuator.Commands.Lib3D;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// 3D graphics export command
    /// </summary>
    public class CmdD3DExportGraphics : Cmd3DExportGraphics
    {
        #region * - Private fields and properties

        /// <summary>
        /// Parent organizer
        /// </summary>
        private readonly FlexDesigner _organizer;

        /// <summary>
        /// Show progress bar.
        /// </summary>
        private bool _showProgressBar;

        #endregion

        #region * - Constructors & destructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="organizer">Owner organizer for export</param>
        public CmdD3DExportGraphics(FlexDesigner organizer) : this(organizer, string.Empty, true)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="organizer">Owner organizer for export</param>
        /// <param name="fileName">3DExport file name</param>
        /// <param name="showProgressBar">show progress bar for export</param>
        public CmdD3DExportGraphics(FlexDesigner organizer, string fileName, bool showProgressBar)
            : base(organizer.CurrentView, null, fileName)
        {
            // The base constructor already reads organizer.CurrentView, so a null organizer fails
            // there; the check below never sees null.
            _organizer = organizer;
            if (organizer != null)
            {
                // The default file name is the organizer's name, and the file type filter
                // remembers what was used last.
                InitialFileName = organizer.Name;
                InitialSaveFilterIndex = StudioSettings.Instance.DesignerExport3D_FilterIndex;
            }

            _showProgressBar = showProgressBar;
        }

        #endregion

        #region * - Protected overrided methods

        /// <summary>
        /// Do exchange.
        /// </summary>
        /// <param name="filenames">Filenames for export.</param>
        /// <returns>Operation result.</returns>
        protected override ExchangeResult DoExchange(string[] filenames)
        {
            var graphicsControl = (GraphicsControl_New)_graphicsControl;
            IExport3D export3D = SimpleIoCContainer.GetInstance<IExport3D>();
            if (_showProgressBar)
            {
                // Only the first file name is exported; any others are ignored.
                export3D.Export3DWithProgressBar(filenames[0], _organizer.Name,
                    _organizer.Get3DExportNodeStructure().Cast<ExportNode>(), LoggerType.WinForm);
            }
            else
            {
                export3D.Export3D(filenames[0], _organizer.Name,
                    _organizer.Get3DExportNodeStructure().Cast<ExportNode>());
            }

            return export3D.OperationResult;
        }

        /// <summary>
        /// Gets a value indicating whether show export result.
        /// </summary>
        protected override bool ShowExportResult
        {
            // The result is shown only when the user picked the file; a run that skips the file
            // dialog stays silent.
            get { return !SuppressUserFileInput; }
        }

        /// <summary>
        /// Finishes command.
        /// </summary>
        /// <param name="FinishType">Comand finish type.</param>
        protected override void Finish(CommandStatus FinishType)
        {
            // The filter index is saved for every finish type, including a cancel, so the next
            // export opens with it.
            StudioSettings.Instance.DesignerExport3D_FilterIndex = InitialSaveFilterIndex;
            base.Finish(FinishType);
        }

        #endregion
    }
}

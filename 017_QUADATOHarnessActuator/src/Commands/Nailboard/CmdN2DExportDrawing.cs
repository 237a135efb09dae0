/*
 * Exports a 2D drawing through the base Cmd2DExportDrawing. The file name is built from studio
 * settings and the drawing name, and the filter index is read from settings and written back when
 * the command finishes. When the drawing background is not white, all graphical occurrences are
 * recolored for white while dirty processing is off, and their colors and the flags are restored
 * afterwards even if the export fails.
 */
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Actuator.Properties;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Exchange;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ImportExport;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;


namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DExportDrawing : Cmd2DExportDrawing
    {
        #region Fields

        private Flex2DDrawing _drawing;

        #endregion

        #region Constructor

        public CmdN2DExportDrawing(Flex2DDrawing drawing, CmdRunEnv environment)
            : base (drawing.CurrentView, environment)
        {
            _drawing = drawing;

            // The name is prefix + drawing name + suffix, so prefix "A", name "B" and suffix "C"
            // give "ABC".
            this.InitialFileName = StudioSettings.Instance.DrawingExchangeFilePrefix + drawing.Name + StudioSettings.Instance.DrawingExchangeFileSuffix;
			this.InitialSaveFilterIndex = StudioSettings.Instance.DrawingExport2D_FilterIndex;
        }

		#endregion

		#region Exchange Process

        protected override ExchangeResult DoExchange(string[] filenames)
        {
            // Computed once, so the finally block undoes exactly what the try block changed.
            bool colorChanged = _drawing.BackgroundColor != FlexColor.White;

            try
            {
                // Turned off for every export, not only when colors change, and turned back on in
                // the finally block.
                RenderableConfig.Process_Dirty = false; // Do not mark rendering as dirty when colors change during processing

                if (colorChanged)
                {
                    // Turn off all dirty processing, for the duration of the color change, for speed
                    BaseOccurrence.ProcessDirty = false;
                    BaseRenderable_New.RaiseOnDataModified = false;

                    // Every IDrawingGraphicalOccurrence among the organizer occurrences is
                    // recolored for a white background before the base export runs.
                    _drawing.GetOrganizerOccurrences().OfType<IDrawingGraphicalOccurrence>().ForEach(occ => occ.UpdateColors(FlexColor.White));
                }

                var result = base.DoExchange(filenames);

                return result;
            }
            finally
            {
                if (colorChanged)
                {
                    // Colors are restored before the dirty flags are turned back on, so changing
                    // them back does not trigger dirty processing either.
                    _drawing.GetOrganizerOccurrences().OfType<IDrawingGraphicalOccurrence>().ForEach(occ => occ.UpdateColors(_drawing.BackgroundColor));

                    // Turn back on all dirty processing
                    BaseRenderable_New.RaiseOnDataModified = true;
                    BaseOccurrence.ProcessDirty = true;
                }

                RenderableConfig.Process_Dirty = true;
            }
        }

		#endregion

        #region Finish Handling
        /// <summary>
        /// The filter index is saved to settings for every finish type before the base finish runs.
        /// </summary>
        protected override void Finish(CommandStatus FinishType)
        {
            StudioSettings.Instance.DrawingExport2D_FilterIndex = this.InitialSaveFilterIndex;
            base.Finish(FinishType);
        }
        #endregion

    }
}

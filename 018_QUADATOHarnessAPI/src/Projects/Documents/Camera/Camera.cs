namespace QUADATO.Harness.API.Projects.Documents.Camera
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using QUADATO.Harness.Common.Extensions;
    using CustomExceptions = QUADATO.Harness.API.Exceptions;
    using ProjectCore = QUADATO.Harness.ProjectCore;
    using Occurrences = QUADATO.Harness.API.Occurrences.Interfaces;
    using Validations = QUADATO.Harness.API.Common.Validations;

    #endregion

    /// <summary>
    ///     Represents camera which provides fundamental operations with general camera.
    /// </summary>
    public abstract class Camera
    {
        /// <summary>
        ///     Updates and fits the camera so that all visible elements fit in the view of the document where it is assigned.
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.FileClosedException">This document's file is closed.</exception>
        public abstract void FitView();

        /// <summary>
        /// Updates and fits the camera so it shows the provided set of occurrences.
        /// </summary>
        /// <param name="occurrences">Enumerable collection of occurrences.</param>
        /// <param name="organizer"><see cref="ProjectCore.FlexBaseOrganizer" />Entity that represents a document.</param>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentNullException">>The 'occurrences' is null or empty.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        protected void ZoomToOccurrences(IEnumerable<QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence> occurrences, ProjectCore.FlexBaseOrganizer organizer)
        {
            // Only null is rejected here; an empty collection makes no renderables and returns
            // below.
            Validations.ValidateNonNullArguments(() => new[] { occurrences });

            // Lazy query; it is enumerated again by each call that follows, so lookups repeat.
            var hpdOccurrences = occurrences.Select(o => organizer.GetOccurrenceByID(o.ID));

            if (hpdOccurrences.Any(o => o == null))
            {
                // Only the first missing occurrence is reported, even when several are missing.
                throw new CustomExceptions.OccurrenceMissingInDocumentException($"Occurrence with ID '{occurrences.FirstOrDefault(o => organizer.GetOccurrenceByID(o.ID) == null).ID}' missing in document '{organizer.Name}'");
            }

            var renderables = organizer.GetRenderablesToFit(hpdOccurrences);
            if (renderables.Count == 0)
            {
                // Nothing to fit, so the highlight and the view are left unchanged.
                return;
            }

            // The highlight is cleared and rendered before fitting, so the old highlight does not
            // stay on screen.
            organizer.HighlightSet.Clear();
            organizer.CurrentView.Render();
            organizer.CurrentView.Fit((renderables.WhereNotNull().ToList()));
        }
        /// <summary>
        /// Updates and fits the camera.
        /// </summary>
        /// <param name="organizer"><see cref="ProjectCore.FlexBaseOrganizer" />Entity that represents a document.</param>
        protected void FitSceneCommand(ProjectCore.FlexBaseOrganizer organizer)
        {
            // Runs through the command invoker rather than calling the view directly.
            organizer.CommandInvoker.ExecuteCommand(new Actuator.Commands.Common.CmdFitSceneR(organizer.CurrentView));
        }

        /// <summary>
        /// Gets the <see cref="Graphics.Camera" /> for <see cref="Camera"/>.
        /// </summary>
        /// <returns><see cref="Graphics.Camera" />.</returns>
        protected abstract Graphics.Camera GetCamera();
    }

    /// <summary>
    ///     Represents 2D Camera which provides fundamental operations with 2D camera.
    /// </summary>
    public class Camera2D : QUADATO.Harness.API.Projects.Documents.Camera.Camera
    {
        private readonly Drawing2D _drawing;

        /// <summary>
        ///     Initializes a new instance of the <see cref="Camera2D" /> class.
        /// </summary>
        /// <param name="drawing">Related drawing element.</param>
        internal Camera2D(Drawing2D drawing)
        {
            // The camera keeps the drawing and reads its shell on every call, never caching it.
            this._drawing = drawing;
        }

        /// <summary>
        ///     Updates and fits the camera so that all visible elements fit in the view of the document where it is assigned.
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.FileClosedException">This document's file is closed.</exception>
        public override void FitView()
        {
            try
            {
                // Checked before access, so a closed drawing is never loaded just to be fitted.
                if (!_drawing.IsOpened)
                {
                    throw new CustomExceptions.FileClosedException("Drawing is closed.");
                }

                // The as-cast gives null for a non-2D shell, which then fails at the use below and
                // goes to the resolver.
                var organizer = this._drawing.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Full) as ProjectCore.Flex2DDrawing;

                FitSceneCommand(organizer);

                this._drawing.HpdAccessEnd(organizer);
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        ///     Updates and fits the camera so that the background fits in the view of the document where camera is used.
        ///     Background is the underlying grid all in-diagram elements are positioned above.
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.FileClosedException">This document's file is closed.</exception>
        public void FitBackground()
        {
            try
            {
                if (!_drawing.IsOpened)
                {
                    throw new CustomExceptions.FileClosedException("Drawing is closed.");
                }

                var organizer = this._drawing.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Full);

                organizer.CommandInvoker.ExecuteCommand(
                    new Actuator.Commands.Nailboard.CmdN2DFitBackground(organizer,
                        organizer.CurrentView));

                this._drawing.HpdAccessEnd(organizer);
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        ///     Fits the camera to provided set of occurrences. The camera will make transitions and translations to be centered on
        ///     this set of occurrences.
        ///     These occurrences must exist in the nail board, otherwise the transition will not be executed.
        /// </summary>
        /// <param name="occurrences">Enumerable collection of occurrences to fit the camera to.</param>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.FileClosedException">This document's file is closed.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentNullException">The 'occurrences' is null or empty.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OccurrenceMissingInDocumentException">One (or more) of the occurrences does not exist in the nail board.</exception>
        public void ZoomTo(IEnumerable<Occurrences.IOccurrence> occurrences)
        {
            try
            {
                if (!_drawing.IsOpened)
                {
                    throw new CustomExceptions.FileClosedException("Drawing is closed.");
                }

                var organizer = this._drawing.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Full);
                // If the zoom throws, the end call is skipped and the full data stays loaded.
                ZoomToOccurrences(occurrences, organizer);
                this._drawing.HpdAccessEnd(organizer);
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets the <see cref="Graphics.Camera" /> for <see cref="Camera2D" />.
        /// </summary>
        /// <returns><see cref="Graphics.Camera" /> or null if cannot be obtained.</returns>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.FileClosedException">This document's file is closed.</exception>
        protected override Graphics.Camera GetCamera()
        {
            if (!_drawing.IsOpened)
            {
                throw new CustomExceptions.FileClosedException("Drawing is closed.");
            }

            var organizer = this._drawing.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Full);
            // The camera is read before release; the object comes from the view and is not copied
            // here.
            var camera = organizer.CurrentView.Camera;

            this._drawing.HpdAccessEnd(organizer);

            return camera;
        }
    }
}

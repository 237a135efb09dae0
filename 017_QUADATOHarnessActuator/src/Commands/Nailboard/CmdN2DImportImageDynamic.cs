/*
 * Imports an image file into a 2D drawing as an image occurrence and places it immediately at a
 * given position and width. Execute creates the occurrence through the drawing's factory and names
 * it after the file without extension. It adds the occurrence to the drawing, loads and attaches
 * its graphics and layer, then lets an image import operator position and size the renderable
 * before finishing. Undo and Redo remove and re-add the same occurrence, and Break disposes any
 * occurrence already created.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DImportImageDynamic : BaseN2DImportDynamicCommand
    {
        #region Fields
        /// <summary>
        /// Target width handed to the import operator together with the stored position.
        /// </summary>
        private readonly float _width;
        private OccNImage _occImage;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes an instance of CmdN2DImportImage
        /// </summary>
        public CmdN2DImportImageDynamic(Flex2DDrawing drawing, string fileName, Point3 position, float width)
            : base(drawing, fileName, position)
        {
            _width = width;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the image that was created after finishing the command
        /// </summary>
        public OccNImage CreatedImage
        {
            get { return _occImage; }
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

            try
            {
                // Any exception from the factory ends the command through Break before anything is
                // added to the drawing.
                var sortedOccurrence = _drawing.OccurrenceFactory.CreateOccurrenceFrom2DImage(_fileName, _drawing, out bool imageImported);
                // A factory result that is not an OccNImage gives null here, which leads to the
                // error log and Break below.
                _occImage = sortedOccurrence.Occurrence as OccNImage;
            }
            catch
            {
                Break();
                return;
            }
            
            if (_occImage != null)
            {
                _occImage.Name = FlexIOBase.GetFileNameWithoutExt(_fileName);
                _drawing.AddOccurrence(_occImage);
                _occImage.LoadGraphics();
                _occImage.AttachGraphics(_parentNode);
                _occImage.FinalizeLoadGraphic();
                _occImage.AssignLayer();

                var imageRenderable = _occImage.GetRenderable() as R2DImage;
                if (imageRenderable != null)
                {
                    // The operator is kept in _OpDraw and used here to apply the image at
                    // _position with _width.
                    _OpDraw = new Op2DImportImage(_drawing.CurrentView, _parentNode);
                    (_OpDraw as Op2DImportImage).SetImageDynamically(imageRenderable, _position, _width);
                    _CreatedEntity = imageRenderable;
                    _drawing.CurrentView.Render();

                    Finish();
                    return;
                }
            }
            else
            {
                Log.Error("CmdN2DImportImage - Import failed {0}", _fileName);
                this.Break();
            }
        }
        #endregion

        #region Undo

        /// <summary>
        /// Undoes the command
        /// </summary>
        public override void Undo()
        {
            _occImage.DetachGraphics();
            _drawing.RemoveOccurrence(_occImage);
            _drawing.CurrentView.Render();
        }
        #endregion
        #region Redo
        /// <summary>
        /// Redoes the command
        /// </summary>
        public override void Redo()
        {
            _drawing.AddOccurrence(_occImage);
            // Graphics are re-attached with a null parent here, whereas Execute attached them
            // under _parentNode.
            _occImage.AttachGraphics(null);
            _drawing.CurrentView.Render();
        }
        #endregion
        #region Break
        public override void Break()
        {
            // Disposal happens before the base break; the field is still null when the factory
            // threw, which the null-conditional call covers.
            _occImage?.Dispose();
            base.Break();
        }
        #endregion
        #region Clone

        public override object Clone()
        {
            // The clone gets the same drawing, file, position and width but has not run, so it
            // holds no image until executed.
            return new CmdN2DImportImageDynamic(_drawing, _fileName, _position, _width);
        }
        #endregion
        #endregion
    }
}

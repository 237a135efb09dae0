/*
 * Places a raster on a 2D drawing, either at a position given to the constructor or through an
 * interactive place operator. Execute builds one fixed-size raster renderable and adds it to the
 * parent node. In the dynamic case it moves the renderable to the position and wraps it in a new
 * raster occurrence at once; otherwise the operator's created event does the same wrapping. Both
 * paths then assign the layer and call Finish.
 */
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
    public class CmdN2DPlaceRaster : BaseN2DPlaceCommand
    {
        /// <summary>
        /// Stays invalid with the interactive constructor, which is how Execute chooses the
        /// operator path.
        /// </summary>
        Point3 _position = Point3.Invalid;
        public CmdN2DPlaceRaster(Flex2DDrawing drawing, IRenderable parentNode)
            : base(drawing, parentNode) { }
        // used for dynamic placement
        public CmdN2DPlaceRaster(Flex2DDrawing drawing, Point3 position) : base(drawing, drawing.CurrentView.Scene)
        {
            _position = position;
        }
        public override void Execute()
        {
            base.Execute();
            // create raster and assign a size
            _CreatedEntity = new R2DRaster(Point3.Zero, new Vector3(0.420f, 0.297f, 0), 4, 3, false, true, FlexFont.Default,
                    new LabelDescriptor(LabelDescriptor.LABEL_TYPE.GRAY), 0.00018f, LPattern.Solid, FlexColor.Gray40, true);
            
            // If the parent node rejects the renderable, the command breaks and nothing is placed.
            if (_parentNode.Add(_CreatedEntity))
            {
                // Turns on the X/Y entry actions and rebuilds the shown action set so that they
                // appear.
                _showActs = true;
                DoHideActions();
                ExposedMainActions = null;
                DoShowActions();
                // handle dynamic placement
                if (_position.IsValid()) CreateOccurrenceDynamic();
                // for interactive placement
                else
                {
                    _OpDraw = new OpN2DPlaceDrawing(Drawing, _parentNode);
                    ((OpN2DPlaceDrawing)_OpDraw).SetSymbol(_CreatedEntity as R2DRaster);
                    _OpDraw.ObjectCreated += new OpCreateObjectEventHandler(Cmd2DCommand_ObjectCreated);
                    _OpDraw.OperatorBreak += new OpBreak(Cmd2DCommand_KillMe);
                }
            }
            else Break();
        }
        protected override void Cmd2DCommand_ObjectCreated(object sender, OpCreateEventArgs<IRenderable> e)
        {
            // The occurrence is added to the drawing before the renderable is attached; the base
            // handler then assigns the layer and finishes.
            _occ = new OccNRaster(Drawing);
            _drawing.AddOccurrence(_occ);
            _occ.AddRenderable(e.CreatedObject, _parentNode);
            base.Cmd2DCommand_ObjectCreated(sender, e);

        }

        public override object Clone()  { return null;  }

        private void CreateOccurrenceDynamic()
        {
            // _CreatedEntity is a R2DRaster which is a Rectangle2D; thus it has a translation prop which I can access
            _CreatedEntity.Translation = _position.ToVector3();
            _occ = new OccNRaster(Drawing);
            _drawing.AddOccurrence(_occ);
            _occ.AddRenderable(_CreatedEntity, _parentNode);
            OccAsBaseNailboard.AssignLayer();
            Finish();
        }
    }
}

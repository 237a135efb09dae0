/*
 * Base for 2D drawing commands that import a file at a position: it stores the drawing, file name
 * and position for derived Execute and Clone, and binds the draw command to the drawing's current
 * view and scene. Its exposed action list is empty, so these commands offer no extra actions.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.MathLib;
using System.Collections.Generic;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Actuator.Commands.Lib2D;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public abstract class BaseN2DImportDynamicCommand : Base2DDrawCommand
    {
        protected readonly Flex2DDrawing _drawing;
        protected readonly string _fileName;
        protected readonly Point3 _position;

        public BaseN2DImportDynamicCommand(Flex2DDrawing drawing, string fileName, Point3 position) :
            base(drawing.CurrentView, drawing.CurrentView.Scene)
        {
            _drawing = drawing;
            _fileName = fileName;
            _position = position;
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            return new List<ActionControlBase>();
        }
    }
}

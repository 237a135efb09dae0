/*
 * Scale variant of the 2D transform command: it supplies a scale operator, a scale cmd bar and the
 * graphics control's scale manipulator. It accepts only renderables whose DisabledActions lack the
 * Scale flag. Unlike the rotate and translate commands, it adds no text boxes, so scaling is
 * driven only through the cmd bar and the manipulator.
 */
namespace QUADATO.Harness.Actuator.Commands.Lib2D {
  using QUADATO.Harness.Actuator.Operators.Lib2D;
  using QUADATO.Harness.Core.Interfaces;
  using QUADATO.Harness.Graphics.GraphicsControls;
  using QUADATO.Harness.Graphics.Renderables.Common;
  using QUADATO.Harness.Primitives.ActuatorControls.Transform2D;

  public class Cmd2DScale : Cmd2DBaseTransform {
    public Cmd2DScale(IGraphicsControl GraphicsCtrl)
      : base(GraphicsCtrl) {
      _Name = "Scale_Manipulator";
    }

    public Cmd2DScale(IGraphicsControl GraphicsCtrl, IPropertyReflectionEditor PropertyEditor)
      : base(GraphicsCtrl, PropertyEditor) {
      _Name = "Scale_Manipulator";
    }

    public override void Execute() {
      base.Execute();

      ((Op2DScale)_OpWorker).CurrentManipulator = ((IGraphicsControl2D)_graphicsControl).Scale2DManipulator;

      DoShowActions();
    }

    protected override Op2DBaseTransform GetTransformOperator() {
      return new Op2DScale(_graphicsControl, ValidateRndr, _propEditor);
    }

    protected override ManTransformCmdBar GetManCmdBarControl() {
      return new ManScaleCmdBar();
    }

    protected override bool ValidateRndr(IRenderable rndr) {
      // For example, DisabledActions = Scale masks to Scale, which is not None, so the renderable
      // is rejected.
      return ((rndr.DisabledActions & RenderableActionType.Scale) == RenderableActionType.None);
    }

    /// <summary>
    /// The clone is built with the one-argument constructor, so it carries no property editor.
    /// </summary>
    public override object Clone() {
      return new Cmd2DScale(_graphicsControl);
    }
  }
}

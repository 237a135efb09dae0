// The constructor of Derivator (derivator.cs holds the other part of the partial class), as its caller
// Cmd2DSymbolDerivationR uses it (`new Derivator(scene node)`); it runs the private PreparePreviewData: the origin model is kept and the work copy and the empty 2D
// symbol are prepared from it; the helper process starts later (StartComputationProcess, by the operators).
using QUADATO.Harness.Graphics.Geometrics;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
  public partial class Derivator
  {
    public Derivator(SceneNode origin3DModel)
    {
      Origin3DModel = origin3DModel;
      PreparePreviewData();
    }
  }
}

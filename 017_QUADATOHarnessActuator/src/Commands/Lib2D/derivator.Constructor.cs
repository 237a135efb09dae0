// The rest of Derivator (the first commit's derivator.cs is one part of the partial class and lacks its
// constructor): written from its caller Cmd2DSymbolDerivationR (`new Derivator(scene node)`) and the private
// PreparePreviewData, which nothing else calls: the origin model is kept and the work copy and the empty 2D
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

using QUADATO.Harness.Graphics.Renderables.Common;


namespace QUADATO.Harness.Actuator.Operators.Lib3D
{
    /// <summary>
    /// This event enables selecting only preferred type of object.
    /// </summary>
    public delegate bool OpObjectSelectingEventHandler(object sender, IRenderable obj);
}

namespace QUADATO.Harness.Graphics
{
    /// <summary>
    /// Drawing services of the graphics plug-in; <see cref="GraphicsControls.GraphicCtrlLoader"/>
    /// sets <see cref="Instance"/> to the plug-in's library when it loads the plug-in.
    /// </summary>
    public abstract class GraphicsLibrary
    {
        public static GraphicsLibrary Instance { get; set; }
    }
}

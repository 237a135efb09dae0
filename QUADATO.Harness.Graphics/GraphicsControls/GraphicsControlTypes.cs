using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.Geometrics;

namespace QUADATO.Harness.Graphics.GraphicsControls
{
    /// <summary>
    /// The kinds of graphics control the program asks the graphics plug-in for. One member per
    /// meaning (the plug-in's names); see README.md for the other spellings callers use.
    /// </summary>
    public enum GRAPHIC_CONTROL_TYPE
    {
        /// <summary>A 3D view of a library part (material and import previews).</summary>
        GRAPHICS_CONTROL_3D_GENERIC,
        /// <summary>A 2D library view (symbols, pattern and wire colour previews).</summary>
        GRAPHICS_CONTROL_2D_WIRE_COLOR,
        /// <summary>The 3D view of a workspace (designer) document.</summary>
        GRAPHICS_CONTROL_3D_ECAD_WORKSPACE,
        /// <summary>The 3D view of a workdesk document.</summary>
        GRAPHICS_CONTROL_3D_WORK_DESK,
        /// <summary>The 2D view of a nailboard document.</summary>
        GRAPHICS_CONTROL_2D_NAILBOARD,
        /// <summary>The 2D view of a cable drawing document.</summary>
        GRAPHICS_CONTROL_2D_KABELTYPLAN,
        /// <summary>A view without window, for export and background work.</summary>
        GRAPHICS_CONTROL_OFFSCREEN,
        /// <summary>The schema graph of a project.</summary>
        GRAPHICS_CONTROL_SCHEMA_GRAPH,
        /// <summary>The logical graph of a project.</summary>
        GRAPHICS_CONTROL_LOGICAL_GRAPH,
        /// <summary>A 2D view that paints a DXF drawing.</summary>
        GRAPHICS_CONTROL_DXF_PAINTER
    }

    /// <summary>
    /// The entry point of a graphics plug-in (the assembly QUADATO.Harness.Graphics.Hoops holds one):
    /// makes the controls and the graphics library.
    /// </summary>
    public interface IGraphicsLoader
    {
        IGraphicsControl LoadControl(GRAPHIC_CONTROL_TYPE type, DriverType driver, AntialiasingType antialias);

        GraphicsLibrary LoadLibrary();
    }

    /// <summary>A group of renderables owned by an occurrence.</summary>
    public interface IRenderableGroup
    {
        object Owner { get; }

        string Name { get; }
    }
}

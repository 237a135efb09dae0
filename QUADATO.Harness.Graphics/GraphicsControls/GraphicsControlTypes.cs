using QUADATO.Harness.Core;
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
        Silent,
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

    /// <summary>Raised by a 2D view when its helper (grid, snapping aid) changes.</summary>
    public delegate void GrphCtrl2DHelperChanged(HELPER_TYPE OldHelper, HELPER_TYPE NewHelper);

    /// <summary>
    /// What <see cref="GraphicsControl_New.SaveScene"/> writes: the scene as a model file. A
    /// <see cref="SaveScreenshotParams"/> asks for an image of the view instead.
    /// </summary>
    public class SaveSceneParams
    {
        private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".bmp", ".gif", ".tif", ".tiff" };

        public SaveSceneParams(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }

        /// <summary>
        /// An image file name gives a screenshot of the given size, render mode and camera; any
        /// other name saves the scene as a model file.
        /// </summary>
        public static SaveSceneParams ByFilename(string fileName, System.Drawing.Size size, RenderMode renderMode, CameraBase camera)
        {
            var ext = System.IO.Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant();
            if (System.Array.IndexOf(ImageExtensions, ext) >= 0)
                return new SaveScreenshotParams(fileName, size, renderMode, camera);
            return new SaveSceneParams(fileName);
        }
    }

    /// <summary>An image of the view to be saved: its size, render mode and camera.</summary>
    public class SaveScreenshotParams : SaveSceneParams
    {
        public SaveScreenshotParams(string fileName, System.Drawing.Size size, RenderMode renderMode, CameraBase camera) : base(fileName)
        {
            Size = size;
            RenderMode = renderMode;
            Camera = camera;
        }

        public System.Drawing.Size Size { get; }

        public RenderMode RenderMode { get; }

        public CameraBase Camera { get; }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    /// <summary>A group of renderables; its owner is the view (or occurrence) it belongs to.</summary>
    public interface IRenderableGroup : IRenderable
    {
        object Owner { get; set; }
    }
}

namespace QUADATO.Harness.Graphics.Serializers
{
    /// <summary>
    /// Reads the graphics kernel's own stream format (older documents store scenes and images in
    /// it); the graphics plug-in registers it in the IoC container.
    /// </summary>
    public interface ICompatabilitySerializer
    {
        /// <summary>Builds the node's subtree from the kernel stream <paramref name="data"/>.</summary>
        void LoadSceneNodeHSF(Geometrics.SceneNode n, byte[] data);

        /// <summary>The image that kernel stream data holds (null when it holds none).</summary>
        System.Drawing.Image GetImageFromData(byte[] data);

        /// <summary>Reads the kernel stream into the subtree of <paramref name="parentNode"/>.</summary>
        void ExtractSegment(Geometrics.SceneNode parentNode, System.IO.Stream hsfStream);
    }
}

namespace QUADATO.Harness.Graphics.Interfaces
{
    /// <summary>Converts an image file of the old format into a library file (the plug-in registers it).</summary>
    public interface ILegacyImageImporter
    {
        /// <summary>Writes the image of <paramref name="imageFile"/> into <paramref name="flpFilename"/>; false when it cannot be read.</summary>
        bool ImportImage(string imageFile, string flpFilename);
    }
}

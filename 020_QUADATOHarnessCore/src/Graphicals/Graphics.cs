namespace QUADATO.Harness.Core.Graphicals
{
    /// <summary>
    /// Visual depiction
    /// </summary>
    public enum RenderMode
    {
        /// <summary>
        /// Unknown comes first, so it is the default value when nothing has been set.
        /// </summary>
        Unknown,
        Wireframe,
        Triangulation,
        Silhouette,
        HiddenLine,
        HiddenLineFast,
        Flat,
        Gouraud,
        GouraudWithEdges,
        Phong,
        Shaded,
        Gooch,
        FlatWithEdges,
        PhongWithEdges,
        GoochWithEdges,
        // Appended for the graphics plug-in (022 HoopsControl/HoopsControl3D), modes none of the above means: a
        // ray-traced picture, shaded faces with their edges, and outlines drawn as black edges.
        Raytraced,
        ShadedWithEdges,
        OutlineBlackEdges,
        // Appended for 026 StudioApp's render-mode buttons: the bundled modes (solid, wire, with points).
        BundledSolid,
        BundledBundlePts,
        BundledSolidWire,
        BundledSolidPts,
        BundledWire,
        BundledWirePts,
        BundledWirePts2
    }

    /// <summary>
    /// Visual depiction
    /// </summary>
    public enum ShadingModel
    {
        Flat,
        Gouraud,
        Phong,
        Gooch
    }

    /// <summary>
    /// View type
    /// </summary>
    public enum ProjectionMode
    {

        /// <summary>
        /// Unknown is the default value for a new projection setting.
        /// </summary>
        Unknown,
        Perspective,
        Orthographic,
        Stretched
    }

    /// <summary>
    /// Hidden Surface Removal Algorithm
    /// </summary>
    public enum HSRA
    {
        /// <summary>
        /// Hardware and software z-buffers are listed first, followed by the sorting-based methods.
        /// </summary>
        HWZbuffer,
        SWZbuffer,
        Painters,
        Zsort,
        HiddenLine,
        FastHiddenLine,
        Priority
    }

    /// <summary>
    /// Shape of a pin in 2D
    /// </summary>
    [QUADATO.Harness.Common.Persistence.SerializedClassAttribute("p2shp")]
    public enum Pin2DShape
    {
        Round,
        Square
    }

    /// <summary>
    /// Each value equals its number of samples per pixel, and None is 0, so the value can be passed
    /// straight on as a sample count.
    /// </summary>
    public enum AntialiasingType
    {
        None = 0,
        AA2 = 2,
        AA4 = 4,
        AA8 = 8,
        AA16 = 16
    };

    /// <summary>
    /// The rendering back end; Image renders off-screen to a bitmap.
    /// </summary>
    public enum DriverType
    {
        OpenGL,
        OpenGL2,
        Direct3D,
        GDI,
        Image,
        /// <summary>No driver chosen (022 HoopsControl_NI falls back to its default driver); appended.</summary>
        Empty
    }

    /// <summary>
    /// Custom stands for settings chosen by hand that match none of the presets.
    /// </summary>
    public enum GraphicsPreset
    {
        Performance,
        Balanced,
        BestQuality,
        Custom
    }
}

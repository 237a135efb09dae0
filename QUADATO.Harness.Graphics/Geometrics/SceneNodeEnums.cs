namespace QUADATO.Harness.Graphics.Geometrics
{
    /// <summary>
    /// What a scene node stands for; callers test and set it to treat pins, assemblies and
    /// non-scaled holders apart.
    /// </summary>
    public enum RENDERABLE_TYPE
    {
        SAME = 0,
        GROUP,
        MODELING,
        VIRTUAL,
        PIN,
        SUPER_PIN,
        R3D_EMPTY,
        R3D_MAIO,
        rtPOINT3D,
        r_NonOriented_Control_Point,
        r_Oriented_Control_Point,
        RT_OCCASCALEHOLDER,
        RT_OCCASPOINT,
        RENDERABLE_TYPE_ASSEMBLY,
        RENDERABLE_TYPE_CUSTOM,
        RENDERABLE_TYPE_NONSCALED,
        RENDERABLE_TYPE_XPIN
    }

    /// <summary>
    /// Bits of the flags a library part stores per node (<see cref="ID_flag_TreeNode"/>); the same
    /// bits as <see cref="SceneNodeFlags"/>. Tested with <c>Flags.TestFlag((int)ID_FLAG.X)</c>.
    /// </summary>
    [System.Flags]
    public enum ID_FLAG
    {
        None = 0,
        Invisible = 0x01,
        IsBlock = 0x02,
        IsCSMarker = 0x04,
        IsHandle = 0x08,
        IsDecorHandle = 0x10,
        IsMountingPoint = 0x80,
        IsSwitchCase = 0x100
    }

    /// <summary>Bits of <see cref="SceneNode.Flags"/>: what the node is and how the graphics plug-in draws it.</summary>
    [System.Flags]
    public enum SceneNodeFlags
    {
        None = 0,
        /// <summary>Not drawn (<see cref="ID_FLAG.Invisible"/>).</summary>
        Hidden = 0x01,
        IsBlock = 0x02,
        IsCSMarker = 0x04,
        IsHandle = 0x08,
        IsDecorHandle = 0x10,
        /// <summary>Drawn pushed back (general displacement -8).</summary>
        DisplaceBack = 0x20,
        /// <summary>Drawn pulled forward (general displacement 8).</summary>
        DisplaceFront = 0x40,
        IsMountingPoint = 0x80,
        IsSwitchCase = 0x100,
        /// <summary>A helper node of a view (meta geometry), skipped when looking for the owner.</summary>
        IsSpecial = 0x200,
        /// <summary>Keeps its size on screen: camera and model scaling do not apply below it.</summary>
        ScaleHolder = 0x400,
        /// <summary>Defines its own hidden surface removal (masked in the plug-in).</summary>
        DefineHsr = 0x800,
        /// <summary>Its sub-tree is drawn as one flat piece.</summary>
        FLATTEN = 0x1000,
        HIGHLIGHTABLE_OFF = 0x2000,
        /// <summary>A pin node wires enter (connector pins).</summary>
        Input = 0x4000,
        /// <summary>A pin node wires leave.</summary>
        Output = 0x8000
    }

    /// <summary>
    /// Keys of the extra data a node carries (<see cref="SceneNode.SetData"/>).
    /// </summary>
    public enum SceneNodeDataType
    {
        STYLE_KEY,
        ESTYLE_KEY,
        MATERIAL_ORIGINAL_GUID,
        NODE_MATERIAL_GUID,
        ModelMaterialGUID,
        ModelMaterialGUIDVer
    }
}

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
    /// Bits of <see cref="SceneNode.Flags"/>; tested with <c>Flags.TestFlag((int)ID_FLAG.X)</c>.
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
        IsMountingPoint = 0x20,
        IsSwitchCase = 0x40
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

// Written by helper GH (with the Graphics owner's leave) from their user in part 022
// (NodeHandler maps them to the kernel's texture options).
namespace QUADATO.Harness.Graphics.Textures
{
    /// <summary>How a texture combines with the face colour.</summary>
    public enum TextureModulation
    {
        DECAL,
        MODULATE,
        BLEND
    }

    /// <summary>How a texture is sampled where it is drawn smaller than its pixels.</summary>
    public enum TextureMinFilter
    {
        LINEAR,
        NEAREST,
        ANISOTROPIC,
        /// <summary>Linear within and between mipmap levels.</summary>
        LINEAR_MIPMAP_LINEAR
    }

    /// <summary>How a texture is sampled where it is drawn larger than its pixels.</summary>
    public enum TextureMagFilter
    {
        LINEAR,
        NEAREST
    }

    /// <summary>How a texture continues past its edge.</summary>
    public enum TextureWrap
    {
        CLAMP,
        REPEAT,
        MIRRORED_REPEAT
    }

    /// <summary>Which of a material's maps a texture is (written for part 025's image parts).</summary>
    public enum TextureMapping
    {
        DiffuseMapping,
        NormalMapping,
        ReflectionMapping
    }
}

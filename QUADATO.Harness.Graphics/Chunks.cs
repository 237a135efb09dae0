using System.Collections.Generic;
using QUADATO.Harness.Graphics.Serializers;

namespace QUADATO.Harness.Graphics
{
    /// <summary>
    /// The standard chunks the graphics layer keeps in a library part's storage item: the scene
    /// ("MainStruct" with its custom settings and shared geometries), the scene format flags, the
    /// 2D/3D data and the preview image. A part's other chunks are its own data.
    /// </summary>
    public static class Chunks
    {
        public static IEnumerable<string> ChunkList { get; } = new[]
        {
            SceneNodeSerializerFactory.DefaultName,
            SceneNodeSerializerFactory.DefaultName + "_CS",
            SceneNodeSerializerFactory.DefaultName + "_SG",
            "NEW_SER_FLAG",
            "NEW_SER_POOL",
            "2D",
            "3D",
            "Preview",
        };
    }
}

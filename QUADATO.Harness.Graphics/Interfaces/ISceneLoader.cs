using QUADATO.Harness.Graphics.Base;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Serializers;

namespace QUADATO.Harness.Graphics.Interfaces
{
    /// <summary>
    /// Where a scene node's stored content comes from (a library pool file, a document chunk); the
    /// node keeps it in <see cref="Geometrics.SceneNode.Loader"/> to read shared geometries later.
    /// </summary>
    public interface ISceneLoader : System.IDisposable
    {
        /// <summary>True for content not included from a library file.</summary>
        bool IsNonInclude { get; }

        bool IsRegistered { get; set; }

        SerializerLifetime AutoRegisterLifetime { get; }

        void Activate(LoadingContext context);

        bool PrepareSharedGeometryReaders(SharedGeometryBase sg);

        ISceneNodeDeSerializer Serializer { get; }
    }
}

using System;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Graphics
{
    /// <summary>Helpers for code that holds a renderable that may be missing.</summary>
    public static class RenderableExtensions
    {
        /// <summary>
        /// Writes the renderable's scene (its node tree with what the renderables hold) into a new
        /// document file at <paramref name="path"/>, as the chunk a library part keeps its model in
        /// ("MainStruct"); such a file's chunks become a part's data (an imported image or model).
        /// </summary>
        public static void WriteFlp(this IRenderable renderable, string path, bool compressed)
        {
            if (!(renderable is BaseRenderable_New r))
                return;
            var writer = QUADATO.Harness.Core.Serialization.Managers.FileManager.OpenUpdate(path,
                QUADATO.Harness.Core.Serialization.FlexStream.FlexStreamFileType.Part, compressed, 512, true);
            Serializers.SceneNodeSerializerFactory.GetIFlexSerializer(writer, LibPartLoader.MainStruct).Serialize(r.Node, true, false, true);
            QUADATO.Harness.Core.Serialization.Managers.FileManager.FinalizeWriterStream(writer, true);
        }

        /// <summary>Runs <paramref name="action"/> on the renderable when there is one.</summary>
        public static void Then<T>(this T renderable, Action<T> action) where T : class, IRenderable
        {
            if (renderable != null)
                action(renderable);
        }
    }
}

using System.IO;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;

namespace QUADATO.Harness.Graphics.Base
{
    /// <summary>
    /// A geometry several nodes share (library parts): stored once, read through the readers a
    /// loader prepares (<see cref="Interfaces.ISceneLoader.PrepareSharedGeometryReaders"/>).
    /// </summary>
    public abstract class SharedGeometryBase : Geometry1
    {
        /// <summary>Whether the shared geometry has been written already (it is written once).</summary>
        public bool IsSaved { get; set; }

        /// <summary>The shared geometry turned out to have no data (it is not activated again).</summary>
        public bool HasNoVertices { get; set; }

        /// <summary>
        /// Prepares the readers of the geometry's data for drawing it in <paramref name="node"/>:
        /// from the node's loader when it keeps the data, else from the arrays the geometry holds.
        /// </summary>
        public void Activate(Geometrics.SceneNode node)
        {
            if (node?.Loader != null && node.Loader.PrepareSharedGeometryReaders(this))
                return;
            if (VertexArray != null && VertexArray.Length > 0)
                VerticeR = new BinaryReader(new MemoryStream(ToBytes(VertexArray, (w, x) => w.Write(x))));
            if (FaceArray != null && FaceArray.Length > 0)
                IndicesR = new BinaryReader(new MemoryStream(ToBytes(FaceArray, (w, x) => w.Write(x))));
        }

        /// <summary>Drops the readers <see cref="Activate"/> prepared.</summary>
        public void DisposeReaders()
        {
            VerticeR?.Dispose();
            IndicesR?.Dispose();
            NormalsR?.Dispose();
            TexCoordsR?.Dispose();
            VerticeR = IndicesR = NormalsR = TexCoordsR = null;
        }

        private static byte[] ToBytes<T>(T[] values, System.Action<BinaryWriter, T> write)
        {
            var ms = new MemoryStream();
            using (var w = new BinaryWriter(ms))
                foreach (var v in values)
                    write(w, v);
            return ms.ToArray();
        }

        public BinaryReader VerticeR { get; set; }
        public BinaryReader IndicesR { get; set; }
        public BinaryReader NormalsR { get; set; }
        public BinaryReader TexCoordsR { get; set; }

        /// <summary>
        /// Fills <see cref="Geometry1.VertexArray"/> and <see cref="Geometry1.FaceArray"/> from the
        /// prepared readers (vertices as floats, indices as ints) and drops the readers.
        /// </summary>
        public void LoadFromReaders()
        {
            if (VerticeR != null)
                VertexArray = ReadAll(VerticeR.BaseStream, 4, s => VerticeR.ReadSingle());
            if (IndicesR != null)
                FaceArray = ReadAll(IndicesR.BaseStream, 4, s => IndicesR.ReadInt32());
            VerticeR = IndicesR = NormalsR = TexCoordsR = null;
        }

        private static T[] ReadAll<T>(Stream s, int size, System.Func<Stream, T> read)
        {
            var res = new T[(s.Length - s.Position) / size];
            for (int i = 0; i < res.Length; i++)
                res[i] = read(s);
            return res;
        }
    }

    /// <summary>Reads back what a scene node serializer wrote.</summary>
    public interface ISceneNodeDeSerializer
    {
        System.Collections.Generic.IEnumerable<Geometrics.SceneNode> Deserialize(LoadContext.LoadingContext context, bool readOnly, Geometrics.Style defaultStyle, bool withStyles, bool withGeometries);
    }
}

namespace QUADATO.Harness.Graphics.Geometrics.Geometries.Base
{
    /// <summary>A geometry of a scene node that points at a geometry several nodes share.</summary>
    public interface IGeometryReference
    {
        /// <summary>The shared geometry this reference points at, as seen from <paramref name="node"/>.</summary>
        QUADATO.Harness.Graphics.Base.SharedGeometryBase GetSharedGeometry(QUADATO.Harness.Graphics.Geometrics.SceneNode node = null);
    }
}

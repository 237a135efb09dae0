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
        QUADATO.Harness.Graphics.Base.SharedGeometryBase GetSharedGeometry(QUADATO.Harness.Graphics.Geometrics.SceneNode node);
    }
}

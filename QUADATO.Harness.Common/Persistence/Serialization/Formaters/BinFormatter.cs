using System.IO;

namespace QUADATO.Harness.Common.Persistence.Serialization.Formaters
{
    /// <summary>
    /// Binary formatter of [SerializedClass] object graphs (and of simple values, lists and
    /// dictionaries): Serialize writes the graph to the stream, Deserialize reads one back.
    /// </summary>
    public class BinFormatter
    {
        public void Serialize(Stream stream, object graph)
        {
            Node root = new ObjectMapper().ToNode(graph, null);
            BinaryNodeCodec.Write(stream, root);
        }

        public object Deserialize(Stream stream)
        {
            Node root = BinaryNodeCodec.Read(stream);
            return new ObjectMapper().FromNode(root, null);
        }
    }
}

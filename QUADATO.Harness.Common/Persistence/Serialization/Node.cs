using System.Collections.Generic;

namespace QUADATO.Harness.Common.Persistence.Serialization
{
    /// <summary>
    /// Kind of a stored value.
    /// </summary>
    public enum NodeKind : byte
    {
        Null = 0,
        Ref = 1,
        Primitive = 2,
        Enum = 3,
        Parsed = 4,
        Own = 5,
        Bytes = 6,
        Array = 7,
        List = 8,
        Dictionary = 9,
        Object = 10,
        Binary = 11,
        Type = 12,
    }

    /// <summary>
    /// One stored value: the tree the object mapper builds and the binary and XML formats write.
    /// Type is the stored type name ("@tag" for [SerializedClass] types), Text the value of simple kinds,
    /// Id the reference number of objects and collections (0: none), Children the members, items or
    /// key/value pairs.
    /// </summary>
    public class Node
    {
        public string Name;
        public NodeKind Kind;
        public string Type;
        public string Text;
        public int Id;
        public bool AsAttribute;
        public List<Node> Children;

        public Node(string name, NodeKind kind)
        {
            Name = name;
            Kind = kind;
        }

        public void Add(Node child)
        {
            if (Children == null)
            {
                Children = new List<Node>();
            }
            Children.Add(child);
        }

        public int Count
        {
            get { return Children == null ? 0 : Children.Count; }
        }
    }
}

/*
 * Converts a Node tree to and from two stream formats, a compact binary one and an indented XML
 * one. Each format has a public Write/Read pair and a private recursive pair that walks the tree
 * depth-first, with children in order. Both formats store the same fields for every node (kind,
 * name, type, text, id and children), so a tree read back through either codec has the same shape.
 * Read checks a format marker first, either the magic bytes and version or the root element name,
 * and throws InvalidDataException before reading any node data when it does not match.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace QUADATO.Harness.Common.Persistence.Serialization
{
    /// <summary>
    /// Binary form of a Node tree: kind byte, name, then the kind's parts; strings are
    /// length-prefixed UTF-8 (BinaryWriter), a null string is written as a 0 flag byte.
    /// </summary>
    public static class BinaryNodeCodec
    {
        /// <summary>
        /// Written first and compared byte by byte on read; its length also decides how many bytes
        /// Read takes for the header.
        /// </summary>
        public static readonly byte[] Magic = Encoding.ASCII.GetBytes("QHSB");
        /// <summary>
        /// Stored as a 4-byte Int32 after the magic; Read accepts this value and any lower one and
        /// rejects higher ones, so raising it locks out older readers.
        /// </summary>
        public const int Version = 1;

        public static void Write(Stream stream, Node root)
        {
            var bw = new BinaryWriter(stream, Encoding.UTF8);
            bw.Write(Magic);
            bw.Write(Version);
            WriteNode(bw, root);
            // The writer is flushed but never disposed, because disposing a BinaryWriter closes
            // the underlying stream, which the caller still owns.
            bw.Flush();
        }

        public static Node Read(Stream stream)
        {
            var br = new BinaryReader(stream, Encoding.UTF8);
            // ReadBytes returns fewer bytes at end of stream instead of throwing; the length test
            // inside the loop then fails on the first pass, so a truncated header also gives the
            // "not a binary" error.
            byte[] magic = br.ReadBytes(Magic.Length);
            for (int i = 0; i < Magic.Length; i++)
            {
                if (magic.Length != Magic.Length || magic[i] != Magic[i])
                {
                    throw new InvalidDataException("Not a binary serialized stream");
                }
            }
            int version = br.ReadInt32();
            // Example: a stream stamped 2 against Version 1 throws, while stamps 0 and 1 are read
            // with the current layout.
            if (version > Version)
            {
                throw new InvalidDataException("Binary serialized stream version " + version + " is newer than " + Version);
            }
            return ReadNode(br);
        }

        private static void WriteNode(BinaryWriter bw, Node n)
        {
            // Every node writes all fields whatever its kind, in exactly this order, and ReadNode
            // must read them in the same order; the kind is cast to one byte, so kind values must
            // fit in 0..255.
            bw.Write((byte)n.Kind);
            WriteString(bw, n.Name);
            WriteString(bw, n.Type);
            WriteString(bw, n.Text);
            bw.Write(n.Id);
            // The child count comes before the children, so ReadNode knows how many recursive
            // reads follow; recursion depth equals tree depth.
            bw.Write(n.Count);
            for (int i = 0; i < n.Count; i++)
            {
                WriteNode(bw, n.Children[i]);
            }
        }

        private static Node ReadNode(BinaryReader br)
        {
            var kind = (NodeKind)br.ReadByte();
            // The name comes right after the kind and goes to the constructor; the remaining
            // fields are set afterwards.
            var n = new Node(ReadString(br), kind);
            n.Type = ReadString(br);
            n.Text = ReadString(br);
            n.Id = br.ReadInt32();
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                n.Add(ReadNode(br));
            }
            return n;
        }

        private static void WriteString(BinaryWriter bw, string s)
        {
            // A boolean flag comes before each string so that null and empty stay distinct: null
            // is a single false byte, while empty is a true byte followed by a zero length prefix.
            bw.Write(s != null);
            if (s != null)
            {
                bw.Write(s);
            }
        }

        private static string ReadString(BinaryReader br)
        {
            return br.ReadBoolean() ? br.ReadString() : null;
        }
    }

    /// <summary>
    /// XML form of a Node tree: one element per value, named after the member tag; attribute "k" holds
    /// the kind, "n" the member tag, "t" the type, "id" the reference number and "x" the text of simple
    /// values; members, items and key/value pairs are child elements.
    /// </summary>
    public static class XmlNodeCodec
    {
        public const string RootName = "QuadatoHarnessData";

        public static void Write(Stream stream, Node root)
        {
            // UTF8Encoding(false) writes no byte-order mark; Indent adds whitespace text nodes,
            // which Read skips because it takes element children only.
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            // With CloseOutput left at its default of false, disposing the writer flushes the
            // document without closing the caller's stream.
            using (XmlWriter w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartDocument();
                w.WriteStartElement(RootName);
                WriteNode(w, root);
                w.WriteEndElement();
                w.WriteEndDocument();
            }
        }

        public static Node Read(Stream stream)
        {
            var doc = new XmlDocument();
            doc.Load(stream);
            XmlElement root = doc.DocumentElement;
            if (root == null || root.Name != RootName)
            {
                throw new InvalidDataException("Not an XML serialized stream");
            }
            // Only the first element under the root is read; any further elements and all
            // non-element children are ignored.
            foreach (XmlNode child in root.ChildNodes)
            {
                if (child is XmlElement)
                {
                    return ReadNode((XmlElement)child);
                }
            }
            throw new InvalidDataException("Empty XML serialized stream");
        }

        private static void WriteNode(XmlWriter w, Node n)
        {
            // Every element is named v whatever its member tag; the tag itself travels in
            // attribute n.
            w.WriteStartElement("v");
            // A null name, type or text and an Id of 0 are left out entirely, so ReadNode leaves
            // those properties unset when the attribute is absent; an empty string still writes an
            // empty attribute and reads back as empty.
            if (n.Name != null)
            {
                w.WriteAttributeString("n", n.Name);
            }
            w.WriteAttributeString("k", ((int)n.Kind).ToString());
            if (n.Type != null)
            {
                w.WriteAttributeString("t", n.Type);
            }
            if (n.Id != 0)
            {
                w.WriteAttributeString("id", n.Id.ToString());
            }
            if (n.Text != null)
            {
                w.WriteAttributeString("x", n.Text);
            }
            for (int i = 0; i < n.Count; i++)
            {
                WriteNode(w, n.Children[i]);
            }
            w.WriteEndElement();
        }

        private static Node ReadNode(XmlElement e)
        {
            // Attribute k is required: when it is missing, GetAttribute gives an empty string and
            // int.Parse throws.
            var n = new Node(e.HasAttribute("n") ? e.GetAttribute("n") : null, (NodeKind)int.Parse(e.GetAttribute("k")));
            if (e.HasAttribute("t"))
            {
                n.Type = e.GetAttribute("t");
            }
            if (e.HasAttribute("id"))
            {
                n.Id = int.Parse(e.GetAttribute("id"));
            }
            if (e.HasAttribute("x"))
            {
                n.Text = e.GetAttribute("x");
            }
            // Child elements are added in document order, which matches the order WriteNode wrote
            // them in.
            foreach (XmlNode child in e.ChildNodes)
            {
                if (child is XmlElement)
                {
                    n.Add(ReadNode((XmlElement)child));
                }
            }
            return n;
        }
    }
}

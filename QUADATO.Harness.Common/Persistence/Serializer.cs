using System;
using System.IO;
using QUADATO.Harness.Common.Persistence.Serialization;

namespace QUADATO.Harness.Common.Persistence
{
    public enum SerializeFormat
    {
        XML,
        Binary,
    }

    /// <summary>
    /// Writes [SerializedClass] objects to files and streams as XML or binary, and reads them back;
    /// reading detects the format.
    /// </summary>
    public static class Serializer
    {
        public static void Serialize(string path, object data)
        {
            Serialize(path, data, SerializeFormat.XML);
        }

        public static void SerializeXML(string path, object data)
        {
            Serialize(path, data, SerializeFormat.XML);
        }

        public static void Serialize(string path, object data, SerializeFormat format)
        {
            // Written to a temp file first, so a failed write leaves the old file in place.
            string temp = path + ".tmp";
            using (var fs = new FileStream(temp, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                Serialize(fs, data, format);
            }
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.Move(temp, path);
        }

        public static void Serialize(Stream stream, object data, SerializeFormat format)
        {
            Node root = new ObjectMapper().ToNode(data, null);
            if (format == SerializeFormat.Binary)
            {
                BinaryNodeCodec.Write(stream, root);
            }
            else
            {
                XmlNodeCodec.Write(stream, root);
            }
        }

        public static T Deserialize<T>(string path) where T : class
        {
            return (T)Deserialize(typeof(T), path);
        }

        public static T Deserialize<T>(Stream stream) where T : class
        {
            return (T)Deserialize(typeof(T), stream);
        }

        /// <summary>
        /// Reads an object in the given format; with strict, an object that is no T throws
        /// InvalidCastException, else it gives null.
        /// </summary>
        public static T Deserialize<T>(Stream stream, SerializeFormat format, bool strict) where T : class
        {
            Node root = format == SerializeFormat.Binary ? BinaryNodeCodec.Read(stream) : XmlNodeCodec.Read(stream);
            object result = new ObjectMapper().FromNode(root, typeof(T));
            if (result != null && !(result is T) && strict)
            {
                throw new InvalidCastException("Stored object is a " + result.GetType().Name + ", not a " + typeof(T).Name);
            }
            return result as T;
        }

        public static object Deserialize(Type type, string path)
        {
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return Deserialize(type, fs);
            }
        }

        /// <summary>
        /// Reads an object; returns null when the stored object is not of the given type.
        /// </summary>
        public static object Deserialize(Type type, Stream stream)
        {
            object result = Deserialize(stream);
            return type == null || type.IsInstanceOfType(result) ? result : null;
        }

        public static object Deserialize(Stream stream)
        {
            Node root = ReadNode(stream);
            return new ObjectMapper().FromNode(root, null);
        }

        private static Node ReadNode(Stream stream)
        {
            if (!stream.CanSeek)
            {
                var ms = new MemoryStream();
                stream.CopyTo(ms);
                ms.Position = 0;
                stream = ms;
            }
            long start = stream.Position;
            var head = new byte[BinaryNodeCodec.Magic.Length];
            int read = stream.Read(head, 0, head.Length);
            stream.Position = start;
            bool binary = read == head.Length;
            for (int i = 0; binary && i < head.Length; i++)
            {
                binary = head[i] == BinaryNodeCodec.Magic[i];
            }
            return binary ? BinaryNodeCodec.Read(stream) : XmlNodeCodec.Read(stream);
        }
    }
}

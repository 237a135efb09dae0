using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Base;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Serializers
{
    /// <summary>How long a registered loader lives in its loading context.</summary>
    public enum SerializerLifetime
    {
        /// <summary>Ends at the next check of the context (callers also spell it Temporary).</summary>
        TEMPORARY,
        /// <summary>Ends with the view it was loaded for, at the next check like TEMPORARY.</summary>
        ViewTemporary,
        Normal,
        LoadingSession,
        LoadContext,
        File,
        OnCloneAndCloseDocuments,
        /// <summary>Never disposed by the context.</summary>
        UnusedForever
    }

    /// <summary>Writes scene node trees.</summary>
    public interface ISceneNodeSerializerBase
    {
        /// <summary>
        /// Writes the tree below (and with) <paramref name="root"/> with the styles it uses.
        /// With <paramref name="changeSaveFlag"/> the nodes' change flags are cleared afterwards;
        /// with <paramref name="withSharedGeometries"/> the shared geometries are written as well.
        /// </summary>
        void Serialize(SceneNode root, bool fullSave, bool changeSaveFlag, bool withSharedGeometries);

        void SerializeWithStyles(SceneNode root, bool fullSave, bool changeSaveFlag);

        /// <summary>Writes several trees (and their styles) as one scene.</summary>
        void Serialize(IEnumerable<SceneNode> roots);

        /// <summary>Writes data of the caller's own beside the scene, in the chunk "name_" + <paramref name="name"/>.</summary>
        void SerializeCustomData(object data, string name);

        /// <summary>Writes the shared geometries of the given nodes to their own chunk.</summary>
        void SerializeSharedGeometries(IEnumerable<SceneNode> nodes, bool fullSave, bool changeSaveFlag);

        /// <summary>Ids and flags of the stored nodes as a tree (the root, or a holder of several roots).</summary>
        ID_flag_TreeNode GetID_flag_TreeNode();
    }

    public interface ISceneNodeSerializer : ISceneNodeSerializerBase, ISceneNodeDeSerializer
    {
    }

    /// <summary>
    /// Named byte chunks a serializer writes to and reads from (a document file, a library
    /// storage, memory).
    /// </summary>
    public interface IChunkStore
    {
        void Write(string name, byte[] data);

        byte[] Read(string name);
    }

    /// <summary>Chunks held in memory.</summary>
    public class MemoryChunkStore : IChunkStore
    {
        public Dictionary<string, byte[]> Chunks { get; } = new Dictionary<string, byte[]>();

        public void Write(string name, byte[] data) => Chunks[name] = data;

        public byte[] Read(string name) => Chunks.TryGetValue(name, out var d) ? d : null;
    }

    /// <summary>
    /// Writes a scene node tree into one chunk: the styles it uses, then the nodes depth first
    /// (id, name, type, flags, transform, visibility, style id, user properties, data, geometries
    /// by type name, sub-nodes; from version 2 also the renderable of the node, see
    /// <see cref="RenderableState"/>). Shared geometries go to the chunk "name_SG". Reading rebuilds
    /// the same tree.
    /// </summary>
    public class SceneNodeSerializer : ISceneNodeSerializer
    {
        private const string Magic = "QSCN";
        private const int Version = 2;
        private readonly IChunkStore _store;

        public SceneNodeSerializer(IChunkStore store, string name)
        {
            _store = store;
            Name = name;
        }

        public string Name { get; }

        public string SharedGeometriesName => Name + "_SG";

        public void Serialize(SceneNode root, bool fullSave, bool changeSaveFlag, bool withSharedGeometries)
        {
            Write(new[] { root }, changeSaveFlag);
            if (withSharedGeometries)
                SerializeSharedGeometries(root.AllSubNodesWithThis(), fullSave, changeSaveFlag);
        }

        public void Serialize(IEnumerable<SceneNode> roots, bool changeSaveFlag) => Write(roots.ToList(), changeSaveFlag);

        public void Serialize(IEnumerable<SceneNode> roots) => Write(roots.ToList(), false);

        public void SerializeCustomData(object data, string name) =>
            _store.Write(Name + "_" + name, data == null ? null : QUADATO.Harness.Core.Serialization.Managers.FileManager.SerializeObject(data));

        /// <summary>Reads back what <see cref="SerializeCustomData"/> wrote (null when nothing was).</summary>
        public object DeserializeCustomData(string name)
        {
            var data = _store.Read(Name + "_" + name);
            return data == null ? null : QUADATO.Harness.Core.Serialization.Managers.FileManager.DeserializeObject(data);
        }

        /// <summary>
        /// Writes a document's scene: the nodes below its root (the root is the view's own node) and the
        /// "NEW_SER_FLAG" chunk by which the document reads them back in this format.
        /// </summary>
        public void SerializeWithStyles(SceneNode root, bool fullSave, bool changeSaveFlag)
        {
            Write(root.SubNodes.ToList(), changeSaveFlag);
            _store.Write("NEW_SER_FLAG", Encoding.ASCII.GetBytes(ControlSceneManager.NEW_SER_FLAG_BIN));
        }

        public void SerializeSharedGeometries(IEnumerable<SceneNode> nodes, bool fullSave, bool changeSaveFlag)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms, Encoding.UTF8);
            var shared = nodes.SelectMany(n => n.Geometries.OfType<SharedGeometryBase>().Select(g => new { n, g })).ToList();
            w.Write(shared.Count);
            foreach (var x in shared)
            {
                w.Write(x.n.ID.ToByteArray());
                WriteGeometry(w, x.g);
            }
            w.Flush();
            _store.Write(SharedGeometriesName, ms.ToArray());
        }

        public ID_flag_TreeNode GetID_flag_TreeNode()
        {
            var roots = Deserialize(null, true, null, false, false).ToList();
            if (roots.Count == 1)
                return ToIdFlagTree(roots[0]);
            var holder = new ID_flag_TreeNode(null, 0);
            foreach (var r in roots)
                holder.AddChild(ToIdFlagTree(r));
            return holder;
        }

        private static ID_flag_TreeNode ToIdFlagTree(SceneNode n)
        {
            var t = new ID_flag_TreeNode(n.ID.ToString(), (int)n.Flags);
            foreach (var s in n.SubNodes)
                t.AddChild(ToIdFlagTree(s));
            return t;
        }

        private void Write(IList<SceneNode> roots, bool changeSaveFlag)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms, Encoding.UTF8);
            w.Write(Magic);
            w.Write(Version);
            var nodes = roots.SelectMany(r => r.AllSubNodesWithThis()).ToList();
            var styles = nodes.Select(n => n.Style).Where(s => s != null).GroupBy(s => s.ID).Select(g => g.First()).ToList();
            w.Write(styles.Count);
            foreach (var s in styles)
                s.Write(w);
            w.Write(roots.Count);
            foreach (var r in roots)
                WriteNode(w, r);
            w.Flush();
            _store.Write(Name, ms.ToArray());
            if (changeSaveFlag)
            {
                foreach (var n in nodes)
                    n.ClearChanges();
                foreach (var s in styles)
                {
                    s.ClearChanges();
                    s.IsSaved = true;
                }
            }
        }

        private static void WriteNode(BinaryWriter w, SceneNode n)
        {
            w.Write(n.ID.ToByteArray());
            w.Write(n.Name != null);
            if (n.Name != null)
                w.Write(n.Name);
            w.Write((int)n.RenderableType);
            w.Write((int)n.Flags);
            WriteVector(w, n.Translation);
            WriteVector(w, n.Orientation);
            WriteVector(w, n.Scale);
            w.Write(n.IsVisible);
            w.Write(n.Style != null);
            if (n.Style != null)
                w.Write(n.Style.ID.ToByteArray());
            var props = n.UserProperties.Count == 0 ? new byte[0] : QUADATO.Harness.Core.Serialization.Managers.FileManager.SerializeObject(n.UserProperties);
            w.Write(props.Length);
            w.Write(props);
            var data = n.AllData.Where(kv => kv.Value is Guid || kv.Value is string).ToList();
            w.Write(data.Count);
            foreach (var kv in data)
            {
                w.Write((int)kv.Key);
                w.Write(kv.Value is Guid);
                if (kv.Value is Guid g)
                    w.Write(g.ToByteArray());
                else
                    w.Write((string)kv.Value);
            }
            RenderableState.Write(w, n);
            var geos = n.Geometries.Where(g => !(g is SharedGeometryBase)).ToList();
            w.Write(geos.Count);
            foreach (var g in geos)
                WriteGeometry(w, g);
            w.Write(n.SubNodes.Count);
            foreach (var s in n.SubNodes)
                WriteNode(w, s);
        }

        private static void WriteGeometry(BinaryWriter w, Geometry1 g)
        {
            w.Write(g.GetType().FullName);
            w.Write(g.ID.ToByteArray());
            g.Write(w);
        }

        private static Geometry1 ReadGeometry(BinaryReader r)
        {
            var typeName = r.ReadString();
            var type = typeof(Geometry1).Assembly.GetType(typeName)
                       ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null)
                       ?? throw new InvalidDataException("Unknown geometry type " + typeName);
            var g = (Geometry1)Activator.CreateInstance(type, true);
            g.ID = new Guid(r.ReadBytes(16));
            g.Read(r);
            return g;
        }

        private static void WriteVector(BinaryWriter w, Vector3 v)
        {
            w.Write(v.X);
            w.Write(v.Y);
            w.Write(v.Z);
        }

        private static Vector3 ReadVector(BinaryReader r) => new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());

        /// <summary>
        /// Reads the stored trees back. Styles go to the context's style cache (an equal id found
        /// there is reused) and nodes to its node cache. A node stored without style gets
        /// <paramref name="defaultStyle"/>; without <paramref name="withStyles"/> no style is set,
        /// without <paramref name="withGeometries"/> no geometry. Returns nothing when the chunk is
        /// missing.
        /// </summary>
        public IEnumerable<SceneNode> Deserialize(LoadingContext context, bool readOnly, Style defaultStyle, bool withStyles, bool withGeometries)
        {
            var buf = _store.Read(Name);
            if (buf == null)
                return Enumerable.Empty<SceneNode>();
            var r = new BinaryReader(new MemoryStream(buf), Encoding.UTF8);
            if (r.ReadString() != Magic)
                throw new InvalidDataException("Not a scene chunk: " + Name);
            var version = r.ReadInt32();
            if (version > Version)
                throw new InvalidDataException("Scene chunk version " + version + " is newer than " + Version);
            var styles = new Dictionary<Guid, Style>();
            int ns = r.ReadInt32();
            for (int i = 0; i < ns; i++)
            {
                var s = Style.Read(r);
                if (context != null && context.StyleCache.TryGetValue(s.ID, out var cached))
                    s = cached;
                else if (context != null)
                    context.StyleCache[s.ID] = s;
                s.LoadingContext = context;
                styles[s.ID] = s;
            }
            var roots = new List<SceneNode>();
            int nr = r.ReadInt32();
            for (int i = 0; i < nr; i++)
                roots.Add(ReadNode(r, version, context, styles, defaultStyle, withStyles, withGeometries));
            ReadSharedGeometries(roots, withGeometries);
            return roots;
        }

        private void ReadSharedGeometries(List<SceneNode> roots, bool withGeometries)
        {
            var buf = withGeometries ? _store.Read(SharedGeometriesName) : null;
            if (buf == null)
                return;
            var byId = roots.SelectMany(x => x.AllSubNodesWithThis()).ToDictionary(n => n.ID);
            var r = new BinaryReader(new MemoryStream(buf), Encoding.UTF8);
            int n = r.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                var id = new Guid(r.ReadBytes(16));
                var g = ReadGeometry(r);
                if (byId.TryGetValue(id, out var node))
                    node.Add(g);
            }
        }

        private static SceneNode ReadNode(BinaryReader r, int version, LoadingContext context, Dictionary<Guid, Style> styles, Style defaultStyle, bool withStyles, bool withGeometries)
        {
            var n = new SceneNode(null, context) { ID = new Guid(r.ReadBytes(16)) };
            if (r.ReadBoolean())
                n.Name = r.ReadString();
            n.RenderableType = (RENDERABLE_TYPE)r.ReadInt32();
            n.Flags = (SceneNodeFlags)r.ReadInt32();
            n.Translation = ReadVector(r);
            n.Orientation = ReadVector(r);
            n.Scale = ReadVector(r);
            n.IsVisible = r.ReadBoolean();
            Style style = defaultStyle;
            if (r.ReadBoolean())
                styles.TryGetValue(new Guid(r.ReadBytes(16)), out style);
            if (withStyles)
                n.Style = style;
            int np = r.ReadInt32();
            if (np > 0 && QUADATO.Harness.Core.Serialization.Managers.FileManager.DeserializeObject(r.ReadBytes(np)) is QUADATO.Harness.Core.Props.Collections.PropertyList props)
                n.UserProperties.AddRange(props);
            int nd = r.ReadInt32();
            for (int i = 0; i < nd; i++)
            {
                var key = (SceneNodeDataType)r.ReadInt32();
                n.SetData(r.ReadBoolean() ? new Guid(r.ReadBytes(16)) : r.ReadString(), key);
            }
            if (version >= 2)
                RenderableState.Read(r, n);
            int ng = r.ReadInt32();
            for (int i = 0; i < ng; i++)
            {
                var g = ReadGeometry(r);
                if (withGeometries)
                    n.Add(g);
            }
            int nsub = r.ReadInt32();
            for (int i = 0; i < nsub; i++)
                n.Add(ReadNode(r, version, context, styles, defaultStyle, withStyles, withGeometries));
            n.ClearChanges();
            if (context != null)
                context.NodeCache[n.ID] = n;
            return n;
        }
    }
}

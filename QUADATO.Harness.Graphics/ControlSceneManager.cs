using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics
{
    /// <summary>
    /// Keeps the graphics of one scene (a view's renderable root, a clipboard or symbol group):
    /// writes the scene's node tree and custom settings into a document and loads them back under
    /// the root, and tells when the scene has unsaved changes.
    /// </summary>
    public class ControlSceneManager
    {
        /// <summary>Value of the "NEW_SER_FLAG" chunk: the scene is stored as a binary node tree.</summary>
        public const string NEW_SER_FLAG_BIN = "BIN";

        /// <summary>Value of a library pool's "NEW_SER_POOL" buffer: its parts are stored the same way.</summary>
        public static readonly byte[] NEW_SER_POOL_BIN = Encoding.ASCII.GetBytes(NEW_SER_FLAG_BIN);

        private bool _dirty;

        public ControlSceneManager(IRenderable root)
        {
            RootRenderable = root;
        }

        public IRenderable RootRenderable { get; set; }

        /// <summary>Groups the scene's graphics changes into undoable global commands.</summary>
        public UndoGuiHandler UndoHandler { get; } = new UndoGuiHandler();

        /// <summary>Master - slave relations between the scene's renderables (by id).</summary>
        public QUADATO.Harness.Core.Relations.RelationHolder2 Relations { get; } = new QUADATO.Harness.Core.Relations.RelationHolder2();

        /// <summary>Whether a renderable of the scene (at any depth) bears that name.</summary>
        public bool IsNameContained(string name, bool ignoreCase)
        {
            var cmp = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return RootRenderable != null && RootRenderable.ChildrenFlat().Any(r => string.Equals(r.Name, name, cmp));
        }

        public bool HasRelations(IRenderable renderable) => renderable != null && Relations.HasRelations(renderable.ID);

        /// <summary>Copies of the relations to the masters of <paramref name="id"/>.</summary>
        public List<QUADATO.Harness.Core.Relations.IRelation> GetMasterRelations(string id) => Relations.GetMasters(id, true).ToList();

        /// <summary>Copies of the relations to the slaves of <paramref name="id"/>.</summary>
        public List<QUADATO.Harness.Core.Relations.IRelation> GetSlaveRelations(string id) => Relations.GetSlaves(id, true).ToList();

        /// <summary>Makes <paramref name="masters"/> the masters of <paramref name="id"/> (replacing those it had).</summary>
        public void SetMasterRelations(string id, List<QUADATO.Harness.Core.Relations.IRelation> masters)
        {
            Relations.RemoveRelations(id, false);
            foreach (var m in masters ?? new List<QUADATO.Harness.Core.Relations.IRelation>())
            {
                var self = m.Clone();
                self.ID = id;
                Relations.AddRelation(m, self);
            }
        }

        /// <summary>Makes <paramref name="slaves"/> the slaves of <paramref name="id"/> (replacing those it had).</summary>
        public void SetSlaveRelations(string id, List<QUADATO.Harness.Core.Relations.IRelation> slaves)
        {
            Relations.RemoveRelations(id, true);
            foreach (var sl in slaves ?? new List<QUADATO.Harness.Core.Relations.IRelation>())
            {
                var self = sl.Clone();
                self.ID = id;
                Relations.AddRelation(self, sl);
            }
        }

        /// <summary>Values stored beside the scene (e.g. "mtx_" + id: a placement matrix).</summary>
        public Dictionary<string, object> CustomSettings { get; } = new Dictionary<string, object>();

        public bool Dirty
        {
            get => _dirty;
            set
            {
                if (_dirty == value)
                    return;
                _dirty = value;
                DirtyChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler DirtyChanged;

        private SceneNode RootNode => (RootRenderable as BaseRenderable_New)?.Node;

        /// <summary>Writes the scene under <paramref name="name"/> when it has changes.</summary>
        public void Save(IFlexWriter writer, string name)
        {
            if (Dirty)
                Save(writer, name, true, true);
        }

        /// <summary>
        /// Writes the whole scene, its custom settings and the format flag under
        /// <paramref name="name"/>; with <paramref name="changeSaveFlag"/> the nodes count as saved.
        /// </summary>
        public void Save(IFlexWriter writer, string name, bool fullSave, bool changeSaveFlag)
        {
            if (RootNode == null)
                return;
            SceneNodeSerializerFactory.GetIFlexSerializer(writer, name).Serialize(RootNode, fullSave, changeSaveFlag, true);
            writer.Write(name + "_CS", WriteCustomSettings(), false);
            writer.Write("NEW_SER_FLAG", Encoding.ASCII.GetBytes(NEW_SER_FLAG_BIN), false);
            Dirty = false;
        }

        /// <summary>
        /// Writes the whole scene under <paramref name="name"/> as a document saves it;
        /// <paramref name="deletedRenderables"/> (ids of renderables removed since the last save)
        /// are gone from the tree already, and <paramref name="progressHandler"/> hears the end.
        /// </summary>
        public void Save(IFlexWriter writer, string name, bool fullSave, List<string> deletedRenderables, ProgressHandler progressHandler)
        {
            Save(writer, name, fullSave, true);
            progressHandler?.Invoke(this, 1f);
        }

        /// <summary>
        /// Writes the scene into a library part's storage item (open for writing as
        /// <paramref name="fid"/>) under <paramref name="name"/> (a 2D view's id), where
        /// <see cref="LibPartLoader"/> reads it.
        /// </summary>
        public void Save(int fid, string name, bool fullSave, ProgressHandler progressHandler, List<string> deletedRenderables, ILibraryProvider provider)
        {
            var storage = provider?.GetStorageReadWrite();
            if (RootNode == null || storage == null)
                return;
            SceneNodeSerializerFactory.GetSTDSerializer(storage, fid, name).Serialize(RootNode, fullSave, true, true);
            Dirty = false;
            progressHandler?.Invoke(this, 1f);
        }

        /// <summary>Loads the scene a pool's document holds under <paramref name="name"/>.</summary>
        public void LoadEntityGraphics(IFlexReader reader, ILibPool pool, string name) => LoadEntityGraphics(reader, name, false, false);

        public void LoadEntityGraphics(IFlexReader reader, string name, bool renumber, bool readOnly) =>
            LoadEntityGraphics(reader, name, renumber, readOnly, out _);

        /// <summary>
        /// Puts the scene stored under <paramref name="name"/> into the root, as <see cref="LibPartLoader"/> does:
        /// the stored root's geometries into the root's node and what hung below it as renderables (built and
        /// filed by id, so a drawing's occurrences find them). With
        /// <paramref name="renumber"/> the loaded nodes get new ids; <paramref name="renumbered"/>
        /// maps the stored ids to them.
        /// </summary>
        public void LoadEntityGraphics(IFlexReader reader, string name, bool renumber, bool readOnly, out Dictionary<string, string> renumbered)
        {
            var loader = new SceneLoaderFlex(reader, name, readOnly) { ForceRenumber = renumber };
            loader.LoadData(SerializerLifetime.Normal, readOnly, RootNode?.LoadingContext);
            if (RootRenderable is BaseRenderable_New target)
                foreach (var n in loader.Nodes)
                    RenderableState.MergeInto(target, n, loader.Context, true);
            renumbered = new Dictionary<string, string>(loader.RndRenumberDict);
            ReadCustomSettings(reader.ReadChunk(name + "_CS"));
        }

        /// <summary>
        /// Gives every renderable below the root a new id (with its node) and returns the map old id to new id.
        /// </summary>
        public Dictionary<string, string> ReNumber()
        {
            var res = new Dictionary<string, string>();
            if (RootRenderable == null)
                return res;
            foreach (var r in RootRenderable.ChildrenFlat().ToList())
            {
                string old = r.ID;
                r.CreateNewID(true, true, null);
                if (old != null)
                    res[old] = r.ID;
            }
            return res;
        }

        private byte[] WriteCustomSettings()
        {
            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                foreach (var kv in CustomSettings)
                {
                    if (kv.Value is Matrix4 m)
                    {
                        w.Write(kv.Key);
                        w.Write((byte)1);
                        for (int r = 0; r < 4; r++)
                            for (int c = 0; c < 4; c++)
                                w.Write(m[r, c]);
                    }
                    else if (kv.Value is string s)
                    {
                        w.Write(kv.Key);
                        w.Write((byte)2);
                        w.Write(s);
                    }
                }
                w.Flush();
                return ms.ToArray();
            }
        }

        internal void ReadCustomSettings(byte[] data)
        {
            if (data == null)
                return;
            using (var r = new BinaryReader(new MemoryStream(data)))
            {
                while (r.BaseStream.Position < r.BaseStream.Length)
                {
                    string key = r.ReadString();
                    if (r.ReadByte() == 1)
                    {
                        var m = new Matrix4();
                        for (int i = 0; i < 4; i++)
                            for (int c = 0; c < 4; c++)
                                m[i, c] = r.ReadSingle();
                        CustomSettings[key] = m;
                    }
                    else
                        CustomSettings[key] = r.ReadString();
                }
            }
        }
    }
}

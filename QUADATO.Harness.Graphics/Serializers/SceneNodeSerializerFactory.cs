using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Graphics.Base;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Graphics.Serializers
{
    /// <summary>Chunks of a document file.</summary>
    public class FlexChunkStore : IChunkStore
    {
        private readonly IFlexReader _file;

        public FlexChunkStore(IFlexReader file)
        {
            _file = file;
        }

        public void Write(string name, byte[] data)
        {
            var w = _file as IFlexWriter ?? throw new InvalidOperationException("The file is open for reading only.");
            w.Write(name, data, false);
        }

        public byte[] Read(string name) => _file.ReadChunk(name);
    }

    /// <summary>Chunks of an open library storage item (fid).</summary>
    public class StorageChunkStore : IChunkStore
    {
        private readonly IStorageRead _storage;
        private readonly int _fid;

        public StorageChunkStore(IStorageRead storage, int fid)
        {
            _storage = storage;
            _fid = fid;
        }

        public void Write(string name, byte[] data)
        {
            var w = _storage as IStorage ?? throw new InvalidOperationException("The storage is open for reading only.");
            w.StorageSaveImmediately(_fid, name, data);
        }

        public byte[] Read(string name) => _storage.StorageGetDataBuffer(_fid, name);
    }

    /// <summary>Makes the serializers for document files (IFlex) and library storages (STD).</summary>
    public static class SceneNodeSerializerFactory
    {
        public const string DefaultName = "MainStruct";

        public static ISceneNodeSerializer GetIFlexSerializer(IFlexReader file, string name) => new SceneNodeSerializer(new FlexChunkStore(file), name);

        public static ISceneNodeSerializer GetSTDSerializer(IStorageRead storage, int fid, string name) => new SceneNodeSerializer(new StorageChunkStore(storage, fid), name);

        public static ISceneNodeSerializer GetSTDSerializer(IStorageRead storage, int fid) => GetSTDSerializer(storage, fid, DefaultName);
    }

    /// <summary>
    /// Loads a stored scene: reads its nodes (<see cref="LoadData"/>) and hangs them into a
    /// renderable tree (<see cref="AddToScene"/>). With <see cref="ForceRenumber"/> the nodes get
    /// new ids (pasting a copy), <see cref="RndRenumberDict"/> maps old ids to new.
    /// </summary>
    public abstract class SceneLoaderBase : ISceneLoader, IDisposable
    {
        private readonly bool _readOnly;

        protected SceneLoaderBase(bool readOnly)
        {
            _readOnly = readOnly;
        }

        protected abstract ISceneNodeSerializer CreateSerializer();

        public bool ForceRenumber { get; set; }

        public SerializerLifetime Lifetime { get; set; } = SerializerLifetime.Normal;

        public SerializerLifetime AutoRegisterLifetime => Lifetime;

        public bool IsNonInclude => false;

        public bool IsRegistered { get; set; }

        public LoadingContext Context { get; private set; }

        public List<SceneNode> Nodes { get; } = new List<SceneNode>();

        public Dictionary<string, string> RndRenumberDict { get; } = new Dictionary<string, string>();

        public ISceneNodeDeSerializer Serializer => CreateSerializer();

        public void Activate(LoadingContext context)
        {
            Context = context;
        }

        public void LoadData(SerializerLifetime lifetime, bool readOnly, LoadingContext context)
        {
            Lifetime = lifetime;
            Context = context;
            Nodes.Clear();
            RndRenumberDict.Clear();
            Nodes.AddRange(CreateSerializer().Deserialize(context, readOnly || _readOnly, null, true, true));
            foreach (var n in Nodes.SelectMany(r => r.AllSubNodesWithThis()))
            {
                n.Loader = this;
                if (!ForceRenumber)
                    continue;
                var old = n.ID;
                n.ID = Guid.NewGuid();
                RndRenumberDict[GuidUtils.GUIDtoString(old)] = GuidUtils.GUIDtoString(n.ID);
                if (context != null)
                {
                    context.NodeCache.Remove(old);
                    context.NodeCache[n.ID] = n;
                }
            }
            context?.RegisterSerializer(this, lifetime);
        }

        /// <summary>
        /// Hangs the loaded nodes under <paramref name="root"/> as renderables (built from their stored
        /// state and filed by id, so a document's occurrences find them).
        /// <paramref name="styleOverridden"/> tells whether a loaded root brought its own style.
        /// </summary>
        public void AddToScene(IRenderable root, out bool styleOverridden)
        {
            styleOverridden = Nodes.Any(n => n.Style != null);
            if (root is BaseRenderable_New b)
                foreach (var n in Nodes)
                    b.Add(RenderableState.Build(n, Context, true));
        }

        /// <summary>Hangs the loaded nodes into the scene of <paramref name="view"/> below <paramref name="root"/>.</summary>
        public void AddToScene(IRenderable root, out bool styleOverridden, GraphicsControls.IGraphicsControl view) => AddToScene(root, out styleOverridden);

        public virtual bool PrepareSharedGeometryReaders(SharedGeometryBase sg) => false;

        public virtual void Dispose()
        {
            Nodes.Clear();
        }
    }

    /// <summary>Loads the scene a library storage item holds.</summary>
    public class SceneLoaderStd : SceneLoaderBase
    {
        private readonly IStorageRead _storage;
        private readonly string _name;

        public SceneLoaderStd(IStorageRead storage, string name, bool readOnly, GUIDVer part) : base(readOnly)
        {
            _storage = storage;
            _name = name;
            Part = part;
        }

        /// <summary>A loader of <paramref name="part"/>, opened for writing when <paramref name="openForWrite"/> (to save into it before loading).</summary>
        public SceneLoaderStd(IStorageRead storage, string name, bool readOnly, bool openForWrite, GUIDVer part) : this(storage, name, readOnly, part)
        {
            if (openForWrite && storage is IStorage w)
                FID = w.StorageOpenWrite(part);
        }

        public SceneLoaderStd(IStorageRead storage, string name, int fid) : base(true)
        {
            _storage = storage;
            _name = name;
            FID = fid;
        }

        public GUIDVer Part { get; }

        /// <summary>The open storage item read from (opened on first use when only the part is known).</summary>
        public int FID { get; private set; }

        protected override ISceneNodeSerializer CreateSerializer()
        {
            if (FID <= 0)
                FID = _storage.StorageOpenRead(Part);
            return SceneNodeSerializerFactory.GetSTDSerializer(_storage, FID, _name);
        }
    }

    /// <summary>Loads the scene a document file chunk holds.</summary>
    public class SceneLoaderFlex : SceneLoaderBase
    {
        private IFlexReader _file;
        private readonly string _name;

        private readonly string _fileName;
        private bool _ownsFile;

        public SceneLoaderFlex(IFlexReader file, string name, bool readOnly = false) : base(readOnly)
        {
            _file = file;
            _name = name;
        }

        /// <summary>
        /// A loader of the file <paramref name="fileName"/> that <paramref name="writtenBy"/> wrote
        /// (an import's temporary file); the file is opened on first use and closed on dispose.
        /// </summary>
        public SceneLoaderFlex(ISceneNodeSerializer writtenBy, string fileName, string name, bool readOnly) : base(readOnly)
        {
            _fileName = fileName;
            _name = name;
        }

        /// <summary>A loader of the scene file <paramref name="fileName"/> (e.g. the clipboard's), opened on first use and closed on dispose.</summary>
        public SceneLoaderFlex(string fileName, string name, bool readOnly) : base(readOnly)
        {
            _fileName = fileName;
            _name = name;
        }

        private IFlexReader File
        {
            get
            {
                if (_file == null && _fileName != null)
                {
                    _file = QUADATO.Harness.Core.Serialization.Managers.FileManager.OpenRead(_fileName, true);
                    _ownsFile = _file != null;
                }
                return _file;
            }
        }

        protected override ISceneNodeSerializer CreateSerializer() => SceneNodeSerializerFactory.GetIFlexSerializer(File, _name);

        /// <summary>Takes the values stored beside the scene ("name_CS") into the scene of <paramref name="view"/>.</summary>
        public void LoadCustomSettings(GraphicsControls.IGraphicsControl view, LoadingContext context)
        {
            var data = File?.ReadChunk(_name + "_CS");
            view?.SceneManager?.ReadCustomSettings(data);
        }

        /// <summary>The data written beside the scene by <see cref="ISceneNodeSerializerBase.SerializeCustomData"/> under "Custom" (null when none).</summary>
        public object LoadCustomSettings() => (CreateSerializer() as SceneNodeSerializer)?.DeserializeCustomData("Custom");

        public override void Dispose()
        {
            base.Dispose();
            if (_ownsFile)
            {
                QUADATO.Harness.Core.Serialization.Managers.FileManager.FinalizeReader(_file);
                _file = null;
                _ownsFile = false;
            }
        }
    }
}

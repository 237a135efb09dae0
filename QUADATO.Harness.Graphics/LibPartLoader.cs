using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Serializers;

namespace QUADATO.Harness.Graphics
{
    /// <summary>
    /// Loads the graphics a library part keeps in its storage item (opened by the caller, fid)
    /// below a renderable: the 3D model and imported images in the chunk "MainStruct", each 2D view
    /// (symbol) in the chunk named by the view's id (see <see cref="ControlSceneManager.Save(int, string, bool, QUADATO.Harness.Common.Binding.ProgressHandler, List{string}, ILibraryProvider)"/>).
    /// The stored nodes come back as the renderables they were saved with; the stored root's
    /// content goes straight below the given root. With renumbering every loaded renderable gets a
    /// new id, and the out dictionary maps the stored ids to the new ones.
    /// </summary>
    public static class LibPartLoader
    {
        /// <summary>Chunk of a part's 3D model (and of an imported image).</summary>
        public const string MainStruct = SceneNodeSerializerFactory.DefaultName;

        /// <summary>Loads the 2D view <paramref name="viewId"/> of the part open as <paramref name="fid"/>.</summary>
        /// <param name="sceneManager">The scene the symbol is placed in (its loading context is used), or null.</param>
        /// <param name="guidVer">The part (as text), for messages.</param>
        public static void LoadEntityGraphics2D(ControlSceneManager sceneManager, int fid, IStorageRead storage, IRenderable root,
            bool renumber, out Dictionary<string, string> renumbered, string guidVer, string viewId)
        {
            var loader = new SceneLoaderStd(storage, viewId, fid) { ForceRenumber = renumber };
            Load(loader, SerializerLifetime.TEMPORARY, ContextOf(sceneManager, root), root, true, false, out renumbered);
        }

        /// <summary>
        /// Loads the 3D model of the part open as <paramref name="fid"/> (or, when no fid is given,
        /// of <paramref name="guidVer"/>). With <paramref name="keepLoader"/> the loaded nodes and
        /// the root's node keep the loader (to read the part's shared geometries later);
        /// <paramref name="readOnly"/> loads for reading only.
        /// </summary>
        public static void LoadEntityGraphics3D(ControlSceneManager sharedGeoCache, LoadingContext context, int fid, IStorageRead storage,
            IRenderable root, bool renumber, out Dictionary<string, string> renumbered, GUIDVer? guidVer, bool keepLoader,
            SerializerLifetime lifetime = SerializerLifetime.Normal, bool readOnly = false)
        {
            var loader = fid <= 0 && guidVer != null
                ? new SceneLoaderStd(storage, MainStruct, readOnly, guidVer.Value)
                : new SceneLoaderStd(storage, MainStruct, fid);
            loader.ForceRenumber = renumber;
            Load(loader, lifetime, context ?? ContextOf(sharedGeoCache, root), root, keepLoader, readOnly, out renumbered);
        }

        /// <summary>Loads the picture an image part holds (an <see cref="Image"/> below <paramref name="root"/>).</summary>
        public static void LoadEntityGraphicsImage(ControlSceneManager sceneManager, LoadingContext context, int fid, IStorageRead storage,
            IRenderable root, bool renumber, ref Dictionary<string, string> renumbered, GUIDVer? guidVer)
        {
            LoadEntityGraphics3D(sceneManager, context, fid, storage, root, renumber, out var ids, guidVer, false, SerializerLifetime.TEMPORARY, true);
            if (renumbered == null)
                renumbered = ids;
            else
                foreach (var kv in ids)
                    renumbered[kv.Key] = kv.Value;
        }

        /// <summary>
        /// Reads the part fully from the provider's storage and writes it back in the current
        /// format: its data, its 3D model and 2D views (as renderables of this version) and the
        /// format flag of the pool. A provider that cannot be written only loads the part.
        /// </summary>
        public static void ForceLibEntityLoadSave(LibEntity libEntity, ILibraryProvider provider)
        {
            if (libEntity == null || provider?.StorageRead == null)
                return;
            var storage = provider.GetStorageReadWrite();
            if (storage == null)
            {
                libEntity.Load();
                return;
            }
            int fid = storage.StorageOpenWrite(libEntity.GuidVer);
            if (fid <= 0)
                return;
            bool changed = false;
            try
            {
                libEntity.Load(fid, storage);
                libEntity.LoadPreview(fid, provider);
                using (var context = new LoadingContext("ForceLibEntityLoadSave"))
                {
                    var chunks = new HashSet<string>(storage.StorageGetAllChunks(fid, false).EmptyIfNull()
                        .Concat(storage.StorageGetAllChunks(fid, true).EmptyIfNull()));
                    var scenes = libEntity.Views.Where(v => !v.Is3D).Select(v => v.ID).Prepend(MainStruct).Where(chunks.Contains).ToList();
                    foreach (var name in scenes)
                    {
                        var root = new NonInclude.BaseRenderable_NI();
                        root.Node.LoadingContext = context;
                        Load(new SceneLoaderStd(storage, name, fid), SerializerLifetime.TEMPORARY, context, root, false, false, out _);
                        SceneNodeSerializerFactory.GetSTDSerializer(storage, fid, name).Serialize(root.Node, true, true, true);
                        root.Dispose();
                    }
                }
                libEntity.Save(fid, storage);
                storage.StorageSaveImmediately(fid, "NEW_SER_POOL", ControlSceneManager.NEW_SER_POOL_BIN);
                changed = true;
            }
            finally
            {
                storage.StorageClose(fid, changed);
            }
        }

        /// <summary>The leading paths below <paramref name="root"/>: path id and the ids of its two end points.</summary>
        public static IEnumerable<PathInfo> GetLeadingPathInfos(IRenderable root)
        {
            if (root == null)
                return Enumerable.Empty<PathInfo>();
            return root.ChildrenFlat().OfType<R3DLeadingPath>().Select(p => new PathInfo(p.ID, p.StartPointID, p.EndPointID)).ToList();
        }

        private static LoadingContext ContextOf(ControlSceneManager sceneManager, IRenderable root) =>
            (sceneManager?.RootRenderable as BaseRenderable_New)?.Node.LoadingContext ?? (root as BaseRenderable_New)?.Node.LoadingContext;

        private static void Load(SceneLoaderBase loader, SerializerLifetime lifetime, LoadingContext context, IRenderable root,
            bool keepLoader, bool readOnly, out Dictionary<string, string> renumbered)
        {
            loader.LoadData(lifetime, readOnly, context);
            renumbered = new Dictionary<string, string>(loader.RndRenumberDict);
            if (!(root is BaseRenderable_New target))
                return;
            var added = new List<IRenderable>();
            foreach (var n in loader.Nodes)
            {
                int before = target.ChildCount;
                RenderableState.MergeInto(target, n, context, true);
                added.AddRange(target.Children.Skip(before));
            }
            if (keepLoader)
                target.Node.Loader = loader;
            else
                foreach (var n in added.OfType<BaseRenderable_New>().SelectMany(r => r.Node.AllSubNodesWithThis()))
                    n.Loader = null;
            if (renumbered.Count > 0)
                foreach (var r in added.SelectMany(a => a.ChildrenFlat().Prepend(a)).OfType<IRenumerable>())
                    r.Renumber(renumbered);
        }
    }
}

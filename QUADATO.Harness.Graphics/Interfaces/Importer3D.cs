using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Serializers;

namespace QUADATO.Harness.Graphics.Interfaces
{
    /// <summary>Imports 3D files one after another, each as a node tree ready to be placed in a view.</summary>
    public static class Importer3D
    {
        /// <summary>
        /// Imports <paramref name="files"/> with <paramref name="import"/> into
        /// <paramref name="context"/>; each file's scene is kept in a memory document (one chunk per
        /// file) its nodes read their data from. Stops when the importer stops.
        /// </summary>
        public static IEnumerable<ImportedSceneNode> ImportFiles(IEnumerable<string> files, IImport3D import, LoadingContext context, Style defaultStyle)
        {
            IFlexWriter store = FileManager.OpenUpdateMemFile();
            int index = 0;
            foreach (var file in files)
            {
                string chunk = "Import" + index++;
                var nodes = import.Import3D(new List<string> { file }, context, defaultStyle,
                    () => SceneNodeSerializerFactory.GetIFlexSerializer(store, chunk),
                    ser => new SceneLoaderFlex(store, chunk, true), true);
                foreach (var node in nodes ?? Enumerable.Empty<SceneNode>())
                    if (node != null)
                        yield return new ImportedSceneNode(node, context);
            }
        }
    }

    /// <summary>
    /// The node tree of one imported file and the renderables over it: a file entity for each
    /// node with geometry, a file group for the others.
    /// </summary>
    public class ImportedSceneNode
    {
        private readonly LoadingContext _context;

        public ImportedSceneNode(SceneNode node, LoadingContext context)
        {
            Node = node;
            _context = context;
            Renderable = Build(node);
        }

        public SceneNode Node { get; }

        /// <summary>The renderable of the file's root node.</summary>
        public IRenderable Renderable { get; }

        private BaseRenderable_New Build(SceneNode node)
        {
            var prms = new Renderables.RenderableParams { LoadingContext = _context };
            BaseRenderable_New r = node.Geometries.Count > 0 ? new R3DFileEntity(prms) : new R3DFileGroup(prms);
            var subs = node.SubNodes.ToList();
            r.BindNode(node);
            foreach (var sub in subs)
                r.AddBound(Build(sub));
            return r;
        }

        /// <summary>Puts the file's renderables where they can be found by id.</summary>
        public void RegisterRenderables()
        {
            Renderable.Register();
            foreach (var r in Renderable.ChildrenFlat())
                r.Register();
        }

        /// <summary>Ends the import of the file: its nodes count as unchanged and are filed in the loading context.</summary>
        public void Finish()
        {
            foreach (var n in Node.AllSubNodesWithThis())
            {
                n.ClearChanges();
                if (_context != null)
                    _context.NodeCache[n.ID] = n;
            }
        }
    }
}

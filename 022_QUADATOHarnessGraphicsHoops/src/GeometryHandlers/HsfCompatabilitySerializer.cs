using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence.Serialization; // FlexMemoryStream
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib.Styling;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using HoopsImage = QUADATO.Harness.Hoops.Image;
using HoopsSegment = QUADATO.Harness.Hoops.Segment;
using Image = System.Drawing.Image;
using Style = QUADATO.Harness.Graphics.Geometrics.Style;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers
{
    /// <summary>
    /// The HSF deserializer is not reentrant; only call one time totally (not even on a second, recursive level).
    /// </summary>
    internal class HsfCompatabilitySerializer : ICompatabilitySerializer
    {
        /// <summary>
        /// Maps a HOOPS segment key to the node built for it. It lets a segment reached twice, as a
        /// child or through includes, yield one shared node. It is only valid during a single
        /// ExtractSegment call.
        /// </summary>
        private Dictionary<long, SceneNode> _nodeDict;

        /// <summary>
        /// Deserializes the HSF bytes into n's own segment and builds its subtree. It then merges
        /// the subtree's styles into the context style cache and reinitialises n with a temporary
        /// compatibility loader.
        /// </summary>
        public void LoadSceneNodeHSF(SceneNode n, byte[] data)
        {
            var ctx = n.LoadingContext;

            using (var s = new FlexMemoryStream(data.Length))
            {
                s.Write(data, 0, data.Length);
                // Rewinds after the write, otherwise Deserialize would start reading at the end of
                // the stream and find no data.
                s.Position = 0; //set stream to start

                ExtractSegment(n, s);
            }

            //collect styles
            var nl = n.AllSubNodesWithThis().ToList();
            // Nodes without a style are skipped. The merged dictionary is what InitRecursive uses
            // to resolve styles.
            var newCacheDict = ctx.StyleCache.MergeStyles(nl.Select(s => s.Style).WhereNotNull());

            // The loader must be set before InitRecursive, so that shared shell geometries can be
            // read through it during initialisation.
            n.Loader = new HsfCompatibilityLoader();
            n.InitRecursive(false, null, newCacheDict);
        }

        /// <summary>
        /// Returns the first HOOPS image found in the data, or null if there is none. The scratch
        /// segment gets a GUID name so it cannot clash with an existing one.
        /// </summary>
        public Image GetImageFromData(byte[] data)
        {
            HoopsSegment im = null;
            try
            {
                //.. first try
                im = new HoopsSegment("/img" + System.Guid.NewGuid().ToString("N"));
                using (var s = new FlexMemoryStream(data.Length))
                {
                    s.Write(data, 0, data.Length);
                    s.Position = 0; //set stream to start

                    im.Deserialize(s);
                }
                var geo = im.Geometries.OfType<HoopsImage>().FirstOrDefault();
                if (geo != null)
                    return geo.GetImage();
            }
            finally
            {
                // The scratch segment is deleted even when deserialization throws, so no temporary
                // segments are left behind.
                if (im != null)
                    im.Delete();
            }
            return null;
        }

        /// <summary>
        /// Extracts the node itself and all sub-nodes of the segment and sets the new node as the parent for these nodes.
        /// </summary>
        public void ExtractSegment(SceneNode parentNode, Stream hsfStream)
        {
            //init ctor
            this._nodeDict = new Dictionary<long, SceneNode>();

            // The parent node's own id is used as the segment key, so the data lands in the node's
            // existing segment.
            var parentSegment = new HoopsSegment(parentNode.InternalId);
            parentSegment.Deserialize(hsfStream);

            ExtractSegmentInner(parentNode.LoadingContext, parentSegment, parentNode);

            //deinit ctors
            this._nodeDict.Clear();
        }

        /// <summary>
        /// Extracts the node itself and all sub-nodes of the segment and sets the new node as the parent for these nodes.
        /// </summary>
        /// <param name="context">loading context object</param>
        /// <param name="parentSegment">a segment that has to be extracted</param>
        /// <param name="parentNode">the parent node of that segment</param>
        private SceneNode ExtractSegmentInner(LoadingContext context, HoopsSegment parentSegment, SceneNode parentNode)
        {
            //is this a shared sub-node?
            if (this._nodeDict.ContainsKey(parentSegment.KeyId))
            {
                // Returning the cached node makes a shared segment appear under several parents,
                // with no second copy.
                return this._nodeDict[parentSegment.KeyId];
            }


            // The root reuses the caller's node. Every deeper segment gets a newly created node.
            SceneNode node;
            if (parentNode != null)
            {
                node = parentNode;
            }
            else
            {
                node = SceneNode.CreateNewNode(context);
                node.Name = parentSegment.Name;
            }

            //apply node attributes
            if (parentSegment.Matrix.IsValid())
            {
                node.Matrix = parentSegment.Matrix;
            }

            // A segment with children or includes becomes a group. A leaf keeps its own renderable
            // type.
            if (parentSegment.Children.Count > 0 || parentSegment.Includes.Count > 0)
            {
                node.RenderableType = RENDERABLE_TYPE.GROUP;
            }
            else
            {
                node.RenderableType = RENDERABLE_TYPE.SAME;
            }

            //create styles
            var style = new Style(string.Format("HStyle_{0}_{1}_", node.Name, parentSegment.KeyId));
            // Sub-style segments are merged first and the segment's own attributes last, so the
            // own values win. Each sub-style is deleted once it has been read.
            foreach (var subStyle in parentSegment.Styles)
            {
                ExtractStyle(subStyle.StyleSegment, style);
                subStyle.Delete();
            }
            ExtractStyle(parentSegment, style);
            node.Style = style;
            
            //clear jt params
            parentSegment.Color = null;
            // These segment attributes are cleared so they no longer affect drawing. The node
            // Style built above now carries the colour.
            parentSegment.Visibility = null;
            parentSegment.RenderingOptions = null;

            foreach (var subSeg in parentSegment.Children)
            {
                node.SubNodes.Add(ExtractSegmentInner(context, subSeg, null));
            }

            //dump includes
            foreach (var inc in parentSegment.Includes)
            {
                var incSeg = inc.IncludeSegment;

                // Checked again here because an include may already have been extracted through
                // another path.
                SceneNode subNode = null;
                //is this a shared sub-node?
                if (this._nodeDict.ContainsKey(incSeg.KeyId))
                {
                    subNode = this._nodeDict[incSeg.KeyId];
                }
                else
                {
                    subNode = ExtractSegmentInner(context, incSeg, null);
                }
                node.SubNodes.Add(subNode);
            }

            //dump geometries
            var gh = new NodeHandlerImpl();

            //merge the shells (only on hsf read);
            parentSegment.MergeShells();

            // Only the first shell is used, and only on the root node when a GUID is recorded.
            // Otherwise the loop breaks and no shell references are created.
            var shellGeos = parentSegment.Geometries.Where(x => x.IsShell());
            bool isFirstImportedGeo = true;
            var gm = context.GeometryCache;
            foreach (var geo in shellGeos)
            {
                //only the first shell geometry of the node is referenced
                ImportedShellGeometry foundGeo = null;
                ImportedShellGeometry impGeo = null;
                // only if this is the first one for this node, check the geometry reference dict
                if (isFirstImportedGeo &&
                    parentNode != null &&
                    parentNode.Renderable.OriginalGUIDForLoad != null)
                {
                    // The recorded GUID decides whether an already cached shell geometry is reused
                    // or a new one is registered under that id.
                    var geoId = System.Guid.Parse(parentNode.Renderable.OriginalGUIDForLoad);
                    foundGeo = gm.Find(geoId, null) as ImportedShellGeometry;
                    if (foundGeo != null)
                    {
                        impGeo = foundGeo;
                    }
                    else
                    {
                        //Create the new segment id for our new geo!
                        impGeo = new ImportedShellGeometry(geoId);
                        //add to cache
                        gm.Register(impGeo);
                    }
                }
                else
                {
                    break;
                }
                isFirstImportedGeo = false;

                // An already created shared geometry makes this loaded shell a duplicate, so its
                // HOOPS key is deleted. Otherwise the shell's key becomes the geometry's id.
                if (impGeo.IsCreated)
                {
                    //destroy the ID of the loaded shell converted geometry
                    gh.Delete(geo.KeyId);
                }
                else
                {
                    //add the inner hoops geo GUID to the geoemtry object
                    impGeo.InternalId = geo.KeyId;
                }


                //create reference to shell
                var isgr = new ImportedGeometryReference(impGeo);
                isgr.InternalId = impGeo.InternalId;
                //add to cache
                gm.Register(isgr);

                //add geo
                node.Geometries.Add(isgr);

                //create the reference in the DB
                ImportedGeometryReferenceHandler.RegisterHoopsGeometry(impGeo, isgr, node);
            }

            // The node is registered only after its whole subtree is built. A segment that
            // includes one of its own ancestors is therefore not found in the cache.
            this._nodeDict.Add(parentSegment.KeyId, node);

            return node;
        }

        /// <summary>
        /// Copies face colours that are set into the style. Invalid, meaning unset, colours leave
        /// the style's value unchanged.
        /// </summary>
        private void ExtractStyle(HoopsSegment segment, Style style)
        {
            //extract standard parameters
            var fd = segment.FaceDiffuseColor;
            var fs = segment.FaceSpecularColor;
            var ft = segment.FaceTransmissionColor;
            var fg = segment.FaceGloss;

            if (fd != FlexColor.Invalid)
                style.Diffuse = (Color3)fd;
            if (fs != FlexColor.Invalid)
                style.Specular = (Color3)fs;
            // The red channel of transmission is taken as transparency. For example, a
            // transmission of 0.25 gives an alpha of 0.75.
            if (ft != FlexColor.Invalid)
                style.Alpha = 1 - ft.R;
            if (fg != FlexColor.Invalid)
                style.Gloss = fg.R;
        }

    }
}

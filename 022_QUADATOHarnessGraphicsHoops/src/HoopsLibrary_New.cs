/*
 * Implements the graphics library calls over a Hoops scene: bounds and shell data come from a
 * shared geometry handler keyed by internal ids, and collision queries run a view selection with a
 * shell, then intersect the merged meshes of each node hit. Polycylinder geometry is first turned
 * into a temporary shell under the node's segment and deleted after the query. Shell gathering
 * walks each segment and, recursively, the segments it includes, with a depth limit. Printing
 * builds a temporary print-driver segment bound to the printer's device context, includes the
 * renderable, optionally adds a watermark, updates it once and then deletes it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils; // ShellMerger
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Lists;

namespace QUADATO.Harness.Graphics.Hoops
{
    /// <summary>
    /// Each public query resolves its objects through their InternalId handles, so the nodes and
    /// geometries passed in are expected to be created in the scene.
    /// </summary>
    public class HoopsLibrary_New : IGraphicsLibrary
    {
        /// <summary>
        /// Native call whose handle is written into the print driver options as the first window
        /// id.
        /// </summary>
        [DllImport("user32.dll", SetLastError = false)]
        public static extern IntPtr GetDesktopWindow();

        /// <summary>
        /// Delegates to the node handler of the singleton factory, passing only the node's handle.
        /// </summary>
        public Box GetBoundingBoxLocal(SceneNode n)
        {
          return Singleton<QUADATO.Harness.Graphics.Hoops.GeometryHandlerFactory>.Instance.NodeHandlerImpl.ComputeBoundingBoxLocal(n.InternalId);
        }

        public Box GetBoundingBox(SceneNode n)
        {
          return Singleton<QUADATO.Harness.Graphics.Hoops.GeometryHandlerFactory>.Instance.NodeHandlerImpl.ComputeBoundingBox(n.InternalId);
        }

        public Sphere GetBoundingSphere(SceneNode n)
        {
          return Singleton<QUADATO.Harness.Graphics.Hoops.GeometryHandlerFactory>.Instance.NodeHandlerImpl.ComputeBoundingSphere(n.InternalId);
        }

        /// <summary>
        /// The empty lists only satisfy definite assignment; the handler's own out parameters
        /// replace them.
        /// </summary>
        public void GetShellVertices(Geometry1 g, out Point3List vertices, out List<int> indices)
        {
          vertices = new Point3List();
          indices = new List<int>();
          Singleton<QUADATO.Harness.Graphics.Hoops.GeometryHandlerFactory>.Instance.GeometryHandlerImpl.GetShellVertices(g.InternalId, out vertices, out indices);
        }

        /// <summary>
        /// Returns an empty result when either input is null or not yet created, or when the
        /// geometry does not resolve to a shell. The cast to HoopsControl throws for any other
        /// control type.
        /// </summary>
        public IEnumerable<SceneNode> GetCollidingGeometries(IGraphicsControl grControl, SceneNode node, Geometry1 g, out Dictionary<SceneNode, Point3ListList> collisionPaths)
        {
          IEnumerable<SceneNode> collidingGeometries = Enumerable.Empty<SceneNode>();
          collisionPaths = new Dictionary<SceneNode, Point3ListList>();
          if (node == null || !node.IsCreated || g == null || !g.IsCreated)
            return collidingGeometries;
          // A polycylinder comes back as a new temporary shell, which is deleted at the end of
          // this method; any other geometry is used as it is.
          Geometry1 geometry1 = HoopsLibrary_New.Tesselate(node, g);
          Hoops3d hoops = ((HoopsControl) grControl).GetHoops();
          QUADATO.Harness.Hoops.Shell shell = QUADATO.Harness.Hoops.Geometry.FromKey(geometry1.InternalId) as QUADATO.Harness.Hoops.Shell;
          if (shell == null)
            return collidingGeometries;
          hoops.View.Open();
          // The current heuristics are kept so the selection limit can be lifted just for this
          // query.
          string heuristics = hoops.View.Heuristics;
          hoops.View.Heuristics = "no related selection limit";
          // Uses the shell's vertices and faces as the selection volume; Distinct collapses
          // segments hit more than once.
          List<QUADATO.Harness.Hoops.Segment> list = hoops.ComputeSelection(hoops.View, shell.VertexArray, shell.FaceArray).Distinct<QUADATO.Harness.Hoops.Segment>().ToList<QUADATO.Harness.Hoops.Segment>();
          GraphicsControl_New gc_new = grControl as GraphicsControl_New;
          // If the control is not a GraphicsControl_New, no nodes are mapped and the result stays
          // empty.
          if (gc_new != null)
          {
            SceneNodeManager snm = gc_new.LoadingContext.NodeCache;
            // Maps each hit segment to its scene node, drops the queried node itself and any keys
            // the cache does not know, and pairs every remaining node with its intersection
            // polylines.
            collisionPaths = list.Select<QUADATO.Harness.Hoops.Segment, SceneNode>(seg => snm.FindByKey(seg.KeyId)).Where<SceneNode>(s => (object) s != (object) node).WhereNotNull<SceneNode>().Distinct<SceneNode>().ToDictionary<SceneNode, SceneNode, Point3ListList>(sn => sn, sn => HoopsLibrary_New.ComputeIntersection(node, sn));
            hoops.View.Heuristics = null;
            hoops.View.Heuristics = heuristics;
          }
          hoops.View.Close();
          // Only the temporary shell from Tesselate is deleted; its handle is zeroed so the stale
          // id cannot be used again.
          if (geometry1 is TesselatedGeometry)
          {
            Singleton<QUADATO.Harness.Graphics.Hoops.GeometryHandlerFactory>.Instance.NodeHandlerImpl.Delete(geometry1.InternalId);
            geometry1.InternalId = 0L;
          }
          return collisionPaths.Keys;
        }

        /// <summary>
        /// Only PolycylinderGeometryBase is converted. The shell is inserted while the node's
        /// segment is open, and the caller owns the returned TesselatedGeometry.
        /// </summary>
        private static Geometry1 Tesselate(SceneNode n, Geometry1 g)
        {
          if (!QUADATO.Harness.Core.Utils.Utils.ObjectIs<PolycylinderGeometryBase>(g))
            return g;
          QUADATO.Harness.Hoops.Segment segment = new QUADATO.Harness.Hoops.Segment(n.InternalId);
          segment.Open();
          long internalId = Singleton<QUADATO.Harness.Graphics.Hoops.GeometryHandlerFactory>.Instance.GeometryHandlerImpl.InsertShellGeometry(g.InternalId, string.Empty);
          segment.Close();
          return new TesselatedGeometry(internalId);
        }

        /// <summary>
        /// Each node's created subtree is merged into one mesh, with every shell's vertices
        /// multiplied by its segment's net matrix. If either mesh has no vertices the result is
        /// empty; otherwise each point array from the Hoops algorithm becomes one Point3List.
        /// </summary>
        private static Point3ListList ComputeIntersection(
          SceneNode n1,
          SceneNode n2)
        {
          Point3ListList b = new Point3ListList();
          ShellMerger sm1 = new ShellMerger(false);
          ShellMerger sm2 = new ShellMerger(false);
          using (IEnumerator<QUADATO.Harness.Hoops.Segment> enumerator = n1.AllSubNodesWithThis().Where<SceneNode>(sn => sn.IsCreated).Select<SceneNode, QUADATO.Harness.Hoops.Segment>(sn => new QUADATO.Harness.Hoops.Segment(sn.InternalId)).GetEnumerator())
          {
            while (enumerator.MoveNext())
            {
              QUADATO.Harness.Hoops.Segment s = enumerator.Current;
              HoopsLibrary_New.GetShellGeometries(s).ForEach<QUADATO.Harness.Hoops.Shell>(g => sm1.MergeShell(s.NetMatrix * g.VertexArray, g.FaceArray, null));
            }
          }
          using (IEnumerator<QUADATO.Harness.Hoops.Segment> enumerator = n2.AllSubNodesWithThis().Where<SceneNode>(sn => sn.IsCreated).Select<SceneNode, QUADATO.Harness.Hoops.Segment>(sn => new QUADATO.Harness.Hoops.Segment(sn.InternalId)).GetEnumerator())
          {
            while (enumerator.MoveNext())
            {
              QUADATO.Harness.Hoops.Segment s = enumerator.Current;
              HoopsLibrary_New.GetShellGeometries(s).ForEach<QUADATO.Harness.Hoops.Shell>(g => sm2.MergeShell(s.NetMatrix * g.VertexArray, g.FaceArray, null));
            }
          }
          if (sm1.Vertices.Count > 0 && sm2.Vertices.Count > 0)
            b.AddRange(QUADATO.Harness.Hoops.Algorithm.ComputeIntersection(sm1.Vertices.ToArray(), sm1.Faces.ToArray(), sm2.Vertices.ToArray(), sm2.Faces.ToArray()).Select<Point3[], Point3List>(pl => pl.ToPoint3List()));
          return b;
        }

        /// <summary>
        /// Lazy: the recursion runs only as the result is enumerated. If A includes B and C, and
        /// both include D, the yield is A, B, D, C, because Distinct keeps the first D. Past the
        /// depth limit a failure is reported and that branch gives nothing.
        /// </summary>
        private static IEnumerable<QUADATO.Harness.Hoops.Segment> SegmentsWithIncludesRec(
          QUADATO.Harness.Hoops.Segment segment,
          int recursionLimit = 500)
        {
          if (segment == null)
            return Array.Empty<QUADATO.Harness.Hoops.Segment>();
          if (recursionLimit <= 0)
          {
            RedPillMod.Fail("dev.owner", "Recursion limit exceeded - deadlock avoided. ", false);
            return Array.Empty<QUADATO.Harness.Hoops.Segment>();
          }
          return segment.Includes.Select<QUADATO.Harness.Hoops.Include, QUADATO.Harness.Hoops.Segment>(i => i.IncludeSegment).SelectMany<QUADATO.Harness.Hoops.Segment, QUADATO.Harness.Hoops.Segment>(seg => HoopsLibrary_New.SegmentsWithIncludesRec(seg, recursionLimit - 1)).Prepend<QUADATO.Harness.Hoops.Segment>(segment).Distinct<QUADATO.Harness.Hoops.Segment>();
        }

        /// <summary>
        /// Collects only the shells found in the segment and in everything it includes.
        /// </summary>
        public static IEnumerable<QUADATO.Harness.Hoops.Shell> GetShellGeometries(
          QUADATO.Harness.Hoops.Segment seg)
        {
          return HoopsLibrary_New.SegmentsWithIncludesRec(seg).SelectMany<QUADATO.Harness.Hoops.Segment, QUADATO.Harness.Hoops.Geometry>(s => s.Geometries).OfType<QUADATO.Harness.Hoops.Shell>();
        }

        /// <summary>
        /// Same walk as GetShellGeometries, but returns geometry of every type.
        /// </summary>
        public static IEnumerable<QUADATO.Harness.Hoops.Geometry> GetGeometriesRecursively(
          QUADATO.Harness.Hoops.Segment seg)
        {
          return HoopsLibrary_New.SegmentsWithIncludesRec(seg).SelectMany<QUADATO.Harness.Hoops.Segment, QUADATO.Harness.Hoops.Geometry>(s => s.Geometries);
        }

        public void Print(
          IRenderable rnd,
          System.Drawing.Graphics graphics,
          IGraphicsControl graphicsControl,
          CameraBase cam,
          MarginsF margins,
          System.Drawing.SizeF paperSize,
          bool print3d)
        {
          // The HDC taken from graphics must be released before return, which happens after the
          // update.
          Hoops3d hoops3d = (graphicsControl as IHoopsControl).GetHoops();
          long flags = 0;
          flags |= 262144L;
          flags |= 131072L;
          flags |= 2097152L;
          flags |= 32L;
          IntPtr hdc = graphics.GetHdc();
          // Maps paper margins into the -1..1 subscreen range. With a left margin of 50 on a width
          // of 1000, this gives -1 + 2·50/1000 = -0.9; a right margin of 50 gives 0.9.
          float subscreenLeft = -1f + 2f * margins.Left / paperSize.Width;
          float subscreenRight = 1f - 2f * margins.Right / paperSize.Width;
          float subscreenTop = 1f - 2f * margins.Top / paperSize.Height;
          float subscreenBottom = -1f + 2f * margins.Bottom / paperSize.Height;
          // Temporary driver segment, set up fully before the update and deleted at the end.
          QUADATO.Harness.Hoops.Segment segment1 = new QUADATO.Harness.Hoops.Segment("?driver/msw/print");
          segment1.DriverOptions = "disable input=all, double-buffering, fixed colors=216, no gamma correction, selection proximity=0.1, isolated, no subscreen, no border, no control area, marker drawing=fastest";
          // Binds the driver to the desktop window and to the printer HDC, both as hex, and passes
          // the debug flags built above.
          segment1.DriverOptions = string.Format("isolated, use window id = 0x{0:X}, use window id2 = 0x{1:X}, output format = 0x{1:X}, debug = {2}", (object) HoopsLibrary_New.GetDesktopWindow().ToString("X"), (object) hdc.ToString("X"), (object) flags);
          // Invariant culture keeps the decimal point in the subscreen values independent of
          // locale.
          segment1.DriverOptions = string.Format((IFormatProvider) CultureInfo.InvariantCulture, "subscreen = ({0}, {1}, {2}, {3})", (object) subscreenLeft, (object) subscreenRight, (object) subscreenBottom, (object) subscreenTop);
          segment1.Visibility = "on";
          if (print3d)
          {
            segment1.RenderingOptions = "color interpolation, lighting interpolation = phong, hidden surface removal algorithm=software z-buffer, technology=software frame buffer";
            // The light direction comes from the unit vector built from camera target and
            // position, scaled by 1.5, plus its cross product with the camera's up vector.
            Vector3 normalized = new Vector3(cam.Target, cam.Position).ToNormalized();
            Vector3 crossProduct = normalized.CrossProduct(cam.Up);
            segment1.InsertDistantLight(1.5f * normalized + crossProduct);
          }
          else
          {
            segment1.RenderingOptions = "no color interpolation, hidden surface removal algorithm=priority, hlro = (visibility = off), no lighting interpolation";
            segment1.Heuristics = "no hidden surfaces";
          }
          segment1.Heuristics = "polygon handedness = left, backplane cull = off";
          segment1.Handedness = "right";
          segment1.WindowFrame = false;
          segment1.Window = new Rect(-1f, 1f, 1f, -1f);
          // Copies the on-screen camera so the printout uses the same view.
          segment1.Camera.Set(cam.Position, cam.Target, cam.Up, cam.Width, cam.Height, "stretched");
          segment1.Open();
          // The renderable's segment is included under a child segment of the open driver segment,
          // not copied into it.
          new QUADATO.Harness.Hoops.Segment("model").InsertInclude(new QUADATO.Harness.Hoops.Segment(rnd.GS_ID));
          segment1.Close();
          // The watermark is added only when the Lamparna instance asks for it, as text in its own
          // child segment with its own orthographic camera.
          if (Lamparna.Instance.DisplayWatermark())
          {
            QUADATO.Harness.Hoops.Segment segment2 = segment1;
            segment2.Open();
            QUADATO.Harness.Hoops.Segment segment3 = new QUADATO.Harness.Hoops.Segment("aqua");
            segment3.Color = "text=(diffuse=(r=0.8 g=0.8 b=0.8))";
            segment3.Visibility = "text";
            string text = WaterMark.GetText();
            segment3.InsertText(new Point3(0.0f, 0.0f, 0.0f), text);
            segment3.TextFont = "size=0.1oru";
            segment3.TextAlignment = "**";
            segment3.TextFont = "transforms=on";
            segment3.Camera.Set(5f * Point3.UnitZ, Point3.Zero, Vector3.UnitY, 1f, 1f, "orthographic");
            // Rotates the watermark about the Z axis.
            segment3.Matrix = Matrix4.FromRotation(0.7853982f, new Vector3(0.0f, 0.0f, 1f));
            segment2.Close();
          }
          // Renders once to the printer context; only after this are the HDC and the segment
          // released.
          hoops3d.Update(segment1);
          graphics.ReleaseHdc();
          segment1.Delete();
        }
    }
}

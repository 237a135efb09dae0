using QUADATO.Harness.Exchange;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QUADATO.Harness.ImportExport
{
    /// <summary>
    /// Writes an export tree through the kernel into a CAD file. The kernel here writes STEP only
    /// and knows straight edges only: lines, box edges, tubes' centre lines and the sharp edges of
    /// triangle meshes.
    /// </summary>
    public class Export
    {
        /// <summary>Scene lengths are metres, the kernel's millimetres.</summary>
        private const double ToMillimeter = 1000.0;

        /// <summary>Mesh edges whose two faces meet at more than this angle (radians) are kept.</summary>
        private const double SharpEdgeAngle = 0.35;

        public event ProgressChangedHandler OnProgressChanged;

        /// <summary>
        /// Writes the nodes (with their sub-nodes) to <paramref name="filename"/>. Returns the names
        /// of the nodes whose geometry could not be written; throws ImportExportException for a
        /// format the kernel cannot write and CanceledImportException when a handler cancels.
        /// </summary>
        public List<string> Write(string filename, IEnumerable<ExportNode> nodes, string name)
        {
            string extension = Path.GetExtension(filename).ToLowerInvariant();
            if (extension != ".stp" && extension != ".step")
            {
                throw new ImportExportException(2, "The kernel cannot write " + extension + " files.");
            }
            List<ExportNode> all = new List<ExportNode>();
            foreach (ExportNode node in nodes)
            {
                Collect(node, all);
            }
            List<string> errors = new List<string>();
            List<double[]> edges = new List<double[]>();
            HashSet<SceneNode> written = new HashSet<SceneNode>();
            for (int i = 0; i < all.Count; i++)
            {
                SceneNode sceneNode = all[i].Node;
                if (sceneNode != null)
                {
                    AddNode(sceneNode, all[i].Name, written, edges, errors);
                }
                ProgressChangedHandler handler = OnProgressChanged;
                if (handler != null)
                {
                    ProgressChangedEventArgs args = new ProgressChangedEventArgs(i + 1, all.Count, all[i].Name);
                    handler(this, args);
                    if (args.Cancel)
                    {
                        throw new CanceledImportException();
                    }
                }
            }
            NativeMethods.WriteSTEP(filename, name, edges);
            return errors.Distinct().ToList();
        }

        private static void Collect(ExportNode node, List<ExportNode> all)
        {
            all.Add(node);
            foreach (ExportNode sub in node.SubNodes)
            {
                Collect(sub, all);
            }
        }

        /// <summary>
        /// Writes a node's geometry and that of its shown sub-nodes (an occurrence's model lies in
        /// the sub-nodes of its renderable's node), each scene node once.
        /// </summary>
        private static void AddNode(SceneNode node, string name, HashSet<SceneNode> written, List<double[]> edges, List<string> errors)
        {
            if (!written.Add(node))
            {
                return;
            }
            Matrix4 toWorld = node.NetMatrix;
            foreach (Geometry1 geometry in node.Geometries)
            {
                if (!AddEdges(geometry, toWorld, edges))
                {
                    errors.Add(name);
                }
            }
            foreach (SceneNode sub in node.SubNodes)
            {
                // Hidden parts (helpers, switched-off geometry) are not written.
                if (sub.IsVisible)
                {
                    AddNode(sub, name, written, edges, errors);
                }
            }
        }

        private static bool AddEdges(Geometry1 geometry, Matrix4 toWorld, List<double[]> edges)
        {
            if (geometry is Line3DGeometry line)
            {
                AddEdge(toWorld * line.Start, toWorld * line.End, edges);
                return true;
            }
            if (geometry is BoxGeometry box)
            {
                Point3[] c = new Point3[8];
                for (int i = 0; i < 8; i++)
                {
                    c[i] = toWorld * new Point3((i & 1) == 0 ? box.Min.X : box.Max.X, (i & 2) == 0 ? box.Min.Y : box.Max.Y, (i & 4) == 0 ? box.Min.Z : box.Max.Z);
                }
                // Corner i and corner i with one coordinate flipped share an edge.
                for (int i = 0; i < 8; i++)
                {
                    for (int bit = 1; bit < 8; bit <<= 1)
                    {
                        if ((i & bit) == 0)
                        {
                            AddEdge(c[i], c[i | bit], edges);
                        }
                    }
                }
                return true;
            }
            if (geometry is PolycylinderGeometryBase tube && tube.PolycylinderPoints != null)
            {
                // A tube (wire, bundle) goes out as its centre line.
                for (int i = 0; i + 1 < tube.PolycylinderPoints.Length; i++)
                {
                    AddEdge(toWorld * tube.PolycylinderPoints[i], toWorld * tube.PolycylinderPoints[i + 1], edges);
                }
                return true;
            }
            if (geometry.VertexArray != null && geometry.FaceArray != null)
            {
                AddSharpMeshEdges(geometry.VertexArray, geometry.FaceArray, toWorld, edges);
                return true;
            }
            return false;
        }

        /// <summary>Keeps the mesh's open edges and the edges between faces that are not flush.</summary>
        private static void AddSharpMeshEdges(float[] vertices, int[] faces, Matrix4 toWorld, List<double[]> edges)
        {
            Dictionary<long, List<Vector3>> edgeNormals = new Dictionary<long, List<Vector3>>();
            for (int f = 0; f + 2 < faces.Length; f += 3)
            {
                Point3 a = Vertex(vertices, faces[f]);
                Point3 b = Vertex(vertices, faces[f + 1]);
                Point3 c = Vertex(vertices, faces[f + 2]);
                Vector3 normal = (b - a).CrossProduct(c - a);
                normal.Normalize();
                for (int k = 0; k < 3; k++)
                {
                    int i = faces[f + k];
                    int j = faces[f + (k + 1) % 3];
                    long key = ((long)Math.Min(i, j) << 32) | (uint)Math.Max(i, j);
                    if (!edgeNormals.TryGetValue(key, out List<Vector3> normals))
                    {
                        edgeNormals[key] = normals = new List<Vector3>();
                    }
                    normals.Add(normal);
                }
            }
            foreach (KeyValuePair<long, List<Vector3>> pair in edgeNormals)
            {
                List<Vector3> normals = pair.Value;
                bool sharp = normals.Count != 2 || Math.Acos(Math.Max(-1.0, Math.Min(1.0, normals[0].DotProduct(normals[1])))) > SharpEdgeAngle;
                if (sharp)
                {
                    AddEdge(toWorld * Vertex(vertices, (int)(pair.Key >> 32)), toWorld * Vertex(vertices, (int)(pair.Key & 0xFFFFFFFF)), edges);
                }
            }
        }

        private static Point3 Vertex(float[] vertices, int index)
        {
            return new Point3(vertices[3 * index], vertices[3 * index + 1], vertices[3 * index + 2]);
        }

        private static void AddEdge(Point3 a, Point3 b, List<double[]> edges)
        {
            edges.Add(new[] { a.X * ToMillimeter, a.Y * ToMillimeter, a.Z * ToMillimeter, b.X * ToMillimeter, b.Y * ToMillimeter, b.Z * ToMillimeter });
        }
    }
}

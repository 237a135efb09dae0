using QUADATO.Harness.Core;
using QUADATO.Harness.Exchange;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Serializers;
using QUADATO.Harness.MathLib;
using System;
using System.IO;

namespace QUADATO.Harness.ImportExport
{
    /// <summary>
    /// Length units a file without units of its own is read in.
    /// </summary>
    public enum Units
    {
        UNITS_UNDEFINED,
        UNIT_MILLIMETER,
        UNIT_CENTIMETER,
        UNIT_METER,
        UNIT_INCH,
        UNIT_FOOT,
        UNIT_YARD
    }

    /// <summary>
    /// What an import reads and how it names what it builds.
    /// </summary>
    public class ImportSettings
    {
        public bool importSurfaces;
        public bool recognizeMultiBody;
        public string defaultSolidName;
        public string defaultSurfaceName;
        public string defaultProductName;
        public bool saveBrep;
        public Units unit;
        public Quality quality;
    }

    /// <summary>
    /// Progress of an import or export: Current of Total items done, the item's text; a handler
    /// sets Cancel to stop the run.
    /// </summary>
    public class ProgressChangedEventArgs : EventArgs
    {
        public ProgressChangedEventArgs(int current, int total, string itemText)
        {
            Current = current;
            Total = total;
            ItemText = itemText;
        }

        public int Current { get; }

        public int Total { get; }

        public string ItemText { get; }

        public bool Cancel { get; set; }
    }

    public delegate void ProgressChangedHandler(object sender, ProgressChangedEventArgs e);

    /// <summary>
    /// Reads a CAD file through the kernel into a scene tree: a root node holding one model node
    /// whose geometries are the model's edges. Only STEP is read (the kernel here is a stand-in).
    /// </summary>
    public class Import
    {
        /// <summary>Kernel lengths are millimetres, the scene's metres.</summary>
        private const float ToMeter = 0.001f;

        public event ProgressChangedHandler OnProgressChanged;

        /// <summary>
        /// Builds the tree into <paramref name="root"/>. Throws ImportExportException when the file
        /// cannot be read, CanceledImportException when a progress handler cancels (root then holds
        /// what was read so far, for the caller to dispose).
        /// </summary>
        public unsafe void Read(LoadingContext context, string filename, ref SceneNode root, ISceneNodeSerializer serializer, ImportSettings settings)
        {
            string extension = Path.GetExtension(filename).ToLowerInvariant();
            if (extension != ".stp" && extension != ".step")
            {
                throw new ImportExportException(2, "The kernel cannot read " + extension + " files.");
            }
            TopoDS_Shape shape = default(TopoDS_Shape);
            if (!NativeMethods.ReadSTEP(filename, &shape))
            {
                throw new ImportExportException(1, "No geometry could be read from " + filename + ".");
            }
            try
            {
                double[][] edges = NativeMethods.ShapeEdges(&shape);
                root = SceneNode.CreateNewNode(Path.GetFileName(filename), context);
                string name = string.IsNullOrEmpty(settings?.defaultProductName) ? Path.GetFileNameWithoutExtension(filename) : settings.defaultProductName;
                SceneNode model = SceneNode.CreateNewNode(name, context);
                root.Add(model);
                for (int i = 0; i < edges.Length; i++)
                {
                    double[] e = edges[i];
                    model.Add(new Line3DGeometry(new Point3(e[0] * ToMeter, e[1] * ToMeter, e[2] * ToMeter), new Point3(e[3] * ToMeter, e[4] * ToMeter, e[5] * ToMeter)));
                    ProgressChangedHandler handler = OnProgressChanged;
                    if (handler != null)
                    {
                        ProgressChangedEventArgs args = new ProgressChangedEventArgs(i + 1, edges.Length, name);
                        handler(this, args);
                        if (args.Cancel)
                        {
                            throw new CanceledImportException();
                        }
                    }
                }
            }
            finally
            {
                NativeMethods.DestroyShape(&shape);
            }
        }
    }
}

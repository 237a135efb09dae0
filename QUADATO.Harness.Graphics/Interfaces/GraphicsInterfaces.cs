using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Graphics.Interfaces
{
    /// <summary>
    /// File formats a drawing or symbol is written in (one member per meaning; see README.md for
    /// the SYMBOLOUTPUTFORMAT_* spellings).
    /// </summary>
    public enum SymbolOutputFormat
    {
        BMP,
        JPG,
        PNG,
        GIF,
        TIFF,
        PDF,
        PS,
        SVG,
        DXF,
        DWG
    }

    /// <summary>Something that holds graphics views (a document, a command's context).</summary>
    public interface IControlCollection
    {
        IEnumerable<IWithGraphicsControl> Views { get; }
    }

    /// <summary>Something that works in a graphics view.</summary>
    public interface IWithGraphicsControl
    {
        IGraphicsControl GraphicsControl { get; }
    }

    /// <summary>A flat shape placed in 3D, sized by width and height.</summary>
    public interface IFlatGeometryIn3D
    {
        string Name { get; set; }

        /// <summary>Sizes and places the shape by its diagonal from <paramref name="origin"/> to <paramref name="diagonalEnd"/>, turned by <paramref name="rotation"/>.</summary>
        void UpdateShapeFromDiagonal(MathLib.Point3 origin, MathLib.Point3 diagonalEnd, MathLib.Matrix4 rotation);

        IRenderable Parent { get; }

        float Width { get; set; }

        float Height { get; set; }

        /// <summary>Width divided by height, kept when the shape is resized.</summary>
        float Width2HeightRatio { get; }
    }

    /// <summary>Reads 2D or 3D symbols from files into scene nodes.</summary>
    public interface IImportSymbol
    {
        bool OperationResult { get; }

        IEnumerable<SceneNode> Import2D(string path, LoadContext.LoadingContext context);

        IEnumerable<SceneNode> Import3D(string path, LoadContext.LoadingContext context);
    }

    /// <summary>Writes a tree of export nodes to a 3D file (the outcome in OperationResult).</summary>
    public interface IExport3D : QUADATO.Harness.Core.Exchange.IExchange
    {
        bool Export3D(string filename, string name, IEnumerable<ExportNode> nodes, QUADATO.Harness.Core.Exchange.LoggerType type = QUADATO.Harness.Core.Exchange.LoggerType.LOGGER_TYPE_COMMON);

        bool Export3DWithProgressBar(string filename, string name, IEnumerable<ExportNode> nodes, QUADATO.Harness.Core.Exchange.LoggerType type = QUADATO.Harness.Core.Exchange.LoggerType.LOGGER_TYPE_COMMON);
    }
}

namespace QUADATO.Harness.Graphics.Interfaces
{
    /// <summary>Reads 3D files (through the exchange libraries) into scene nodes of a loading context.</summary>
    public interface IImport3D : QUADATO.Harness.Core.Exchange.IExchange
    {
        /// <summary>
        /// The files' scene nodes, styled with <paramref name="defaultStyle"/> where they bring no
        /// style; the serializer and loader given keep the nodes' data (with the exact shapes when
        /// <paramref name="saveBrep"/> is set).
        /// </summary>
        IEnumerable<SceneNode> Import3D(IList<string> paths, LoadContext.LoadingContext context, Style defaultStyle, System.Func<Serializers.ISceneNodeSerializer> getSerializer, System.Func<Serializers.ISceneNodeSerializer, ISceneLoader> getLoader, bool saveBrep);
    }

    /// <summary>An importer that tells how far it has got.</summary>
    public interface IImport3DWithProgressEvent : IImport3D
    {
        event System.EventHandler<QUADATO.Harness.Core.Events.MultiProgressChangedEventArgs> ProgressMade;

        void SetShowProgress(bool showProgress);
    }
}

namespace QUADATO.Harness.Graphics.Interfaces
{
    /// <summary>The dialog of the 2D insert-table command: the table's cells, caption, note and settings the user gave.</summary>
    public interface IfrmInsertTable
    {
        System.Windows.Forms.DialogResult ShowDialog();

        string[,] Content { get; }

        string Caption { get; }

        string Note { get; }

        Renderables.Lib2D.TableSettings GetTableSettings();
    }
}

namespace QUADATO.Harness.Graphics
{
    /// <summary>A renderable was to be drawn while its scene has no root node.</summary>
    public class RootNodeEmptyException : System.Exception
    {
        public RootNodeEmptyException() : base("The renderable has no root to be drawn under.") { }
    }

    /// <summary>A renderable was to be drawn below a parent that is not in a scene.</summary>
    public class NotAttachedParentException : System.Exception
    {
        public NotAttachedParentException() : base("The renderable's parent is not attached to a scene.") { }
    }
}

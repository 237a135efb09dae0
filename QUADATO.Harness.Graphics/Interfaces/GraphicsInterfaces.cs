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

        /// <summary>Loads the view's content now if it has not been shown (and so loaded) yet.</summary>
        void EnsureLoaded();
    }

    /// <summary>A flat shape placed in 3D (a renderable), sized by width and height.</summary>
    public interface IFlatGeometryIn3D : IRenderable
    {
        new string Name { get; set; }

        /// <summary>Sizes and places the shape by its diagonal from <paramref name="origin"/> to <paramref name="diagonalEnd"/>, turned by <paramref name="rotation"/>.</summary>
        void UpdateShapeFromDiagonal(MathLib.Point3 origin, MathLib.Point3 diagonalEnd, MathLib.Matrix4 rotation);

        new IRenderable Parent { get; }

        float Width { get; set; }

        float Height { get; set; }

        /// <summary>Width divided by height, kept when the shape is resized.</summary>
        float Width2HeightRatio { get; }
    }

    /// <summary>
    /// Reads a vector symbol (a 2D drawing file) into a renderable: as a 2D symbol, or as a flat symbol placed
    /// in 3D. <see cref="OperationResult"/> tells how the last import went.
    /// </summary>
    public interface IImportSymbol
    {
        QUADATO.Harness.Core.Exchange.ExchangeResult OperationResult { get; }

        IImportedVectorSymbol Import2D(string path);

        IImportedVectorSymbol Import3D(string path, Renderables.IRenderableParams prms);
    }

    /// <summary>
    /// Writes a 2D scene as a vector or image file of a format (DXF, DWG, PDF, SVG, images);
    /// <see cref="OperationResult"/> tells how the last export went.
    /// </summary>
    public interface IExportSymbol
    {
        QUADATO.Harness.Core.Exchange.ExchangeResult OperationResult { get; }

        /// <summary>
        /// Exports <paramref name="scene"/> to <paramref name="fileName"/>: with <paramref name="dxfUseColorCompatibleMode"/>
        /// colours are mapped to the DXF palette, with <paramref name="exportPdfA"/> a PDF is written as PDF/A,
        /// <paramref name="backgroundColor"/> is the page colour (invalid: none), <paramref name="showProgress"/> shows a progress.
        /// </summary>
        void Export(NonInclude.BaseRenderable_NI scene, string fileName, SymbolOutputFormat format, bool dxfUseColorCompatibleMode, bool exportPdfA,
            MathLib.Styling.FlexColor backgroundColor, bool showProgress);
    }

    /// <summary>A renderable read from a vector symbol file.</summary>
    public interface IImportedVectorSymbol : ITransformRenderable
    {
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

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

    /// <summary>Something that works in a graphics view.</summary>
    public interface IWithGraphicsControl
    {
        IGraphicsControl GraphicsControl { get; }
    }

    /// <summary>A flat shape placed in 3D, sized by width and height.</summary>
    public interface IFlatGeometryIn3D
    {
        string Name { get; }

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

    /// <summary>Writes scene nodes to a 3D file.</summary>
    public interface IExport3D
    {
        bool OperationResult { get; }

        void Export3D(string path, IEnumerable<SceneNode> nodes);
    }
}

// Written by helper GH (with the Graphics owner's leave) from its users in parts 017 and 022:
// what a graphics kernel reads from a node's geometries to style the node (text, line and edge
// widths, each zoomable with the drawing or fixed in pixels on screen).
using System;

namespace QUADATO.Harness.Graphics.Geometrics.Geometries
{
    /// <summary>A geometry that draws text.</summary>
    public interface ITextGeometry
    {
        string Text { get; }
    }

    /// <summary>A text geometry written along a direction (polar angle, radians; 0 along X).</summary>
    public interface IAlignedTextGeometry : ITextGeometry
    {
        float TextDirection { get; }
    }

    /// <summary>Text that scales with the drawing.</summary>
    public interface IZoomableTextGeometry : ITextGeometry
    {
    }

    /// <summary>Text that keeps its size on screen.</summary>
    public interface IWindowFixedTextGeometry : ITextGeometry
    {
    }

    /// <summary>Lines whose weight scales with the drawing (model units).</summary>
    public interface IZoomableLineGeometry
    {
        float LineWeight { get; }
    }

    /// <summary>Lines of a fixed width on screen (pixels).</summary>
    public interface IWindowFixedLineGeometry
    {
        float LineWidth { get; set; }
    }

    /// <summary>Face edges whose weight scales with the drawing (model units).</summary>
    public interface IZoomableEdgeGeometry
    {
        float EdgeWeight { get; }
    }

    /// <summary>Face edges of a fixed width on screen (pixels).</summary>
    public interface IWindowFixedEdgeGeometry
    {
        float EdgeWidth { get; }
    }

    /// <summary>An object whose kernel counterpart is freed by the action set here when the object is disposed.</summary>
    public interface IDisposeImplementation
    {
        Action<object> DisposeImplementation { get; set; }
    }
}

using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    /// <summary>A renderable drawn with lines: its line pattern and width (the property grid and the set-pattern / set-width commands change them).</summary>
    public interface ILineGraphTypeRenderable : IRenderable
    {
        LPattern Pattern { get; set; }

        ValueHolder Width_VH { get; set; }
    }

    /// <summary>A renderable of a library 3D assembly, shown greyed in the scene tree while <see cref="CompositionVisible"/> is false.</summary>
    public interface IAssemblyMember
    {
        bool CompositionVisible { get; set; }
    }

    /// <summary>The colour of a renderable as the property grid shows it (edited by the set-colour command).</summary>
    public class RendColor
    {
        public RendColor(IRenderable rend)
        {
            Rend = rend;
        }

        public IRenderable Rend { get; }

        public FlexColor Color => Rend?.Color ?? FlexColor.Invalid;
    }

    /// <summary>The line pattern of a renderable as the property grid shows it.</summary>
    public class RendPattern
    {
        public RendPattern(ILineGraphTypeRenderable rend)
        {
            Rend = rend;
        }

        public ILineGraphTypeRenderable Rend { get; }

        public LPattern Pattern => Rend?.Pattern ?? LPattern.Solid;
    }

    /// <summary>The line width of a renderable as the property grid shows it.</summary>
    public class RendWidth
    {
        public RendWidth(ILineGraphTypeRenderable rend)
        {
            Rend = rend;
        }

        public ILineGraphTypeRenderable Rend { get; }

        public ValueHolder Width => Rend?.Width_VH;
    }
}

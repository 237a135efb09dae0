using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// A special component on a nailboard path (splice, fuse, resistor, light, capacitor): a
    /// control point of a size with the component's symbol of its own size, turned to the path.
    /// In splice view the symbol is drawn instead of the plain point.
    /// </summary>
    public abstract class R2DNSpecialComponentPoint : R2DNailboardPoint
    {
        protected R2DNSpecialComponentPoint(Point3 center, float size, float rotation, bool spliceView, float componentSize, FlexColor color, bool register)
            : base(center, size)
        {
            ComponentSize = componentSize;
            SpliceView = spliceView;
            Style = new Style(ID) { Color = color, LineColor = color };
            Rotation = new Vector3(0f, 0f, rotation);
            if (register)
                Register();
            Update();
        }

        /// <summary>Size of the component's symbol.</summary>
        public float ComponentSize { get; set; }

        /// <summary>Whether the component's symbol is shown (else the plain point).</summary>
        public bool SpliceView { get; set; }

        protected override float DrawnSize => SpliceView ? ComponentSize : Size;
    }

    public class R2DNSplice : R2DNSpecialComponentPoint
    {
        public R2DNSplice(Point3 center, float size, float rotation, bool spliceView, float componentSize, FlexColor color, bool register)
            : base(center, size, rotation, spliceView, componentSize, color, register) { }
    }

    public class R2DNFuse : R2DNSpecialComponentPoint
    {
        public R2DNFuse(Point3 center, float size, float rotation, bool spliceView, float componentSize, FlexColor color, bool register)
            : base(center, size, rotation, spliceView, componentSize, color, register) { }
    }

    public class R2DNResistor : R2DNSpecialComponentPoint
    {
        public R2DNResistor(Point3 center, float size, float rotation, bool spliceView, float componentSize, FlexColor color, bool register)
            : base(center, size, rotation, spliceView, componentSize, color, register) { }
    }

    public class R2DNLight : R2DNSpecialComponentPoint
    {
        public R2DNLight(Point3 center, float size, float rotation, bool spliceView, float componentSize, FlexColor color, bool register)
            : base(center, size, rotation, spliceView, componentSize, color, register) { }
    }

    public class R2DNCapacitor : R2DNSpecialComponentPoint
    {
        public R2DNCapacitor(Point3 center, float size, float rotation, bool spliceView, float componentSize, FlexColor color, bool register)
            : base(center, size, rotation, spliceView, componentSize, color, register) { }
    }
}

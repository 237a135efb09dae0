/*
 * Base for flat handlers: quality changes are not reflected, style reflection is optional, lines
 * are made visible and frame buffer effects are turned off in the rendering options.
 */
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Flat
{
    internal abstract class BaseFlatHandler: BaseNoUpdateHandler
    {
        protected BaseFlatHandler(bool reflectsStyleChange = false): base(false, reflectsStyleChange){}

        /// <summary>
        /// The same literal as VisibilityHelper.Lines.
        /// </summary>
        public override string Visibility => "lines=on";
        public override string RenderingOptions => HoopsParamComposer.Compose(
            RenderingOptionsHelper.DisableFrameBufferEffects);
    }
}

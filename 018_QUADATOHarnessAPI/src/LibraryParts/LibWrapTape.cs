/*
 * Wrap tape part that adds thickness, width and overlapping length to a surface protection, and
 * derives the overlap as a percentage of the width. Like shrink tubing, it is filled either from a
 * generic part's flexible properties or from a typed wrap tape entity.
 */
using libPart = QUADATO.Harness.Core.Library;
using LibEntities = QUADATO.Harness.Core.LibEntities;
using core = QUADATO.Harness.Core;
using HarnessMath = QUADATO.Harness.API.ApiProperties;

// ReSharper disable All

namespace QUADATO.Harness.API.LibraryParts
{
    public class LibWrapTape : LibSurfaceProtection
    {
        public HarnessMath.LengthProperty Thickness { get; private set; }
        public HarnessMath.LengthProperty Width { get; private set; }
        public HarnessMath.LengthProperty OverlappingLength { get; private set; }

        internal LibWrapTape(libPart.GenericPart part)
            : base(part)
        {
            Thickness = new HarnessMath.LengthProperty(part.Properties[core.Props.FLEX_PROPERTY.THICKNESS]);
            Width = new HarnessMath.LengthProperty(part.Properties[core.Props.FLEX_PROPERTY.WIDTH]);
            OverlappingLength = new HarnessMath.LengthProperty(part.Properties[core.Props.FLEX_PROPERTY.OVERLAP]);
        }

        internal LibWrapTape(LibEntities.WrapTape wrapTape) : base(wrapTape)
        {
            Thickness = new HarnessMath.LengthProperty(wrapTape.Thickness);
            Width = new HarnessMath.LengthProperty(wrapTape.Width);
            OverlappingLength = new HarnessMath.LengthProperty(wrapTape.Overlap);
        }

        /// <summary>
        /// Gets the percantage value of overlap.
        /// </summary>
        /// <value>
        /// The overlap ratio of the wrap tape.
        /// </value>
        public HarnessMath.PercentProperty OverlappingRatio
        {
            // Converts a clone of Width to the overlap's unit and returns overlap * 100 / width.
            // For example, an overlap of 5 mm and a width of 2 cm becomes 20 mm, giving 5 * 100 /
            // 20 = 25 %. The conversion is applied to the clone, not to Width itself. A zero width
            // gives an infinite result, or NaN if the overlap is also zero, because both operands
            // are cast to double.
            get
            {
                var widthInSameUnit = Width.Clone();
                widthInSameUnit.Convert(OverlappingLength.Unit);
                return new HarnessMath.PercentProperty(((double)OverlappingLength.Value * 100) / ((double)widthInSameUnit.Value), HarnessMath.Unit.Percent);
            }
        }
    }
}

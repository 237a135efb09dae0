/*
 * Shrink tubing part that adds a diameter before shrinking, a shrink diameter and a length
 * correction percentage to a surface protection. It can be built in two ways. One path reads a
 * generic library part through flexible property keys. The other reads a typed shrink tubing
 * entity. Both fill the same three properties, but only the entity path passes through the base
 * constructor that resolves material and hatch at once.
 */
using libPart = QUADATO.Harness.Core.Library;
using LibEntities = QUADATO.Harness.Core.LibEntities;
using core = QUADATO.Harness.Core;
using HarnessMath = QUADATO.Harness.API.ApiProperties;

// ReSharper disable All

namespace QUADATO.Harness.API.LibraryParts
{
    public class LibShrinkTubing : LibSurfaceProtection
    {
        public HarnessMath.LengthProperty DiameterBeforeShrinking { get; private set; }
        public HarnessMath.LengthProperty ShrinkDiameter { get; private set; }
        public HarnessMath.PercentProperty LengthCorrection { get; private set; }

        internal LibShrinkTubing(libPart.GenericPart part)
            : base(part)
        {
            // Indexes the part's property map by key, so the part must carry the DIAMETER,
            // SHRINK_DIAMETER and LENGTH_CORRECTION entries.
            DiameterBeforeShrinking = new HarnessMath.LengthProperty(part.Properties[core.Props.FLEX_PROPERTY.DIAMETER]);
            ShrinkDiameter = new HarnessMath.LengthProperty(part.Properties[core.Props.FLEX_PROPERTY.SHRINK_DIAMETER]);
            LengthCorrection = new HarnessMath.PercentProperty(part.Properties[core.Props.FLEX_PROPERTY.LENGTH_CORRECTION]);
        }

        internal LibShrinkTubing(LibEntities.ShrinkTubing shrinkTube) : base(shrinkTube)
        {
            DiameterBeforeShrinking = new HarnessMath.LengthProperty(shrinkTube.BeforeShrink);
            ShrinkDiameter = new HarnessMath.LengthProperty(shrinkTube.ShrinkDiameter);
            LengthCorrection = new HarnessMath.PercentProperty(shrinkTube.LengthCorrection);
        }
    }
}

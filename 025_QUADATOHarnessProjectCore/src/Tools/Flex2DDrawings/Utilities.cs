/*
 * Small helpers for the 2D drawing tools.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings {
    static class Utilities {
        /// <summary>
        /// The unit enum is stored as its int value.
        /// </summary>
        public static ValueHolder ToValueHolder(float numVal, UNIT unit) {
            return new ValueHolder() { NumVal = numVal, UNIT = (int) unit};
        }

        /// <summary>
        /// Never returns null: a null occurrence or a library entity that is not ShrinkTubing
        /// yields a new default ShrinkTubing.
        /// </summary>
        public static ShrinkTubing GetLibEntityShrinkTube(BaseOccurrence occ) {
            return occ?.GetLibEntity() as ShrinkTubing ?? new ShrinkTubing();
        }

    }
}

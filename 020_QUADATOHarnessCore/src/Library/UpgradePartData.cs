using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library.Interfaces;

namespace QUADATO.Harness.Core.Library
{
    /// <summary>
    /// Upgrade part wrapper
    /// </summary>
    public class UpgradePartData : IUpgradePartItem
    {
        /// <summary>
        /// This field is never null after construction unless a null part was passed to the
        /// constructor, because the setter ignores null.
        /// </summary>
        private GenericPart _part;

        /// <summary>
        /// Constructor taking genericPart as parameter
        /// </summary>
        /// <param name="part">Readed genericPart from part node</param>
        public UpgradePartData(GenericPart part)
        {
            _part = part;
        }

        /// <summary>
        /// Gets or sets at time of read, the part, at time of regeneration, the regenerated part
        /// </summary>
        public GenericPart Part
        {
            get { return _part; }
            set
            {
                // Assigning null is silently ignored, and the previous part stays in place.
                if (value != null)
                {
                    _part = value;
                }
            }
        }
    }
}

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Nailboard.DrawingTables
{
    /// <summary>
    /// Base implementation of Nailboard drawing occurrence part table
    /// </summary>
    public abstract class BaseNbPartTable : OccNbCommonTable
    {
        internal BaseNbPartTable(string id) : base(id)
        {
        }

        /// <summary>
        /// Returns the first available linked occurrence
        /// Part tables don't have related occurrences, they have linked occurrences.
        /// </summary>
        public virtual Base2DOccurrence LinkedOccurrence => this.GetLinkedOcc();
    }
}

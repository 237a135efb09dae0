using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Occurrence type of hosing on wire harness document.
    /// </summary>
    public class OccWdHousing : OccWdPart, IOccHousing
    {
        #region INTERNAL & PRIVATE METHODS AND OBJECTS

        /// <summary>
        /// Create a new instance of the OccWdHousing.
        /// </summary>
        internal OccWdHousing(string id)
            : base(id)
        {
        }

        #endregion
    }
}

/*
 * Back-shell occurrence that inherits all behaviour from OccWsPart and adds only the IOccBackShell
 * interface, created internally from an id.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Class to represent back-shell occurrences.
    /// </summary>
    public class OccWsBackShell : OccWsPart, IOccBackShell
    {
        #region Constructors

        internal OccWsBackShell(string id) : base(id)
        {
        }

        #endregion
    }
}

/*
 * Declares a terminal accessory occurrence that takes all its behaviour from
 * OccWsConnectorAccessory and adds no members of its own, only marking the type as an
 * IOccTerminalAccessory.
 */
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsTerminalAccessory : OccWsConnectorAccessory, IOccTerminalAccessory
    {
        #region Constructors

        /// <summary>
        /// Internal, so only code in this assembly can create one; the id goes unchanged to the
        /// base.
        /// </summary>
        internal OccWsTerminalAccessory(string id)
            : base(id)
        {

        }

        #endregion
    }
}

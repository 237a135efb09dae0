using System;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Terminal.
    /// </summary>
    public class OccCdTerminal : BaseCdConnectableObject
    {
        /// <summary>
        /// Only the ID is stored here. The terminal designation is read again from the occurrence
        /// on each access.
        /// </summary>
        internal OccCdTerminal(string id) : base(id)
        {
        }

        #region "Connection Data Implementation"
        /// <summary>
        /// This field is used to specify the terminal number in a hierarchically structured designation system in which the individual levels of this system are formed using the dot "." as a separator.
        /// If in the last level of such a designation structure a terminal or contact is defined then this level refers to a terminal or contact number. If the last level of this structure contains a connector or jumper designation then the individual strands and contacts of these devices can be uniquely identified with designations defined in this last level.
        /// A terminal number can consist of one or entries per terminal level. Entries are separated by commas. For conductors that are connected to the same terminal but do not end at the same location, the terminals can be divided into several sub-terminals. The sub-terminal designator is included in the terminal number and is separated by a dash "-" from the main number.
        /// As it is described in topic entry, the terminal level designation has the same hierarchical structure as the location designation and attribution to item designation. In order to correlate these entries there can be a same number of terminal level designations as there are levels defined in the item designation.
        /// There are three distinct cases that need to be considered when verifying the correlation between an item designation and terminal level designation. These are: Item designation has a larger number of structure levels then the terminal level designation, item designation and terminal level designation have an equal number of structure levels and item designation has smaller number of structure levels then the terminal level designation.
        /// As item designation and location designation are correlated entries, if terminal level designation has the same hierarchy structure as the item designarion then it's entries also have to match the corresponding location designation. Only in the case that terminal level designation has smaller number of structure levels than the item designation, the location designation can, but has to be filled in.
        /// </summary>
        /// <value>
        /// Type: <see cref="TerminalDesignation"/>
        /// </value>
        public TerminalDesignation TerminalDesignation
        {
            get
            {
                TerminalDesignation terminalDesignation;
                try
                {
                    OccCConnectableObject occSource = HpdAccessBegin(ApiDataReaderRequest.Common);
                    terminalDesignation = new TerminalDesignation(occSource.TerminalLevelDesignations);
                    HpdAccessEnd(occSource);
                }
                catch (Exception e)
                {
                    // HpdApiNotInitializedException and ObjectInvalidException are passed to the
                    // resolver as extra arguments. Every exception is rethrown in whatever form
                    // the resolver returns.
                    throw ExceptionResolver.ResolveAllExceptions(e, typeof(HpdApiNotInitializedException), typeof(ObjectInvalidException));
                }
                return terminalDesignation;
            }
        }
        #endregion
    }
}

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.DrawingTables;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.CableDrawing.DrawingTables
{
    /// <summary>
    /// This class represents a base table for all kinds of parts tables.
    /// </summary>
    /// <remarks>
    /// Includes both user defined and general put to DrawingTableBases.
    /// </remarks>
    public abstract class BaseCdPartTable : OccCdCommonTable
    {
        /// <summary>
        /// Only the ID is stored. The linked occurrence is resolved on each read.
        /// </summary>
        internal BaseCdPartTable(string id)
            : base(id)
        {
        }
        
        /// <summary>
        /// Linked occurrence ot this table.
        /// In cable drawing context this field will always return the linked occurrence (e.g. Connector, Terminal, Pin...).
        /// In nailboard context this field will always return null.
        /// </summary>
        public virtual Base2DOccurrence LinkedOccurrence 
        {
            // Resolved on every read and never cached.
            get { return this.GetLinkedOcc(); }
        }
    }
}

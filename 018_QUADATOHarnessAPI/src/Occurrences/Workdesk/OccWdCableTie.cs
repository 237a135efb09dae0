// This is to override the summary message in IntelliSense.
#pragma warning disable 1591

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using System.Linq.Expressions;
    using Common;
    using Exceptions;
    using ApiProperties;
    using Common.Enums;
    using Interfaces;
    using LibraryParts;
    using ProjectCore.Occurrences.Designer;

    /// <summary>
    /// Cable Tie (Cable Binder/Strap) occurrence in the workdesk in a direct placement (not under an electric node - connection point).
    /// </summary>
    /// <seealso cref="IOccCableTie"/>
    public class OccWdCableTie : BaseWdCableTie, IOccCableTie
    {
        /// <summary>
        /// Construction stores only the ID. The model object is looked up again on each access, so
        /// a wrapper for a deleted part can exist and fails only when used.
        /// </summary>
        internal OccWdCableTie(string id) : base(id)
        {
        }

        /// <summary>
        /// <see cref="IOccCableTie.CableUnit"/>
        /// </summary>
        public IOccCableUnit CableUnit => CableUnitAddableExtensions.GetCableUnit(this);

    }
}

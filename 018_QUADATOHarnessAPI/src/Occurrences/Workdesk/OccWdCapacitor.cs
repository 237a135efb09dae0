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
    /// Capacitor occurrence placed in the workdesk (not under an electric node - connection point).
    /// </summary>
    /// <seealso cref="IOccCapacitor"/>
    public class OccWdCapacitor : BaseWdLibrarySpecialComponent, IOccCapacitor
    {
        /// <summary>
        /// Both properties are read through shared special-component helpers, so this class holds
        /// no model access of its own and needs no lookup helper.
        /// </summary>
        internal OccWdCapacitor(string id) : base(id)
        {
        }

        /// <summary>
        /// <see cref="IOccCapacitor.MaxVoltage"/>
        /// </summary>
        public VoltageProperty MaxVoltage => OccSpecialComponentExtension.GetMaxVoltage(this);

        /// <summary>
        /// <see cref="IOccCapacitor.Capacity"/>
        /// </summary>
        public CapacitanceProperty Capacity => OccSpecialComponentExtension.GetCapacity(this);
    }
}

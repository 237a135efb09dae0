namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Represents status of shield.
    /// </summary>
    public enum ShieldNodeState
    {
        /// <remarks>Needed to start unknown</remarks>
        Unknown = 0,

        /// <summary>Cable shield is non conductive.</summary>
        ShieldNonConductive = 1,

        /// <summary>Cable shield is connected directly on the pin.</summary>
        /// <remarks>The shield acts as a conductive wire connected to the pin.</remarks>
        ShieldDirectlyOnSuperPin = 2,
        ///<summary>Shield can connect wires.</summary>
        /// <remarks>The shield acts as a conductive node that connects wires.</remarks>
        ShieldWireCanConnect = 3,
        ///<summary>The shield actually connects wires.</summary>
        ShieldWireConnected = 4,
    }
}

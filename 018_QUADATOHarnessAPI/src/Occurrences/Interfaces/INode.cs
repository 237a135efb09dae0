using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a connection of a wire
    /// </summary>
    public interface INode : I3DOccurrence
    {
        /// <summary>
        /// Gets the control path which is attached to the node.
        /// </summary>
        IControlPathWithEnds GetParentPath();

        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets the pin to which a wire is connected to.
        /// </summary>
        IPinBase ConnectedPin { get; }

        /// <summary>
        /// Gets the other pin to which the wire is connected to after teh current one.
        /// </summary>
        IPinBase OppositePin { get; }

        /// <summary>
        /// Gets wire name.
        /// </summary>
        TextProperty WireName { get; }

        /// <summary>
        /// Gets outside diameter of the cable.
        /// </summary>
        LengthProperty OutsideDiameter { get; }
    }
}

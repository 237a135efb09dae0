using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Pin that can gain and lose auxiliary virtual pins used to build the harness graph.
    /// </summary>
    public interface IVirtualPinsWrapper : IPinBase, IControlPoint, I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties
    {
        /// <summary>
        /// Add an auxiliary virtual pin that helps in defining the wire harness graph
        /// </summary>
        /// <returns>A newly added auxiliary virtual pin</returns>
        IOccAuxiliaryVirtualPin AddAuxiliaryVirtualPin();


        /// <summary>
        /// Remove an auxiliary virtual pin.
        /// Must not be attached to any other wire.
        /// </summary>
        /// <param name="auxiliaryVirtualPin">The auxiliary virtual pin to remove</param>
        void RemoveAuxiliaryVirtualPin(IOccAuxiliaryVirtualPin auxiliaryVirtualPin);
    }
}

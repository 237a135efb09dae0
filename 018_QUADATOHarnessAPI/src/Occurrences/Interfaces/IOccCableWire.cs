namespace QUADATO.Harness.API.Occurrences.Interfaces
{

    /// <summary>
    /// An occurrence of a cable wire
    /// </summary>
    /// <remarks>Cable wire has the following additional structural components that are subject of dynamic calculation on routing: <see cref="I3DGraphicalDesign.ISplice"/>, <see cref="I3DGraphicalDesign.IEndLength"/>, <see cref="IPin"/>, <see cref="ISlice"/>, <see cref="ICoatingStyle"/>.</remarks>
    /// <seealso cref="IOccurrence"/>
    public interface IOccCableWire : ICableWire, IWireElectricalOptions, IControlPath, IControlPathWithBendingRadiusFactor
    {
        /// <summary>
        /// Deactivates the calbe wire
        /// </summary>
        /// <remarks>The cable wire occurrence will be transformed in to a latent wire occurrence</remarks>
        IOccLatentWire DeactivateCableWire();
    }
}

/*
 * Event data telling whether the service is available; the flag is fixed at construction.
 */
namespace IxreVio.Common.QuadatoService
{
    using System;

    public class ServiceAvailabilityArgs : EventArgs
    {
        public ServiceAvailabilityArgs(bool available)
        {
            Available = available;
        }

        public bool Available { get; private set; }
    }
}

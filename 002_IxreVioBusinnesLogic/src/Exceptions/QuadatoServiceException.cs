/*
 * Small hierarchy of service exceptions under LordemexException, so handlers for that base catch
 * all three. The base takes any message, and its two subclasses take no arguments and use fixed
 * resource strings as their messages.
 */
using IxreVio.Resources;
using IxreVio.Common.Exceptions;

namespace IxreVio.BusinnesLogic.Exceptions
{
    public class QuadatoServiceException: LordemexException
    {
        public QuadatoServiceException(string message) : base(message){}
    }

    public class QuadatoServiceLicenseIsNotAvailableException: QuadatoServiceException
    {
        public QuadatoServiceLicenseIsNotAvailableException() : base(Strings.QuadatoServiceIsNoAvailable){}
    }

    public class QuadatoServiceInFaultedStateException : QuadatoServiceException
    {
        public QuadatoServiceInFaultedStateException() : base(Strings.IxreVioServiceInFaultedState) { }
    }
}

/*
 * Asks the IQuadatoService for structured information about a macro file, passing the current
 * thread's UI culture name, and wraps the success flag, provider and error text in a
 * ResultOfGettingMacroDataService.
 */
using System;
using System.Threading;
using Connector;
using Connector.Data;
using IxreVio.BusinnesLogic.Exceptions;

namespace IxreVio.BusinnesLogic.Commons
{
    public class DisplayMacrodDataProviderFactory
    {
        public static IMacroDataProvider Build(IQuadatoService quadatoService, string macroFilePath)
        {            
            var result = GetMacroDataService(quadatoService, macroFilePath);
            if (result.Success)
            {
                return result.Provider;
            }
            // Build turns an unsuccessful result into an ArgumentException carrying the service's
            // error message.
            throw new ArgumentException(result.ErrorMessage);
        }

        public static ResultOfGettingMacroDataService GetMacroDataService(IQuadatoService quadatoService, string macroFilePath)
        {
            var macroErrors = string.Empty;
            var currentUiCulture = Thread.CurrentThread.CurrentUICulture.Name;
            try
            {
                IMacroDataProvider provider;
                var result = quadatoService.GetStructuredMacroInformation(macroFilePath, out provider, out macroErrors, currentUiCulture);
                return new ResultOfGettingMacroDataService(result, provider, macroErrors);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                // A WCF CommunicationException from the call is rethrown as
                // QuadatoServiceInFaultedStateException; other exceptions pass through unchanged.
                throw new QuadatoServiceInFaultedStateException();
            }           
        }
    }
}

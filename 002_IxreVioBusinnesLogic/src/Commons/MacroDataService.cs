/*
 * Holds the outcome of fetching macro data from the service. ResultOfGettingMacroDataService
 * carries the success flag, provider and error message as the service returned them, and
 * MacroDataService pairs that result with a DisplayMacroData.
 */
using Connector.Data;
using IxreVio.BusinnesLogic.Exceptions;

namespace IxreVio.BusinnesLogic.Commons
{
    class MacroDataService
    {
        public MacroDataService(ResultOfGettingMacroDataService result, DisplayMacroData displayMacroData)
        {
            Provider = result.Provider;
            ErrorMessage = result.ErrorMessage;
            // MacroHasErrors is the inverse of Success; TextTooLong starts false and is left for
            // callers to set.
            MacroHasErrors = !result.Success;
            DisplayMacroData = displayMacroData;
            TextTooLong = false;
        }
                
        protected string ErrorMessage { get; private set; }

        public bool TextTooLong { get; set; }

        public bool MacroHasErrors { get; private set; }

        public DisplayMacroData DisplayMacroData { get; private set; }

        public IMacroDataProvider Provider { get; private set; }
    }

    public class ResultOfGettingMacroDataService
    {
        public ResultOfGettingMacroDataService(bool success, IMacroDataProvider provider, string errorMessage)
        {
            Success = success;
            Provider = provider;
            ErrorMessage = errorMessage;
        }

        public IMacroDataProvider Provider { get; private set; }

        public string ErrorMessage { get; private set; }


        public bool Success { get; private set; }
    }
}

using IxreVio.Common.Exceptions;
using IxreVio.Resources;

namespace IxreVio.BusinnesLogic.Exceptions
{
    /// <summary>
    /// Derives from LordemexException, so handlers for that base type catch it.
    /// </summary>
    public class MacroImportTypicalCompatibilityException : LordemexException
    {
        public MacroImportTypicalCompatibilityException(string message) : base(message) { }
    }
}

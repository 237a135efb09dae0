using System;

namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// Exception wird geworfen, wenn erweiterte Typik geladen wird und sie Variantenprogrammierung nichtt unterstützt
    /// </summary>
    public class ExtendedTypicalDoesNotSupportVariantsException : Exception
    {
        /// <summary>
        /// Erstellt die Exception mit der angegebenen Nachricht
        /// </summary>
        /// <param name="message">Eine Nachricht</param>
        public ExtendedTypicalDoesNotSupportVariantsException(string message) : base(message)
        {
        }
    }
}

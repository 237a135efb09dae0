using System;

namespace QUADATO.Harness.AppCore
{
    /// <summary>
    /// Raised by a data upgrade step that cannot go on; DataUpgrade catches it, stops the remaining
    /// steps and keeps the part as it is.
    /// </summary>
    public class DataUpgradeException : Exception
    {
        public DataUpgradeException(string message) : base(message)
        {
        }

        public DataUpgradeException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}

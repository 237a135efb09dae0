namespace IxreVio.Common.Exceptions
{
    using System;

    /// <summary>
    /// Base of the add-in's own failures that carry a message for the user.
    /// </summary>
    public class LordemexException : Exception
    {
        public LordemexException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// A licence option the work needs is missing.
    /// </summary>
    public class LordemexLicenseException : LordemexException
    {
        public LordemexLicenseException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// No spreadsheet program could be started or read.
    /// </summary>
    public class ExcelNotFoundException : LordemexException
    {
        public ExcelNotFoundException()
            : base("No spreadsheet program was found.")
        {
        }
    }
}

using System;

namespace QUADATO.Harness.Common.Exceptions
{
    /// <summary>
    /// An exception whose message is already in the user's language (taken from LRS), so it can be
    /// shown to the user as it is.
    /// </summary>
    public class MultiLangException : Exception
    {
        public MultiLangException()
        {
        }

        public MultiLangException(string message) : base(message)
        {
        }

        public MultiLangException(Exception innerException) : base(innerException == null ? null : innerException.Message, innerException)
        {
        }

        public MultiLangException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

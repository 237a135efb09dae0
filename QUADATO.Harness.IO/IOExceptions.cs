using System;
using System.IO;

namespace QUADATO.Harness.IO.IOExceptions
{
    /// <summary>
    /// A failed file operation of the IO layer (017's EPIS commands show its message with the failed step).
    /// </summary>
    public class FileIOException : IOException
    {
        public FileIOException(string message) : base(message)
        {
        }

        public FileIOException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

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

    /// <summary>A folder of a path was not found (017's document export: the target folder named is not valid).</summary>
    public class DirectoryPathNameIsInvalidException : FileIOException
    {
        public DirectoryPathNameIsInvalidException(Exception innerException) : base(innerException.Message, innerException)
        {
        }
    }

    /// <summary>The system refused access to a file or folder (017's document export: no right to write the target).</summary>
    public class AccessDeniedException : FileIOException
    {
        public AccessDeniedException(Exception innerException) : base(innerException.Message, innerException)
        {
        }
    }
}

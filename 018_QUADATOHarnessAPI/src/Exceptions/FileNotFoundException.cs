using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during connecting to the library or project. Some of the <see cref="LibraryManager"/> or <see cref="ProjectManager"/> methods throws
    /// this exception.
    /// </summary>
    public class FileNotFoundException : HpdApiException
    {
        /// <summary>
        /// This overload has no defaults, which keeps a call with a single string unambiguous with
        /// the path overload. The exception resolver uses this pair.
        /// </summary>
        internal FileNotFoundException(string message, Exception innerException) :
            base(message, innerException)
        {
        }

        /// <summary>
        /// The argument is a file path. The message is built from it.
        /// </summary>
        internal FileNotFoundException(string filePath) :
            base(CreateFileNotFoundMessage(filePath))
        {
        }

        /// <summary>
        /// A null path gives an empty path in the message.
        /// </summary>
        private static string CreateFileNotFoundMessage(string filePath)
        {
            return $"File not found. File path: {filePath}";
        }
    }
}

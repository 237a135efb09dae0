using System;

namespace QUADATO.Harness.API.Exceptions
{
    /// <summary>
    /// Exception that occurs during connecting to the library or project. Some of the <see cref="LibraryManager"/> or <see cref="ProjectManager"/> methods throws
    /// this exception.
    /// </summary>
    public class DirectoryNotFoundException : HpdApiException
    {
        /// <summary>
        /// This overload has no defaults, which keeps calls with one string argument unambiguous
        /// with the path overload below. The resolver reflects on this pair.
        /// </summary>
        internal DirectoryNotFoundException(string message, Exception innerException) :
            base(message, innerException)
        {
        }

        /// <summary>
        /// Takes a path, not a message, and builds the user-facing text from it.
        /// </summary>
        internal DirectoryNotFoundException(string directoryPath) :
            base(CreateDirNotFoundMessage(directoryPath))
        {
        }

        /// <summary>
        /// A null path gives empty quotes in the message.
        /// </summary>
        private static string CreateDirNotFoundMessage(string directoryPath)
        {
            return $"Directory '{directoryPath}' not found.";
        }
    }
}

/*
 * Exception family for project file handling. An abstract base forwards its arguments to
 * MultiLangException, and each file-related subclass passes the affected file name as its single
 * argument. Catching FlexProjectExceptions covers every type declared here.
 */
using QUADATO.Harness.Common.Exceptions;

namespace QUADATO.Harness.ProjectCore.Exceptions
{
    /// <summary>
    /// Basisklasse für das Hauptprojekt
    /// </summary>
    public abstract class FlexProjectExceptions : MultiLangException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlexProjectExceptions"/> class.
        /// </summary>
        public FlexProjectExceptions(params object[] args) : base(args)
        {
        }
    }

    public class FlexProjectFileOpenException : FlexProjectExceptions
    {
        public FlexProjectFileOpenException(string fileName) : base(fileName) { }
    }

    public class FlexProjectFileLockedException : FlexProjectExceptions
    {
        public FlexProjectFileLockedException(string fileName) : base(fileName) { }
    }

    public class FlexProjectErrorRenamingFile : FlexProjectExceptions
    {
        public FlexProjectErrorRenamingFile(string fileName) : base(fileName) { }
    }

    public class FlexProjectErrorCreateRevison : FlexProjectExceptions
    {
        public FlexProjectErrorCreateRevison(string fileName) : base(fileName) { }
    }

    public class FlexProjectErrorInvalidDocument : FlexProjectExceptions
    {
        /// <summary>
        /// Passes no arguments, so the params base constructor receives an empty array.
        /// </summary>
        public FlexProjectErrorInvalidDocument()
        {
        }
    }
}

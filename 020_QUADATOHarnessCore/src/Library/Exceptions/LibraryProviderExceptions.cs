/*
 * Declares exception types that only pass details text or an inner exception to their base
 * constructors. Five of them derive from LibraryProviderBaseException, which extends
 * MultiLangException, so one catch of that base covers them. Three sit outside that tree:
 * LibraryProviderDbCorruptedException extends System.Exception directly, and
 * LibraryProviderGreaterVersionException and FlexSecurityException extend MultiLangException, so a
 * handler for LibraryProviderBaseException does not receive them.
 */
using QUADATO.Harness.Common.Exceptions;

namespace QUADATO.Harness.Core.Library.Exceptions
{
    public class LibraryProviderBaseException : MultiLangException
    {
        public LibraryProviderBaseException()
        {
        }

        public LibraryProviderBaseException(string details)
            : base(details)
        {
        }

        public LibraryProviderBaseException(string details, System.Exception innerException)
           : base(details, innerException)
        {
        }
    }

    /// <summary>
    /// This type carries a plain message and no MultiLangException behaviour, so code that catches
    /// MultiLangException does not see it.
    /// </summary>
    public class LibraryProviderDbCorruptedException : System.Exception
    {
        public LibraryProviderDbCorruptedException(string message)
            : base(message)
        {
        }
    }

    public class LibraryProviderGreaterVersionException : MultiLangException
    {
        public LibraryProviderGreaterVersionException(string details)
            : base(details)
        {
        }
    }

    public class LibraryProviderNotSupportMasterException : LibraryProviderBaseException
    {
        public LibraryProviderNotSupportMasterException()
        {
        }

        public LibraryProviderNotSupportMasterException(string details)
            : base(details)
        {
        }
    }
    public class LibraryProviderPermissionException : LibraryProviderBaseException
    {
        public LibraryProviderPermissionException()
        {
        }

        public LibraryProviderPermissionException(string details)
            : base(details)
        {
        }
    }

    /// <summary>
    /// Offers only a parameterless constructor, so it carries no details text.
    /// </summary>
    public class LibraryProviderReadOnlyException : LibraryProviderBaseException
    {
        public LibraryProviderReadOnlyException()
        {
        }
    }

    public class LibraryProviderConnectionException : LibraryProviderBaseException
    {
        public LibraryProviderConnectionException(string details)
            : base(details)
        {
        }

        public LibraryProviderConnectionException(string details, System.Exception innerException)
            : base(details, innerException)
        {
        }
    }

    public class LibraryProviderWrongVersionException : LibraryProviderBaseException
    {
        public LibraryProviderWrongVersionException()
        {
        }

        public LibraryProviderWrongVersionException(string details)
            : base(details)
        {
        }
    }

    /// <summary>
    /// Wraps another exception through MultiLangException's exception constructor rather than a
    /// details string.
    /// </summary>
    public class FlexSecurityException : MultiLangException
    {
        public FlexSecurityException()
        {
        }

        public FlexSecurityException(System.Exception e)
            : base(e)
        {
        }
    }
}

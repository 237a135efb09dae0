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

namespace QUADATO.Harness.Common.Exceptions
{
    /// <summary>
    /// A licence the program needs is not available (the licence check refused it).
    /// </summary>
    public class LicenseNotAvailableException : MultiLangException
    {
        public LicenseNotAvailableException()
            : base(LrsSystem.LRS.Instance["Core", "lrsLicenseUnavailable", "No licence is available."])
        {
        }

        public LicenseNotAvailableException(string message) : base(message)
        {
        }
    }

    /// <summary>The licence of the harness program is not available.</summary>
    public class HarnessLicenseNotAvailableException : LicenseNotAvailableException
    {
        public HarnessLicenseNotAvailableException()
            : base(LrsSystem.LRS.Instance["Core", "lrsHarnessLicenseUnavailable", "No licence of the harness program is available."])
        {
        }
    }

    /// <summary>The licence of the program's API is not available.</summary>
    public class ApiLicenseNotAvailableException : LicenseNotAvailableException
    {
        public ApiLicenseNotAvailableException()
            : base(LrsSystem.LRS.Instance["Core", "lrsApiLicenseUnavailable", "No licence of the API is available."])
        {
        }
    }
}

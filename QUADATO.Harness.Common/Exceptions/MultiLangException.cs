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

        /// <summary>
        /// An exception whose message is the LRS text of its type (section "Exceptions", key: the type's
        /// name) filled in with the message arguments; without such a text, the arguments themselves.
        /// </summary>
        public MultiLangException(params object[] args)
        {
            MessageArgs = args ?? new object[0];
        }

        /// <summary>The message arguments (null when the exception was given its message as text).</summary>
        public object[] MessageArgs { get; }

        public override string Message
        {
            get
            {
                if (MessageArgs == null)
                    return base.Message;
                var lrs = LrsSystem.LRS.Instance;
                string key = GetType().Name;
                if (lrs.ContainsString("Exceptions", key))
                    return lrs["Exceptions", key, key, MessageArgs];
                return MessageArgs.Length > 0 ? string.Join(" ", MessageArgs) : base.Message;
            }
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

/*
 * Persisted identity override made of a flag and a name, plus a static lookup that decides which
 * user name the application reports.
 */
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.DataStructures
{
    using System;

    [SerializedClass("IdentitySettings")]
    public class IdentitySettings
    {
        [SerializedAttribute("Override")]
        bool _override;

        [SerializedAttribute("Identity")]
        string _identity;

        public static string CurrentUser
        {
            get
            {
                // Falls back to the operating system user name when no global identity settings
                // exist or Override is false; otherwise returns Identity exactly as stored, which
                // may be null or empty even with Override on.
                var identitySettings = Settings.Settings.Global.Identity;
                if (identitySettings == null || !identitySettings.Override)
                    return Environment.UserName;
                return identitySettings.Identity;
            }
        }

        public bool Override
        {
            get
            {
                return _override;
            }
            set
            {
                _override = value;
            }
        }

        public string Identity
        {
            get
            {
                return _identity;
            }
            set
            {
                _identity = value;
            }
        }

        /// <summary>
        /// Copies both fields into a new instance; strings are immutable, so the copy does not
        /// change when this one does.
        /// </summary>
        public IdentitySettings Clone()
        {
            return new IdentitySettings
            {
                Override = _override,
                Identity = _identity
            };
        }
    }
}

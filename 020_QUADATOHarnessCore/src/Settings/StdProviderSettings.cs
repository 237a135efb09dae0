/*
 * A string-keyed bag of persisted settings values, read back through typed getters that fall back
 * to defaults.
 */
using QUADATO.Harness.Common.Persistence;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Settings
{
    [SerializedClass("StdProviderSettings")]
    public class StdProviderSettings : Dictionary<string, object>
    {
        /// <summary>
        /// The default applies only to a null or missing key; a stored null or non-string value
        /// yields null.
        /// </summary>
        public string GetString(string key, string defaultValue = "")
        {
            if (key == null || !TryGetValue(key, out var val))
                return defaultValue;
            return val as string;
        }

        public bool GetBool(string key, bool defaultValue = false)
        {
            if (key == null || !TryGetValue(key, out var val) || val == null)
                return defaultValue;
            // Convert.ToBoolean accepts bools, numbers and the strings true or false, and throws
            // for other values.
            return System.Convert.ToBoolean(val);
        }
    }
}

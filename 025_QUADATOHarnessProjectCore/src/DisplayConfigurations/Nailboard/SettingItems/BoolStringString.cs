/*
 * Serialized record of one flag and two strings used inside nailboard setting items. Both strings
 * start as empty rather than null, and Clone returns a new instance holding the same three values.
 */
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems
{
    [SerializedClass("tbss_c")]
    public class BoolStringString
    {
        [Serialized("bv1")]
        public bool BoolValue;

        [Serialized("sv1")]
        public string String1Value = string.Empty;

        [Serialized("sv2")]
        public string String2Value = string.Empty;

        public BoolStringString()
        {
        }

        public BoolStringString(bool b, string s1, string s2)
        {
            BoolValue = b;
            String1Value = s1;
            String2Value = s2;
        }

        public BoolStringString Clone()
        {
            return new BoolStringString(BoolValue, String1Value, String2Value);
        }
    }
}

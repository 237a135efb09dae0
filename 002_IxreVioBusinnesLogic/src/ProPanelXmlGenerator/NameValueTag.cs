/*
 * Pairs a fixed name with a settable value, which begins as an empty string.
 */
namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    public class NameValueTag
    {
        public string Value { get; set; }

        public NameValueTag(string name)
        {
            Name = name;
            Value = string.Empty;
        }

        public string Name { get; private set; }
    }
}

using System;

namespace QUADATO.Harness.Common.Persistence.Serialization.Parsers
{
    /// <summary>
    /// Writes a Guid as its "D" text.
    /// </summary>
    public class GuidParser : IObjectParser
    {
        public string GetParsableText(object instance)
        {
            return ((Guid)instance).ToString("D");
        }

        public object ParseObject(string data)
        {
            return new Guid(data);
        }
    }
}

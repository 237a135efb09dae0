/*
 * Serializable record that ties a line number to one or more warning texts; the list constructor
 * keeps the caller's list instance, while the string constructor wraps one text in a new
 * one-element list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Connector
{
    [DataContract]
    public class ECOneWarning
    {
        public ECOneWarning(int lineNumber, List<string> warnings)
        {
            LineNumber = lineNumber;
            Warnings = warnings;
        }

        public ECOneWarning(int lineNumber, string warning)
        {
            LineNumber = lineNumber;
            Warnings = new List<string>(1);
            Warnings.Add(warning);
        }

        [DataMember]
        public int LineNumber { get; private set; }

        [DataMember]
        public List<string> Warnings { get; private set; }
    }
}

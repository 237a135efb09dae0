/*
 * Serializable property entry with a numeric id, an index, a name and a value, built either from
 * explicit numbers or from a combined id-and-index text.
 */
using IxreVio.Resources;
using System;
using System.Runtime.Serialization;

namespace Connector
{
    [DataContract]
    public class ProjectProperty
    {
        private const char IdAndIndexSeparator = '_';

        public ProjectProperty(int id, int index, string name, string value)
        {
            Id = id;
            Index = index;
            Name = name;
            Value = value;
        }

        public ProjectProperty(string name, string idAndIndex, string value)
        {
            Name = name;
            Value = value;

            if (!idAndIndex.Contains(IdAndIndexSeparator.ToString()))
                throw new ArgumentException(Strings.IdAndIndex);

            // Example: "12_3" gives Id 12 and Index 3, while "12", "1_2_3" and "a_3" each throw
            // ArgumentException with the same resource text.
            string[] splitted = idAndIndex.Split(new char[] { IdAndIndexSeparator });
            if (splitted.Length != 2)
                throw new ArgumentException(Strings.IdAndIndex);

            int id;
            // int.TryParse accepts a leading sign and surrounding spaces, so "-4_2" parses as Id
            // -4.
            if (!int.TryParse(splitted[0], out id))
                throw new ArgumentException(Strings.IdAndIndex);
            int index;
            if (!int.TryParse(splitted[1], out index))
                throw new ArgumentException(Strings.IdAndIndex);

            Id = id;
            Index = index;
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int Index { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}

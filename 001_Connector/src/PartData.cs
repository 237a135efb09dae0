/*
 * Serializable part record holding a part number and a map from integer keys to string values,
 * stored as the same dictionary instance that was passed in.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Connector
{
    [DataContract]
    public class PartData
    {
        [DataMember]
        public Dictionary<int, string> MDPropertiesToValues { get; private set; }

        public PartData(string partNumber, Dictionary<int, string> mapRefPropToMDValue)
        {
            PartNumber = partNumber;
            MDPropertiesToValues = mapRefPropToMDValue;
        }

        [DataMember]
        public string PartNumber { get; private set; }
    }
}

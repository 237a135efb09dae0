/*
 * Serializable pair whose constructor stores the first argument as Number and the second as
 * Variant.
 */
using System.Runtime.Serialization;

namespace Connector
{
    [DataContract]
    public class PartInfo
    {
        public PartInfo(string skey, string svalue)
        {
            Number = skey;
            Variant = svalue;
        }

        [DataMember]
        public string Number { get; private set; }

        [DataMember]
        public string Variant { get; private set; }
    }
}

/*
 * Serializable holder for four directory paths (projects, templates, macros and translations), all
 * freely settable and null until assigned.
 */
using System.Runtime.Serialization;

namespace Connector
{
    [DataContract]
    public class PlatformDirectorySettings : IPlatformDirectorySettings
    {
        [DataMember]
        public string Projects { get; set; }
        [DataMember]
        public string Templates { get; set; }
        [DataMember]
        public string Macros { get; set; }
        [DataMember]
        public string Translations { get; set; }
    }
}

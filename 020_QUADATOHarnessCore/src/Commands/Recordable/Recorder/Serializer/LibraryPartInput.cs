/*
 * Input naming a library part by guid and version attributes; it can be built from a GUIDVer and
 * converted back to one.
 */
using System.Xml;
using System.Xml.Serialization;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot("lib")]
    public class LibraryPartInput : Input
    {
        public const string XMLId = "lib";

        [XmlAttribute("guid")]
        public string Guid { get; set; }

        [XmlAttribute("version")]
        public int Version { get; set; }
        
        public LibraryPartInput()
        {
        }

        public LibraryPartInput(GUIDVer gv) : this(gv.GUID, gv.Version)
        {
            
        }

        public LibraryPartInput(string guid, int version)
        {
            Guid = guid;
            Version = version;
        }

        public GUIDVer ToGuidVer()
        {
            return new GUIDVer(Guid, Version);
        }

        /// <summary>
        /// Validity is GUIDVer's isValid, run on a new GUIDVer built from the two attributes.
        /// </summary>
        public bool IsValid() => ToGuidVer().isValid();
    }
}

/*
 * Input for a list of library parts, each written as a list item element.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot("libParts")]
    public class LibraryPartsInput : Input
    {
        public const string XMLId = "libParts";

        [XmlArrayItem("list", typeof(LibraryPartInput))]
        public LibraryPartInput[] Parts { get; set; }

        public LibraryPartsInput()
            : this(Enumerable.Empty<GUIDVer>())
        {
            
        }

        public LibraryPartsInput(IEnumerable<GUIDVer> gvs)
        {
            // gvs must not be null, because Select throws on a null source.
            Parts = gvs.Select(gv => new LibraryPartInput(gv)).ToArray();
        }
    }
}

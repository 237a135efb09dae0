/*
 * Wraps a list of linked-part entries for the recorder. The constructor converts each
 * GUIDVerLinkEntry into a LinkedPartInput, and ToEntryList converts them back into a
 * GUIDVerLinkEntryList in the same order.
 */
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.Core.Library.Collections;
using QUADATO.Harness.Core.Library;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)]
    public class LinkedPartsInput : Input
    {
        public const string XMLId = "linkedParts";

        [XmlArrayItem("list", typeof(LinkedPartInput))]
        public LinkedPartInput[] LinkedParts { get; set; }

        public LinkedPartsInput() { }

        public LinkedPartsInput(IEnumerable<GUIDVerLinkEntry> gvs)
        {
            LinkedParts = gvs.Select(gv => new LinkedPartInput(gv)).ToArray();
        }

        public GUIDVerLinkEntryList ToEntryList()
        {
            // Needs LinkedParts to be set, either by the constructor or by deserialization. Each
            // element goes back through ToGuidVerLinked.
            return new GUIDVerLinkEntryList(LinkedParts.Select(p => p.ToGuidVerLinked()));
        }
    }
}

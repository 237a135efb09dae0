/*
 * Input for an assembly composition: the linked parts handled by LinkedPartsInput plus a
 * composition name attribute. It is built either from an AsmCompositionData or directly from link
 * entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Collections;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    public class AsmCompositionInput : LinkedPartsInput
    {
        public new const string XMLId = "composition";

        [XmlAttribute("name")]
        public string CompositionName { get; set; }

        public AsmCompositionInput()
        {
        }

        public AsmCompositionInput(AsmCompositionData asm)
            : this(asm.ToString(), asm.LinkedParts)
        {
        }

        public AsmCompositionInput(IEnumerable<GUIDVerLinkEntry> linked)
            : this(null, linked)
        {
        }

        public AsmCompositionInput(string compname, IEnumerable<GUIDVerLinkEntry> linked)
            : base(linked)
        {
            // A null name becomes empty, so the name attribute is still written.
            CompositionName = compname ?? string.Empty;
        }

    }


    public class AsmCompositionData
    {
        protected AsmCompositionData()
        {
        }

        public AsmCompositionData(IEnumerable<GUIDVerLinkEntry> linked)
        {
            // Copies the entries into a new list; a null argument leaves LinkedParts null.
            LinkedParts = linked != null ? new GUIDVerLinkEntryList(linked) : null;
        }

        public GUIDVerLinkEntryList LinkedParts { get; private set; }
    }
}

/*
 * Holds a list of occurrences under "occs", with each item written as an "occ" element. The lazy
 * subclass keeps an unevaluated sequence and turns it into the array only when the property is
 * first read, for instance while serializing. Because the property is virtual, the serializer goes
 * through the lazy getter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)] // occs
    public class OccurrencesInput : Input
    {
        public const string XMLId = "occs";

        private OccurrenceInput[] _occurrences;

        public OccurrencesInput() { }

        public OccurrencesInput(IEnumerable<OccurrenceInput> occs) : this()
        {
            _occurrences = occs.ToArray();
        }

        [XmlArrayItem(OccurrenceInput.XMLId, typeof(OccurrenceInput))]
        public virtual OccurrenceInput[] Occurrences { get => _occurrences; set => _occurrences = value; }
    }

    [XmlRoot(XMLId)] // occs
    public class OccurrencesLazyInput : OccurrencesInput
    {
        private IEnumerable<OccurrenceInput> _occsLazy;

        public OccurrencesLazyInput() { }
        public OccurrencesLazyInput(IEnumerable<OccurrenceInput> occs) : this() { _occsLazy = occs; }

        public override OccurrenceInput[] Occurrences
        {
            get
            {
                // The sequence is enumerated here, not in the constructor. If it yields nothing,
                // the array stays empty and the next read enumerates the sequence again.
                if (base.Occurrences.IsNullOrEmpty())
                    base.Occurrences = _occsLazy.ToArray();
                return base.Occurrences;
            }
            set => base.Occurrences = value;
        }
    }
}

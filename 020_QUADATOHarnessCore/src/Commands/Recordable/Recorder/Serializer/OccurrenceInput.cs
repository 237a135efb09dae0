/*
 * Names an occurrence by name and type as an "occ" element; all its data lives in
 * SelectedEntityInput.
 */
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)] //occ
    public class OccurrenceInput : SelectedEntityInput
    {
        public const string XMLId = "occ";
        public OccurrenceInput() { }
        public OccurrenceInput(string name, string type) : base(name, type) { }
    }
}

/*
 * Base of all recorded inputs, carrying the requestName attribute and a RecordInput flag.
 */
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    public abstract class Input
    {
        [XmlIgnore]
        public bool RecordInput { get; set; }

        [XmlAttribute("requestName")]
        public string RequestName { get; set; }

        protected Input()
        {
            RecordInput = true;
        }
    }
}

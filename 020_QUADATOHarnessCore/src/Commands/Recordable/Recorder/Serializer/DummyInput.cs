/*
 * Input with no payload, written as a Dummy element.
 */
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot("Dummy")]
    public class DummyInput : Input
    {
        public const string XMLId = "Dummy";
        
        public DummyInput()
        {
        }

        /// <summary>
        /// Lets the caller create it with RecordInput false instead of the default true.
        /// </summary>
        public DummyInput(bool shouldRecord)
        {
            RecordInput = shouldRecord;
        }
    }
}

/*
 * Input with no payload, written as an abort element.
 */
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot("abort")]
    public class AbortInput : Input
    {
        public const string XMLId = "abort";

        /// <summary>
        /// Shared instance; setting RecordInput or RequestName on it affects every user.
        /// </summary>
        public static AbortInput Instance = new AbortInput();
    }
}

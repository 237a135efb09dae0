/*
 * Marks a plain proceed step that carries no data. Every instance starts with RecordInput set to
 * false.
 */
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot(XMLId)]
    public class ProceedInput : Input
    {
        public const string XMLId = "proceed";

        public ProceedInput()
        {
            RecordInput = false;
        }
        /// <summary>
        /// A single shared instance, built when the type is first used.
        /// </summary>
        public static ProceedInput Instance = new ProceedInput();
    }

    public class ProceedData
    {
        public ProceedData() { }
    }
}

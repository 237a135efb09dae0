/*
 * Input for several file paths, each wrapped as a FilePathInput and written as a filepath item of
 * the Inputs array.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot("filepaths")]
    public class FilePathsInput : Input
    {
        public const string XMLId = "filepaths";

        public FilePathsInput()
        {
        }

        public FilePathsInput(IEnumerable<string> filepaths) : this()
        {
            // The sequence goes through EmptyIfNull before each path is wrapped; the parameterless
            // constructor leaves Inputs null.
            Inputs = filepaths.EmptyIfNull().Select(fp => new FilePathInput(fp)).ToArray();
        }

        [XmlArrayItem(FilePathInput.XMLId, typeof(FilePathInput))]
        public FilePathInput[] Inputs { get; set; }
    }
}

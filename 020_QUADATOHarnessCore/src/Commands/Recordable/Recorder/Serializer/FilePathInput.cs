/*
 * Input holding one file path as the fullpath attribute, plus a data type that hands a path string
 * to StringData.
 */
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot("filepath")]
    public class FilePathInput : Input
    {
        public const string XMLId = "filepath";

        [XmlAttribute("fullpath")]
        public string FullPath { get; set; }


        public FilePathInput()
        {
            
        }

        public FilePathInput(string filepath) : this()
        {
            FullPath = filepath;
        }
    }

    public class FilePathData : StringData
    {
        public FilePathData()
        {
        }

        /// <summary>
        /// Passes the path to StringData's constructor.
        /// </summary>
        public FilePathData(string v) : base(v)
        {
        }
    }
}

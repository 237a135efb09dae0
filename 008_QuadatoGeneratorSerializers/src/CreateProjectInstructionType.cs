/*
 * Holds the attributes of the root's createProject element: target file name, template name, and
 * three delimited strings. The three delimited strings have preset values, which XmlSerializer
 * keeps whenever the matching attribute is absent from the XML.
 */
using System;
using System.Xml.Serialization;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    public class CreateProjectInstructionType
    {
        [XmlAttribute(AttributeName = "fileName")]
        public string FileName { get; set; }
        [XmlAttribute(AttributeName = "template")]
        public string Template { get; set; }
        /// <summary>
        /// The default is two values separated by a pipe.
        /// </summary>
        [XmlAttribute(AttributeName = "limits")]
        public string Limits { get; set; } = "100|0";
        [XmlAttribute(AttributeName = "structureIdentifiers")]
        public string StructureIdentifiers { get; set; } = "§§§§§§";
        /// <summary>
        /// The default holds nine pipe-separated false flags, so a document that omits switches
        /// behaves as if all nine were set to false.
        /// </summary>
        [XmlAttribute(AttributeName = "switches")]
        public string Switches { get; set; } = "false|false|false|false|false|false|false|false|false";
    }
}

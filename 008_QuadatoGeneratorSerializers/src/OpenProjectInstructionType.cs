/*
 * Attributes of the root's OpenProject element: the project file and an exclusive flag, which
 * reads as false when the attribute is absent.
 */
using System;
using System.Xml.Serialization;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    public class OpenProjectInstructionType
    {
        [XmlAttribute(AttributeName = "fileName")]
        public string FileName { get; set; }
        [XmlAttribute(AttributeName = "exclusive")]
        public bool Exclusive { get; set; }
    }
}

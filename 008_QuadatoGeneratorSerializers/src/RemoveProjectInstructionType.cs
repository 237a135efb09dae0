/*
 * Attributes of the root's removeProject element; Project stays null if the attribute is missing.
 */
using System;
using System.Xml.Serialization;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    public class RemoveProjectInstructionType
    {
        [XmlAttribute(AttributeName = "project")]
        public string Project { get; set; }
    }
}

/*
 * Mode instruction carrying a free-form type string as an attribute; its page structure is not
 * serialized.
 */
using System;
using System.Xml.Serialization;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    public class ModeInstructionType : InstructionWithPageStructureType
    {
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }
    }
}

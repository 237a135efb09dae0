/*
 * Base of the instruction types; Row is written as the row attribute and reads as zero when it is
 * missing.
 */
using System;
using System.Xml.Serialization;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    public class InstructionType
    {
        [XmlAttribute(AttributeName = "row")]
        public int Row { get; set; }
    }
}

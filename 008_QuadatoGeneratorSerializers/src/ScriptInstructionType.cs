/*
 * Script instruction naming a file; its attribute is FileName with a capital F, unlike fileName in
 * the project types.
 */
using System;
using System.Xml.Serialization;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    public class ScriptInstructionType : InstructionWithPageStructureType
    {
        [XmlAttribute(AttributeName = "FileName")]
        public string FileName { get; set; }
    }
}

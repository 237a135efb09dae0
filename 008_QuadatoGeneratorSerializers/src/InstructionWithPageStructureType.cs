/*
 * Adds a page structure that XmlSerializer skips; only InsertMacroInstructionType re-exposes it
 * for serialization.
 */
using System;
using System.Xml.Serialization;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    public class InstructionWithPageStructureType : InstructionType
    {
        [XmlIgnore]
        public PageStructureType PageStructure { get; set; }
    }
}

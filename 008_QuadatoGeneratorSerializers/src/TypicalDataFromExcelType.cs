/*
 * One typical in the document: its type and source strings plus an ordered list of instructions.
 */
using System;
using System.Xml.Serialization;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    public class TypicalDataFromExcelType
    {
        public TypicalDataFromExcelType()
        {
            // Defaults avoid null values for instances built in code.
            InstructionsList = new InstructionType[]{};
            Type = string.Empty;
            Source = string.Empty;
        }
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }
        [XmlAttribute(AttributeName = "source")]
        public string Source { get; set; }
        /// <summary>
        /// Each XmlArrayItem maps an element name to a concrete subclass, so Mode, Script,
        /// UpdateReports and InsertMacro children deserialize into their own types in document
        /// order. Any other InstructionType subclass placed in this array cannot be serialized.
        /// </summary>
        [XmlArray("Instructions")]
        [XmlArrayItem(typeof(ModeInstructionType), ElementName = "Mode")]
        [XmlArrayItem(typeof(ScriptInstructionType), ElementName = "Script")]
        [XmlArrayItem(typeof(UpdateReportsInstructionType), ElementName = "UpdateReports")]
        [XmlArrayItem(typeof(InsertMacroInstructionType), ElementName = "InsertMacro")]
        public InstructionType[] InstructionsList { get; set; }
    }
}

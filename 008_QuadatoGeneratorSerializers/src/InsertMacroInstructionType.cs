/*
 * Describes one macro insertion: the macro file path, variant and representation type are written
 * as attributes, while the page structure and the variables to fill are written as child elements.
 */
using System;
using System.Xml.Serialization;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    public class InsertMacroInstructionType : InstructionWithPageStructureType
    {
        public InsertMacroInstructionType()
        {
            // Both child objects are created up front so callers can set page fields and add
            // variables without null checks.
            PageStructure = new PageStructureType();
            Variables = new VariablesType();
        }
        #region Настройки макросов
        [XmlAttribute(AttributeName = "absPath")]
        public string MacroFilePath { get; set; }
        /// <summary>
        /// The new declaration hides the base property that is marked XmlIgnore. For this type
        /// only, the page structure is therefore serialized as a PageStructure element, while the
        /// other instructions leave it out.
        /// </summary>
        public new PageStructureType PageStructure { get; set; }
        /// <summary>
        /// Название варианта макроса
        /// </summary>
        [XmlAttribute(AttributeName = "variant")]
        public string MacroVariant { get; set; }
        /// <summary>
        /// Тип отображения (Например Символ QUADATO принципиальной схемы)
        /// </summary>
        [XmlAttribute(AttributeName = "representationType")]
        public string MacroRepresentationType { get; set; }
        /// <summary>
        /// Переменные для заполнения.
        /// </summary>
        public VariablesType Variables { get; set; }
        #endregion
    }
}

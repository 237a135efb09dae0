/*
 * Root of the generator's XML document. Optional project steps (remove, open, create, close,
 * complete), the settings and the list of typicals each map to a named element, and the version is
 * written as an attribute. Elements that are absent leave their properties null, except the
 * typicals array.
 */
using System;
using System.Xml.Serialization;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    public class LordemexRoot
    {
        public LordemexRoot()
        {
            // Starting with an empty array makes an instance built in code write an empty Typicals
            // element instead of leaving it out.
            TypicalsList = new TypicalDataFromExcelType[]{};
        }

        /// <summary>
        /// This is a public field rather than a property, but XmlSerializer still writes it; the
        /// initializer supplies 1.1 when the attribute is missing.
        /// </summary>
        [XmlAttribute(AttributeName = "version")]
        public string Version = "1.1";
        [XmlElement(ElementName = "removeProject")]
        public RemoveProjectInstructionType RemoveProject { get; set; }
        /// <summary>
        /// XML names are case-sensitive, and this element starts with a capital letter while
        /// removeProject and createProject do not.
        /// </summary>
        [XmlElement(ElementName = "OpenProject")]
        public OpenProjectInstructionType OpenProject { get; set; }
        [XmlElement(ElementName = "createProject")]
        public CreateProjectInstructionType CreateProject { get; set; }
        [XmlElement(ElementName = "Settings")]
        public GenerationSettingsType GenerationSettingsType { get; set; }
        [XmlArray(ElementName ="Typicals")]
        [XmlArrayItem("Typical")]
        public TypicalDataFromExcelType[] TypicalsList { get; set; }
        [XmlElement(ElementName = "CloseProject")]
        public CloseProjectInstructionType CloseProject { get; set; }
        [XmlElement(ElementName = "CompleteProject")]
        public CompleteProjectInstructionType CompleteProject { get; set; }
    }
}

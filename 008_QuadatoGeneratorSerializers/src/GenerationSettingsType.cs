/*
 * Settings element of the root document; unlike most instruction types, every value here is
 * written as a child element rather than as an attribute.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using Connector;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    public class GenerationSettingsType
    {
        public GenerationSettingsType()
        {
            // Only Language starts as an empty string, so it stays non-null when the XML has no
            // Language element; Ladder and Macros stay null when their elements are absent.
            Language = string.Empty;
        }

        [XmlElement(ElementName = "Language")]
        public string Language { get; set; }
        [XmlElement(ElementName = "LogLevel")]
        public LogLevel LogLevel { get; set; }
        /// <summary>
        /// XmlSerializer reads the flags as false and the enums as their zero value when the
        /// elements are missing.
        /// </summary>
        [XmlElement(ElementName = "ShowLog")]
        public bool ShowLog { get; set; }
        [XmlElement(ElementName = "ScaleMacros")]
        public bool ScaleMacros { get; set; }
        [XmlElement(ElementName = "BreakOnErrors")]
        public bool BreakOnErrors { get; set; }
        [XmlElement(ElementName = "Unit")]
        public MeasuringUnit Unit { get; set; }
        [XmlElement(ElementName = "Ladder")]
        public string Ladder { get; set; }
        [XmlElement(ElementName = "Macros")]
        public string Macros { get; set; }
    }
}

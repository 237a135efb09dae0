/*
 * One named variable: the name goes in the name attribute, and the value is the element's text
 * content.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Quadato.Generator.Serializers
{
    [Serializable]
    public class VariableType
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlText()]
        public string Value { get; set; }
    }
}

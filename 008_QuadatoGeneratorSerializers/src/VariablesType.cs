/*
 * Wrapper whose list is written as repeated Variable elements directly inside the wrapper's own
 * element, with no extra list element between them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Quadato.Generator.Serializers
{

    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public class VariablesType
    {
        public VariablesType()
        {
            // The list is created up front, so calling Add on a new instance works without a null
            // check.
            Variables = new List<VariableType>();
        }
        [XmlElement(ElementName = "Variable")]
        public List<VariableType> Variables { get; set; }
    }
}

// The parts of a wire-cutting name
// mapping that the xsd-generated config classes list beside Counter (Orderable subclasses), with
// the members configAdapter.GetMapping reads: a property name, a file-name property, a date format
// and a literal text.
namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class Property : Orderable {
        
        private string nameField;
        
        /// <summary>
        /// The XmlAttribute carries no name, so the XML attribute is called Name; the type's
        /// XmlType namespace does not qualify attributes, so it is written unqualified.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class LimitedFileNameProperty : Orderable {
        
        private LimitedFileNamePropertyName nameField;
        
        /// <summary>
        /// Unlike Property.Name this is typed LimitedFileNamePropertyName, so the attribute text
        /// has to read as a value of that type or deserialization fails.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LimitedFileNamePropertyName Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class Date : Orderable {
        
        private string formatField;
        
        /// <summary>
        /// This is null when the element has no Format attribute, and XmlSerializer then writes no
        /// attribute back.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class Text : Orderable {
        
        private string valueField;
        
        /// <summary>
        /// The value passes through XML attribute normalization, so tabs and line breaks written
        /// inside the attribute arrive as spaces; a real line break needs a character reference
        /// such as &amp;#10;.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}

#pragma warning disable 1591

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    using System.Xml.Serialization;
using QUADATO.Harness.Core.Props;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CommonStartEndMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SchleunigerMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CadCabelMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetznerMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(KomaxMapping))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class CommonMapping {
        private Orderable[] wireNameField;
        private Orderable[] terminalNameStartField;
        private Orderable[] terminalNameEndField;

        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] WireName {
            get {
                return this.wireNameField;
            }
            set {
                this.wireNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] TerminalNameStart {
            get {
                return this.terminalNameStartField;
            }
            set {
                this.terminalNameStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] TerminalNameEnd {
            get {
                return this.terminalNameEndField;
            }
            set {
                this.terminalNameEndField = value;
            }
        }
    }
}
#pragma warning restore 1591

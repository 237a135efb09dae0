#pragma warning disable 1591

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://HarnessProD.quadato.eu")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://HarnessProD.quadato.eu", IsNullable=false)]
    public partial class WireCuttingConfig {
        private CommonMachine itemField;

        [System.Xml.Serialization.XmlElementAttribute("CadCabel", typeof(CadCabel))]
        [System.Xml.Serialization.XmlElementAttribute("Komax", typeof(Komax))]
        [System.Xml.Serialization.XmlElementAttribute("Metzner", typeof(Metzner))]
        [System.Xml.Serialization.XmlElementAttribute("Schleuniger", typeof(Schleuniger))]
        public CommonMachine Item 
        {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
}
#pragma warning restore 1591

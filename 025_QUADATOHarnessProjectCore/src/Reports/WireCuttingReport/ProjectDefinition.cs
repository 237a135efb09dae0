#pragma warning disable 1591

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class ProjectDefinition {
        private string companyCityField;
        private string companyNameField;
        private string companyStreetField;

        public string CompanyCity {
            get {
                return this.companyCityField;
            }
            set {
                this.companyCityField = value;
            }
        }
        
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        public string CompanyStreet {
            get {
                return this.companyStreetField;
            }
            set {
                this.companyStreetField = value;
            }
        }
    }
}
#pragma warning restore 1591

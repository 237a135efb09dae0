namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    #pragma warning disable 1591

    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class EndTreatmentDefinition {
        private string notDefinedField;
        private string cutField;
        private string stripField;
        private string crimpField;
        private string customField;

        public string NotDefined {
            get {
                return this.notDefinedField;
            }
            set {
                this.notDefinedField = value;
            }
        }
        
        public string Cut {
            get {
                return this.cutField;
            }
            set {
                this.cutField = value;
            }
        }
        
        public string Strip {
            get {
                return this.stripField;
            }
            set {
                this.stripField = value;
            }
        }
        
        public string Crimp {
            get {
                return this.crimpField;
            }
            set {
                this.crimpField = value;
            }
        }
        
        public string Custom {
            get {
                return this.customField;
            }
            set {
                this.customField = value;
            }
        }
    }
}
#pragma warning restore 1591

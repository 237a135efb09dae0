#pragma warning disable 1591

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SchleunigerLimits))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CadCabelLimits))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetznerLimits))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(KomaxLimits))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class CommonLimits {
        private float minWireLengthField;
        private float maxWireLengthField;
        private float maxCrossSectionField;

        public float MinWireLength {
            get {
                return this.minWireLengthField;
            }
            set {
                this.minWireLengthField = value;
            }
        }
        
        public float MaxWireLength {
            get {
                return this.maxWireLengthField;
            }
            set {
                this.maxWireLengthField = value;
            }
        }
        
        public float MaxCrossSection {
            get {
                return this.maxCrossSectionField;
            }
            set {
                this.maxCrossSectionField = value;
            }
        }
    }
}
#pragma warning restore 1591

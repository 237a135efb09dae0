#pragma warning disable 1591

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class Schleuniger : CommonMachine, IEndTreatment {
        
        private ProjectDefinition projectDefinitionField;
        
        private SchleunigerLimits limitsField;
        
        private EndTreatmentDefinition endTreatmentDefinitionField;
        
        private SchleunigerMapping mappingField;
        
        private Orderable[] fileNameField;

        public override WCRMachineType MachineType
        {
            get
            {
                return WCRMachineType.Schleuniger;
            }
        }
        
        public override CommonMapping CommonMapping
        {
            get
            {
                return this.Mapping;
            }
        }

        public EndTreatmentDefinition GetEndTreatment()
        {
            return this.EndTreatmentDefinition;
        }

        public ProjectDefinition ProjectDefinition {
            get {
                return this.projectDefinitionField;
            }
            set {
                this.projectDefinitionField = value;
            }
        }
        
        public SchleunigerLimits Limits {
            get {
                return this.limitsField;
            }
            set {
                this.limitsField = value;
            }
        }
        
        public EndTreatmentDefinition EndTreatmentDefinition {
            get {
                return this.endTreatmentDefinitionField;
            }
            set {
                this.endTreatmentDefinitionField = value;
            }
        }
        
        public SchleunigerMapping Mapping {
            get {
                return this.mappingField;
            }
            set {
                this.mappingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Property", typeof(LimitedFileNameProperty), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }

        public Schleuniger() {
        }
    }
}
#pragma warning restore 1591

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CadCabel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Schleuniger))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Metzner))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Komax))]
    public abstract class CommonMachine {
        
        private Units unitsField;
        
        private SortingOptions sortingOptionsField;
        
        public abstract WCRMachineType MachineType {get;}

        public abstract CommonMapping CommonMapping { get; } 

        /// <remarks/>
        public Units Units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }
        
        /// <remarks/>
        public SortingOptions SortingOptions {
            get {
                return this.sortingOptionsField;
            }
            set {
                this.sortingOptionsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public class Metzner : CommonMachine, IEndTreatment {
        
        private MetznerLimits limitsField;
        
        private EndTreatmentDefinition endTreatmentDefinitionField;
        
        private MetznerMapping mappingField;
        
        private Orderable[] fileNameField;

        public override WCRMachineType MachineType
            => WCRMachineType.Metzner;

        public override CommonMapping CommonMapping => this.Mapping;

        public EndTreatmentDefinition GetEndTreatment()
        {
            return this.EndTreatmentDefinition;
        }

        /// <remarks/>
        public MetznerLimits Limits {
            get {
                return this.limitsField;
            }
            set {
                this.limitsField = value;
            }
        }
        
        /// <remarks/>
        public EndTreatmentDefinition EndTreatmentDefinition {
            get {
                return this.endTreatmentDefinitionField;
            }
            set {
                this.endTreatmentDefinitionField = value;
            }
        }
        
        /// <remarks/>
        public MetznerMapping Mapping {
            get {
                return this.mappingField;
            }
            set {
                this.mappingField = value;
            }
        }
        
        /// <remarks/>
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public class Komax : CommonMachine {
        
        private KomaxLimits limitsField;
        
        private KomaxMapping mappingField;
        
        private StringPair[] keyTranslationField;

        public override WCRMachineType MachineType
            => WCRMachineType.KOMAX;

        public override CommonMapping CommonMapping => this.Mapping;

        /// <remarks/>
        public KomaxLimits Limits {
            get {
                return this.limitsField;
            }
            set {
                this.limitsField = value;
            }
        }
        
        /// <remarks/>
        public KomaxMapping Mapping {
            get {
                return this.mappingField;
            }
            set {
                this.mappingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Entry", IsNullable=false)]
        public StringPair[] KeyTranslation {
            get {
                return this.keyTranslationField;
            }
            set {
                this.keyTranslationField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public class CadCabel : CommonMachine, IEndTreatment {
        
        private CadCabelLimits limitsField;
        
        private EndTreatmentDefinition endTreatmentDefinitionField;
        
        private CadCabelMapping mappingField;
        
        private Orderable[] fileNameField;
        
        public override WCRMachineType MachineType
            => WCRMachineType.CadCabel;
        public override CommonMapping CommonMapping => this.Mapping;

        public EndTreatmentDefinition GetEndTreatment()
        {
            return this.EndTreatmentDefinition;
        }

        /// <remarks/>
        public CadCabelLimits Limits {
            get {
                return this.limitsField;
            }
            set {
                this.limitsField = value;
            }
        }
        
        /// <remarks/>
        public EndTreatmentDefinition EndTreatmentDefinition {
            get {
                return this.endTreatmentDefinitionField;
            }
            set {
                this.endTreatmentDefinitionField = value;
            }
        }
        
        /// <remarks/>
        public CadCabelMapping Mapping {
            get {
                return this.mappingField;
            }
            set {
                this.mappingField = value;
            }
        }
        
        /// <remarks/>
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
    }
}

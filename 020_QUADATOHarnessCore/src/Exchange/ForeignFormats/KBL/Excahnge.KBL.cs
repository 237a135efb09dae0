namespace QUADATO.Harness.Core.Exchange.ForeignFormats.KBL {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Cavity_seal : Part {
        
        private string colourField;
        
        private string seal_typeField;
        
        private Value_range wire_sizeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Seal_type {
            get {
                return this.seal_typeField;
            }
            set {
                this.seal_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Value_range Wire_size {
            get {
                return this.wire_sizeField;
            }
            set {
                this.wire_sizeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Cavity_plug : Part {
        
        private string colourField;
        
        private string plug_typeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Plug_type {
            get {
                return this.plug_typeField;
            }
            set {
                this.plug_typeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Assembly_part : Part {
        
        private string part_typeField;
        
        private Accessory_occurrence[] accessory_occurrenceField;
        
        private Assembly_part_occurrence[] assembly_part_occurrenceField;
        
        private Cavity_plug_occurrence[] cavity_plug_occurrenceField;
        
        private Cavity_seal_occurrence[] cavity_seal_occurrenceField;
        
        private Co_pack_occurrence[] co_pack_occurrenceField;
        
        private Component_occurrence[] component_occurrenceField;
        
        private Connection[] connectionField;
        
        private Connector_occurrence[] connector_occurrenceField;
        
        private Fixing_occurrence[] fixing_occurrenceField;
        
        private General_wire_occurrence[] general_wire_occurrenceField;
        
        private Special_terminal_occurrence[] special_terminal_occurrenceField;
        
        private Terminal_occurrence[] terminal_occurrenceField;
        
        private Wire_protection_occurrence[] wire_protection_occurrenceField;
        
        private Wiring_group[] wiring_groupField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Part_type {
            get {
                return this.part_typeField;
            }
            set {
                this.part_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Accessory_occurrence", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Accessory_occurrence[] Accessory_occurrence {
            get {
                return this.accessory_occurrenceField;
            }
            set {
                this.accessory_occurrenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Assembly_part_occurrence", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Assembly_part_occurrence[] Assembly_part_occurrence {
            get {
                return this.assembly_part_occurrenceField;
            }
            set {
                this.assembly_part_occurrenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Cavity_plug_occurrence", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cavity_plug_occurrence[] Cavity_plug_occurrence {
            get {
                return this.cavity_plug_occurrenceField;
            }
            set {
                this.cavity_plug_occurrenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Cavity_seal_occurrence", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cavity_seal_occurrence[] Cavity_seal_occurrence {
            get {
                return this.cavity_seal_occurrenceField;
            }
            set {
                this.cavity_seal_occurrenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Co_pack_occurrence", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Co_pack_occurrence[] Co_pack_occurrence {
            get {
                return this.co_pack_occurrenceField;
            }
            set {
                this.co_pack_occurrenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Component_occurrence", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Component_occurrence[] Component_occurrence {
            get {
                return this.component_occurrenceField;
            }
            set {
                this.component_occurrenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Connection", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Connection[] Connection {
            get {
                return this.connectionField;
            }
            set {
                this.connectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Connector_occurrence", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Connector_occurrence[] Connector_occurrence {
            get {
                return this.connector_occurrenceField;
            }
            set {
                this.connector_occurrenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Fixing_occurrence", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Fixing_occurrence[] Fixing_occurrence {
            get {
                return this.fixing_occurrenceField;
            }
            set {
                this.fixing_occurrenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("General_wire_occurrence", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public General_wire_occurrence[] General_wire_occurrence {
            get {
                return this.general_wire_occurrenceField;
            }
            set {
                this.general_wire_occurrenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Special_terminal_occurrence", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Special_terminal_occurrence[] Special_terminal_occurrence {
            get {
                return this.special_terminal_occurrenceField;
            }
            set {
                this.special_terminal_occurrenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Terminal_occurrence", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Terminal_occurrence[] Terminal_occurrence {
            get {
                return this.terminal_occurrenceField;
            }
            set {
                this.terminal_occurrenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Wire_protection_occurrence", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Wire_protection_occurrence[] Wire_protection_occurrence {
            get {
                return this.wire_protection_occurrenceField;
            }
            set {
                this.wire_protection_occurrenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Wiring_group", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Wiring_group[] Wiring_group {
            get {
                return this.wiring_groupField;
            }
            set {
                this.wiring_groupField = value;
            }
        }
    }
}

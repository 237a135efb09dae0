#pragma warning disable 1591

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    using System.Xml.Serialization;
using QUADATO.Harness.Core.Props;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Counter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Date))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LimitedFileNameProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Property))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Text))]
    public partial class Orderable {
        
        private int orderField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SchleunigerMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CadCabelMapping))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetznerMapping))]
    public partial class CommonStartEndMapping : CommonMapping {
        
        private Orderable[] plantStartField;
        
        private Orderable[] locationStartField;
        
        private Orderable[] deviceStartField;
        
        private Orderable[] pinStartField;
        
        private Orderable[] directionStartField;
        
        private Orderable[] plantEndField;
        
        private Orderable[] locationEndField;
        
        private Orderable[] deviceEndField;
        
        private Orderable[] pinEndField;
        
        private Orderable[] directionEndField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] PlantStart {
            get {
                return this.plantStartField;
            }
            set {
                this.plantStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] LocationStart {
            get {
                return this.locationStartField;
            }
            set {
                this.locationStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] DeviceStart {
            get {
                return this.deviceStartField;
            }
            set {
                this.deviceStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] PinStart {
            get {
                return this.pinStartField;
            }
            set {
                this.pinStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] DirectionStart {
            get {
                return this.directionStartField;
            }
            set {
                this.directionStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] PlantEnd {
            get {
                return this.plantEndField;
            }
            set {
                this.plantEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] LocationEnd {
            get {
                return this.locationEndField;
            }
            set {
                this.locationEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] DeviceEnd {
            get {
                return this.deviceEndField;
            }
            set {
                this.deviceEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] PinEnd {
            get {
                return this.pinEndField;
            }
            set {
                this.pinEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] DirectionEnd {
            get {
                return this.directionEndField;
            }
            set {
                this.directionEndField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class SchleunigerMapping : CommonStartEndMapping {
        
        private Orderable[] projectNameField;
        
        private Orderable[] bundleIDField;
        
        private Orderable[] harnessIDField;
        
        private Orderable[] directionTranslatedStartField;
        
        private Orderable[] directionTranslatedEndField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] ProjectName {
            get {
                return this.projectNameField;
            }
            set {
                this.projectNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] BundleID {
            get {
                return this.bundleIDField;
            }
            set {
                this.bundleIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] HarnessID {
            get {
                return this.harnessIDField;
            }
            set {
                this.harnessIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] DirectionTranslatedStart {
            get {
                return this.directionTranslatedStartField;
            }
            set {
                this.directionTranslatedStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] DirectionTranslatedEnd {
            get {
                return this.directionTranslatedEndField;
            }
            set {
                this.directionTranslatedEndField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class CadCabelMapping : CommonStartEndMapping {
        
        private Orderable[] cableCodeField;
        
        private Orderable[] bundleIDField;
        
        private Orderable[] wireTypeField;
        
        private Orderable[] internalIDField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] CableCode {
            get {
                return this.cableCodeField;
            }
            set {
                this.cableCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] BundleID {
            get {
                return this.bundleIDField;
            }
            set {
                this.bundleIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] WireType {
            get {
                return this.wireTypeField;
            }
            set {
                this.wireTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] InternalID {
            get {
                return this.internalIDField;
            }
            set {
                this.internalIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class MetznerMapping : CommonStartEndMapping {
        
        private Orderable[] bundleIDField;
        
        private Orderable[] internalIDField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] BundleID {
            get {
                return this.bundleIDField;
            }
            set {
                this.bundleIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] InternalID {
            get {
                return this.internalIDField;
            }
            set {
                this.internalIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class KomaxMapping : CommonMapping {
        
        private Orderable[] sealNameStartField;
        
        private Orderable[] sealNameEndField;
        
        private int articleBundlingSideField;
        
        private string leadSetFontField;
        
        private Orderable[] markingTextBeginField;
        
        private int markingTextBeginOffsetField;
        
        private Orderable[] markingTextEndlessField;
        
        private int markingTextEndlessOffsetField;
        
        private Orderable[] markingTextEndField;
        
        private int markingTextEndOffsetField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] SealNameStart {
            get {
                return this.sealNameStartField;
            }
            set {
                this.sealNameStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] SealNameEnd {
            get {
                return this.sealNameEndField;
            }
            set {
                this.sealNameEndField = value;
            }
        }
        
        public int ArticleBundlingSide {
            get {
                return this.articleBundlingSideField;
            }
            set {
                this.articleBundlingSideField = value;
            }
        }
        
        public string LeadSetFont {
            get {
                return this.leadSetFontField;
            }
            set {
                this.leadSetFontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] MarkingTextBegin {
            get {
                return this.markingTextBeginField;
            }
            set {
                this.markingTextBeginField = value;
            }
        }
        
        public int MarkingTextBeginOffset {
            get {
                return this.markingTextBeginOffsetField;
            }
            set {
                this.markingTextBeginOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] MarkingTextEndless {
            get {
                return this.markingTextEndlessField;
            }
            set {
                this.markingTextEndlessField = value;
            }
        }
        
        public int MarkingTextEndlessOffset {
            get {
                return this.markingTextEndlessOffsetField;
            }
            set {
                this.markingTextEndlessOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Counter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Date), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Property), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(Text), IsNullable=false)]
        public Orderable[] MarkingTextEnd {
            get {
                return this.markingTextEndField;
            }
            set {
                this.markingTextEndField = value;
            }
        }
        
        public int MarkingTextEndOffset {
            get {
                return this.markingTextEndOffsetField;
            }
            set {
                this.markingTextEndOffsetField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class SortingOptions {
        
        private Property[] propertyField;
        
        private int maxWireCountPerBundleField;
        
        private bool maxWireCountPerBundleFieldSpecified;
        
        private float maxBundleCrossSizeSumField;
        
        private bool maxBundleCrossSizeSumFieldSpecified;
        
        private bool bundleUpByWireTypeField;
        
        private bool bundleUpByWireTypeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Property")]
        public Property[] Property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MaxWireCountPerBundle {
            get {
                return this.maxWireCountPerBundleField;
            }
            set {
                this.maxWireCountPerBundleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxWireCountPerBundleSpecified {
            get {
                return this.maxWireCountPerBundleFieldSpecified;
            }
            set {
                this.maxWireCountPerBundleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float MaxBundleCrossSizeSum {
            get {
                return this.maxBundleCrossSizeSumField;
            }
            set {
                this.maxBundleCrossSizeSumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxBundleCrossSizeSumSpecified {
            get {
                return this.maxBundleCrossSizeSumFieldSpecified;
            }
            set {
                this.maxBundleCrossSizeSumFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool BundleUpByWireType {
            get {
                return this.bundleUpByWireTypeField;
            }
            set {
                this.bundleUpByWireTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BundleUpByWireTypeSpecified {
            get {
                return this.bundleUpByWireTypeFieldSpecified;
            }
            set {
                this.bundleUpByWireTypeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class Units {
        
        private LengthConst lengthField;
        
        private LengthConst diameterField;
        
        private CrossSectionConst crossSectionField;

        private int validDigitsLengthField;

        private int validDigitsDiameterField;

        private int validDigitsStrippingLengthField;

        private int validDigitsCrossSectionField;

        public LengthConst Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        public LengthConst Diameter {
            get {
                return this.diameterField;
            }
            set {
                this.diameterField = value;
            }
        }
        
        public CrossSectionConst CrossSection {
            get {
                return this.crossSectionField;
            }
            set {
                this.crossSectionField = value;
            }
        }
        
        public int ValidDigitsLength {
            get {
                return this.validDigitsLengthField;
            }
            set {
                this.validDigitsLengthField = value;
            }
        }
        
        public int ValidDigitsDiameter {
            get {
                return this.validDigitsDiameterField;
            }
            set {
                this.validDigitsDiameterField = value;
            }
        }
        
        public int ValidDigitsStrippingLength {
            get {
                return this.validDigitsStrippingLengthField;
            }
            set {
                this.validDigitsStrippingLengthField = value;
            }
        }
        
        public int ValidDigitsCrossSection {
            get {
                return this.validDigitsCrossSectionField;
            }
            set {
                this.validDigitsCrossSectionField = value;
            }
        }
    }
}

#pragma warning restore 1591

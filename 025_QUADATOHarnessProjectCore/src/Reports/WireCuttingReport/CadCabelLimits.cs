#pragma warning disable 1591

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class CadCabelLimits : CommonLimits {
    }
}
#pragma warning restore 1591

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class Counter : Orderable {
    }
}

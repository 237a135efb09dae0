namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://HarnessProD.quadato.eu")]
    public enum LimitedFileNamePropertyName
    {
        Project,
        Variant,
        Document
    }
}

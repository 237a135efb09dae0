namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public enum CrossSectionConst
    {
        
        /// <remarks/>
        M2,
        
        /// <remarks/>
        MM2,
        
        /// <remarks/>
        INCH2,
        
        /// <remarks/>
        FT2,
        
        /// <remarks/>
        AWG,
    }
}

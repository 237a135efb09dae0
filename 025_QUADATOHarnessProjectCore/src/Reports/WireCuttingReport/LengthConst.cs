using System.Xml.Serialization;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport
{

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public enum LengthConst
    {
        
        /// <remarks/>
        M,
        
        /// <remarks/>
        MM,
        
        /// <remarks/>
        INCH,
        
        /// <remarks/>
        FT,
    }
}

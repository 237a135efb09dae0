// The machine limits of the
// wire-cutting configuration schema, next to CadCabelLimits (same generated style), and the
// machine-specific configuration contract.
#pragma warning disable 1591

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class KomaxLimits : CommonLimits {
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class MetznerLimits : CommonLimits {
    }

    /// <summary>
    /// Schleuniger limits also give the offsets of the endless and the imprint text.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://HarnessProD.quadato.eu")]
    public partial class SchleunigerLimits : CommonLimits {

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public float? EndlessTextOffset { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public float? ImprintTextOffset { get; set; }
    }

    /// <summary>
    /// Settings that only one machine's export uses (Komax: key-text replacements).
    /// </summary>
    public interface IMachineConfig {
    }
}
#pragma warning restore 1591

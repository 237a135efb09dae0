using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Exchange.ForeignFormats.KBL
{
    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(Namespace = "http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    public enum Connector_usage
    {
        [XmlEnum("no end")]
        noend,

        [XmlEnum("ring terminal")]
        ringterminal,

        splice,

        dangler,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(Namespace = "http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    public enum Harness_content
    {
        [XmlEnum("harness complete set")]
        harnesscompleteset,

        [XmlEnum("harness subset")]
        harnesssubset,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(Namespace = "http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    public enum Module_configuration_type
    {
        [XmlEnum("option code")]
        optioncode,

        [XmlEnum("module list")]
        modulelist,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(Namespace = "http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    public enum Module_content
    {
        module,
        variant,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(Namespace = "http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    public enum SI_prefix
    {
        milli,
        centi,
        micro,
        kilo,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(Namespace = "http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    public enum SI_unit_name
    {
        metre,
        gram,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(Namespace = "http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    public enum Segment_form
    {
        circular,
        noncircular,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(Namespace = "http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    public enum Unit_dimension
    {
        square,
        cubic,
    }

    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [XmlType(Namespace = "http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    public enum Value_determination
    {
        calculated,
        reserved,
        measured,
    }
}

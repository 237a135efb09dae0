// The KBL 2.3 schema types that Excahnge.KBL.cs names.
// Only the type names are used by the code, so each is an empty class of the schema's namespace.
namespace QUADATO.Harness.Core.Exchange.ForeignFormats.KBL {

    /// <summary>
    /// XmlType without a TypeName makes XmlSerializer use the class name as the XML type name,
    /// qualified by the schema namespace URI given here; with no members, a Part serializes as an
    /// empty element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class Part {
    }

    /// <summary>
    /// The underscore in Value_range is kept because the class name is the XML type name; renaming
    /// any of these classes changes the name the serializer writes and expects.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class Value_range {
    }

    /// <summary>
    /// Every type repeats the same namespace string character for character; a type with a
    /// differing string would be placed in a separate XML namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class Accessory_occurrence {
    }

    /// <summary>
    /// Serializable only marks the type for runtime serializers; with no fields there is no state
    /// to carry, so any two instances hold the same state.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class Assembly_part_occurrence {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class Cavity_plug_occurrence {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class Cavity_seal_occurrence {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class Co_pack_occurrence {
    }

    /// <summary>
    /// Each class is public and unsealed and has the implicit public parameterless constructor,
    /// which XmlSerializer needs to create instances when it reads.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class Component_occurrence {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class Connection {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class Connector_occurrence {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class Fixing_occurrence {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class General_wire_occurrence {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class Special_terminal_occurrence {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class Terminal_occurrence {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class Wire_protection_occurrence {
    }

    /// <summary>
    /// Like the others, Wiring_group declares no base type, so no relation between the schema's
    /// types is expressed here; each derives directly from object.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/Car_electric_container/KBL2.3/KBLSchema")]
    [System.SerializableAttribute()]
    public class Wiring_group {
    }

}

/*
 * Holds the string names used for the structured BOM: the element and attribute names of its XML
 * format, and the two property type values.
 */
namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM
{
    public static class Constants
    {
        /// <summary>
        /// Property type strings for common and user-defined properties.
        /// </summary>
        public const string CommonPropertyType = "common";
        public const string UserDefinedPropertyType = "userdefined";

        /// <summary>
        /// Name of the main XML node.
        /// </summary>
        public const string XmlMainNode = "Bom";
        public const string XmlElementExternalGroupName = "ExternalGroupName";
        public const string XmlElementExternalMainName = "ExternalMainName";
        /// <summary>
        /// The name-attribute constant holds "value", not "name".
        /// </summary>
        public const string XmlAttributeNameName = "value";
        public const string XmlElementPart = "Part";
        public const string XmlElementOtherProperties = "OtherProperties";
        public const string XmlElementProperty = "property";
        public const string XmlElementGroup = "Group";
        public const string XmlAttributeAmountName = "amount";
        public const string XmlElementProperties = "Properties";
        public const string XmlNodeCriterion = "criterion";
        public const string XmlElementDTs = "DTs";
        public const string XmlElementDT = "DT";
        public const string XmlElementDeviceName = "DeviceName";
        public const string XmlAttributeQuadatoName = "QuadatoPropertyDescriptor";
        public const string XmlAttributeUserName = "UserPropertyName";
        public const string XmlAttributePropertyType = "PropertyType";
        public const string XmlAttributePropertyValue = "QuadatoPropertyValue";
    }
}

/*
 * Serializable description of a variable: a name, a type, an optional placeholder and, for part
 * reference properties, a property id and index. Two helpers build display names from these
 * values.
 */
using System.Runtime.Serialization;

namespace Connector
{
    [DataContract]
    public class VariableData
    {
        public VariableData(string variableName, string variableType, string placeHolderName)
        {
            Name = variableName;
            Type = variableType;
            PlaceHolderName = placeHolderName;
            PartReferenceProperty = false;
        }

        public VariableData(string variableName, string variableType)
        {
            Name = variableName;
            Type = variableType;
            // An empty placeholder makes NameWithPlaceHolder return just the name.
            PlaceHolderName = string.Empty;
            PartReferenceProperty = false;
        }

        public VariableData(string variableName, string variableType, string placeHolderName, int dataModelPropId, short propertyIndex)
        {
            Name = variableName;
            Type = variableType;
            PlaceHolderName = placeHolderName;
            PropertyId = dataModelPropId;
            PropertyIndex = propertyIndex;
            // Only this constructor marks a part reference property; with the other two,
            // PropertyId and PropertyIndex stay 0.
            PartReferenceProperty = true;
        }

        [DataMember]
        public string Name { get; private set; }

        [DataMember]
        public string Type { get; private set; }

        [DataMember]
        public string PlaceHolderName { get; private set; }

        [DataMember]
        public int PropertyId { get; private set; }

        [DataMember]
        public short PropertyIndex { get; private set; }

        [DataMember]
        public bool PartReferenceProperty { get; private set; }

        public string NameWithPlaceHolder()
        {
            string result = string.Empty;
            // Example: placeholder "M1" and name "Len" give "M1_Len"; a null or empty placeholder
            // gives "Len".
            if (!string.IsNullOrEmpty(PlaceHolderName))
            {
                result = PlaceHolderName + "_";
            }

            result += Name;
            return result;
        }

        public string FullName()
        {
            string result = NameWithPlaceHolder();

            if (PartReferenceProperty)
            {
                // Example: "M1_Len" with property id 20100 and index 1 becomes "M1_Len_ <20100
                // 1>".
                result = result + "_ <" + PropertyId.ToString() + " " + PropertyIndex.ToString() + ">";
            }

            return result;
        }
    }
}

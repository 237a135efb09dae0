/*
 * Holds one lettered macro variant, keeping its letter and zero-based index together, plus its
 * placeholders, text objects, 3D mounting data and description for data-contract serialization.
 * The constructors keep letter and index in step. The accessors expose the placeholder names, a
 * flattened list of all macro variables, and the live mounting lists.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Globalization;

namespace Connector.Data
{
    [DataContract]
    public class MacroVariant
    {
        // Macro variant characters are in [ A - Z ] ASCII
        private const int AsciiCodeOfCharacterA = (int)'A';

        [DataMember]
        private readonly char _variant;

        [DataMember]
        private readonly int _variantAsInt;

        [DataMember]
        protected ProPanel3DData proPanel3DData;

        [DataMember]
        protected string Description;

        /// <summary>
        /// Special case: This is a _general_ macro variant.
        /// </summary>
        public MacroVariant() : this(-1)
        {
        }

        /// <summary>
        /// Index 0 maps to 'A' and 2 maps to 'C'; the general variant's -1 maps to the character
        /// just before 'A'. No range check is made.
        /// </summary>
        public MacroVariant(int variantAsInt)
        {
            _variantAsInt = variantAsInt;
            _variant = (char)(AsciiCodeOfCharacterA + variantAsInt);

            Placeholders = new List<PlaceholderData>();
            TextObjects = new List<TextObjectData>();

            proPanel3DData = new ProPanel3DData();

            Description = string.Empty;
        }

        /// <summary>
        /// Converts the letter back to its index, so 'C' becomes 2 before the main constructor
        /// runs.
        /// </summary>
        public MacroVariant(char variant) : this(variant - AsciiCodeOfCharacterA)
        {
        }

        public void SetDescription(string desc)
        {
            Description = desc;
        }

        public string GetDescription()
        {
            return Description;
        }

        private int GetAsInt(char variant)
        {
            return variant - AsciiCodeOfCharacterA;
        }

        public string GetAsString()
        {
            return _variant.ToString(CultureInfo.InvariantCulture);
        }

        public int GetAsInt()
        {
            return _variantAsInt;
        }

        [DataMember]
        public List<PlaceholderData> Placeholders { get; set; }

        [DataMember]
        public List<TextObjectData> TextObjects { get; set; }

        public List<string> GetPlaceholderNames()
        {
            var result = new List<string>();
            // Each placeholder contributes its original name, in list order, with duplicates kept.
            foreach (var placeholder in Placeholders)
                result.Add(placeholder.Name.Original);
            return result;
        }

        public List<MacroVariable> GetVariables()
        {
            var result = new List<MacroVariable>();

            // ==== 1. add text object variables to result ====

            foreach (var text in TextObjects)
            {
                // The explicit loop type casts each element to TextObjectVariable, so an element
                // of another type would throw here.
                foreach (TextObjectVariable textVariable in text.Variables)
                    result.Add(textVariable);
            }

            // ==== 2. add placeholder name and placeholder variables to result ====

            foreach (var placeholder in Placeholders)
            {
                // The result lists all text-object variables first. For each placeholder it then
                // adds the name variable, only when the name is a variable, followed by that
                // placeholder's own variables.
                if (placeholder.Name.IsVariable) result.Add(new PlaceholderNameVariable(placeholder.Name.AsVariable));
                foreach (PlaceholderVariable placeholderVariable in placeholder.Variables)
                    result.Add(placeholderVariable);
            }

            return result;
        }

        public List<MountingPoint3D> GetMountigPoints()
        {
            // Returns the stored list itself, so changes made by the caller alter this variant's
            // data; the same holds for the rails list.
            return proPanel3DData.MountingPoints;
        }

        public List<MountingRail3D> GetMountigRails()
        {
            return proPanel3DData.MountingRails;
        }

        public void AddMountingRail(MountingRail3D mountingRail3D)
        {
            proPanel3DData.MountingRails.Add(mountingRail3D);
        }

        public void AddMountingPoint(MountingPoint3D mountingPoint3D)
        {
            proPanel3DData.MountingPoints.Add(mountingPoint3D);
        }

        public ProPanel3DData GetProPanelData()
        {
            return proPanel3DData;
        }
    }
}

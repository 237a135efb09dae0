/*
 * Identifies a placeholder record by macro, representation type, variant and placeholder name. The
 * four parts can be joined into a semicolon-separated key, and each instance also gets a fresh
 * random identifier.
 */
using System;

namespace IxreVio.BusinnesLogic.PlaceholderRecordCache
{
    public class RecordId
    {
        public RecordId(string macroname, string rt, string variant, string placeholderName)
        {
            MacroName = macroname;
            RepresentationType = rt;
            Variant = variant;
            PlaceholderName = placeholderName;
            GuidId = GenerateGuidId();         
        }

        public string GetId()
        {
            // With the parts "M", "1", "2" and "P" the result is "M;1;2;P".
            return string.Format("{0};{1};{2};{3}", MacroName, RepresentationType, Variant, PlaceholderName);
        }

        public string GuidId { get; private set; }

        /// <summary>
        /// Removes the hyphens from a new GUID's default 36-character text and adds a leading
        /// underscore, giving 33 characters that never start with a digit.
        /// </summary>
        public static string GenerateGuidId()
        {
            var guid = Guid.NewGuid();
            string newId = guid.ToString();
            newId = newId.Replace("-", "");
            newId = "_" + newId;
            return newId;
        }

        public string MacroName { get; private set; }
        public string RepresentationType { get; private set; }
        public string Variant { get; private set; }
        public string PlaceholderName { get; private set; }
    }
}

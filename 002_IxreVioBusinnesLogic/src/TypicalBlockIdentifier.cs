/*
 * Parses the header text of a typical block into a block identifier, the raw structure token and
 * the resulting TypicalBlock.Structure, and checks that text. HasValidFormat decides validity. The
 * constructor throws InvalidTypicalIdentifierException when it fails, then runs the same private
 * extractors again to fill the readonly fields, so a constructed instance never holds
 * Structure.Invalid.
 */
using IxreVio.BusinnesLogic.Exceptions;

namespace IxreVio.BusinnesLogic
{
    public class TypicalBlockIdentifier
    {
        public readonly string BlockIdentifier;
        public readonly string StructureIdentifier;
        public readonly TypicalBlock.Structure Structure;

        /// <summary>
        /// Token used when no structure section follows the block identifier; GetTypicalStructure
        /// maps it to Extended.
        /// </summary>
        private const string TypicalExtendedStrcuctureIdentyficator = "X";

        public static bool IsValidStructureIdentifier(string structureIdentifier)
        {
            if (structureIdentifier == null)
            {
                return false;
            }
            // Reached only for an empty string, since null has already returned false; an empty
            // token counts as valid.
            if (string.IsNullOrEmpty(structureIdentifier))
            {
                return true;
            }
            return GetTypicalStructure(structureIdentifier) != TypicalBlock.Structure.Invalid;
        }

        private static TypicalBlock.Structure GetTypicalStructure(string structureIdentifier)
        {
            if (string.IsNullOrEmpty(structureIdentifier))
            {
                return TypicalBlock.Structure.Extended;
            }

            // Matching is exact and case-sensitive: "LORDEMEX" gives Lordemex, but "Lordemex" or
            // "pro_panel" give Invalid.
            switch (structureIdentifier)
            {
                case TypicalExtendedStrcuctureIdentyficator:
                case "":
                    return TypicalBlock.Structure.Extended;
                case "LORDEMEX":
                    return TypicalBlock.Structure.Lordemex;
                case "Pro_Panel":
                    return TypicalBlock.Structure.Pro_Panel;
                default:
                    return TypicalBlock.Structure.Invalid;
            }
        }


        /// <summary>
        /// The first space-separated section is the block identifier and the first non-empty
        /// section after it is the structure. For example "A12  LORDEMEX" gives block "A12" and
        /// structure "LORDEMEX", while "A12" alone gives Extended.
        /// </summary>
        public static bool HasValidFormat(string typicalBlockIdentifier)
        {
            if (string.IsNullOrEmpty(typicalBlockIdentifier))
            {
                return false;
            }

            if (string.IsNullOrEmpty(GetBlockIdentifier(typicalBlockIdentifier)))
            {
                return false;
            }
            return IsValidStructureIdentifier(GetStructureIdentifier(typicalBlockIdentifier));
        }

        private static string GetStructureIdentifier(string typicalBlockIdentifier)
        {
            if (string.IsNullOrEmpty(typicalBlockIdentifier))
            {
                return string.Empty;
            }
            // TrimStart with an empty character array removes leading white space, so section 0 is
            // the first word rather than an empty string.
            typicalBlockIdentifier = typicalBlockIdentifier.TrimStart(new char[] { });
            var sections = typicalBlockIdentifier.Split(new char[] {' '});

            var structureIdentifier = string.Empty;
            // Starting at 1 skips the block identifier, and empty sections from repeated spaces
            // are passed over. Only a space separates sections, so "A12\tLORDEMEX" is one section
            // and its structure falls back to "X".
            for (var index=1; index < sections.Length; index++)
            {
                if (!string.IsNullOrEmpty(sections[index]))
                {
                    structureIdentifier = sections[index];
                    break;
                }
            }

            // Because of this default the method never returns an empty string, and a lone block
            // identifier is read as Extended.
            if (string.IsNullOrEmpty(structureIdentifier))
            {
                structureIdentifier = TypicalExtendedStrcuctureIdentyficator;
            }
            return structureIdentifier;
        }

        private static string GetBlockIdentifier(string blockIdentifier)
        {
            blockIdentifier = blockIdentifier.TrimStart(new char[] { });
            var sections = blockIdentifier.Split(new char[] { ' ' });

            if (sections.Length < 1)
            {
                return string.Empty;
            }
            // Split always yields at least one element; for white-space-only input that element is
            // empty, which HasValidFormat rejects.
            return sections[0];
        }

        public bool IsActive(string typicalWorksheetIdentifier)
        {
            // Case-sensitive comparison of the block identifier only; the structure part plays no
            // role, and a null argument gives false.
            return BlockIdentifier.Equals(typicalWorksheetIdentifier);
        }

        public TypicalBlockIdentifier(string typicalBlockIdentifier)
        {
            if (!HasValidFormat(typicalBlockIdentifier))
            {
                throw new InvalidTypicalIdentifierException(typicalBlockIdentifier);
            }

            BlockIdentifier = GetBlockIdentifier(typicalBlockIdentifier);
            StructureIdentifier = GetStructureIdentifier(typicalBlockIdentifier);
            Structure = GetTypicalStructure(StructureIdentifier);
        }
    }
}

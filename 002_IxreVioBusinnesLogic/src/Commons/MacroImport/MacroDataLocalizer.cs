/*
 * Turns the representation types read for a macro import into display objects, each mapped to a
 * list of localized variants. LocalizeRepresentationTypesAndVariants walks the input types and
 * builds a display entry for each recognized one. It then hands that type's variants to
 * LocalizeVariants, which uses VariantEnumToString to turn a variant number into a letter. The
 * class is static and holds only a constant, so no state carries over between calls and the
 * methods can be called in any order. A null type list gives null rather than an empty dictionary.
 */
using Connector.Data;
using IxreVio.BusinnesLogic.Macro;
using IxreVio.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace IxreVio.BusinnesLogic.Commons.MacroImport
{
    public static class MacroDataLocalizer
    {
        /// <summary>
        /// Character code of 'A'. Adding a variant number to it gives that variant's letter.
        /// </summary>
        private const int AsciiCodeOfCharacter_A = 65;

        /// <summary>
        /// Types whose numeric value matches none of the switch cases are skipped, so the result
        /// can hold fewer entries than the input has. A recognized type with null Variants still
        /// gets an entry, with an empty list.
        /// </summary>
        public static Dictionary<RepresentationTypeToDisplay, List<VariantToDisplay>> LocalizeRepresentationTypesAndVariants(List<MacroRepresentationType> representationTypes)
        {
            //if null then exit
            if (representationTypes == null)
            {
                // Callers must handle null here, which differs from the empty dictionary returned
                // for an empty list.
                return null;
            }

            var result = new Dictionary<RepresentationTypeToDisplay, List<VariantToDisplay>>();

            //localize and add RTs and variants
            foreach (var representationType in representationTypes)
            {
                // The switch compares plain ints, so the numeric value is taken once and used both
                // to pick the case and as the number shown in the display name.
                int enumValue = representationType.GetAsInt();

                // Both stay null when no case matches, and the check after the switch then skips
                // the type.
                RepresentationTypeToDisplay type = null;
                List<MacroVariant> unlocalVariants = null;

                // Every case follows the same pattern and differs only in the resource string used
                // for the name. There is no default branch.
                switch (enumValue)
                {
                    //default
                    case (int)Connector.Macro.RepresentationType.RepresentationTypes.Default:
                        // The display name is the localized type name followed by its number in
                        // angle brackets. For a type whose value is 3, the name reads as the
                        // localized name followed by " <3>".
                        type = new RepresentationTypeToDisplay
                        {
                            DisplayName = string.Format("{0} <{1}>", Strings.Default, enumValue),
                            EnumValue = (int)Connector.Macro.RepresentationType.RepresentationTypes.Default
                        };
                        // The entry is added first with an empty list, so the type is present even
                        // when its variants are null. The list is replaced below once the variants
                        // are localized.
                        result.Add(type, new List<VariantToDisplay>());

                        unlocalVariants = representationType.Variants;
                        break;
                    //neutral
                    case (int)Connector.Macro.RepresentationType.RepresentationTypes.Neutral:
                        type = new RepresentationTypeToDisplay
                        {
                            DisplayName = string.Format("{0} <{1}>", Strings.Neutral, enumValue),
                            EnumValue = (int)Connector.Macro.RepresentationType.RepresentationTypes.Neutral
                        };
                        result.Add(type, new List<VariantToDisplay>());

                        unlocalVariants = representationType.Variants;
                        break;
                    //multiline
                    case (int)Connector.Macro.RepresentationType.RepresentationTypes.MultiLine:
                        type = new RepresentationTypeToDisplay
                        {
                            DisplayName = string.Format("{0} <{1}>", Strings.MultiLine, enumValue),
                            EnumValue = (int)Connector.Macro.RepresentationType.RepresentationTypes.MultiLine
                        };
                        result.Add(type, new List<VariantToDisplay>());

                        unlocalVariants = representationType.Variants;
                        break;
                    //singleline
                    case (int)Connector.Macro.RepresentationType.RepresentationTypes.SingleLine:
                        type = new RepresentationTypeToDisplay
                        {
                            DisplayName = string.Format("{0} <{1}>", Strings.SingleLine, enumValue),
                            EnumValue = (int)Connector.Macro.RepresentationType.RepresentationTypes.SingleLine
                        };
                        result.Add(type, new List<VariantToDisplay>());

                        unlocalVariants = representationType.Variants;
                        break;
                    //pair crossreference
                    case (int)Connector.Macro.RepresentationType.RepresentationTypes.PairCrossReference:
                        type = new RepresentationTypeToDisplay
                        {
                            DisplayName = string.Format("{0} <{1}>", Strings.PairCrossReference, enumValue),
                            EnumValue = (int)Connector.Macro.RepresentationType.RepresentationTypes.PairCrossReference
                        };
                        result.Add(type, new List<VariantToDisplay>());

                        unlocalVariants = representationType.Variants;
                        break;
                    //overview
                    case (int)Connector.Macro.RepresentationType.RepresentationTypes.Overview:
                        type = new RepresentationTypeToDisplay
                        {
                            DisplayName = string.Format("{0} <{1}>", Strings.Overview, enumValue),
                            EnumValue = (int)Connector.Macro.RepresentationType.RepresentationTypes.Overview
                        };
                        result.Add(type, new List<VariantToDisplay>());

                        unlocalVariants = representationType.Variants;
                        break;
                    //graphical
                    case (int)Connector.Macro.RepresentationType.RepresentationTypes.Graphical:
                        type = new RepresentationTypeToDisplay
                        {
                            DisplayName = string.Format("{0} <{1}>", Strings.Graphic, enumValue),
                            EnumValue = (int)Connector.Macro.RepresentationType.RepresentationTypes.Graphical
                        };
                        result.Add(type, new List<VariantToDisplay>());

                        unlocalVariants = representationType.Variants;
                        break;
                    //PanelLayout
                    case (int)Connector.Macro.RepresentationType.RepresentationTypes.PanelLayout:
                        type = new RepresentationTypeToDisplay
                        {
                            DisplayName = string.Format("{0} <{1}>", Strings.PanelLayout, enumValue),
                            EnumValue = (int)Connector.Macro.RepresentationType.RepresentationTypes.PanelLayout
                        };
                        result.Add(type, new List<VariantToDisplay>());

                        unlocalVariants = representationType.Variants;
                        break;
                    //PIDWithFlowArrow
                    case (int)Connector.Macro.RepresentationType.RepresentationTypes.PIDWithFlowArrow:
                        type = new RepresentationTypeToDisplay
                        {
                            DisplayName = string.Format("{0} <{1}>", Strings.PAndIFlowChart, enumValue),
                            EnumValue = (int)Connector.Macro.RepresentationType.RepresentationTypes.PIDWithFlowArrow
                        };
                        result.Add(type, new List<VariantToDisplay>());

                        unlocalVariants = representationType.Variants;
                        break;
                    //fluid multiline
                    case (int)Connector.Macro.RepresentationType.RepresentationTypes.FluidMatrixMultiline:
                        type = new RepresentationTypeToDisplay
                        {
                            DisplayName = string.Format("{0} <{1}>", Strings.FluidMultiLine, enumValue),
                            EnumValue = (int)Connector.Macro.RepresentationType.RepresentationTypes.FluidMatrixMultiline
                        };
                        result.Add(type, new List<VariantToDisplay>());

                        unlocalVariants = representationType.Variants;
                        break;
                    //topology
                    case (int)Connector.Macro.RepresentationType.RepresentationTypes.Topology:
                        type = new RepresentationTypeToDisplay
                        {
                            DisplayName = string.Format("{0} <{1}>", Strings.Topology, enumValue),
                            EnumValue = (int)Connector.Macro.RepresentationType.RepresentationTypes.Topology
                        };
                        result.Add(type, new List<VariantToDisplay>());

                        unlocalVariants = representationType.Variants;
                        break;
                    //Placement
                    case (int)Connector.Macro.RepresentationType.RepresentationTypes.Placement:
                        type = new RepresentationTypeToDisplay
                        {
                            DisplayName = string.Format("{0} <{1}>", Strings.Placement3D, enumValue),
                            EnumValue = (int)Connector.Macro.RepresentationType.RepresentationTypes.Placement
                        };
                        result.Add(type, new List<VariantToDisplay>());

                        unlocalVariants = representationType.Variants;
                        break;
                    //functional
                    case (int)Connector.Macro.RepresentationType.RepresentationTypes.Functional:
                        type = new RepresentationTypeToDisplay
                        {
                            DisplayName = string.Format("{0} <{1}>", Strings.Functional, enumValue),
                            EnumValue = (int)Connector.Macro.RepresentationType.RepresentationTypes.Functional
                        };
                        result.Add(type, new List<VariantToDisplay>());

                        unlocalVariants = representationType.Variants;
                        break;
                }

                // Passes only when a case matched and the type actually carries a variant list.
                if (type != null && unlocalVariants != null)
                {
                    // Indexer assignment overwrites the placeholder list for the key that was just
                    // added, whereas Add would throw on an existing key.
                    result[type] = LocalizeVariants(unlocalVariants);
                }
            }

            return result;
        }

        /// <summary>
        /// Maps a variant number to a single letter by offsetting from 'A': 0 gives "A", 1 gives
        /// "B" and 25 gives "Z". The undefined variant gives an empty string instead.
        /// </summary>
        public static string VariantEnumToString(int variantEnum)
        {
            if (variantEnum == (int)Connector.Macro.Variant.Variants.UndefinedVariant)
            {
                return String.Empty;
            }

            // The sum is cast straight to a char. For example, 65 + 2 = 67, which is 'C'.
            return ((char)(AsciiCodeOfCharacter_A + variantEnum)).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Produces one display entry for each input variant, in input order, and each entry
        /// carries the original MacroVariant alongside its name. A null list throws
        /// NullReferenceException in the foreach, and an empty list gives an empty result.
        /// </summary>
        public static List<VariantToDisplay> LocalizeVariants(List<MacroVariant> unlocalizedVariants)
        {
            var localizedVariants = new List<VariantToDisplay>();

            foreach (var unlocalizedVariant in unlocalizedVariants)
            {
                int variantEnum = unlocalizedVariant.GetAsInt();

                // Every name starts with the localized word for variant and then gets a suffix
                // chosen below.
                string localizedDisplayName = Strings.Variant;
                // The first-default and undefined variants get word suffixes, and any other value
                // gets its letter. For example, value 2 gives the variant word followed by " C".
                if (variantEnum == (int)Connector.Macro.Variant.Variants.DefaultFirst)
                {
                    localizedDisplayName = String.Format("{0} {1}", localizedDisplayName, Strings.First);
                }
                else if (variantEnum == (int)Connector.Macro.Variant.Variants.UndefinedVariant)
                {
                    // Because the undefined case is handled here, VariantEnumToString's
                    // empty-string branch is not reached from this method.
                    localizedDisplayName = String.Format("{0} {1}", localizedDisplayName, Strings.Undefined);
                }
                else
                {
                    localizedDisplayName = string.Format("{0} {1}", localizedDisplayName, VariantEnumToString(variantEnum));
                }

                localizedVariants.Add(new VariantToDisplay(localizedDisplayName, unlocalizedVariant));
            }

            return localizedVariants;
        }
    }
}

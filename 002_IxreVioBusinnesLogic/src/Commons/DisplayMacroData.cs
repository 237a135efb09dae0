/*
 * Wraps one macro file and the data an IMacroDataProvider returns for it, turning representation
 * types and variants into display names, enum values and list indices for a selection UI. The
 * constructor derives the macro kind from the file extension. It then pulls variables, localized
 * representation types and variants, and per-variant placeholders from the provider. Assigning
 * RepresentationTypesAndVariants rebuilds a display-name lookup that most selection methods depend
 * on. The current selection is held as display names in RepresentationType and Variant, and
 * queries for descriptions, variables and value sets resolve it back to the provider's raw types.
 * It also expands and shortens macro file paths against a macro directory.
 */
using System;
using System.Globalization;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Connector.Data;
using IxreVio.BusinnesLogic.Commons.MacroImport;
using IxreVio.BusinnesLogic.Macro;

namespace IxreVio.BusinnesLogic.Commons
{
    public class DisplayMacroData
    {
        /// <summary>
        /// Assigned only by the IFileSystemService constructor; ExpandMacroName and
        /// GetMacroPathWithExtension use it for every existence check.
        /// </summary>
        private readonly IFileSystemService _fileSystemService;
        /// <summary>
        /// Maps each representation type's DisplayName to its display object. It is rebuilt by
        /// SetRepresentationTypes whenever RepresentationTypesAndVariants is assigned, and it is
        /// the key every name-based lookup below uses.
        /// </summary>
        private readonly Dictionary<string, RepresentationTypeToDisplay> _representationTypes = new Dictionary<string, RepresentationTypeToDisplay>();

        /// <summary>
        /// Extensions are compared after the leading dot is trimmed and the text upper-cased, so
        /// '.ema' and '.EMA' both count as window macros.
        /// </summary>
        public const string WindowMacroFileExtension = "EMA";
        public const string SymbolMacroFileExtension = "EMS";
        public const string PageMacroFileExtension = "EMP";
        public string FullPath;
        /// <summary>
        /// RepresentationType and Variant hold display names, not enum values; lookups match them
        /// against DisplayName entries, and the AsEnum properties convert them.
        /// </summary>
        public string RepresentationType;
        public string Variant;
        /// <summary>
        /// Placeholders per raw representation type and variant integer pair, built once in the
        /// constructor from the unlocalized provider types.
        /// </summary>
        private MacroMainTabData _macroMainTabData;

        /// <summary>
        /// Only this constructor sets _fileSystemService; it leaves the path, provider and macro
        /// data unset.
        /// </summary>
        public DisplayMacroData(IFileSystemService fileSystemService)
        {
            _fileSystemService = fileSystemService;
        }

        public List<VariableInfo> PlaceholderVariables { get; set; }

        public enum MacroType
        {
            None,
            WindowMacro,
            SymbolMacro,
            PageMacro
        }

        public MacroType Type { get; private set; }
        public List<MacroVariable> VariablesEx { get; private set; }
        public IMacroDataProvider MacroDataProvider { get; private set; }
        private Dictionary<RepresentationTypeToDisplay, List<VariantToDisplay>> _representationTypesAndVariants;

        /// <summary>
        /// Delegates with an empty placeholder variable list.
        /// </summary>
        public DisplayMacroData(string path, IMacroDataProvider macroDataProvider)
            : this(path, macroDataProvider, new List<VariableInfo>())
        {
        }

        /// <summary>
        /// Order matters: Type is derived from the path first, then GetMacroInformation fills the
        /// representation types, the lookup and the variables, so the instance is populated before
        /// any selection call. A null provider throws ArgumentNullException before any state is
        /// set.
        /// </summary>
        public DisplayMacroData(string macroFileFullPath, IMacroDataProvider macroDataProvider, List<VariableInfo> placeholderVariables)
        {
            if (macroDataProvider == null)
            {
                throw new ArgumentNullException("macroDataProvider", "is null");
            }
            PlaceholderVariables = placeholderVariables;
            FullPath = macroFileFullPath;
            MacroDataProvider = macroDataProvider;
            VariablesEx = new List<MacroVariable>();
            Type = GetMacroType();
            GetMacroInformation();
        }

        private MacroType GetMacroType()
        {
            // GetExtension returns an empty string when the path has no extension, which falls
            // through to None; for example 'valve.ems' yields 'ems', upper-cased to 'EMS', giving
            // SymbolMacro.
            var ext = Path.GetExtension(FullPath);
            if (ext != null)
            {
                ext = ext.TrimStart('.');
                switch (ext.ToUpper())
                {
                    case WindowMacroFileExtension:
                        return MacroType.WindowMacro;
                    case SymbolMacroFileExtension:
                        return MacroType.SymbolMacro;
                    case PageMacroFileExtension:
                        return MacroType.PageMacro;
                }
            }
            return MacroType.None;
        }

        public int RepresentationTypeAsEnum
        {
            // Gives -1 when nothing is selected; otherwise the selected display name must exist in
            // the lookup or the indexer throws KeyNotFoundException.
            get { return GetRepresentationTypeEnum(RepresentationType); }
        }

        public int VariantAsEnum
        {
            get { return GetVariantEnum(RepresentationType, Variant); }
        }

        /// <summary>
        /// Maps the selected variant's enum value to a string via MacroDataLocalizer; GetVariant
        /// later matches that string ordinally against each raw variant's GetAsString().
        /// </summary>
        public string VariantForDragAndDrop { get { return GetVariantValuForDragAndDrop(RepresentationType, Variant); } } 

        private void GetMacroInformation()
        {
            VariablesText = FormatVariablesForPreview(MacroDataProvider.GetVariables());
            // The localized map goes through the RepresentationTypesAndVariants setter so the
            // display-name lookup is rebuilt, while the raw provider types feed the placeholder
            // table below.
            var localizedRepresentationTypesAndVariants = MacroDataLocalizer.LocalizeRepresentationTypesAndVariants(MacroDataProvider.RepresentationTypes);
            RepresentationTypesAndVariants = localizedRepresentationTypesAndVariants;
            _macroMainTabData = CreateValuesetsCollection(MacroDataProvider.RepresentationTypes);
            var variablesEx = MacroDataProvider.GetVariables();
            VariablesEx = variablesEx;
            VariablesText = FormatVariablesForPreview(VariablesEx);
        }


        /// <summary>
        /// Builds one table entry per representation type and variant, using their integer forms. A
        /// null sequence throws ArgumentNullException, and MacroMainTabData.Add throws if the same
        /// integer pair appears twice.
        /// </summary>
        private MacroMainTabData CreateValuesetsCollection(IEnumerable<MacroRepresentationType> representationTypes)
        {
            if (representationTypes == null)
            {
                throw new ArgumentNullException("representationTypes", "is null");
            }
            var clone = new MacroMainTabData();
            foreach (var mrType in representationTypes)
            {
                foreach (var variant in mrType.Variants)
                {
                    clone.Add(mrType.GetAsInt(), variant.GetAsInt(), variant.Placeholders);
                }
            }
            return clone;
        }

        public string VariablesText { get; private set; }
        

        /// <summary>
        /// Returns the provider's description, or an empty string when no provider is set.
        /// </summary>
        public string MacroDescription
        {
            get
            {
                string description = string.Empty;
                if (MacroDataProvider != null)
                {
                    description = MacroDataProvider.Description;
                }
                return description;
            }
        }

        /// <summary>
        /// Name without folder or extension; for example 'C:\m\pump.ema' gives 'pump'.
        /// </summary>
        public string FileName { get { return Path.GetFileNameWithoutExtension(FullPath); } }

        /// <summary>
        /// Resolves the bare file name against macroDirectory; see ExpandMacroName for the lookup
        /// order.
        /// </summary>
        public string GetExpandedMacroName(string macroDirectory)
        {
            return ExpandMacroName(macroDirectory, FileName);
        }

        public Dictionary<RepresentationTypeToDisplay, List<VariantToDisplay>> RepresentationTypesAndVariants
        {
            get { return _representationTypesAndVariants; }
            // Assigning here replaces the map and rebuilds the display-name lookup; assigning null
            // leaves the lookup empty.
            set
            {
                _representationTypesAndVariants = value;
                SetRepresentationTypes(_representationTypesAndVariants);
            }
        }

        public MacroMainTabData MacroMainTabData
        {
            get { return _macroMainTabData; }
        }

        /// <summary>
        /// Cleared first so entries from an earlier map never survive. Keys are display names, so
        /// two types sharing a DisplayName collapse into one entry, and the later one is kept.
        /// </summary>
        private void SetRepresentationTypes(Dictionary<RepresentationTypeToDisplay, List<VariantToDisplay>> representationTypesAndVariants)
        {
            _representationTypes.Clear();
            if (representationTypesAndVariants == null)
            {
                return;
            }
            foreach (var rt in representationTypesAndVariants.Keys)
            {
                _representationTypes[rt.DisplayName] = rt;
            }
        }

        /// <summary>
        /// Returns variant display names for a representation type display name. No map or an
        /// unknown name gives an empty list; a null name makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public List<string> GetVariantsForRepresentationType(string representationType)
        {
            var variants = new List<string>();
            if (RepresentationTypesAndVariants == null)
            {
                return variants;
            }
            if (_representationTypes.ContainsKey(representationType))
            {
                var rt = _representationTypes[representationType];
                variants = GetVariantsDisplayNames(rt);
            }
            return variants;
        }

        /// <summary>
        /// Same lookup as GetVariantsForRepresentationType, but returns ShortName values and treats
        /// a null name as unknown.
        /// </summary>
        public List<string> GetVariantsAsShortNames(string representationType)
        {
            var variants = new List<string>();
            if (representationType == null)
            {
                return variants;
            }
            if (RepresentationTypesAndVariants == null)
            {
                return variants;
            }
            if (_representationTypes.ContainsKey(representationType))
            {
                var rt = _representationTypes[representationType];
                variants = GetVariantsAsShortNames(rt);
            }
            return variants;
        }

        private List<string> GetVariantsAsShortNames(RepresentationTypeToDisplay rt)
        {
            var variants = new List<string>();
            if (RepresentationTypesAndVariants == null)
            {
                return variants;
            }
            // rt comes from the lookup built from this map's keys, so the indexer finds it.
            var representationtAndVariants = RepresentationTypesAndVariants[rt];
            foreach (var variant in representationtAndVariants)
            {
                variants.Add(variant.ShortName);
            }
            return variants;
        }

        /// <summary>
        /// The map indexer throws KeyNotFoundException when representationType is not one of its
        /// keys. A null type, a missing map or an empty map give an empty list.
        /// </summary>
        public List<string> GetVariantsDisplayNames(RepresentationTypeToDisplay representationType)
        {
            var variants = new List<string>();
            if (representationType == null)
            {
                return variants;
            }
            if (RepresentationTypesAndVariants == null)
            {
                return variants;
            }
            if (RepresentationTypesAndVariants.Count == 0)
            {
                return variants;
            }
            var representationtAndVariants = RepresentationTypesAndVariants[representationType];
            foreach (var variant in representationtAndVariants)
            {
                variants.Add(variant.DisplayName);
            }
            return variants;
        }

        /// <summary>
        /// Lists key display names in the map's enumeration order, the same order
        /// GetRepresentationTypeIndexFromEnum counts in.
        /// </summary>
        public List<string> GetRepresentationTypesDisplayNames()
        {
            var representationtypes = new List<string>();
            if (RepresentationTypesAndVariants == null)
            {
                return representationtypes;
            }
            foreach (var representationType in RepresentationTypesAndVariants.Keys)
            {
                representationtypes.Add(representationType.DisplayName);
            }
            return representationtypes;
        }

        /// <summary>
        /// Enum values are formatted with the invariant culture, so 12 becomes '12' whatever the
        /// current locale.
        /// </summary>
        public List<string> GetRepresentationTypesAsEnums()
        {
            var representationTypes = new List<string>();
            if (RepresentationTypesAndVariants == null)
            {
                return representationTypes;
            }
            foreach (var rt in RepresentationTypesAndVariants.Keys)
            {
                representationTypes.Add(rt.EnumValue.ToString(CultureInfo.InvariantCulture));
            }
            return representationTypes;
        }

        /// <summary>
        /// Null or empty gives -1; any other name must be a key of the lookup or
        /// KeyNotFoundException is thrown.
        /// </summary>
        public int GetRepresentationTypeEnum(string representationType)
        {
            if (string.IsNullOrEmpty(representationType))
            {
                return -1;
            }
            return _representationTypes[representationType].EnumValue;
        }

        /// <summary>
        /// Finds the variant by exact, case-sensitive DisplayName within the given representation
        /// type and returns its enum value. A null type, a null variant or no match gives -1, while
        /// a non-null type name missing from the lookup throws KeyNotFoundException.
        /// </summary>
        public int GetVariantEnum(string representationType, string variant)
        {
            if (representationType != null)
            {
                var rt = _representationTypes[representationType];
                var variants = RepresentationTypesAndVariants[rt];
                foreach (var v in variants)
                {
                    if (v.DisplayName.Equals(variant))
                    {
                        return v.EnumValue;
                    }
                }
            }
            return -1;
        }

        private string GetVariantValuForDragAndDrop(string representationType, string variant)
        {
            var variantEnumValue = GetVariantEnum(representationType, variant);
            var valueForDragAndDrop = MacroDataLocalizer.VariantEnumToString(variantEnumValue);
            return valueForDragAndDrop;
        }

        /// <summary>
        /// This function makes a duplicate of the macro name and removes the macro directory from the path
        /// </summary>
        /// <returns></returns>
        public string TruncateMacroDirectory(string macroDirectory)
        {
            var fn = FullPath;
            // Without a usable directory the full path is returned untouched, extension included.
            if (string.IsNullOrEmpty(macroDirectory) || !Directory.Exists(macroDirectory))
            {
                return fn;
            }
            var path = Path.GetDirectoryName(FullPath);
            if (path != null)
            {
                // The folder part is upper-cased before the prefix test, so macroDirectory only
                // matches when given in upper case. Example: FullPath 'C:\Macros\Sub\a.ema' and
                // macroDirectory 'C:\MACROS' give 'C:\MACROS\SUB', then '\SUB', then 'SUB', then
                // 'SUB\a'.
                path = path.ToUpper();
                if (path.StartsWith(macroDirectory))
                {
                    fn = path.Replace(macroDirectory, string.Empty);
                    fn = fn.TrimStart(Path.DirectorySeparatorChar);
                    fn = Path.Combine(fn, FileName);
                }
                else
                {
                    // Outside the macro directory only the extension is cut, at the last dot:
                    // 'D:\x\b.ems' becomes 'D:\x\b'.
                    var pos = fn.LastIndexOf(".", StringComparison.Ordinal);
                    if (pos != -1)
                    {
                        fn = fn.Substring(0, pos);
                    }
                }
            }
            return fn;
        }

        /// <summary>
        /// True when nothing is selected or there are no types. Otherwise it compares the
        /// selection, by exact display name, with the entry the lookup enumerates first and that
        /// type's first listed variant.
        /// </summary>
        public bool IsFirstRepresentationTypeAndVariantSelected()
        {
            if (RepresentationType == null || Variant == null)
            {
                return true;
            }
            if(_representationTypes.Count==0)
            {
                return true;
            }
            var first = _representationTypes.Values.First();
            if (!RepresentationType.Equals(first.DisplayName))
            {
                return false;
            }
            if (RepresentationTypesAndVariants.Count == 0)
            {
                return false;
            }
            var firstVaraint = RepresentationTypesAndVariants[first].First();
            if (firstVaraint.DisplayName.Equals(Variant))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Null or empty names come back unchanged. A rooted name is returned if it exists, or else
        /// the first existing name with an added extension; a relative name is combined with
        /// macroDirectory and checked the same way. Example: directory 'D:\m' and name 'valve' try
        /// 'D:\m\valve', then 'D:\m\valve.EMA', '.EMP' and '.EMS', and if none exists 'valve'
        /// itself is returned. Path.Combine throws ArgumentNullException when macroDirectory is
        /// null and the name is relative.
        /// </summary>
        public string ExpandMacroName(string macroDirectory, string macroFileName)
        {
            if (string.IsNullOrEmpty(macroFileName))
            {
                return macroFileName;
            }

            if (Path.IsPathRooted(macroFileName))
            {
                if (_fileSystemService.FileExists(macroFileName))
                {
                    return macroFileName;
                }
                var pathWithExtension = GetMacroPathWithExtension(macroFileName);
                if (!string.IsNullOrEmpty(pathWithExtension))
                {
                    return pathWithExtension;
                }
                return macroFileName;
            }

            var fullPath = Path.Combine(macroDirectory, macroFileName);
            if (_fileSystemService.FileExists(fullPath))
            {
                return fullPath;
            }

            fullPath = GetMacroPathWithExtension(fullPath);
            if (!string.IsNullOrEmpty(fullPath))
            {
                return fullPath;
            }

            return macroFileName;
        }

        /// <summary>
        /// Tries window, then page, then symbol extensions, so when several files exist the window
        /// macro wins; an empty string means none exists.
        /// </summary>
        private string GetMacroPathWithExtension(string macroFileName)
        {
            var path = macroFileName + "." + WindowMacroFileExtension;
            if (_fileSystemService.FileExists(path))
            {
                return path;
            }
            path = macroFileName + "." + PageMacroFileExtension;
            if (_fileSystemService.FileExists(path))
            {
                return path;
            }
            path = macroFileName + "." + SymbolMacroFileExtension;
            if (_fileSystemService.FileExists(path))
            {
                return path;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the position of the matching key in the map's enumeration order, which lines up
        /// with GetRepresentationTypesDisplayNames. For keys with enum values 3, 7 and 9, a request
        /// for 7 gives 1 and one for 5 gives -1.
        /// </summary>
        public int GetRepresentationTypeIndexFromEnum(int representationTypeAsEnum)
        {
            if (RepresentationTypesAndVariants == null)
            {
                return -1;
            }
            var res = 0;
            foreach (var rt in RepresentationTypesAndVariants.Keys)
            {
                if (rt.EnumValue == representationTypeAsEnum)
                {
                    return res;
                }
                res++;
            }
            return -1;
        }

        /// <summary>
        /// Same counting over the variants of the named type, aligned with GetVariantsDisplayNames
        /// for that type. A null name gives -1, and an unknown one throws KeyNotFoundException.
        /// </summary>
        public int GetVariantIndexFromEnum(string representationType, int variantAsEnum)
        {
            if (representationType != null)
            {
                var rt = _representationTypes[representationType];
                var variants = RepresentationTypesAndVariants[rt];
                var res = 0;
                foreach (var v in variants)
                {
                    if (v.EnumValue == variantAsEnum)
                    {
                        return res;
                    }
                    res++;
                }
            }
            return -1;
        }

        /// <summary>
        /// Each name gets a leading tab and a trailing Environment.NewLine, so names A and B give
        /// tab, A, newline, tab, B, newline; no variables gives an empty string.
        /// </summary>
        private string FormatVariablesForPreview(IEnumerable<MacroVariable> variables)
        {
            var varsAsText = string.Empty;
            foreach (var v in variables)
            {
                varsAsText = string.Format("{0}{1}{2}{3}", varsAsText, "\t", v.Name,Environment.NewLine);
            }
            return varsAsText;
        }

        /// <summary>
        /// Empty when nothing is selected, otherwise the representation type enum value as
        /// invariant-culture text.
        /// </summary>
        public string GetSelectedRt()
        {
            if (RepresentationTypeAsEnum == -1)
            {
                return string.Empty;
            }
            return RepresentationTypeAsEnum.ToString(CultureInfo.InvariantCulture);
        }

        public string GetSelectedVariant()
        {
            return VariantForDragAndDrop;
        }

        /// <summary>
        /// Window and symbol macros describe the selected raw variant, page macros use the provider
        /// description, and None gives an empty string.
        /// </summary>
        public string GetMacroDescription()
        {
            if (Type == MacroType.WindowMacro || Type == MacroType.SymbolMacro)
            {
                // GetRt or GetVariant can return null here; then the variant name is returned.
                var representationType = GetRt(RepresentationTypeAsEnum);
                var variant = representationType != null ? GetVariant(representationType, GetSelectedVariant()) : null;
                var descr = variant?.GetDescription();
                if (!string.IsNullOrEmpty(descr))
                {
                    return descr;
                }
                return Variant;
            }
            if (Type == MacroType.PageMacro)
            {
                if (MacroDataProvider != null)
                {
                    return MacroDataProvider.Description;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Resolves the selection to a raw placeholder and returns a new list holding its value
        /// sets. For window and symbol macros the raw type is found by integer and the variant by
        /// its drag-and-drop string, while page macros search all placeholders. Any miss gives an
        /// empty list. DisplayPageMacroData overrides this.
        /// </summary>
        public virtual List<string> GetValueSetsForPlaceholder(string placeholderName)
        {
            var valuesSets = new List<string>();
            PlaceholderData selectedPlaceholder = null;
            if (Type == MacroType.WindowMacro || Type == MacroType.SymbolMacro)
            {
                var representationType = GetRt(RepresentationTypeAsEnum);
                if (representationType == null)
                {
                    return valuesSets;
                }
                var variant = GetVariant(representationType, GetSelectedVariant());
                if (variant == null)
                {
                    return valuesSets;
                }
                selectedPlaceholder = GetPlaceholder(variant, placeholderName);
            }
            if (Type == MacroType.PageMacro)
            {
                selectedPlaceholder = GetPlaceholderFromPageMacro(placeholderName);
            }
            if (selectedPlaceholder != null)
            {
                valuesSets.AddRange(selectedPlaceholder.ValueSets);
            }
            return valuesSets;
        }

        /// <summary>
        /// First placeholder whose name is a variable and equals placeholderName ordinally; null
        /// when none matches.
        /// </summary>
        private PlaceholderData GetPlaceholderFromPageMacro(string placeholderName)
        {
            PlaceholderData selectedPlaceholder = null;
            var placeholders = MacroDataProvider.GetAllPlaceholders();
            foreach (var pd in placeholders)
            {
                if (pd.Name.IsVariable)
                {
                    if (string.CompareOrdinal(pd.Name.AsVariable, placeholderName) == 0)
                    {
                        selectedPlaceholder = pd;
                        break;
                    }
                }
            }
            return selectedPlaceholder;
        }

        /// <summary>
        /// Ordinal match of each variant's GetAsString() against the given text; the first match
        /// wins, and null means none matched.
        /// </summary>
        private MacroVariant GetVariant(MacroRepresentationType rt, string variantAsString)
        {
            MacroVariant selectedVariant = null;
            foreach (var variant in rt.Variants)
            {
                if (string.CompareOrdinal(variant.GetAsString(), variantAsString) == 0)
                {
                    selectedVariant = variant;
                    break;
                }
            }
            return selectedVariant;
        }

        /// <summary>
        /// Same ordinal variable-name match as GetPlaceholderFromPageMacro, but only within one
        /// variant's placeholders.
        /// </summary>
        private PlaceholderData GetPlaceholder(MacroVariant variant, string placeholderName)
        {
            PlaceholderData selectedPlaceholder = null;
            foreach (var pd in variant.Placeholders)
            {
                if (pd.Name.IsVariable)
                {
                    if (string.CompareOrdinal(pd.Name.AsVariable, placeholderName) == 0)
                    {
                        selectedPlaceholder = pd;
                        break;
                    }
                }
            }
            return selectedPlaceholder;
        }

        /// <summary>
        /// Searches the provider's raw types by their integer form, not the localized map; null
        /// when the provider has none or no type matches.
        /// </summary>
        private MacroRepresentationType GetRt(int rtAsInt)
        {
            if (MacroDataProvider.RepresentationTypes != null)
                foreach (var representationType in MacroDataProvider.RepresentationTypes)
                {
                    if (representationType.GetAsInt() == rtAsInt)
                    {
                        return representationType;
                    }
                }
            return null;
        }

        /// <summary>
        /// An rtAsInt of -1 selects the first type and variant. Otherwise the type is matched by
        /// enum value, and nothing changes if none matches. A matched type sets RepresentationType
        /// at once, so when the variant enum is not found the old Variant stays beside the new
        /// type. Example: rtAsInt 7 found with variants 1 and 2 and a variant of 5 sets only
        /// RepresentationType.
        /// </summary>
        public void TrySelectRtAndVariant(int rtAsInt, int variant)
        {
            RepresentationTypeToDisplay selectedRt = null;
            if (rtAsInt == -1)//Select the first available RT аnd the first available variant
            {
                SelectFirstRtAndFirstVaraint();
                return;
            }
            foreach (var rt in _representationTypes)
            {
                if (rt.Value.EnumValue == rtAsInt)
                {
                    RepresentationType = rt.Value.DisplayName;
                    selectedRt = rt.Value;
                    break;
                }
            }
            if (selectedRt == null)
            {
                return;
            }
            foreach (var v in _representationTypesAndVariants[selectedRt])
            {
                if (v.EnumValue == variant)
                {
                    Variant = v.DisplayName;
                    return;
                }
            }
        }

        /// <summary>
        /// Changes the selection only if the lookup has an entry and that type has at least one
        /// variant; first means whatever the dictionaries enumerate first.
        /// </summary>
        public void SelectFirstRtAndFirstVaraint()
        {
            if (_representationTypes.Count > 0)
            {
                var firstRt = _representationTypes.First().Value;
                var variants = _representationTypesAndVariants[firstRt];
                if (variants.Count > 0)
                {
                    RepresentationType = firstRt.DisplayName;
                    Variant = variants.First().DisplayName;
                }
            }
        }

        /// <summary>
        /// This method was created to return mixed list - variants with and without placeholder names,
        /// which could be legacy macros.
        /// </summary>
        private List<string> GetVariableNames(IEnumerable<MacroVariable> macroVariables)
        {
            var names = new List<string>();
            var variablesWithoutPlaceHolders = new List<string>();
            foreach (var v in macroVariables)
            {
                var fullName = v.GetFullName();
                var name = v.Name;
                names.Add(v.GetFullName());
                // Full name and name differ in length when GetFullName adds more than the bare
                // name. Those bare names are appended after all full names, so the result can hold
                // two entries for one variable.
                if (fullName.Length != name.Length)                
                {
                    variablesWithoutPlaceHolders.Add(name);
                }
            }
            names.AddRange(variablesWithoutPlaceHolders);
            return names;
        }

        /// <summary>
        /// Builds 'placeholder : name' for PlaceholderVariable items with a non-empty
        /// PlaceHolderName, for example 'Motor : Power', and the bare name for every other
        /// variable.
        /// </summary>
        private List<string> GetVariableNamesWithPHName(IEnumerable<MacroVariable> macroVariables)
        {
            var names = new List<string>();
            foreach (var v in macroVariables)
            {
                var name = v.Name;
                var variableToAdd = "";
                var variable = v as PlaceholderVariable;
                string phName = null;
                if (variable != null)
                {
                    phName=(v as PlaceholderVariable).PlaceHolderName;
                }
                if (string.IsNullOrEmpty(phName))
                {
                    variableToAdd = name;
                }
                else
                {                    
                    variableToAdd = ((PlaceholderVariable)v).PlaceHolderName + " : " + name;
                }
                names.Add(variableToAdd);
            }
            return names;
        } 

        /// <summary>
        /// Page macros list every provider variable through GetVariableNames. Other kinds list only
        /// the selected raw variant's variables with placeholder prefixes, or an empty list when
        /// the selection does not resolve.
        /// </summary>
        public List<string> GetSelectedVariableNames()
        {
            var variables = GetVariableNames(VariablesEx);
            if (Type == MacroType.PageMacro)
            {
                return variables;
            }
            var rt = GetRt(RepresentationTypeAsEnum);
            if (rt == null)
            {
                return new List<string>();
            }
            var variant = GetVariant(rt, GetSelectedVariant());
            if (variant == null)
            {
                return new List<string>();
            }
            variables = GetVariableNamesWithPHName(variant.GetVariables());
            return variables;
        }

        /// <summary>
        /// Follows the same resolution path as GetValueSetsForPlaceholder but returns the
        /// placeholder's SelectedValueSet. An empty string means some step failed to resolve. This
        /// method is not overridden for page macros.
        /// </summary>
        public string GetSelectedValueSetForPlaceholder(string placeholderName)
        {
            var selectedValueSet = string.Empty;
            PlaceholderData selectedPlaceholder = null;
            if (Type == MacroType.WindowMacro || Type == MacroType.SymbolMacro)
            {
                var representationType = GetRt(RepresentationTypeAsEnum);
                if (representationType == null)
                {
                    return selectedValueSet;
                }
                var variant = GetVariant(representationType, GetSelectedVariant());
                if (variant == null)
                {
                    return selectedValueSet;
                }
                selectedPlaceholder = GetPlaceholder(variant, placeholderName);
            }
            if (Type == MacroType.PageMacro)
            {
                selectedPlaceholder = GetPlaceholderFromPageMacro(placeholderName);
            }
            if (selectedPlaceholder != null)
            {
                selectedValueSet = selectedPlaceholder.SelectedValueSet;
            }
            return selectedValueSet;
        }
    }
}

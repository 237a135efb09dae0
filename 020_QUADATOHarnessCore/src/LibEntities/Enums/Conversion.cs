/*
 * Keeps one shared instance that maps, per enum type, names to integer values so strings can be
 * parsed into enums, including alternative spellings. The private constructor reflects over the
 * executing assembly and fills a name table for each enum in this namespace or its parent, then
 * registers the extra aliases through Add. Parse first tries Enum.Parse and only falls back to the
 * table when that throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
    /// <summary>
    /// Parses enum values from their names, also accepting alternative names
    /// </summary>
    public class Conversion
    {
        private static Conversion _Singleton;

        /// <summary>
        /// The static constructor builds the instance once, before Instance is first read.
        /// </summary>
        static Conversion()
        {
            _Singleton = new Conversion();
        }

        private Conversion()
        {
            _ConversionDictionary = new Dictionary<Type, Dictionary<string, int> >();

            //Creates dictionary - assigned for each enum type special dictionary with strings as key and int values 
            System.Reflection.Assembly asmbl = System.Reflection.Assembly.GetExecutingAssembly();

            string AssemblyNamespace = this.GetType().Namespace;
            string AssemblyNamespaceLevelUp = AssemblyNamespace;
                
            // For a namespace with a dot, the parent is found by cutting at the last dot;
            // otherwise both names are the same.
            if (AssemblyNamespace.Contains("."))
            {
                AssemblyNamespaceLevelUp = AssemblyNamespace.Substring(0, AssemblyNamespace.LastIndexOf("."));
            }

            // Enums outside these two namespaces get no table, so Add ignores them and Parse can
            // only use Enum.Parse for them.
            foreach (Type EnumType in asmbl.GetTypes().Where(ExaminedType => ExaminedType.IsEnum &&
                (ExaminedType.Namespace == AssemblyNamespace || ExaminedType.Namespace == AssemblyNamespaceLevelUp)))
            {
                Dictionary<string, int> EnumSubDictionary = new Dictionary<string, int>();

                // Each value is read as int, and its name comes from Enum.GetName; empty names are
                // skipped.
                foreach (int EnumEntry in Enum.GetValues(EnumType))
                {
                    string StringName = Enum.GetName(EnumType, EnumEntry);

                    if (!String.IsNullOrEmpty(StringName))
                    {
                        EnumSubDictionary.Add(StringName, EnumEntry);
                    }
                }

                _ConversionDictionary.Add(EnumType, EnumSubDictionary);
            }

            // Aliases are added after the tables are built, since Add needs an existing table for
            // the enum type.
            Add("WORKINPROGRESS", PartStatus.InWork);
            Add("UNDERAPPRAISAL", PartStatus.InReview);
            Add("STIPULATED", PartStatus.Baselined);

            Add("TERMINAL_REQUIRED", ConnectorOptions.WireTerminalRequired);
            Add("WIRE_TERMINAL_REQUIRED", ConnectorOptions.WireTerminalRequired);
            Add("TERMINATOR_REQUIRED", ConnectorOptions.WireTerminalRequired);
            Add("PLUG_REQUIRED", ConnectorOptions.PlugRequired);
            Add("WIRE_TERMINAL_ON_PIN", ConnectorOptions.TerminalOnPin);
            Add("MULTIPLE_PIN_SEAL_REQUIRED", ConnectorOptions.MultiplePinSealRequired);

            Add("SUPER_PIN", ConnectorType.SuperPin);
            Add("FLAT_PIN", ConnectorType.FlatPin);
            Add("FLAT_PIN_INLINE", ConnectorType.FlatPinInline);

            Add("ALTERNATE_PART", LinkType.AlternatePart);

            Add("CROSSREF", PartnameType.CrossReference);

            Add("LEADING_PART", CategoryType.LeadingPart);
            Add("BRAIDED_SLEEVE", CategoryType.BraidedSleeve);
            Add("WRAP_TAPE", CategoryType.WrapTape);
            Add("CAVITY_PLUG", CategoryType.CavityPlug);
            Add("CAVITY_SEAL", CategoryType.CavitySeal);
            Add("SYMBOL_2D", CategoryType.Symbol2D);
            Add("DRAWING_HEADER", CategoryType.DrawingHeader);
            Add("SHRINK_TUBING", CategoryType.ShrinkTube);
            Add("GROMMET_LD", CategoryType.Grommet);
            Add("FLAT_CABLE", CategoryType.FlatCable);
            
            Add("MULTIPLEPIN_SEAL", CategoryType.MultiplePinSeal);
            Add("WIRE_SYMBOL", CategoryType.WireSymbol);
        }

        private bool Add<T>(string NameToBeParsed, T ValueToBeParsedTo)
        {
            try
            {
                Type TypeOfEnum = typeof(T);

                // Returns false without changes when the type has no table, the value is not
                // defined, or the name is already taken, so an existing name is never overwritten;
                // any exception also yields false.
                if (!_ConversionDictionary.ContainsKey(TypeOfEnum))
                {
                    return false;
                }

                if (Enum.GetName(TypeOfEnum, ValueToBeParsedTo) == null)
                {
                    return false;
                }

                Dictionary<string, int> EnumSubDictionary = _ConversionDictionary[TypeOfEnum];

                if (!EnumSubDictionary.ContainsKey(NameToBeParsed))
                {
                    // The boxed enum is unboxed as int to match the table's value type.
                    EnumSubDictionary.Add(NameToBeParsed, (int)(object)ValueToBeParsedTo);
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Parse<T>(string Value, out T ParsedValue)
        {
            // ParsedValue stays default(T) on every failing path.
            ParsedValue = default(T);

            if (!(typeof(T).IsEnum))
            {
                return false;
            }

            try
            {
                // Matches member names case-insensitively; Enum.Parse also accepts numeric
                // strings.
                T GivenParsedValue = (T)Enum.Parse(typeof(T), Value, true);
                ParsedValue = GivenParsedValue;
                return true;
            }
            catch (Exception)
            { }
            //Second version of parsing supports more names

            try
            {
                // The fallback lookup uses the default case-sensitive comparer, so an alias such
                // as "STIPULATED" only matches in upper case, and for PartStatus it yields the int
                // of PartStatus.Baselined. A missing table, a missing key or a null Value throws
                // here and is reported as false.
                int GivenValue = _ConversionDictionary[typeof(T)][Value];
                ParsedValue = (T)(object)GivenValue;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //Creat a dictionary where for each uasble version of enum type a special dictionary is allocated so in second stage
        //of parse an effective search can be realized
        private Dictionary<Type, Dictionary<string, int>> _ConversionDictionary;

        public static Conversion Instance
        {
            get
            {
                return _Singleton;
            }
        }
    }

}

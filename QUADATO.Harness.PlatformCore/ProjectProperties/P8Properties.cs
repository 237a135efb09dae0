// The platform project properties the exchange file carries; names are the ones
// 017's converters write (P8PropertyIds.X), and are the attribute names of the file's items.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace QUADATO.Harness.PlatformCore.ProjectProperties
{
    /// <summary>
    /// A property of a platform object, named as in the exchange file.
    /// </summary>
    public class P8PropertyBase
    {
        /// <summary>
        /// The name is the attribute name in the exchange file and is the object's only state.
        /// </summary>
        public P8PropertyBase(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Instances do not override Equals, so two objects with the same name differ unless they
        /// are one instance; compare Name to match properties.
        /// </summary>
        public override string ToString() => Name;
    }

    /// <summary>
    /// One of the numbered properties of an article slot (PartNumber_1, PartNumber_2 ...).
    /// </summary>
    public class P8ProjectIndexedProperty : P8PropertyBase
    {
        /// <summary>
        /// Separates the base name from the slot number, and is the character GetP8PropertyByName
        /// splits at.
        /// </summary>
        public const char IndexSeparator = '_';

        /// <summary>
        /// The name is built from the base: PartNumber with index 3 becomes PartNumber_3.
        /// </summary>
        public P8ProjectIndexedProperty(P8PropertyBase baseProperty, int index) : base(baseProperty.Name + IndexSeparator + index)
        {
            BaseProperty = baseProperty;
            Index = index;
        }

        /// <summary>
        /// Kept so the base and the slot can be read back without parsing the name.
        /// </summary>
        public P8PropertyBase BaseProperty { get; }

        public int Index { get; }
    }

    /// <summary>
    /// Every public static P8PropertyBase field here can also be found by its name through ByName,
    /// which is filled by reflection.
    /// </summary>
    public static class P8PropertyIds
    {
        public static readonly P8PropertyBase P8Id = new P8PropertyBase("P8Id");
        public static readonly P8PropertyBase FullName = new P8PropertyBase("FullName");
        public static readonly P8PropertyBase VisibleName = new P8PropertyBase("VisibleName");
        public static readonly P8PropertyBase FullDT = new P8PropertyBase("FullDT");
        public static readonly P8PropertyBase PlugDT = new P8PropertyBase("PlugDT");
        public static readonly P8PropertyBase HarnessName = new P8PropertyBase("HarnessName");
        public static readonly P8PropertyBase FunctionId = new P8PropertyBase("FunctionId");
        public static readonly P8PropertyBase FunctionGroup = new P8PropertyBase("FunctionGroup");
        public static readonly P8PropertyBase FunctionCategory = new P8PropertyBase("FunctionCategory");
        public static readonly P8PropertyBase ConnectionColorNumber = new P8PropertyBase("ConnectionColorNumber");
        public static readonly P8PropertyBase ConnectionAssociation = new P8PropertyBase("ConnectionAssociation");
        public static readonly P8PropertyBase ConnectionPointDesignations = new P8PropertyBase("ConnectionPointDesignations");
        public static readonly P8PropertyBase ConnectionPointDesignationsOfFunction = new P8PropertyBase("ConnectionPointDesignationsOfFunction");
        public static readonly P8PropertyBase ConnectionPointCountOfFunction = new P8PropertyBase("ConnectionPointCountOfFunction");
        public static readonly P8PropertyBase TerminalPinDesignation = new P8PropertyBase("TerminalPinDesignation");
        public static readonly P8PropertyBase TerminalDevicePosition = new P8PropertyBase("TerminalDevicePosition");
        public static readonly P8PropertyBase ContactCoilIndex = new P8PropertyBase("ContactCoilIndex");
        public static readonly P8PropertyBase Level = new P8PropertyBase("Level");
        public static readonly P8PropertyBase Source = new P8PropertyBase("Source");
        public static readonly P8PropertyBase SourceStrippingLength = new P8PropertyBase("SourceStrippingLength");
        public static readonly P8PropertyBase Target = new P8PropertyBase("Target");
        public static readonly P8PropertyBase TargetStrippingLength = new P8PropertyBase("TargetStrippingLength");
        public static readonly P8PropertyBase Bundle = new P8PropertyBase("Bundle");
        public static readonly P8PropertyBase BundleGroup = new P8PropertyBase("BundleGroup");
        public static readonly P8PropertyBase Length = new P8PropertyBase("Length");
        public static readonly P8PropertyBase LengthFull = new P8PropertyBase("LengthFull");
        public static readonly P8PropertyBase CableLengthWithUnit = new P8PropertyBase("CableLengthWithUnit");

        // Article slots: written indexed (ArticleWriter), e.g. PartNumber_1.
        public static readonly P8PropertyBase PartNumber = new P8PropertyBase("PartNumber");
        public static readonly P8PropertyBase PartVariant = new P8PropertyBase("PartVariant");
        public static readonly P8PropertyBase NumberOfUnitsOrQuantity = new P8PropertyBase("NumberOfUnitsOrQuantity");
        public static readonly P8PropertyBase RecordType = new P8PropertyBase("RecordType");
        public static readonly P8PropertyBase PartAllocation = new P8PropertyBase("PartAllocation");
        public static readonly P8PropertyBase HpDGuid = new P8PropertyBase("HpDGuid");
        public static readonly P8PropertyBase SubsetOrLength = new P8PropertyBase("SubsetOrLength");

        /// <summary>
        /// Slot 1 has shared instances; other slots are created on request by GetP8PropertyByName.
        /// </summary>
        public static readonly P8PropertyBase PartNumber_1 = new P8ProjectIndexedProperty(PartNumber, 1);
        public static readonly P8PropertyBase PartVariant_1 = new P8ProjectIndexedProperty(PartVariant, 1);
        public static readonly P8PropertyBase NumberOfUnitsOrQuantity_1 = new P8ProjectIndexedProperty(NumberOfUnitsOrQuantity, 1);
        public static readonly P8PropertyBase RecordType_1 = new P8ProjectIndexedProperty(RecordType, 1);

        /// <summary>
        /// The only bases GetP8PropertyByName accepts in a Base_N name; any other property with a
        /// numeric suffix is not recognised.
        /// </summary>
        private static readonly P8PropertyBase[] IndexedBases = { PartNumber, PartVariant, NumberOfUnitsOrQuantity, RecordType, PartAllocation, HpDGuid, SubsetOrLength };

        /// <summary>
        /// Static fields initialise in textual order, so every property field must be declared
        /// above this one; one declared below would still be null when the reflection reads it. For
        /// duplicate names the first field found is kept.
        /// </summary>
        private static readonly Dictionary<string, P8PropertyBase> ByName = typeof(P8PropertyIds)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(f => typeof(P8PropertyBase).IsAssignableFrom(f.FieldType))
            .Select(f => (P8PropertyBase)f.GetValue(null))
            .GroupBy(p => p.Name)
            .ToDictionary(g => g.Key, g => g.First());

        /// <summary>
        /// The property of that name, an indexed article property for "Base_N", or null when unknown.
        /// </summary>
        public static P8PropertyBase GetP8PropertyByName(string name)
        {
            // A null name gives null rather than an exception.
            if (name == null)
                return null;
            // Exact names are tried first, so PartNumber_1 returns the shared field instance
            // rather than a new one.
            if (ByName.TryGetValue(name, out var prop))
                return prop;
            // Only the text after the last separator counts as the index; sep > 0 rejects a name
            // that begins with the separator.
            int sep = name.LastIndexOf(P8ProjectIndexedProperty.IndexSeparator);
            // int.TryParse with its defaults also accepts a sign, so PartNumber_-2 yields index
            // -2.
            if (sep > 0 && int.TryParse(name.Substring(sep + 1), out int index))
            {
                // PartVariant_12 gives a new indexed property with base PartVariant and index 12,
                // a new instance on every call, while FunctionId_2 returns null.
                var baseProp = IndexedBases.FirstOrDefault(p => p.Name == name.Substring(0, sep));
                if (baseProp != null)
                    return new P8ProjectIndexedProperty(baseProp, index);
            }
            return null;
        }
    }
}

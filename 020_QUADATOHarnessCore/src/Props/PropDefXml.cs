/*
 * Mirrors a PropDef as a serializable record of name, type and unit class that converts in both
 * directions. TypeSpecificProperties, a singleton, builds a many-to-many map on construction by
 * creating one lib entity per CategoryType value and resolving each of its query properties to a
 * FLEX_PROPERTY through PropDefArray. The map can then be read from either side.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.LibEntities;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Core.Props
{
    [SerializedClass("PropDefX")]
    public class PropDefXml
    {
        [Serialized("name")]
        public string Name;
        [Serialized("type")]
        public PROP_TYPE Type;
        [Serialized("unitClass")]
        public UNIT_CLASS UnitClass;

        public PropDefXml()
        {
        }

        /// <summary>
        /// Copies the three fields, so a round trip through ToPropDef rebuilds a PropDef from the
        /// same unit class, name and type.
        /// </summary>
        public PropDefXml(PropDef propDef)
        {
            Name = propDef.Name;
            Type = propDef.Type;
            UnitClass = propDef.Unit_Class;
        }

        public PropDef ToPropDef()
        {
            return new PropDef(UnitClass, Name, Type);
        }
    }

    public class TypeSpecificProperties : Singleton<TypeSpecificProperties>
    {
        /// <summary>
        /// Pairs category types with flexible properties and can be looked up by either side.
        /// </summary>
        private readonly DictionaryNtoM<CategoryType, FLEX_PROPERTY> _map;

        public TypeSpecificProperties()
        {
            _map = new DictionaryNtoM<CategoryType, FLEX_PROPERTY>();

            // The map is filled only here, so every CategoryType value must have a lib entity that
            // LibEntityFactory can create.
            foreach (CategoryType cat in QUADATO.Harness.Common.Utils.Enum<CategoryType>.GetValues())
                foreach (Property prop in LibEntityFactory.CreateInstance(cat).ExportGenericPart().QueryProperties)
                    _map.Add(cat, PropDefArray.Instance.GetFlexProperty(prop.PropDef));
        }

        /// <summary>
        /// Yields an empty sequence instead of null when the key was never added, so callers can
        /// enumerate the result without a check.
        /// </summary>
        public IEnumerable<CategoryType> this[FLEX_PROPERTY fp] => _map.TryGetBySecond(fp, out CategoryType[] cats) ? cats : Enumerable.Empty<CategoryType>();
        public IEnumerable<FLEX_PROPERTY> this[CategoryType type] => _map.TryGetByFirst(type, out FLEX_PROPERTY[] fps) ? fps : Enumerable.Empty<FLEX_PROPERTY>();
    }
}

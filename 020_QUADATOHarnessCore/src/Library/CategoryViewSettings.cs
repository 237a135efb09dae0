/*
 * Holds the ordered property definitions used as levels of the dynamic category tree and
 * round-trips them through serialization. Before serializing, the live list is copied into
 * PropDefXml objects. After deserializing, those objects are turned back into PropDef values and
 * discarded. A missing or empty list falls back to the defaults, part type then manufacturer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Library
{
    /// <summary>
    /// Serialization class for dynamic category tree settings
    /// </summary>
    [SerializedClass("catViewSett")]
    [Obfuscation]
    public sealed class CategoryViewSettings : ICloneable, ICustomSerializable
    {
        [Serialized("lvls")]
        private List<PropDefXml> _serLevels;
        [NonSerialized]
        private List<PropDef> _levels;

        /// <summary>
        /// Leaves the levels null until TreeLevels is set or deserialization runs; BeforeSerialize
        /// and Clone need them set.
        /// </summary>
        public CategoryViewSettings() { }
        public CategoryViewSettings(bool initDefaults)
        {
            if(initDefaults)
                ResetToDefaults();
        }

        public CategoryViewSettings(IEnumerable<PropDef> levels)
        {
            _levels = levels.ToList();
        }

        public FLEX_PROPERTY[] DefaultProperties
        {
            get
            {
                return new FLEX_PROPERTY[]
                {
                    FLEX_PROPERTY.PART_TYPE,
                    FLEX_PROPERTY.MANUFACTURER
                };
            }
        }

        public IEnumerable<PropDef> TreeLevels
        {
            // Returns the internal list itself, while the setter stores its own copy of the given
            // sequence.
            get { return _levels; }
            set { _levels = new List<PropDef>(value); }
        }

        public object Clone()
        {
            // Each level goes through PropDef.Clone before the copy is built.
            return new CategoryViewSettings(_levels.Select(l => l.Clone()));
        }

        #region Serialization

        public void BeforeSerialize()
        {
            _serLevels = _levels.Select(pd => new PropDefXml(pd)).ToList();
        }

        public void AfterSerialize() { }
        public void BeforeDeserialize() { }

        public void AfterDeserialize()
        {
            _levels = _serLevels?.Select(pdx => pdx.ToPropDef()).ToList();
            if (_levels == null || _levels.Count == 0)
                ResetToDefaults();

            _serLevels = null;
        }

        public bool ShouldSerialize(string fieldName)
        {
            return true;
        }

        #endregion

        private void ResetToDefaults()
        {
            _levels = DefaultProperties.Select(hpdp => PropDefArray.Instance[hpdp]).ToList();
        }
    }
}

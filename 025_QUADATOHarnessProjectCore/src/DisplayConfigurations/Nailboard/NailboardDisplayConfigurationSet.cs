namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard {
    using System;
    using System.Collections.Generic;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Common.Persistence;
    using System.Linq;

    /// <summary>
    /// This class represents a set of basic styles
    /// </summary>
    [SerializedClass("nailboardStyleSet")]
    [Serializable]
    public class NailboardDisplayConfigurationSet : DisplayConfigurationSet {

        /// <summary>
        /// Serialized under the key "styles"; renaming this key would stop existing saved sets from
        /// loading their styles.
        /// </summary>
        [Serialized("styles")]
        private List<NailboardDisplayConfiguration> _Styles;

        /// <summary>
        /// Create a set of styles with no styles
        /// </summary>
        public NailboardDisplayConfigurationSet() {
            _Styles = new List<NailboardDisplayConfiguration>();
        }

        /// <summary>
        /// Create a style and add it to the set
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override DisplayConfiguration Create(string name) {
            NailboardDisplayConfiguration s = new NailboardDisplayConfiguration();
            s.Name = name;
            _Styles.Add(s);
            return s;
        }

        /// <summary>
        /// Deep copy: each style is cloned, so editing a style in the copy leaves the original set
        /// unchanged.
        /// </summary>
        public override object Clone() {
            NailboardDisplayConfigurationSet clone = new NailboardDisplayConfigurationSet();
            clone._Styles = new List<NailboardDisplayConfiguration>();
            _Styles.ForEach(fe => clone._Styles.Add((NailboardDisplayConfiguration)fe.Clone()));
            // The default is kept by ID, and cloned styles are assumed to keep their IDs so the
            // default still resolves in the copy.
            clone.DefaultDisplayConfigurationId = _defaultDisplayConfigurationID;
            return clone;
        }

        /// <summary>
        /// Get the style with the specific id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override DisplayConfiguration GetDisplayConfiguration(GUIDVer id) {
            // SingleOrDefault throws if two styles share an ID and returns null if none matches.
            return _Styles.SingleOrDefault(s => s.ID == id);
        }

        /// <summary>
        /// Add a style to the set
        /// </summary>
        /// <param name="Style"></param>
        /// <returns></returns>
        public override bool AddDisplayConfiguration(DisplayConfiguration Style) {
            // Only nailboard styles belong here; any other kind, or null, is refused with false.
            if (!(Style is NailboardDisplayConfiguration)) {
                return false;
            } else {
                // Adding the same instance twice is a no-op, but the call still returns true.
                if (!_Styles.Contains(Style as NailboardDisplayConfiguration)) {
                    _Styles.Add(Style as NailboardDisplayConfiguration);
                }
                return true;
            }
        }

        /// <summary>
        /// Remove a style from the set
        /// </summary>
        /// <param name="Style"></param>
        /// <returns></returns>
        public override bool RemoveStyle(DisplayConfiguration Style) {
            // Returns true for any nailboard style, even one that was not in the set.
            if (!(Style is NailboardDisplayConfiguration)) {
                return false;
            } else {
                if (_Styles.Contains(Style as NailboardDisplayConfiguration)) {
                    _Styles.Remove(Style as NailboardDisplayConfiguration);
                }
                return true;
            }
        }

        /// <summary>
        /// Get all the DisplayConfigurations in the set
        /// </summary>
        public override IEnumerable<DisplayConfiguration> DisplayConfigurations {
            get {
                // ConvertAll builds a new list, so adding to or removing from the result does not
                // change the set.
                return _Styles.ConvertAll<DisplayConfiguration>(Style => Style);
            }
        }

        /// <summary>
        /// Get all the styles in the set
        /// </summary>
        public virtual List<NailboardDisplayConfiguration> NailboardDisplayConfigurations {
            get {
                // Returns the live list; changes made through it bypass the type and duplicate
                // checks in AddDisplayConfiguration.
                return _Styles;
            }
        }

        /// <summary>
        /// Get the default styles for the set
        /// </summary>
        public override DisplayConfiguration DefaultDisplayConfiguration {
            get {
                // Null when no default ID is set or no style has that ID.
                return DisplayConfigurations.SingleOrDefault(s => s.ID == DefaultDisplayConfigurationId);
            }
        }

        /// <summary>
        /// Get the default styles for the set
        /// </summary>
        public virtual NailboardDisplayConfiguration NailboardDefaultDisplayConfiguration
        {
            get
            {
                // Null when there is no default or the default is not a nailboard style.
                return DefaultDisplayConfiguration as NailboardDisplayConfiguration;
            }
        }
    }
}

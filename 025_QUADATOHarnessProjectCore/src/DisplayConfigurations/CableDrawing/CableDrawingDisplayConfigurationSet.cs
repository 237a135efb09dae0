/*
 * Keeps a set's cable drawing display configurations in one serialized list and runs the base
 * set's create, add, remove, lookup and clone operations on it. Add and remove accept only cable
 * drawing configurations, returning false for any other type and true otherwise. Lookups by ID,
 * including the default configuration, use SingleOrDefault, so they yield null when nothing
 * matches and throw when two entries share the ID. Clone fills a new list with per-entry clones
 * instead of sharing the entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing
{
    [System.Serializable]
    [SerializedClass("cabledrawingStyleSet")]
    public class CableDrawingDisplayConfigurationSet : DisplayConfigurationSet
    {
        /// <summary>
        /// Persisted under the key styles; it is the store read and written by all members of this
        /// set.
        /// </summary>
        [SerializedAttribute("styles")]
        protected CableDrawingStyleList _styles;

        public CableDrawingDisplayConfigurationSet()
        {
            _styles = new CableDrawingStyleList();
        }

        public override DisplayConfiguration Create(string Name)
        {
            var newStyle = new CableDrawingDisplayConfiguration()
            {
                Name = Name
            };
            // Appended without any name check, so two entries may carry the same name.
            _styles.Add(newStyle);
            return newStyle;
        }

        public override object Clone()
        {
            var clone = new CableDrawingDisplayConfigurationSet();
            clone._styles = new CableDrawingStyleList();
            // Each entry goes through its own Clone, so the copy's list holds different objects
            // from this set's list.
            _styles.ForEach(cds =>
            {
                clone._styles.Add((CableDrawingDisplayConfiguration)cds.Clone());
            });
            clone.DefaultDisplayConfigurationId = _defaultDisplayConfigurationID;
            return clone;
        }

        public override bool AddDisplayConfiguration(DisplayConfiguration Style)
        {
            if (!(Style is CableDrawingDisplayConfiguration))
                return false;

            // Contains uses the type's Equals; an entry already present is not added twice, yet
            // the call still returns true.
            var allreadyExisting = _styles.Contains(Style as CableDrawingDisplayConfiguration);

            if (!allreadyExisting)
                _styles.Add(Style as CableDrawingDisplayConfiguration);

            return true;
        }

        public override bool RemoveStyle(DisplayConfiguration Style)
        {
            if (!(Style is CableDrawingDisplayConfiguration))
                return false;

            var existing = _styles.Contains(Style as CableDrawingDisplayConfiguration);

            if (existing)
                _styles.Remove(Style as CableDrawingDisplayConfiguration);

            return true;
        }

        public override DisplayConfiguration GetDisplayConfiguration(GUIDVer Id)
        {
            return _styles.SingleOrDefault(s => s.ID == Id);
        }

        public virtual CableDrawingDisplayConfiguration CableDrawingDefaultDisplayConfiguration
        {
            get
            {
                return DefaultDisplayConfiguration as CableDrawingDisplayConfiguration;
            }
        }

        public override IEnumerable<DisplayConfiguration> DisplayConfigurations
        {
            get
            {
                // ConvertAll builds a new list on every read, so adding to or removing from the
                // result leaves the set unchanged.
                return _styles.ConvertAll(Style => (DisplayConfiguration)Style);
            }
        }

        public override DisplayConfiguration DefaultDisplayConfiguration
        {
            get
            {
                return DisplayConfigurations.SingleOrDefault(s => s.ID == DefaultDisplayConfigurationId);
            }
        }
    }

    /// <summary>
    /// Gives the style list its own serialized class name, cdtlist.
    /// </summary>
    [SerializedClass("cdtlist")]
    public class CableDrawingStyleList : List<CableDrawingDisplayConfiguration>
    {
    }
}

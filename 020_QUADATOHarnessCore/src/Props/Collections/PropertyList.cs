using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Props.Collections
{
    [Serializable]
    [SerializedClass("proplist")]
    public class PropertyList : List<Property>, IUpdatableReportable<Property>, ICustomSerializable
    {
        public EventHandler NotifyChange;

        /// <summary>
        /// Renames properties in place so later duplicates get indexed names; the first occurrence
        /// keeps its name. Each generated name is recorded too, so it is not reused.
        /// </summary>
        public static void IndexPropertiesWithSameName(IEnumerable<Property> properties)
        {
            var alreadyExistingNames = new List<string>();
            foreach (var p in properties)
            {
                if (alreadyExistingNames.Contains(p.PropDef.Name))
                {
                    p.PropDef.Name = StringUtils.GenerateNameWithIndex(p.PropDef.Name, alreadyExistingNames);
                }

                alreadyExistingNames.Add(p.PropDef.Name);
            }
        }

        /// <summary>
        /// Invokes the handlers subscribed to NotifyChange.
        /// </summary>
        public void InvokeNotifyChange()
        {
            NotifyChange?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Lookup uses reference equality (==) on PropDef and returns the first match or null; the
        /// scan is linear.
        /// </summary>
        public Property this[PropDef propertyDefinition]
        {
            get
            {
                foreach (var property in this)
                {
                    if (property.PropDef == propertyDefinition)
                    {
                        return property;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gives properties that share a name distinct names (019 PropsUpgrade 9001 -> 9002): the first keeps its
        /// name, the next ones get " (2)", " (3)", ... (a number no other property name takes). Names compare
        /// without case.
        /// </summary>
        public static void IndexPropsWithSameName(IEnumerable<Property> props)
        {
            if (props == null) return;
            var taken = new HashSet<string>(props.Where(p => p?.PropDef?.Name != null).Select(p => p.PropDef.Name), StringComparer.CurrentCultureIgnoreCase);
            var seen = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
            foreach (Property p in props)
            {
                string name = p?.PropDef?.Name;
                if (name == null || seen.Add(name)) continue;
                int i = 2;
                while (taken.Contains(name + " (" + i + ")")) i++;
                // A definition of its own: PropDefArray hands out shared definitions for registered names.
                var id = new PropID(p.PropDef);
                id.Name = name + " (" + i + ")";
                p.PropDef = new PropDef(id);
                taken.Add(id.Name);
                seen.Add(id.Name);
            }
        }

        /// <summary>
        /// The first property whose definition has this id (type, name and unit class, as PropID.Equals compares
        /// them), or null; 019's PECustomPCtrl keys its rows by PropID.
        /// </summary>
        public Property this[PropID id]
        {
            get
            {
                foreach (var property in this)
                {
                    if (property.PropDef != null && id.Equals((PropID)property.PropDef))
                    {
                        return property;
                    }
                }

                return null;
            }
        }

        public Property this[FLEX_PROPERTY propertyName]
        {
            get
            {
                var propDef = PropDefArray.Instance[propertyName];
                foreach (var property in this)
                {
                    if (property.PropDef == propDef)
                    {
                        return property;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Checks once whether a property with the same PropDef is already present. If so, the name
        /// is extended once, giving e.g. "Len [1]". The added property is changed in place, not
        /// cloned.
        /// </summary>
        public void AddUniqueRange(PropertyList propertyList)
        {
            foreach (var propertyToAdd in propertyList)
            {
                if (this[propertyToAdd.PropDef] != null)
                {
                    propertyToAdd.PropDef.Name += " [1]";
                }
                Add(propertyToAdd);
            }
        }

        public PropertyList Clone()
        {
            var result = new PropertyList();
            foreach (var prop in this)
            {
                result.Add(prop.Clone());
            }
            return result;
        }

        /// <summary>
        /// Adds the property, or replaces an existing property with the same definition at its position.
        /// </summary>
        /// <param name="property">Property to add or to replace the existing one with.</param>
        public bool AddPropertySafe(Property property)
        {
            // Returns false only for a null property or definition; true means added or replaced.
            var foundExisting = false;
            if (property == null || property.PropDef == null)
            {
                return foundExisting;
            }

            var existingProperty = this[property.PropDef];
            if (existingProperty != null)
            {
                // Equals is used here while the indexer uses ==, so both must agree for the index
                // to be found.
                var index = FindIndex(p => p.PropDef.Equals(existingProperty.PropDef));
                // Insert before Remove keeps the new property at the old position; the old item is
                // shifted one place forward and then removed.
                Insert(index, property);
                Remove(existingProperty);
            }
            else
            {
                Add(property);
            }

            return true;
        }

        public void Delete(Property property)
        {
            Remove(property);
        }

        public Property AddEmptyItem()
        {
            // New items are scalar string properties named "<Custom>:<n>"; they do not support
            // intervals.
            var p = new Property(new PropDef(UNIT_CLASS.NUMBER, FindNewUserDefinedPropertyNameWithHighestAvailableIndex(),
                PROP_TYPE.STRING));
            p.ValueHolder.IntervalSupp = INTERVAL_SUPPORT.NO_INTERVAL;
            Add(p); 
            return p;
        }

        private string FindNewUserDefinedPropertyNameWithHighestAvailableIndex()
        {
            var newPropName = LRS.Instance["Custom", "Custom"]+":";
            var highestIndex = 0;
            foreach (var p in this)
            {
                if (p.PropDef.Name.StartsWith(newPropName))
                {
                    try
                    {
                        // Takes the text after the first ':' only. Names whose suffix is not a
                        // number are skipped by the empty catch.
                        var index = int.Parse(p.PropDef.Name.Split(':')[1]);
                        if (index > highestIndex)
                        {
                            highestIndex = index;
                        }
                    }
                    catch
                    {
                        //name doesn't have valid format
                    }
                }
            }

            // One above the highest index found, e.g. Custom:3 and Custom:7 give Custom:8; gaps
            // are never reused.
            return newPropName + (highestIndex + 1);

        }

        #region IUpdateable<Property> Members

        public IEnumerable<Property> Iterator
        {
            get { return this; }
        }

        /// <summary>
        /// Event to trigger "node data has been changed" action
        /// </summary>
        public event EventHandler DataChanged;

        public void OnDataChange()
        {
            DataChanged?.Invoke(this, new EventArgs());
        }

        #endregion

        #region ICustomSerializable Members

        public void BeforeSerialize()
        {
        }

        public void AfterSerialize() 
        {
        }

        public void BeforeDeserialize()
        {
        }

        public void AfterDeserialize()
        {
            // Renames duplicates loaded from storage so names in the list are unique again.
            IndexPropertiesWithSameName(this);
        }

        public bool ShouldSerialize(string fieldName)
        {
            return true;
        }
        #endregion
    }
}

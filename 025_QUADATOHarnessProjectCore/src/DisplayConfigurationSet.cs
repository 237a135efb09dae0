/*
 * Defines the common base for a set of display configurations: adding, removing, creating and
 * looking up configurations, plus cloning, are left to subclasses. Only the default
 * configuration's ID is kept here, in a serialized field that subclasses can read directly.
 */
using System.Collections.Generic;
using System;

using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.ProjectCore
{
    public abstract class DisplayConfigurationSet : IDisplayConfigurationSet, ICloneable
    {
        /// <summary>
        /// Persisted under a serialization key that differs from the field name, so renaming the
        /// key would stop older saved data from loading this value.
        /// </summary>
        [
            Serialized("defaultNailboardStyle")
        ]
        protected GUIDVer _defaultDisplayConfigurationID;

        #region IDisplayConfigurationSet Members

        public abstract bool AddDisplayConfiguration(DisplayConfiguration displayConfiguration);

        public abstract bool RemoveStyle(DisplayConfiguration Style);

        public abstract DisplayConfiguration Create(string Name);

        public abstract DisplayConfiguration GetDisplayConfiguration(GUIDVer Id);

        public abstract IEnumerable<DisplayConfiguration> DisplayConfigurations { get; }

        public abstract DisplayConfiguration DefaultDisplayConfiguration { get; }

        /// <summary>
        /// Reads and writes the field with no check that the ID belongs to a configuration in this
        /// set.
        /// </summary>
        public virtual GUIDVer DefaultDisplayConfigurationId
        {
            get { return this._defaultDisplayConfigurationID; }
            set { this._defaultDisplayConfigurationID = value; }
        }
        #endregion


        #region ICloneable Members

        public abstract object Clone();

        #endregion
    }
}

/*
 * Manages a set of display configurations by creating them by name, looking them up by GUIDVer,
 * adding and removing them, and tracking a default by its ID.
 */
using QUADATO.Harness.Core.Common;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore
{
    public interface IDisplayConfigurationSet
    {
        DisplayConfiguration Create(string Name);
        DisplayConfiguration GetDisplayConfiguration(GUIDVer Id);
        GUIDVer DefaultDisplayConfigurationId { get; set; }
        IEnumerable<DisplayConfiguration> DisplayConfigurations { get; }
        DisplayConfiguration DefaultDisplayConfiguration { get; }

        /// <summary>
        /// Add and remove both report their outcome as a bool rather than throwing through the
        /// signature.
        /// </summary>
        bool AddDisplayConfiguration(DisplayConfiguration Style);
        bool RemoveStyle(DisplayConfiguration Style);
    }
}

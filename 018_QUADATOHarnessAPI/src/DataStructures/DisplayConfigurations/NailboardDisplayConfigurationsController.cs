/*
 * Specializes the generic display configuration controller for the current project's nailboard
 * configurations. It supplies the nailboard type tag, the "hxndc" import extension, the core
 * configuration set, a list of wrappers and a lookup by ID.
 */
using System.Collections.Generic;
using System.Linq;

using Hpdc = QUADATO.Harness.ProjectCore;
using Hpcc = QUADATO.Harness.ProjectCore.DisplayConfigurations.Common;
using Hpcs = QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using Hpc = QUADATO.Harness.Core.Common;
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.DataStructures.DisplayConfigurations
{
    /// <summary>
    /// Class that provides access to the harness display configurations.
    /// </summary>
    public class NailboardDisplayConfigurationsController : DisplayConfigurationsController<NailboardDisplayConfiguration>
    {
        internal NailboardDisplayConfigurationsController() { }

        internal override ApiDisplayConfigurationType DisplayConfigurationType
        {
            get { return ApiDisplayConfigurationType.Nailboard; }
        }

        internal override string ImportDisplayConfigurationFileExt
        {
            get { return "hxndc"; }
        }

        internal override List<NailboardDisplayConfiguration> GetDisplayConfigurations()
        {
            // A new NailboardDisplayConfiguration wrapper is built for each core configuration on
            // every call, so the list is a fresh snapshot.
            return CurrentProject.NailboardDisplayConfigurationSet.NailboardDisplayConfigurations
                                 .Select(d => new NailboardDisplayConfiguration(d)).ToList();
        }

        internal override Hpdc.DisplayConfigurationSet GetDisplayConfigurationSet() => CurrentProject.NailboardDisplayConfigurationSet;

        /// <summary>
        /// Compares each configuration's ID string with the given id exactly; FirstOrDefault
        /// returns null when none matches.
        /// </summary>
        internal override Hpdc.DisplayConfiguration GetHarnessDisplayConfiguration(string id) 
            => CurrentProject.NailboardDisplayConfigurationSet.NailboardDisplayConfigurations.FirstOrDefault(c => c.ID.ToString() == id);
    }
}

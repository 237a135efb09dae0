/*
 * Keeps one flag entry per output document type, as long as entries are added through these
 * methods, which look up the type before adding. The Output and Mandatory flags are combined
 * bitwise. Mandatory implies Output and protects it: adding Mandatory also sets Output, and
 * clearing Output is refused on a mandatory entry. The Output and Mandatory properties are live
 * queries over the current entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.Core.EPIS
{
    public class OutpuDocumentSettingsList : List<OutputDocumentSettings>
    {
        /// <summary>
        /// Evaluated lazily, so each enumeration reflects the list at that moment.
        /// </summary>
        public IEnumerable<OutputDocumentTypes> Output => this.Where(p => p.Settings.HasFlag(OutputDocumentSetting.Output)).Select(p => p.Type);

        public IEnumerable<OutputDocumentTypes> Mandatory => this.Where(p => p.Settings.HasFlag(OutputDocumentSetting.Mandatory)).Select(p => p.Type);

        /// <summary>
        /// Removes whole mandatory entries, including their Output flag, instead of clearing only
        /// the Mandatory bit.
        /// </summary>
        public void ClearMandatory()
        {
            RemoveAll(p => p.Settings.HasFlag(OutputDocumentSetting.Mandatory));
        }

        /// <summary>
        /// True adds or ORs in the flag, and false clears it under ClearFlag's rules.
        /// </summary>
        public void AddOrUpdateFlag(OutputDocumentTypes type, OutputDocumentSetting flag, bool flagBitValue)
        {
            if (flagBitValue)
            {
                AddOrUpdateFlag(type, flag);
            }
            else
            {
                ClearFlag(type, flag);
            }
        }

        public void AddOrUpdateFlag(OutputDocumentTypes type, OutputDocumentSetting flag)
        {
            // An existing entry gets the flag OR-ed in; a new entry starts with only the given
            // flag. Mandatory implies Output, so a mandatory document is also selected for export.
            if (flag == OutputDocumentSetting.Mandatory)
            {
                // For example, an entry with Output that receives Mandatory ends up with Output
                // and Mandatory.
                flag |= OutputDocumentSetting.Output;
            }
            var outputDocumentSetting = Find(p => p.Type == type);
            if (outputDocumentSetting != null)
            {
                outputDocumentSetting.Settings |= flag;
            }
            else
            {
                Add(new OutputDocumentSettings(type, flag));
            }
        }

        /// <summary>
        /// Adds a placeholder entry with no flags. Output and Mandatory skip it, and Clone drops
        /// it.
        /// </summary>
        public void AddType(OutputDocumentTypes type)
        {
            // check for already existing type and skip such
            if (Find(p => p.Type == type) != null)
            {
                return;
            }

            Add(new OutputDocumentSettings(type, OutputDocumentSetting.None));
        }

        /// <summary>
        /// Nothing happens when the type has no entry, and an entry left with no flags stays in the
        /// list. For example, on an Output and Mandatory entry, clearing Output is ignored, while
        /// clearing Mandatory leaves Output set.
        /// </summary>
        public void ClearFlag(OutputDocumentTypes type, OutputDocumentSetting flag)
        {
            var outputDocumentSetting = Find(p => p.Type == type);
            if (outputDocumentSetting == null)
            {
                return;
            }

            if (flag == OutputDocumentSetting.Output && outputDocumentSetting.Settings.HasFlag(OutputDocumentSetting.Mandatory))
            {
                return;
            }

            outputDocumentSetting.Settings &= ~(flag);
        }

        public void RemoveType(OutputDocumentTypes type)
        {
            var outputDocumentSetting = Find(p => p.Type == type);
            if (outputDocumentSetting == null)
            {
                return;
            }

            Remove(outputDocumentSetting);
        }

        public bool Contains(OutputDocumentTypes type, OutputDocumentSetting flag)
        {
            return this.Any(p => p.Type.Equals(type) && p.Settings.HasFlag(flag));
        }

        public void AddOrUpdateFlagRange(IEnumerable<OutputDocumentTypes> types, OutputDocumentSetting flag)
        {
            foreach (var outputDocumentTypese in types)
            {
                AddOrUpdateFlag(outputDocumentTypese, flag);
            }
        }

        /// <summary>
        /// Drops every entry without the Output bit.
        /// </summary>
        public void RemoveFalseOutputs()
        {
            this.RemoveAll(p => !p.Settings.HasFlag(OutputDocumentSetting.Output));
        }
    }

    /// <summary>
    /// A mutable class whose instances are found and changed in place by the list methods.
    /// </summary>
    public class OutputDocumentSettings
    {
        public OutputDocumentSetting Settings { get; set; }
        public OutputDocumentTypes Type { get; set; }

        public OutputDocumentSettings(OutputDocumentTypes type, OutputDocumentSetting settings)
        {
            Type = type;
            Settings = settings;
        }
    }
}

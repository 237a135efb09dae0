/*
 * Project header values for an export. They are either set field by field or built from a name, a
 * modification time and an editor, and can be combined with another instance.
 */
using System;
using System.Dynamic;
using System.Globalization;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    public class WCRProjectConfig {
        public string Name { get; set; }
        public string ChangeDate { get; set; }
        public string ChangeTime { get; set; }
        public string Editor { get; set; }
        public string CompanyCity { get; set; }
        public string CompanyName { get; set; }
        public string CompanyStreet { get; set; }
        public string Project { get; set; }
        public string Variant { get; set; }

        public WCRProjectConfig() {

        }

        public WCRProjectConfig(string name, DateTime modified, string editor) {
            Name = name;
            // Invariant culture keeps the date and time text the same under every machine locale.
            ChangeDate = modified.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo);
            ChangeTime = modified.ToString("HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            Editor = editor;
        }

        public WCRProjectConfig MergeProjConfig(WCRProjectConfig foreignCfg) {
            var retVal = new WCRProjectConfig();
            // With no other config, merging the empty copy with this instance returns a
            // field-by-field copy of this instance.
            if(foreignCfg == null) {
                return retVal.MergeProjConfig(this);
            }
            // This instance wins for each field, and the other only fills nulls. An empty string
            // counts as set, because ?? checks only for null.
            retVal.Name = Name ?? foreignCfg.Name;
            retVal.ChangeDate = ChangeDate ?? foreignCfg.ChangeDate;
            retVal.ChangeTime = ChangeTime ?? foreignCfg.ChangeTime;
            retVal.Editor = Editor ?? foreignCfg.Editor;
            retVal.CompanyCity = CompanyCity ?? foreignCfg.CompanyCity;
            retVal.CompanyName = CompanyName ?? foreignCfg.CompanyName;
            retVal.CompanyStreet = CompanyStreet ?? foreignCfg.CompanyStreet;
            retVal.Project = Project ?? foreignCfg.Project;
            retVal.Variant = Variant ?? foreignCfg.Variant;
            return retVal;
        }
    }
}

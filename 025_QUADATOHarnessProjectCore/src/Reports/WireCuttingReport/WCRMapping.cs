/*
 * Maps an output property name to the PropMapping template that produces its value for a report
 * entry.
 */
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Report;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    public class WCRMapping {
        private readonly Dictionary<string, PropMapping> _mappings;

        public WCRMapping() {
            _mappings = new Dictionary<string, PropMapping>();
        }

        public void AddPropertyMapping(string propName, PropMapping mapping) {
            // Dictionary.Add throws on a duplicate name, so each name can be registered only once.
            _mappings.Add(propName, mapping);
        }

        public string GetValue(string propName, BaseReportEntry entity) {
            PropMapping mapping;
            // Unknown names and null mappings both give an empty string.
            if(!_mappings.TryGetValue(propName, out mapping) || (mapping == null)) {
                return string.Empty;
            }
            return mapping.GetValue(entity);
        }
    }
}

/*
 * Builds a text template from literal text, dates and property placeholders, then fills it for
 * each report entry. Each AppendProperty writes a composite-format slot "{n}", where n is that
 * key's index in the key list, so GetValue can hand the looked-up values to string.Format in key
 * order.
 */
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    public class PropMapping {
        private readonly StringBuilder _format;
        private readonly List<string> _propKeys;
        //if all properties are empty then the whole output of GetValue will be empty string
        private readonly bool _resetWhenEmpty;

        public PropMapping(bool resetWhenEmpty = false) {
            _format = new StringBuilder();
            _propKeys = new List<string>();
            _resetWhenEmpty = resetWhenEmpty;
        }

        public void AppendProperty(string propName) {
            // Example: AppendText("W-"), then AppendProperty("Name"), then AppendCounter() gives
            // the format "W-{0}{1}" with the keys Name and WcrCounter.
            AppendText("{" + _propKeys.Count + "}");
            _propKeys.Add(propName);
        }

        public void AppendText(string text) {
            _format.Append(text);
        }

        /// <summary>
        /// The date is rendered when the template is built, not each time GetValue runs.
        /// </summary>
        public void AppendDate(string format) {
            AppendText(DateTime.Now.ToString(format));
        }

        public void AppendCounter() {
            AppendProperty("WcrCounter");
        }

        public string GetValue(ProjectCore.Report.BaseReportEntry entity) {
            var propVals = _propKeys.Select(propKey => GetPropDisplayVal(entity, propKey)).ToArray();
            // With no property keys the flag has no effect; otherwise the format "W-{0}" with an
            // empty value yields "" instead of "W-".
            if(_resetWhenEmpty && propVals.Length > 0) { 
                if(propVals.All(s => string.IsNullOrEmpty(s.ToString()))) {
                    return "";
                }
            }
            return string.Format(_format.ToString(), propVals);
        }

        private static object GetPropDisplayVal(Report.BaseReportEntry entity, string propKey) {
            // A missing entity, property table or key gives an empty string. A blank display value
            // falls back to the raw value string.
            if((entity == null) || (entity.Properties == null)) {
                return string.Empty;
            }
            Core.Props.Property prop;
            if(!entity.Properties.TryGetValue(propKey, out prop)) {
                return string.Empty;
            }
            var retVal = prop.GetDisplayValue();
            if(retVal.IsNullOrWhiteSpace()) {
                retVal = prop.ValueString();
            }
            return retVal ?? string.Empty;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Properties;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport {
    public class WCRConfig {
        private readonly Dictionary<EndTreatment, string> _endTreatmentMapping;

        /// <summary>
        /// Default constructor
        /// </summary>
        public WCRConfig() {
            // Every end treatment starts mapped to its numeric enum value, e.g. a member with
            // value 2 maps to "2", until the XML definition overrides it.
            _endTreatmentMapping = new Dictionary<EndTreatment, string>();
            foreach(EndTreatment endTreatment in Enum.GetValues(typeof(EndTreatment))) {
                _endTreatmentMapping.Add(endTreatment, ((int)endTreatment).ToString());
            }
        }

        public WCRMachineType MachineType { get; set; }

        public WCRProjectConfig ProjectProperties { get; set; }

        public WCRLimits LimitsOptions { get; set; }

        public WCRSortingFilter SortingOptions { get; set; }
        public WCRMapping PropertyMapping { get; set; }
        public WCRFileIOConfig FileOptions { get; set; }
        public WCRUnits UnitsOptions { get; set; }
        /// <summary>
        /// Used for attaching new reports via AddReports()
        /// </summary>
        public List<ReportSource> WCRDataSources { get; set; }
        public IMachineConfig MachineSpecific { get; set; }

        /// <summary>
        /// This method load a XML @filepath to XML document with validation against built-in WireCuttingConfig.xsd
        /// </summary>
        /// <param name="filepath">Path to XML file</param>
        /// <returns>NULL if XML cannot be parsed, does not contain correct namespace, or it is not valid against xsd in resources</returns>
        static private XDocument LoadXML(string filepath) {
            var errors = false;
            const string ns = @"http://HarnessProD.quadato.eu";
            var schemas = new XmlSchemaSet();

            // The schema is read from the embedded resource, so validation never depends on a file
            // next to the config.
            using(var sreader = new StringReader(Resources.WireCuttingConfig))
            using(var reader = XmlReader.Create(sreader)) {
                schemas.Add(ns, reader);
                using(var stream = new FileStream(filepath, FileMode.Open, FileAccess.Read))
                using(var file = new StreamReader(stream)) {
                    XDocument doc;
                    try {
                        // Only malformed XML is turned into a null result; a missing file or an
                        // access error still throws from the FileStream.
                        doc = XDocument.Load(file);
                    } catch(XmlException) {
                        return null;
                    }
                    // A root in another default namespace is rejected before validation, since the
                    // schema set holds only this namespace.
                    if((doc.Root == null) || (doc.Root.GetDefaultNamespace().NamespaceName != ns)) {
                        return null;
                    }
                    // Validation errors are logged and collected rather than thrown, so every
                    // problem in the file is reported in one pass.
                    doc.Validate(schemas, (sender, e) => { Log.Error(e.Message); errors = true; });
                }
                // The file is loaded a second time for the valid case, so changes to the file
                // between the two reads are not validated.
                return (errors) ? null : XDocument.Load(filepath);
            }
        }

        /// <summary>
        /// Creates the configuration object load from XML file
        /// </summary>
        /// <param name="filepath">The full path to config file. You can omit the optional attributes in it to keep default values.
        /// If you encounter an error check the grammar against the schema in Resources/WireCuttingConfig.xsd</param>
        public static WCRConfig LoadFromXML(string filepath) {
            var xDoc = LoadXML(filepath);
            if(xDoc == null) {
                return null;
            }
            var xs = new XmlSerializer(typeof(WireCuttingConfig));
            var configuration = (WireCuttingConfig)xs.Deserialize(xDoc.CreateReader());
            var adapter = WCRFactory.GetConfigurationAdapter(configuration.Item.MachineType);
            return adapter.GetConfig(configuration);
        }

        /// <summary>
        /// A null entry in the definition overwrites the numeric default with null for that
        /// treatment.
        /// </summary>
        public void LoadEndTreatmentMapping(EndTreatmentDefinition def) {
            AddEndTreatmentMapping(EndTreatment.Crimp, def.Crimp);
            AddEndTreatmentMapping(EndTreatment.Custom, def.Custom);
            AddEndTreatmentMapping(EndTreatment.Cut, def.Cut);
            AddEndTreatmentMapping(EndTreatment.NotDefined, def.NotDefined);
            AddEndTreatmentMapping(EndTreatment.Strip, def.Strip);
        }

        public string GetEndTreatmentVal(EndTreatment et) {
            string retVal;
            // Any treatment without an entry falls back to the Cut value.
            return _endTreatmentMapping.TryGetValue(et, out retVal) ? retVal : _endTreatmentMapping[Reports.WireCuttingReport.ObjectModel.EndTreatment.Cut];
        }

        private void AddEndTreatmentMapping(EndTreatment key, string val) {
            _endTreatmentMapping[key] = val;
        }
    }
}

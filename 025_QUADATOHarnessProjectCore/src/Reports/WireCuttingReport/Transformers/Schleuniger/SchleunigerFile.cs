/*
 * Collects processed wires grouped by wire name and writes them as one XML document. The
 * transformer calls AddWireItem for each wire. Write then adds the header elements and an
 * end-treatment table, followed by a project element whose bundles come from GetBundlestructure.
 * Bundling follows the configured maximum number of wires per bundle and the split-by-wire-type
 * option. Each wire element carries its length, its two connections and an endless print text.
 * Nothing is written until Write, which returns the XML writer's result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Serialization.Writers;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Schleuniger
{
    public class SchleunigerFile
    {
        private const string INTERFACE_REVISION = "1.0";
        private const string MANUFACTURING_LEVEL = "1";
        private const string MANUFACTURING_LEVEL_DESC = "Dummy-ManufacturingLevel";

        protected readonly string _dir;
        protected readonly string _fileName;
        protected XMLWriter _xmlWriter;
        protected WCRConfig _config;
        /// <summary>
        /// Wires per wire name; each key becomes one article element that takes its color and
        /// cross-section from the first wire in the list.
        /// </summary>
        protected Dictionary<string, List<ProcessedItem>> _articles;

        public SchleunigerFile(WCRConfig config)
        {
            _config = config;
            _dir = config.FileOptions.DirTarget;
            _fileName = config.FileOptions.Name;
            // The output file is the configured name plus .xml, in the target directory.
            this._xmlWriter = new XMLWriter(Path.Combine(_dir, _fileName + ".xml"), "WiresForSchleuniger");
            _articles = new Dictionary<string, List<ProcessedItem>>();
        }

        /// <summary>
        /// Appends to the list for the wire's name and creates the list on first use, so wires of
        /// one name stay in the order they were added.
        /// </summary>
        public void AddWireItem(ProcessedItem item)
        {
            var key = item.Wire.Name;
            List<ProcessedItem> items;

            if (_articles.TryGetValue(key, out items))
            {
                items.Add(item);
            }
            else
            {
                items = new List<ProcessedItem>() { item };
                _articles.Add(key, items);
            }
        }

        public bool Write()
        {
            // Header elements are added before the project element.
            AddProjectHeader();
            var project = GetNewProject();
            foreach (var element in GetBundlestructure(_articles, _config))
            {
                project.Add(element);
            }
            this._xmlWriter.AddLastElement(project);
            return this._xmlWriter.Write();
        }

        private void AddProjectHeader()
        {
            this._xmlWriter.AddLastElement(new XElement("processor", "QUADATO Harness proD"));
            this._xmlWriter.AddLastElement(new XElement("interfaceRevision", INTERFACE_REVISION));
            this._xmlWriter.AddLastElement(new XElement("processorVersion", Utils.GetAssemblyVersionString()));
            this._xmlWriter.AddLastElement(new XElement("processorSerial", Lamparna.Instance.GetLicensedCustommerName()));
            this._xmlWriter.AddLastElement(new XElement("processingDate", DateTime.UtcNow.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo)));
            this._xmlWriter.AddLastElement(new XElement("processingUTC", DateTime.UtcNow.ToString("HH:mm:ss", DateTimeFormatInfo.InvariantInfo)));
            this._xmlWriter.AddLastElement(new XElement("manufacturingLevel", new XElement("level", MANUFACTURING_LEVEL),
                                                                              new XElement("description", MANUFACTURING_LEVEL_DESC)));

            AddEndTreatmentDefinition();
        }

        /// <summary>
        /// Lists each EndTreatment value with its numeric id and name; the wire treatment elements
        /// use the same numbers.
        /// </summary>
        private void AddEndTreatmentDefinition()
        {
            var keyValuePairs = new XElement("wireEnds");
            foreach (EndTreatment item in Enum.GetValues(typeof(EndTreatment)))
            {
                keyValuePairs.Add(new XElement("wireEndKey",
                                               new XAttribute("id", (int)item),
                                               new XAttribute("description", item.ToString())));
            }
            this._xmlWriter.AddLastElement(keyValuePairs);
        }

        private XElement GetNewProject()
        {
            var project = new XElement("project");
            project.Add(new XElement("name", _config.ProjectProperties.Name));
            project.Add(new XElement("changeDate", _config.ProjectProperties.ChangeDate));
            project.Add(new XElement("changeTime", _config.ProjectProperties.ChangeTime));
            project.Add(new XElement("companyCity", _config.ProjectProperties.CompanyCity));
            project.Add(new XElement("companyName", _config.ProjectProperties.CompanyName));
            project.Add(new XElement("companyStreet", _config.ProjectProperties.CompanyStreet));
            project.Add(new XElement("editor", _config.ProjectProperties.Editor));
            return project;
        }

        /// <summary>
        /// Returns the bundle elements; the list is empty when there are no articles or no config.
        /// </summary>
        private static IEnumerable<XElement> GetBundlestructure(Dictionary<string, List<ProcessedItem>> articles, WCRConfig config)
        {
            var list = new List<XElement>();
            if (articles.IsNullOrEmpty() || config == null)
            {
                return list;
            }

            var maxCount = config.SortingOptions.MaxWireCountPerBundle;
            var bundleUpByWireType = config.SortingOptions.BundleUpByWireType;
            XElement elementBundle;
            XElement elementArticle;

            //wenn nicht gebündelt werden soll, werden alle Leitungen in ein Bündel gelegt
            switch (maxCount)
            {
                // A maximum of 0 means no bundling: one bundle with ID 0 holds every article, and
                // wire enclosure IDs run on across articles, e.g. 0 and 1 for two wires of A, then
                // 2 for one wire of B.
                case 0:
                    {
                        elementBundle = GetNewBundle(0);
                        int wireCounter = 0;
                        foreach (var item in articles)
                        {
                            elementArticle = GetNewArticle(item.Key, item.Value[0].Wire);
                            foreach (var wire in item.Value)
                            {
                                elementArticle.Add(GetWireStrusture(wire, wireCounter++, config));
                            }
                            elementBundle.Add(elementArticle);
                        }
                        list.Add(elementBundle);
                        return list;
                    }
            }

            //der else-case ist die Komplizierung, in der der Wire-Count per nicht-leerem Bündel gezählt wird
            var bundleCounter = 1;                      // von Schleuniger zwingend vorgegeben, 1-basiert
            int wireCount = 0;
            bool isFirstWithWires = true;
            var splitWireTypes = bundleUpByWireType;
            elementBundle = GetNewBundle(bundleCounter++);
            foreach (var item in articles)
            {
                elementArticle = GetNewArticle(item.Key, item.Value[0].Wire);

                //wenn es nicht die letzte Kombination war, und das nun kommende Bundel nicht mehr gefüllt ist,
                //wird mit einem neuen Bündel weiter gemacht
                if (splitWireTypes && !isFirstWithWires && !elementBundle.Descendants("wire").IsEmpty())
                {
                    list.Add(elementBundle);
                    elementBundle = GetNewBundle(bundleCounter++);
                    wireCount = 0;
                }

                foreach (var wire in item.Value)
                {
                    elementArticle.Add(GetWireStrusture(wire, wireCount, config));

                    wireCount++;
                    // A full bundle is closed together with the partial article, and the remaining
                    // wires of that article continue in a fresh article element in the next
                    // bundle. Example with a maximum of 3 and no splitting: article A with 4 wires
                    // and B with 2 wires give bundle 1 with A's wires 0 to 2, and bundle 2 with
                    // A's fourth wire as 0 and B's wires as 1 and 2.
                    if (wireCount == maxCount)
                    {
                        elementBundle.Add(elementArticle);
                        list.Add(elementBundle);
                        elementBundle = new XElement("bundle", new XAttribute("ID", bundleCounter++));
                        elementArticle = GetNewArticle(item.Key, item.Value[0].Wire);
                        wireCount = 0;
                    }
                }

                //falls ein paar Elemente noch nicht als Bündel abgelege sind
                //werden sie eingeschoben, die paar haben dann nicht die max-Anzahl, machen aber nichts
                if (!elementArticle.Descendants("wire").IsEmpty())
                {
                    elementBundle.Add(elementArticle);
                }

                isFirstWithWires = false;
            }

            //falls splitWireTypes eingeschoben war, kann am Ende in diesem Bündel noch gar nichts sein
            //nur wenn hinten dran wirklich noch ein Draht hängt, wird es auch eingebunden
            if (!elementBundle.Descendants("wire").IsEmpty())
            {
                list.Add(elementBundle);
            }

            return list;
        }

        private static XElement GetNewBundle(int ID)
        {
            return new XElement("bundle", new XAttribute("ID", ID));
        }

        private static XElement GetNewArticle(string ID, Wire wire)
        {
            var elementArticle = new XElement("article", new XAttribute("articleNumber", ID));
            elementArticle.Add(new XElement("color", wire.ColorCode));
            elementArticle.Add(new XElement("xsection", wire.CoreSize.StrVal));
            return elementArticle;
        }

        /// <summary>
        /// Builds one wire element. Each end's designation joins plant, location and device with
        /// the pin appended, and the endless print text joins both ends as start&lt;-&gt;end.
        /// </summary>
        private static XElement GetWireStrusture(ProcessedItem item, int id, WCRConfig config)
        {
            string st = item.Start.Identifier.Plant + item.Start.Identifier.Location + item.Start.Identifier.Device;
            string ST = item.End.Identifier.Plant + item.End.Identifier.Location + item.End.Identifier.Device;

            //Long Wire-Designation (A <-> B) (A,b) (A,B) je nach Einstellung
            var wireDesignation = st + item.Start.Identifier.Pin;
            var wireDesignationEnd = ST + item.End.Identifier.Pin;
            var fullDesignation = wireDesignation + " " + item.Start.Direction;
            var fullDesignationEnd = wireDesignationEnd + " " + item.End.Direction;
            var imprint = st + "<->" + ST;
            var limits = config.LimitsOptions as WCRSchleunigerLimits;
            // A missing offset counts as 0, which the clamp then raises to the minimum.
            int textOffsetStart = GetTextOffset(limits.ImprintTextOffset ?? 0, 0.02f, 0.999f, config);
            int textOffsetEnd = GetTextOffset(limits.EndlessTextOffset ?? 0, 0.03f, 0.999f, config);

            var wire = new XElement("wire", new XAttribute("enclosureID", id));
            var length = new XElement("length", item.CutLength.StrVal);
            var start = new XElement("connection", new XAttribute("number", 1));
            start.Add(new XElement("fullDesignation", wireDesignation));
            start.Add(new XElement("designation", fullDesignation));
            start.Add(new XElement("connectionPoint", item.Start.Identifier.Pin));
            start.Add(new XElement("distance", textOffsetStart));
            start.Add(new XElement("treatment", (int)item.Start.EndTreatment));
            start.Add(new XElement("direction", item.Start.Direction));
            start.Add(new XElement("directionTranslated", item.Start.DirectionTranslated));
            var end = new XElement("connection", new XAttribute("number", 2));
            end.Add(new XElement("fullDesignation", wireDesignationEnd));
            end.Add(new XElement("designation", fullDesignationEnd));
            end.Add(new XElement("connectionPoint", item.End.Identifier.Pin));
            end.Add(new XElement("distance", textOffsetStart));
            end.Add(new XElement("treatment", (int)item.End.EndTreatment));
            end.Add(new XElement("direction", item.End.Direction));
            end.Add(new XElement("directionTranslated", item.End.DirectionTranslated));
            var endlessPrint = new XElement("endlessPrintText", new XElement("designation", imprint),
                                                                new XElement("distance", textOffsetEnd));

            wire.Add(length);
            wire.Add(start);
            wire.Add(end);
            wire.Add(endlessPrint);
            return wire;
        }

        /// <summary>
        /// Clamps the input to the range from minimum to maximum, multiplies it by the ratio of the
        /// configured length unit and truncates to int; e.g. a null offset becomes 0, is clamped to
        /// 0.02, and with a ratio of 1000 gives 20.
        /// </summary>
        private static int GetTextOffset(float input, float minimum, float maximum, WCRConfig config)
        {
            var unitIndex = (int)config.UnitsOptions.LengthUnit;
            var convertionFactor = (float)UNIT_CLASS.LENGTH.ToUnitClass().Units[unitIndex].Ratio;
            float value = (input < minimum ? minimum : input > maximum ? maximum : input);
            return (int)(value * convertionFactor);
        }
    }
}

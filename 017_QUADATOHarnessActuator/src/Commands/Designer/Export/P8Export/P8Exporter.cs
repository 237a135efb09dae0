/*
 * Exports a designer's occurrences as two PXF XML files, one for devices and one for connections,
 * and optionally packs them into a single gzip stream. CreateExportXml drives the flow. It picks
 * the exportable occurrences and splits off the main ones. It builds a map from each owner to its
 * accessories, runs both lists through the PXF converters, and adds a config header with the
 * properties used before saving. The working path and designer are kept in instance fields during
 * a call, so Zip must run after both files are saved in the same call.
 */
using QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Reflection;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.Pxf;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export
{
    /// <summary>
    ///     A class that holds all methods to export a pxf file from a {@link Designer}
    /// </summary>
    public class P8Exporter
    {
        #region Fields

        /// <summary>
        /// Directory the two XML files are written to for the current call. It is the output path
        /// itself, or a temp directory when the output is an .hpdex file.
        /// </summary>
        private string _workingPath;
        private FlexDesigner _designer;

        /// <summary>
        /// Types treated as harness accessories. It must stay declared above the next field,
        /// because static initializers run in text order and the next one reads this array.
        /// </summary>
        private static readonly TypeComparer[] HarnessAccessoryTypes = GetHarnessAccessoryTypes().ToArray();

        /// <summary>
        /// Master types an encapsulated occurrence may have and still count as a harness accessory:
        /// the accessory types plus OccBundle.
        /// </summary>
        private static readonly TypeComparer[] NotEncapsulatedWithNotAllowedMaster =
            HarnessAccessoryTypes.Append(new TypeComparer(typeof(OccBundle))).ToArray();

        #endregion

        #region Methods

        /// <summary>
        /// Reads both files fully into memory, then writes them one after the other into one gzip
        /// stream. The result is a single compressed stream holding the device bytes followed by
        /// the connection bytes, not an archive with separate entries.
        /// </summary>
        internal static void ConcatAndGZip(string destination, string deviceFile, string connFile)
        {
            var resultDevice = File.ReadAllBytes(deviceFile);
            var resultConnection = File.ReadAllBytes(connFile);

            using (var fileToCompress = File.Create(destination))
            using (var zipStream = new GZipStream(fileToCompress, CompressionMode.Compress))
            {
                // Device bytes go first. Any reader that splits the stream relies on this order.
                zipStream.Write(resultDevice, 0, resultDevice.Length);
                zipStream.Write(resultConnection, 0, resultConnection.Length);
            }
        }

        /// <summary>
        /// This creates the .pxf file out of a given Flexdesigner to a given directory
        /// </summary>
        /// <param name="designer"></param>
        /// <param name="outputPath"></param>
        public void CreateExportXml(FlexDesigner designer, string outputPath)
        {
            var doZip = false;
            // An existing directory, or a path without the "hpdex" extension, is written to
            // directly. A path such as out.hpdex that is not a directory gets a temp directory
            // instead, and is later filled by Zip.
            _workingPath = outputPath;
            if (!IOTools.DirExists(_workingPath) && IOTools.GetExtension(_workingPath) == "hpdex")
            {
                _workingPath = TempFileManager.CreateTempDir();
                doZip = true;
            }

            _designer = designer;
            var exportableOccs = GetExportableOccurrences(designer).ToHashSet();
            // Main occurrences are exportable ones that have a converter and are neither assembly
            // subparts nor graphical accessories. Accessories are exported through their owner
            // instead.
            var exportableMainOccurrences = exportableOccs.Where(occ => occ.HasPxfConverter())
                                                                .WhereNot(occ => occ.IsAssemblySubpart())
                                                                .WhereNot(occ => occ.IsGraphicalAccessory())
                                                                .ToLinkedList();

            var accessories = GetExportableAccessories(exportableMainOccurrences, exportableOccs);

            // Only device items are filtered by IsPxfValid; connection items are kept as produced.
            var devices = CollectDevices(_designer, exportableMainOccurrences, accessories).Where(pxf => pxf.IsPxfValid()).ToArray();
            var connections = CollectConnections(_designer, exportableMainOccurrences, accessories).ToArray();

            // Each root declares only the properties its own items use, so the two files can carry
            // different property definitions.
            var devicesXml = CreateRoot(devices, GetUsedProperties(devices));
            var connectionsXml = CreateRoot(connections, GetUsedProperties(connections));

            // Both files must be saved before Zip, which reads them back from the working path.
            SaveXml(IOTools.Build(_workingPath, DeviceFilename), devicesXml);
            SaveXml(IOTools.Build(_workingPath, ConnectionFilename), connectionsXml);
            if (doZip)
            {
                Zip(outputPath);
            }
        }

        private static IEnumerable<PxfDevice> CollectDevices(FlexDesigner designer, IEnumerable<BaseOccurrence> exportableMainOccurrences, IDictionary<BaseOccurrence, List<BaseOccurrence>> accessories)
        {
            // Everything except wires, virtual wires and pin designations is exported as a device.
            // Function lines marked for deletion are appended, so the export also reports
            // removals.
            return CollectObjectsToExport<PxfDevice, FunctionLine>(exportableMainOccurrences, accessories, GetObjectLinesToDelete<FunctionLine>(designer), occurrence => !(occurrence is OccWire) && !(occurrence is OccVirtualWire) && !(occurrence is IOccPinDesignation));
        }

        private static IEnumerable<PxfConnection> CollectConnections(FlexDesigner designer, IEnumerable<BaseOccurrence> exportableMainOccurrences, IDictionary<BaseOccurrence, List<BaseOccurrence>> accessories)
        {
            // Wires, virtual wires and cable shield conductors become connections. Connection
            // lines marked for deletion are appended after them.
            return CollectObjectsToExport<PxfConnection, ConnectionLine>(exportableMainOccurrences, accessories, GetObjectLinesToDelete<ConnectionLine>(designer), occurrence => (occurrence is OccWire) || (occurrence is OccVirtualWire) || (occurrence is OccCablesShieldGraphCond));
        }

        private static IEnumerable<TPxfItem> CollectObjectsToExport<TPxfItem, TDataModel>(IEnumerable<BaseOccurrence> exportableMainOccurrences, IDictionary<BaseOccurrence, List<BaseOccurrence>> accessories, IEnumerable<TDataModel> objectLinesToDelete, Func<BaseOccurrence, bool> typeSelector) where TPxfItem : PxfItemBase where TDataModel : ObjectLine
        {
            // Each main occurrence is converted together with its own accessory list, looked up by
            // owner. Deleted model lines are converted without accessories, and OfType keeps only
            // items of the requested kind.
            return exportableMainOccurrences.Where(typeSelector).SelectMany(occurrence => ComposePxfData<TPxfItem>(occurrence, accessories.TryGet(occurrence))).Concat(objectLinesToDelete.SelectMany(ComposePxfData<TPxfItem>));
        }

        private static IEnumerable<TDataModel> GetObjectLinesToDelete<TDataModel>(FlexDesigner designer) where TDataModel : ObjectLine
        {
            // A missing panel model list yields no lines rather than an error.
            return designer.PlatformData.P8PanelDataModels.EmptyIfNull().OfType<TDataModel>().Where(model => model.MarkedForDeletion);
        }

        private static IEnumerable<BaseOccurrence> GetExportableOccurrences(FlexDesigner designer)
        {
            // Rapid prototype occurrences and those not flagged for P8 export are dropped. Only
            // occurrences that implement IPlatformSynchronizable remain.
            return designer.GetOrganizerOccurrences().WhereNot(occurrence => occurrence.RapidPrototype).Where(occurrence => occurrence.P8Exportable).OfType<IPlatformSynchronizable>().Cast<BaseOccurrence>();
        }

        private static Dictionary<BaseOccurrence, List<BaseOccurrence>> GetExportableAccessories(IEnumerable<BaseOccurrence> exportableMainOccurrences, HashSet<BaseOccurrence> exportableOccurrences)
        {
            // Materialized because it is enumerated twice: once for the pairs themselves and once
            // for the accessories of each accessory.
            var harnessAccessories = GetHarnessAccessories(exportableOccurrences).ToLinkedList();

            // Accessories attached to a harness accessory are credited to the same harness, one
            // level deep.
            var occurenceAccessories = harnessAccessories.SelectMany(t => GetOccurrenceAccessories(t.Item2).Select(att => Tuple.Create(t.Item1, att)));

            // Accessories found below main occurrences are kept only if they are exportable
            // themselves.
            var occurenceAccessoriesTop = GetOccurrencesAccessories(exportableMainOccurrences).Where(t => exportableOccurrences.Contains(t.Item2));

            // Duplicate pairs (the same two IDs) are removed, then the accessories are grouped by their owner.
            return harnessAccessories.Concat(occurenceAccessories).Concat(occurenceAccessoriesTop).Distinct().GroupBy(pair => pair.Item1.ID + pair.Item2.ID).Select(g => g.First()).GroupBy(t => t.Item1, t => t.Item2).ToDictionary();
        }

        private static IEnumerable<Tuple<BaseOccurrence, BaseOccurrence>> GetHarnessAccessories(IEnumerable<BaseOccurrence> exportableOccurrences)
        {
            // Pairs each graphical harness accessory with its parent harness. Labels whose first
            // top path element is a cable subpart are skipped, as are encapsulated occurrences
            // with a master of a type not allowed. Accessories without a parent harness are
            // dropped.
            return exportableOccurrences.OfTypes(HarnessAccessoryTypes).WhereNot(occ => (occ as OccLabel)?.GetTopPath_First() is IOccCablesSubpart).WhereNot(IsEncapsulatedWithNotAllowedMaster).Where(occurrence => occurrence.IsGraphicalAccessory()).Select(occurrence => Tuple.Create((BaseOccurrence)occurrence.GetParentHarness(), occurrence)).Where(t => t.Item1 != null);
        }

        private static bool IsEncapsulatedWithNotAllowedMaster(BaseOccurrence occurrence)
        {
            // Only encapsulated occurrences can fail this test; all others pass.
            if (occurrence is not BaseEncapsulatedOcc encapsulatedOcc)
            {
                return false;
            }

            var master = encapsulatedOcc.MasterOccurrence;
            var masterType = master?.GetType();

            // Returns true when the master's type matches none of the allowed master types.
            return !NotEncapsulatedWithNotAllowedMaster.Any(t => t.Match(masterType));
        }

        private static IEnumerable<Tuple<BaseOccurrence, BaseOccurrence>> GetOccurrencesAccessories(IEnumerable<BaseOccurrence> exportableOccurrences)
        {
            return exportableOccurrences.SelectMany(occ => GetOccurrenceAccessoriesRecursive(occ).Select(att => Tuple.Create(occ, att)));
        }

        /// <summary>
        /// Walks accessories breadth first in one linked list. Each yielded accessory has its own
        /// accessories appended to the end, and the appendable enumerator visits them later. For
        /// example, a connector pin's label is yielded, then any part attached to that label. The
        /// walk is lazy, so the list grows only as the caller enumerates.
        /// </summary>
        private static IEnumerable<BaseOccurrence> GetOccurrenceAccessoriesRecursive(BaseOccurrence occ)
        {
            var accessories = GetOccurrenceAccessories(occ).ToLinkedList();
            var iterator = accessories.GetAppendableEnumerator();
            while (iterator.MoveNext())
            {
                var attached = iterator.Current;

                yield return attached;

                GetOccurrenceAccessories(attached).ForEach(accAcc => accessories.AddLast(accAcc));

            }
        }

        private static IEnumerable<BaseOccurrence> GetOccurrenceAccessories(BaseOccurrence occ)
        {
            if (occ == null)
            {
                return null;
            }

            // Collects directly attached parts plus type-specific extras. Each helper receives
            // null when the cast does not apply and then contributes nothing.
            return occ.GetAttachedParts().EmptyIfNull().Concat(GetAdditionalWireAccessories(occ as IOccWire)).Concat(GetAdditionalConnectorAccessories(occ as OccConnector)).Concat(GetAdditionalAssemblyAccessories(occ as BaseAssemblyOcc)).Concat(GetAdditionalCableAccessories(occ as OccCableForked)).Concat(GetAdditionalSpecComponentAccessories(occ as OccSpecialComponentBase));

        }

        private static IEnumerable<BaseOccurrence> GetAdditionalWireAccessories(IOccWire w)
        {
            var nodes = w?.GetNodes();

            // Adds parts attached to the wire's nodes, and labels slaved to the wire when it is a
            // control path.
            return nodes.EmptyIfNull().SelectMany(n => n.GetAttachedParts()).Concat(GetPathLabels(w as BaseOccurrence));
        }

        private static IEnumerable<BaseOccurrence> GetAdditionalConnectorAccessories(OccConnector c)
        {
            var pins = c?.Pins;
            var superPins = c?.SuperPins;

            // Pins are cast to BaseOccurrence so they can be joined with super pins before their
            // attached parts are gathered.
            return pins.EmptyIfNull().OfType<BaseOccurrence>().Concat(superPins.EmptyIfNull()).SelectMany(p => p.GetAttachedParts());
        }

        private static IEnumerable<BaseOccurrence> GetAdditionalAssemblyAccessories(BaseAssemblyOcc asm)
        {
            // Gathers the accessories of each suborder occurrence, one level without recursion.
            return (asm?.GetSuborderdOccurrences()).EmptyIfNull().SelectMany(GetOccurrenceAccessories);
        }

        private static IEnumerable<BaseOccurrence> GetAdditionalCableAccessories(OccCableForked cable)
        {
            // Wires inside the cable are excluded from its subparts. The list is materialized
            // because it is enumerated twice below.
            var subparts = (((OccCable)cable)?.GetAllSubEntities(false)).EmptyIfNull().WhereNotIsType(typeof(IOccWire)).OfType<BaseOccurrence>()
                .ToLinkedList();

            return subparts.SelectMany(GetOccurrenceAccessories).Concat(subparts.SelectMany(GetPathLabels));
        }

        private static IEnumerable<BaseOccurrence> GetAdditionalSpecComponentAccessories(OccSpecialComponentBase splice)
        {
            var pins = splice?.GetPins();

            // Collects accessories from each pin of a special component.
            return pins.EmptyIfNull().OfType<BaseOccurrence>().SelectMany(GetOccurrenceAccessories);
        }

        private static IEnumerable<BaseOccurrence> GetPathLabels(BaseOccurrence occ)
        {
            var cp = occ as OccControlPath;
            // Only control paths have path labels. These are the OccLabel occurrences that the
            // parent organizer holds as slaves of this path.
            return (cp?.ParentOrganizer?.GetSlavedOccsIs<OccLabel>(cp)).EmptyIfNull();
        }

        private static IEnumerable<TypeComparer> GetHarnessAccessoryTypes()
        {
            yield return new TypeComparer(typeof(OccLeadingPart));
            yield return new TypeComparer(typeof(OccPart));
            yield return new TypeComparer(typeof(OccSurfaceProtectionBase));
            yield return new TypeComparer(typeof(OccTie));
            yield return new TypeComparer(typeof(BaseEncapsulatedOcc));
        }

        private static IEnumerable<T> ComposePxfData<T>(BaseOccurrence occurrence, IEnumerable<BaseOccurrence> accessories = null) where T : PxfItemBase
        {
            // An occurrence without a converter contributes no items instead of causing a failure.
            return occurrence.GetPxfConverter(accessories)?.ExportPxfItems().OfType<T>()
                   ?? Enumerable.Empty<T>();
        }

        private static IEnumerable<T> ComposePxfData<T>(ObjectLine dataModel) where T : PxfItemBase
        {
            return dataModel.GetPxfConverter()?.ExportPxfItems().OfType<T>()
                   ?? Enumerable.Empty<T>();
        }

        /// <summary>
        /// Creates the root node. Adds the child nodes.
        /// Updates needed properties.
        /// </summary>
        /// <param name="elements"></param>
        /// <returns></returns>
        private PxfRoot CreateRoot(IEnumerable<PxfItemBase> elements, IEnumerable<P8PropertyBase> requiredProps)
        {
            var root = CreateRoot(requiredProps);
            // Elements are added after the config element, so the property definitions come first
            // in the output.
            elements.ForEach(root.AddElement);
            return root;
        }

        private PxfRoot CreateRoot(IEnumerable<P8PropertyBase> requiredProps)
        {
            var root = new PxfRoot();

            // Each used property is declared on the config before the config itself is added as
            // the root's first element.
            requiredProps.ForEach(root.Config.AddDefinition);
            root.AddElement(root.Config);

            return root;
        }

        private void SaveXml(string path, PxfRoot root)
        {
            var doc = new XDocument(root.ToXElement());
            // The document passes through PXFExportImport.EncodeDocument before it is written.
            doc = PXFExportImport.EncodeDocument(doc);
            SaveXml(path, doc);
        }

        private void SaveXml(string path, XDocument d)
        {
            // UTF-8 without a byte order mark, indented. CloseOutput makes Close also release the
            // file so Zip can read it.
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), CloseOutput = true, Indent = true };
            var writer = XmlWriter.Create(path, settings);
            d.Save(writer);
            writer.Close();
        }

        private void Zip(string outFile)
        {
            // Uses the same file names as the save step; renaming either constant changes both
            // sides together.
            ConcatAndGZip(outFile, IOTools.Build(_workingPath, DeviceFilename), IOTools.Build(_workingPath, ConnectionFilename));
        }


        private IEnumerable<P8PropertyBase> GetUsedProperties(IEnumerable<PxfItemBase> elements)
        {
            // Collects every attribute name used by any item, once each, and maps it to its P8
            // property definition. Names with no known definition are dropped. The result is
            // listed so it is enumerated only once.
            return elements.SelectMany(e=>e.Attributes.Keys).Distinct()
                           .Select(P8PropertyIds.GetP8PropertyByName).WhereNotNull()
                           .ToList();
        }

        #endregion

        #region ConstantFields
        /// <summary>
        /// File names inside the working directory; both saving and zipping build their paths from
        /// these.
        /// </summary>
        private const string ConnectionFilename = "hpd-conn.edc";
        private const string DeviceFilename = "hpd-devices.edc";
        #endregion

    }
}

// Writing and reading PXF exchange files. A file holds one XML document (.edc);
// a package (.hpdex, 017 P8Exporter.ConcatAndGZip) holds the devices document followed by the
// connections document in one GZip stream. Reading turns the items into lines of the import panel.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;

namespace QUADATO.Harness.PlatformCore.Pxf
{
    public static class PXFExportImport
    {
        public const string PackageExtension = "hpdex";

        /// <summary>
        /// The platform keeps one line per value: line breaks inside values are written as this mark.
        /// </summary>
        private const string LineBreakMark = "\u00b6";

        private const string XmlDeclarationStart = "<?xml";

        /// <summary>
        /// Prepares a document for the platform: line breaks in attribute values become the line mark.
        /// </summary>
        public static XDocument EncodeDocument(XDocument document)
        {
            var copy = new XDocument(document);
            foreach (var attribute in copy.Descendants().SelectMany(e => e.Attributes()))
                attribute.Value = attribute.Value.Replace("\r\n", LineBreakMark).Replace("\n", LineBreakMark);
            return copy;
        }

        /// <summary>
        /// The reverse of EncodeDocument.
        /// </summary>
        public static XDocument DecodeDocument(XDocument document)
        {
            var copy = new XDocument(document);
            foreach (var attribute in copy.Descendants().SelectMany(e => e.Attributes()))
                attribute.Value = attribute.Value.Replace(LineBreakMark, Environment.NewLine);
            return copy;
        }

        /// <summary>
        /// Reads every root of a .edc file or of a .hpdex package.
        /// </summary>
        public static List<PxfRoot> ReadRoots(string path)
        {
            string text;
            if (string.Equals(Path.GetExtension(path).TrimStart('.'), PackageExtension, StringComparison.OrdinalIgnoreCase))
            {
                using (var file = File.OpenRead(path))
                using (var zip = new GZipStream(file, CompressionMode.Decompress))
                using (var reader = new StreamReader(zip, Encoding.UTF8))
                    text = reader.ReadToEnd();
            }
            else
            {
                text = File.ReadAllText(path, Encoding.UTF8);
            }

            return SplitDocuments(text)
                .Select(doc => DecodeDocument(XDocument.Parse(doc)))
                .Select(doc => PxfRoot.FromXElement(doc.Root))
                .ToList();
        }

        /// <summary>
        /// Reads the file's items into lines (DataModelBuilder): a function line per device, a
        /// connection line per connection, each with its articles.
        /// </summary>
        public static List<BaseLine> ReadLines(string path) => DataModelBuilder.Build(ReadProject(path).GetAllObjects());

        /// <summary>
        /// Reads the file's items into platform objects: a function per device (below a harness
        /// function when the device names its harness), a connection per connection with its ends
        /// on the functions the source and target name.
        /// </summary>
        public static PlatformObjects ReadProject(string path)
        {
            var items = ReadRoots(path).SelectMany(r => r.Items).ToList();
            var project = new PlatformObjects();
            var harnesses = new Dictionary<string, Function>();

            foreach (var device in items.OfType<PxfDevice>())
            {
                var function = new Function();
                FillObject(function, device);
                string harnessName = device.GetAttribute(P8PropertyIds.HarnessName);
                if (!string.IsNullOrEmpty(harnessName))
                {
                    if (!harnesses.TryGetValue(harnessName, out var harness))
                    {
                        harnesses[harnessName] = harness = new Function { ImportType = ImportType.Harness, FullName = harnessName, VisibleName = harnessName };
                        project.Functions.Add(harness);
                    }
                    function.Parent = P8Reference<P8ObjectBase>.Create(harness);
                }
                project.Functions.Add(function);
            }

            foreach (var item in items.OfType<PxfConnection>())
            {
                string source = item.GetAttribute(P8PropertyIds.Source);
                string target = item.GetAttribute(P8PropertyIds.Target);
                var connection = new P8Objects.Connection
                {
                    ImportType = ImportType.Connection,
                    SourceConnectionEnd = new ConnectionEnd(FindEndFunction(project.Functions, source), source),
                    TargetConnectionEnd = new ConnectionEnd(FindEndFunction(project.Functions, target), target)
                };
                FillObject(connection, item);
                project.Connections.Add(connection);
            }
            return project;
        }

        private static void FillObject(P8ObjectBase target, PxfItemBase item)
        {
            string id = item.GetAttribute(P8PropertyIds.P8Id);
            target.FullObjectId = string.IsNullOrEmpty(id) ? null : new FullObjectId(id);
            target.FullDt = item.GetAttribute(P8PropertyIds.FullDT);
            target.FullName = item.GetAttribute(P8PropertyIds.FullName);
            target.VisibleName = item.GetAttribute(P8PropertyIds.VisibleName);
            if (int.TryParse(item.GetAttribute(P8PropertyIds.FunctionCategory), out int category)
                && int.TryParse(item.GetAttribute(P8PropertyIds.FunctionGroup), out int group)
                && int.TryParse(item.GetAttribute(P8PropertyIds.FunctionId), out int fid))
            {
                target.FunctionDefinition = new FunctionDefinition(category, group, fid);
            }
            target.Articles.AddRange(ReadArticles(item));
        }

        /// <summary>
        /// Articles are the indexed properties: PartNumber_N starts the article in slot N.
        /// </summary>
        private static IEnumerable<Article> ReadArticles(PxfItemBase item)
        {
            var indexes = item.Attributes.Keys
                .Select(P8PropertyIds.GetP8PropertyByName)
                .OfType<P8ProjectIndexedProperty>()
                .Where(p => p.BaseProperty == P8PropertyIds.PartNumber)
                .Select(p => p.Index)
                .OrderBy(i => i);

            foreach (int index in indexes)
            {
                string Get(P8PropertyBase prop) => item.Attributes.TryGetValue(new P8ProjectIndexedProperty(prop, index).Name, out var v) ? v : null;
                var article = new Article
                {
                    Index = index,
                    PartNumber = Get(P8PropertyIds.PartNumber),
                    PartVariant = Get(P8PropertyIds.PartVariant),
                    HarnessGuid = Get(P8PropertyIds.HpDGuid)
                };
                if (double.TryParse(Get(P8PropertyIds.NumberOfUnitsOrQuantity), NumberStyles.Float, CultureInfo.InvariantCulture, out double quantity))
                    article.Quantity = quantity;
                if (int.TryParse(Get(P8PropertyIds.RecordType), out int recordType))
                    article.PartType = (PlatformPartType)recordType;
                if (int.TryParse(Get(P8PropertyIds.PartAllocation), out int allocation))
                    article.PartNumberType = (PartAllocation)allocation;
                yield return article;
            }
        }

        /// <summary>
        /// A connection end names a pin as "device:pin"; the function is the device part.
        /// </summary>
        private static Function FindEndFunction(IEnumerable<Function> functions, string end)
        {
            if (string.IsNullOrEmpty(end))
                return null;
            int sep = end.LastIndexOf(':');
            string device = sep > 0 ? end.Substring(0, sep) : end;
            return functions.FirstOrDefault(f => f.FullName == end) ?? functions.FirstOrDefault(f => f.FullName == device);
        }

        private static IEnumerable<string> SplitDocuments(string text)
        {
            text = text.TrimStart('\uFEFF');
            int start = 0;
            while (start < text.Length)
            {
                int next = text.IndexOf(XmlDeclarationStart, start + 1, StringComparison.Ordinal);
                string part = next < 0 ? text.Substring(start) : text.Substring(start, next - start);
                if (!string.IsNullOrWhiteSpace(part))
                    yield return part;
                if (next < 0)
                    yield break;
                start = next;
            }
        }
    }
}

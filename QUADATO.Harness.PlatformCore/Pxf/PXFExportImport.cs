// New file (issue 16): writing and reading PXF exchange files. A file holds one XML document (.edc);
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
        /// Reads the file's items into lines: a function line per device, a connection line per
        /// connection, each with its articles (the first as main article line, the others as accessory
        /// lines below it). Connections are linked to the functions their source and target name.
        /// </summary>
        public static List<BaseLine> ReadLines(string path)
        {
            var items = ReadRoots(path).SelectMany(r => r.Items).ToList();
            var functions = new List<FunctionLine>();
            var connections = new List<ConnectionLine>();

            foreach (var device in items.OfType<PxfDevice>())
            {
                var function = new Function();
                FillObject(function, device);
                var line = new FunctionLine(function);
                AddArticleLines(line, function);
                functions.Add(line);
            }

            foreach (var item in items.OfType<PxfConnection>())
            {
                var connection = new P8Objects.Connection
                {
                    SourceConnectionEnd = item.GetAttribute(P8PropertyIds.Source),
                    TargetConnectionEnd = item.GetAttribute(P8PropertyIds.Target)
                };
                FillObject(connection, item);
                var line = new ConnectionLine(connection)
                {
                    SourceParentLine = FindEndFunction(functions, connection.SourceConnectionEnd),
                    TargetParentLine = FindEndFunction(functions, connection.TargetConnectionEnd)
                };
                line.SourceParentLine?.LinkedConnections.Add(line);
                if (line.TargetParentLine != line.SourceParentLine)
                    line.TargetParentLine?.LinkedConnections.Add(line);
                AddArticleLines(line, connection);
                connections.Add(line);
            }

            return functions.Cast<BaseLine>().Concat(connections).ToList();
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

        private static void AddArticleLines(ObjectLine line, P8ObjectBase dataObject)
        {
            var articles = dataObject.Articles.Where(a => a.IsValid).ToList();
            if (articles.Count == 0)
                return;
            line.AddChildLine(new MainArticleLine(articles[0]));
            foreach (var accessory in articles.Skip(1))
                line.AddChildLine(new AccessoryLine(accessory, line));
        }

        /// <summary>
        /// A connection end names a pin as "device:pin"; the function is the device part.
        /// </summary>
        private static FunctionLine FindEndFunction(IEnumerable<FunctionLine> functions, string end)
        {
            if (string.IsNullOrEmpty(end))
                return null;
            int sep = end.LastIndexOf(':');
            string device = sep > 0 ? end.Substring(0, sep) : end;
            return functions.FirstOrDefault(f => f.Name == end) ?? functions.FirstOrDefault(f => f.Name == device);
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

/*
 * Writes a command record as XML step by step. Init opens the hpdrecord root with the version,
 * user and creation time. WriteBeginCommand and WriteEndCommand open and close command elements,
 * WriteInput serializes an input inside the open element, and Dispose closes the root and the
 * stream. Every step flushes, so the file on disk holds everything written so far, in the shape
 * HarnessCommandRecord reads back.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.DataStructures;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    public class CommandRecorderStreamWriter : IDisposable
    {
        private readonly Stream _innerStream;
        private XmlWriter _writer;

        /// <summary>
        /// Next automatic command id; Init sets it to 1.
        /// </summary>
        private int _commandId;

        public CommandRecorderStreamWriter(Stream innerStream)
        {
            _innerStream = innerStream;
        }

        public CommandRecorderStreamWriter(string path)
        {
            _innerStream = File.Create(path);
        }

        public void Init(string version)
        {
            // Repeated calls are ignored, so the header is written only once.
            if (_writer != null) return;

            _commandId = 1;

            var settings = new XmlWriterSettings { Indent = true };
            _writer = XmlWriter.Create(_innerStream, settings);

            _writer.WriteStartDocument();
            _writer.WriteStartElement("hpdrecord");
            _writer.WriteAttributeString("version", version);
            _writer.WriteAttributeString("user", IdentitySettings.CurrentUser);
            // The invariant culture here matches the invariant parse in
            // HarnessCommandRecord.Created.
            _writer.WriteAttributeString("created", DateTime.Now.ToString(CultureInfo.InvariantCulture));
            _writer.Flush();
        }

        public void WriteBeginCommand(string type, string id = null)
        {
            _writer.WriteStartElement("command");
            // The counter advances even when an explicit id is given: auto id 1, then an explicit
            // id, and the next auto id is 3.
            _writer.WriteAttributeString("id", id ?? _commandId.ToString(CultureInfo.InvariantCulture));
            _writer.WriteAttributeString("type", type);
            _commandId++;
            _writer.Flush();
        }

        public void WriteEndCommand()
        {
            // Closes whatever element is open, so each call must pair with a WriteBeginCommand or
            // it closes the root.
            _writer.WriteEndElement();
            _writer.Flush();
        }

        public void WriteInput(Input i)
        {
            //there is no 'serializer.serialize(string)' so we cheat a little by
            // serializing to a string writer and then write the parsed XElement
            // to our singleton writer
            var si = new StringBuilder();
            using (var sw = new StringWriter(si))
            {
                var serializer = new XmlSerializer(i.GetType());

                var settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
                var space = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace keeps xmlns declarations off the
                // element.
                space.Add("", "");

                using (var writer = XmlWriter.Create(sw, settings))
                {
                    serializer.Serialize(writer, i, space);
                }
            }
            // Reparsed so the element can be copied into the long-lived writer instead of being
            // written as a separate document.
            var doc = XDocument.Parse(si.ToString());
            if (doc.Root == null) return;

            WriteElementRec(doc.Root);
            _writer.Flush();
        }

        /// <summary>
        /// Copies names, attributes and children by local name. Text is written only for leaf
        /// elements with a non-whitespace value, so text beside child elements is dropped.
        /// </summary>
        private void WriteElementRec(XElement element)
        {
            _writer.WriteStartElement(element.Name.LocalName);
            foreach (var attr in element.Attributes())
            {
                _writer.WriteAttributeString(attr.Name.LocalName, attr.Value);
            }

            if (element.HasElements)
            {
                foreach (var child in element.Elements())
                {
                    WriteElementRec(child);
                }
            }
            else if (!element.Value.IsNullOrWhiteSpace())
            {
                _writer.WriteValue(element.Value);
            }

            _writer.WriteEndElement();
        }

        public void Dispose()
        {
            // Expects Init to have run, since it ends the root element opened there.
            if (_innerStream == null) return;

            _writer.WriteEndElement();
            _writer.WriteEndDocument();
            _writer.Flush();

            _innerStream.Flush();
            _innerStream.Dispose();

            GC.SuppressFinalize(this);
        }
    }
}

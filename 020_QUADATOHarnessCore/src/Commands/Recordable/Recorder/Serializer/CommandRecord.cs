/*
 * Defines the XML shape of one recorded command, and the attribute that gives command classes
 * their record key. A CommandRecord holds an id, the type key and the ordered inputs.
 * HarnessCommandRecord lists these records for CommandPlayer, which maps Type back to a class
 * registered through CommandRecordAttribute.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    /// <summary>
    /// Inherited is false, so a subclass of a recordable command needs its own attribute to be
    /// registered.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class CommandRecordAttribute : Attribute
    {
        public string Key { get; set; }

        public CommandRecordAttribute(string key)
        {
            Key = key;
        }
    }

    [DebuggerDisplay("{DebuggerDisplay}")]
    public class CommandRecord : IDebuggerDisplayable
    {
        public const string XMLId = "command";

        /// <summary>
        /// The writer fills this with a running number unless an explicit id is given.
        /// </summary>
        [XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// The key from CommandRecordAttribute, or unknown for an unregistered class.
        /// </summary>
        [XmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// Each element name selects the Input subclass to create when reading. The name must equal
        /// the subclass's XmlRoot name, because CommandRecorderStreamWriter writes each input under
        /// its root element name. An input whose element name is not listed here is not read back
        /// into Inputs.
        /// </summary>
        [XmlElement(AbortInput.XMLId, typeof(AbortInput))]
        [XmlElement("proceed", typeof(ProceedInput))]
        [XmlElement("name", typeof(NameInput))]
        [XmlElement(FilePathInput.XMLId, typeof(FilePathInput))]
        [XmlElement(FilePathsInput.XMLId, typeof(FilePathsInput))]
        [XmlElement(LibraryPartInput.XMLId, typeof(LibraryPartInput))]
        [XmlElement(LibraryPartsInput.XMLId, typeof(LibraryPartsInput))]
        [XmlElement("linkedParts", typeof(LinkedPartsInput))]
        [XmlElement(AsmCompositionInput.XMLId, typeof(AsmCompositionInput))]
        [XmlElement("occ", typeof(OccurrenceInput))]
        [XmlElement("occs", typeof(OccurrencesInput))] 
        [XmlElement("rnd", typeof(RenderableInput))]
        [XmlElement("rnds", typeof(RenderablesInput))]
        [XmlElement("occdpt", typeof(OccurrenceWithDimensionPointTypeInput))]
        [XmlElement("point", typeof(PointInput))]
        [XmlElement("trans", typeof(TransformationInput))]
        [XmlElement(CPathPositionInput.XMLId, typeof(CPathPositionInput))]
        [XmlElement("snappedPosition", typeof(SnappedPositionInput))]
        [XmlElement("rpConn", typeof(RPConnectorInput))]
        [XmlElement("rpSplice", typeof(RPSpliceInput))]
        [XmlElement("rpLight", typeof(RPLightInput))]
        [XmlElement("rpResistor", typeof(RPResistorInput))]
        [XmlElement("rpCapacitor", typeof(RPCapacitorInput))]
        [XmlElement("rpFuse", typeof(RPFuseInput))]
        [XmlElement("rpWire", typeof(RPWireInput))]
        [XmlElement("rpCable", typeof(RPCableInput))]
        [XmlElement("rpFlatCable", typeof(RPFlatCableInput))]
        [XmlElement(CameraInput.XMLId, typeof(CameraInput))]
        [XmlElement(KeyInput.XMLId, typeof(KeyInput))]
        [XmlElement("SymbolDerivationForm", typeof(SymbolDerivationFormInput))]
        public List<Input> Inputs { get; set; }
        
        
        /// <summary>
        /// Excluded from serialization; shows the type key, then the id, in the debugger.
        /// </summary>
        [XmlIgnore]
        public string DebuggerDisplay => "{0} {1}".FormatMe(this.Type, this.Id);
    }
}

/*
 * Root object that XmlSerializer fills from a record file: the user, version and creation time
 * attributes, and the list of command elements written by CommandRecorderStreamWriter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    [XmlRoot("hpdrecord")]
    public class HarnessCommandRecord
    {
        public const string XMLId = "hpdrecord";

        [XmlAttribute("user")]
        public string User { get; set; }
        [XmlAttribute("version")]
        public string Version { get; set; }
        [XmlAttribute("created")]
        public string CreatedStr { get; set; }

        private DateTime? _dt;
        [XmlIgnore]
        public DateTime Created
        {
            get
            {
                // Parsed once and cached. If parsing fails, for example when the created attribute
                // is missing, nothing is cached and each read returns the current time.
                if (!_dt.HasValue && DateTime.TryParse(CreatedStr, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var parsedDT))
                    _dt = parsedDT;

                return _dt ?? DateTime.Now;
            }
        }
        
        [XmlElement(CommandRecord.XMLId)]
        public List<CommandRecord> Commands { get; set; }
    }
}

/*
 * Writes processed wires as a CSV file with one header line followed by one line per wire. The
 * transformer adds items through the inherited AddItem. Write then builds each line in the column
 * order of FillCsvHeader: the start identifier parts, end treatment and direction, the same fields
 * for the end, then core size, color, cut length, bundle ID, an empty bundle-type column and the
 * internal ID. Identifier parts are cut to fixed lengths before they are written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Serialization.Writers;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Metzner
{
    public class MetznerFile : CsvFileBase
    {
        /// <summary>
        /// Maximum lengths: 19 for the plant, location and device parts, 9 for pins.
        /// </summary>
        private const Int32 ID_MAXLEN = 19;
        private const Int32 PIN_MAXLEN = 9;
        private const String PLANT_A = "AnlagenkennzeichenA";
        private const String LOCATION_A = "OrtskennzeichenA";
        private const String DEVICETAG_A = "BetriebsmittelkennzeichenA";
        private const String PIN_A = "PinA";
        private const String SOURCE_MACHINE = "EndbehandlungA";
        private const String DIRECTION_A = "RichtungA";
        private const String PLANT_B = "AnlagenkennzeichenB";
        private const String LOCATION_B = "OrtskennzeichenB";
        private const String DEVICETAG_B = "BetriebsmittelkennzeichenB";
        private const String PIN_B = "PinB";
        private const String TARGET_MACHINE = "EndbehandlungB";
        private const String DIRECTION_B = "RichtungB";
        private const String CROSSSECTION = "Querschnitt";
        private const String COLOR = "Drahtfarbe";
        private const String LENGTH = "Länge";
        private const String BUNDLE_ID = "Bündelnummer";
        private const String BUNDLE_TYPE = "BündelArt";
        private const String CONECTION_DESIGNATION = "Aderkennzeichen";

        public MetznerFile( WCRConfig config ) : base(config)
        {
        }

        /// <summary>
        /// Builds all lines first, then returns false instead of throwing if writing the file
        /// fails; the header line is added on every call.
        /// </summary>
        public override Boolean Write()
        {
            _csv.AddLine(FillCsvHeader());
            foreach (var item in _items)
            {

                List<String> line = new List<String>();

                line.Add(TrimString(item.Start.Identifier.Plant, ID_MAXLEN));
                line.Add(TrimString(item.Start.Identifier.Location, ID_MAXLEN));
                line.Add(TrimString(item.Start.Identifier.Device, ID_MAXLEN));
                line.Add(TrimString(item.Start.Identifier.Pin, PIN_MAXLEN));

                // End treatments are written as the value the configuration maps them to.
                line.Add(_config.GetEndTreatmentVal(item.Start.EndTreatment));
                line.Add(item.Start.Direction);

                line.Add(TrimString(item.End.Identifier.Plant, ID_MAXLEN));
                line.Add(TrimString(item.End.Identifier.Location, ID_MAXLEN));
                line.Add(TrimString(item.End.Identifier.Device, ID_MAXLEN));
                line.Add(TrimString(item.End.Identifier.Pin, PIN_MAXLEN));

                line.Add(_config.GetEndTreatmentVal(item.End.EndTreatment));
                line.Add(item.End.Direction);

                line.Add(item.Wire.CoreSize.StrVal);
                line.Add(item.Wire.ColorCode);


                line.Add(item.CutLength.StrVal);
                line.Add(item.BundleID);
                // Left empty so the bundle-type header column stays aligned with the data.
                line.Add("");
                line.Add(item.InternalID);
                _csv.AddLine(line);
            }
            try
            {
                // The file is the configured name plus .csv, in the configured directory.
                _csv.WriteToFile(Path.Combine(_dir, _fileName + ".csv"), true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns empty for null or empty input, the string itself when it fits, and otherwise its
        /// first maxlen characters, e.g. a 12-character pin becomes its first 9.
        /// </summary>
        private String TrimString(String str, Int32 maxlen)
        {
            if (str.IsNullOrEmpty())
            {
                return String.Empty;
            }

            if (str.Length <= maxlen)
            {
                return str;
            }
            return str.Substring(0, maxlen);
        }

        /// <summary>
        /// Column order must match the order in which Write fills each line; change both together.
        /// </summary>
        protected override List<string> FillCsvHeader()
        {
            return new List<string>(new String[] { PLANT_A, LOCATION_A, DEVICETAG_A, PIN_A, SOURCE_MACHINE, DIRECTION_A,
                                                   PLANT_B, LOCATION_B, DEVICETAG_B, PIN_B, TARGET_MACHINE, DIRECTION_B,
                                                   CROSSSECTION, COLOR, LENGTH, BUNDLE_ID, BUNDLE_TYPE, CONECTION_DESIGNATION });
        }
    }
}

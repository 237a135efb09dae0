/*
 * Writes a single CSV table of wire runs, with a fixed 22-column header followed by one row per
 * collected item. Each row gives the start end's plant, location, device, pin, end treatment and
 * direction, then the same for the other end, then wire size, colour, codes, cut length, bundle
 * and wire data. Items are collected through the base class before Write is called. Write then
 * fills _csv and saves it as _fileName.csv inside _dir.
 */
using System.Collections.Generic;
using System.IO;
using System;


using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Core.Serialization.Writers;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.CadCabel
{
	public class CadCabelFile : CsvFileBase
	{
		const string PLANT_A = "Anlagenkennzeichen A";
		const string LOCATION_A = "Ortskennzeichen A";
		const string CONNECTOR_NAME_A = "Betriebsmittelkennzeichen A";
		const string PIN_A = "Pin A";
		const string END_TREATMENT_A = "Hülse A";
		const string DIRECTION_A = "Richtung A";
		const string SOURCE_DEVICE_TYPE_A = "Typ des Gerätes A";

		const string PLANT_B = "Anlagenkennzeichen B";
		const string LOCATION_B = "Ortskennzeichen B";
		const string CONNECTOR_NAME_B = "Betriebsmittelkennzeichen B";
		const string PIN_B = "Pin B";
		const string END_TREATMENT_B = "Hülse B";
		const string DIRECTION_B = "Richtung B";
		const string SOURCE_DEVICE_TYPE_B = "Typ des Gerätes B";

		const string CROSSSECTION = "Querschnitt";
		const string COLOR = "Drahtfarbe";
		const string CABLE_CODE = "Kabelcode";
		const string LENGTH = "Länge in mm";
		const string BUNDLE_ID = "Bündelnummer";
		const string BUNDLE_TYPE = "Bündelart";
		const string WIRE_TYPE = "Drahttyp";
		const string INTERNAL_ID = "Aderkennzeichen";

		public CadCabelFile(WCRConfig config) : base(config)
		{
		}

		/// <summary>
		/// The header and the rows built in Write are both plain positional lists, so this order
		/// must stay in step with the order of the l.Add calls there, column for column.
		/// </summary>
		protected override List<string> FillCsvHeader()
		{
			return new List<string>(new string[]{
				PLANT_A,
				LOCATION_A,
				CONNECTOR_NAME_A,
				PIN_A,
				END_TREATMENT_A,
				DIRECTION_A,
				SOURCE_DEVICE_TYPE_A,

				PLANT_B,
				LOCATION_B,
				CONNECTOR_NAME_B,
				PIN_B,
				END_TREATMENT_B,
				DIRECTION_B,
				SOURCE_DEVICE_TYPE_B,

				CROSSSECTION,
				COLOR,
				CABLE_CODE,
				LENGTH,
				BUNDLE_ID,
				BUNDLE_TYPE,
				WIRE_TYPE,
				INTERNAL_ID
			});
		}

		public override bool Write()
		{
			// The header is appended on every Write call, ahead of the rows for all items
			// currently in _items.
			_csv.AddLine(FillCsvHeader());

			foreach (ProcessedItem item in _items)
			{
				List<string> l = new List<string>();

				l.Add(item.Start.Identifier.Plant);
				l.Add(item.Start.Identifier.Location);
				l.Add(item.Start.Identifier.Device);
				l.Add(item.Start.Identifier.Pin);

				// The end treatment goes through the config mapping instead of being written as
				// the raw value, and the same is done for the other end below.
				l.Add(_config.GetEndTreatmentVal(item.Start.EndTreatment));
				l.Add(item.Start.Direction);
				// Both ends always get the constant "1" in the device type column.
				l.Add("1");				// source device type

				l.Add(item.End.Identifier.Plant);
				l.Add(item.End.Identifier.Location);
				l.Add(item.End.Identifier.Device);
				l.Add(item.End.Identifier.Pin);

				l.Add(_config.GetEndTreatmentVal(item.End.EndTreatment));
				l.Add(item.End.Direction);
				l.Add("1");				// source device type

				l.Add(item.Wire.CoreSize.StrVal);
				l.Add(item.Wire.ColorCode);
				l.Add(item.CadCabelCode);
				l.Add(item.CutLength.StrVal);
				l.Add(item.BundleID);
				// The bundle type column is always written as the constant "0".
				l.Add("0");
				l.Add(item.CadCabelWireType);
				l.Add(item.InternalID);

				_csv.AddLine(l);
			}

			try
			{
				// Any exception from writing the file is caught, so callers only see the false
				// return value and not the error itself.
				_csv.WriteToFile(Path.Combine(_dir, _fileName + ".csv"), true);
				return true;
			}
			catch (Exception e)
			{
				return false;
			}
		}
	}
}

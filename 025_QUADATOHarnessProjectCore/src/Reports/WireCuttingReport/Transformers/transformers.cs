/*
 * Provides the shared machinery that turns ProcessedItem objects into machine output. The constant
 * classes name the mapping keys that the config adapters register. CsvFileBase holds the target
 * directory and file name, a semicolon-separated UTF-8 CSV writer and the collected items for a
 * derived writer. TransformerBase.Transform drives a run: it raises progress and calls
 * OnTransformationBegin. For each item it then calls FillMachineSpecific and TransformEntry and
 * counts exported and skipped items, and it finishes with OnTransformationEnd unless cancelled.
 * The FillProps helpers convert lengths, diameters and cross-sections into the configured units
 * and digit counts and write the text into each ValueHolder's StrVal.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization.Writers;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Komax;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers.Schleuniger;
using Encoding = System.Text.Encoding;
using UTF8Encoding = System.Text.UTF8Encoding;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.Transformers
{
  /// <summary>
  /// Keys used with WCRMapping.GetValue; the adapters and ProcessedItem pass the same strings as
  /// literals, so these values must stay equal to those literals.
  /// </summary>
  public class CommonProps
  {
    public const string WireName = "Wire_name";
    public const string TerminalNameStart = "Terminal_name_start";
    public const string TerminalNameEnd = "Terminal_name_end";
    public const string SealNameStart = "Seal_name_start";
    public const string SealNameEnd = "Seal_name_end";
    public const string BundleID = "BundleID";
    public const string InternalID = "InternalID";
  }
  /// <summary>
  /// Start and end keys registered by WCRConfigAdapterWireEndsBase and read by
  /// TransformerWireEndsBase.FillMachineSpecific.
  /// </summary>
  public class CommonEndsProps
  {
    public const string PlantStart = "Plant_Start";
    public const string LocationStart = "Location_Start";
    public const string DeviceStart = "Device_Start";
    public const string PinStart = "Pin_Start";
    public const string DirectionStart = "Direction_Start";
    public const string PlantEnd = "Plant_End";
    public const string LocationEnd = "Location_End";
    public const string DeviceEnd = "Device_End";
    public const string PinEnd = "Pin_End";
    public const string DirectionEnd = "Direction_End";
  }
  #region csv

  public abstract class CsvFileBase
  {
    /// <summary>
    /// Shared writer for derived classes: semicolon separator and UTF-8 without a byte-order mark,
    /// set to throw on invalid characters.
    /// </summary>
    protected readonly CsvWriter _csv;
    protected readonly string _dir;
    protected readonly string _fileName;
    protected List<ProcessedItem> _items;
    protected WCRConfig _config;


    protected abstract List<string> FillCsvHeader();
    public abstract bool Write();
    /// <summary>
    /// Directory and file name are read from FileOptions at construction, so the adapter must have
    /// set the file options before a writer is created.
    /// </summary>
    protected CsvFileBase(WCRConfig config):this(config.FileOptions.DirTarget, config.FileOptions.Name)
    {
      _config = config;
    }
    private CsvFileBase(string directory, string fileName)
    {
      _dir = directory;
      _fileName = fileName;
      _csv = new CsvWriter(QUADATO.Harness.Core.Serialization.Writers.CsvSeparator.Semicolon,
        new UTF8Encoding(false,true),true
      );
      _items = new List<ProcessedItem>();
    }

    public void  AddItem(ProcessedItem item)
    {
      _items.Add(item);
    }
  }

  #endregion

  #region Base

  public abstract class TransformerBase
  {
    protected readonly WCRConfig _config;
    protected ItemsPackage _actPackage;
    protected int _counter;

    protected TransformerBase(WCRConfig conf)
    {
      _config = conf;
      _counter = 1;
    }
    public int ExportedCount { get; protected set; }
    public int SkippedCount { get; protected set; }

    protected WCRMapping PropertyMapping => _config.PropertyMapping;
    protected WCRUnits UnitsOptions => _config.UnitsOptions;
    protected WCRSortingFilter SortingOptions => _config.SortingOptions;
    public event CancelableProgressHandler ProgressChanged;

    protected void RaiseProgressChanged(float progress, out bool cancel)
    {
      // Copies the handler to a local before the null check, so a subscriber removed between the
      // check and the call cannot cause a null invocation.
      CancelableProgressHandler handler = ProgressChanged;
      CancelableProgressEventArgs e = new CancelableProgressEventArgs(progress);
      handler?.Invoke(this, e);
      cancel = e.Cancel;
    }

    public bool Transform(List<ProcessedItem> entries, WCRConfig config)
    {
      bool cancel;
      // A cancel at the start returns true without calling OnTransformationBegin or
      // OnTransformationEnd and without raising the final progress of 1.
      RaiseProgressChanged(0.0f, out cancel);
      if (cancel) return true;
      OnTransformationBegin(config);
      for (int i = 0; i < entries.Count; i++)
      {
        // FillMachineSpecific runs before TransformEntry, so identifiers, end treatment and
        // formatted values are set when the entry is written.
        FillMachineSpecific(entries[i], entries[i].RepEntry);
        if (TransformEntry(entries[i]))
          ExportedCount++;
        else
          SkippedCount++;

        // Progress is raised after each item as i / count, so with 4 items it reports 0, 0.25,
        // 0.5, 0.75, and the value 1 follows after the loop.
        RaiseProgressChanged((float) i/entries.Count, out cancel);
        if (cancel) break;
      }

      bool success = true;
      // After a cancel inside the loop, OnTransformationEnd is skipped and true is returned,
      // although the final progress of 1 is still raised.
      if (!cancel)
        success = OnTransformationEnd();

      RaiseProgressChanged(1, out cancel);
      return success;
    }

    protected abstract void OnTransformationBegin(WCRConfig config);
    protected abstract void FillMachineSpecific(ProcessedItem item, BaseReportEntry entry);
    protected abstract bool TransformEntry(ProcessedItem item);
    protected abstract bool OnTransformationEnd();


    /// <summary>
    /// Rounds up to the given number of decimals after unit conversion. It first subtracts 0.00001,
    /// so a value that is already on a step is not pushed to the next one. With 2 digits, 2.5
    /// becomes 2.49999, 249.999, then ceiling 250, giving 2.5, while 2.5001 becomes 250.009, then
    /// 251, giving 2.51. InvariantCulture keeps a dot as the decimal separator.
    /// </summary>
    protected string GetRoundedValue(ValueHolder vh, UNIT_CLASS uc, UNIT destUnit, int digits)
    {
      var sourceValue = GetValueInDestinationUnit(vh, uc, destUnit);
      sourceValue -= 0.00001f;
      var magicNumber = Math.Pow(10, -digits);
      sourceValue = Math.Ceiling(sourceValue / magicNumber) * magicNumber;
      return sourceValue.ToString(CultureInfo.InvariantCulture);
    }

    private double GetValueInDestinationUnit(ValueHolder vh, UNIT_CLASS uc, UNIT destUnit)
    {
      // Multiplies the stored number by the ratio of the destination unit, looked up in the
      // unit-class table by the UNIT enum value; the factor depends only on the destination unit.
      return vh.NumVal * uc.ToUnitClass().Units[(int)destUnit].Ratio;
    }


    protected string GetLengthStrval(ValueHolder vh, UNIT_CLASS uc, UNIT destUnit, int digits = 4)
    {
      return GetRoundedValue(vh, uc, destUnit, digits);
    }

    /// <summary>
    /// A value already in AWG returns its stored string; otherwise NumVal is passed to CSAToAWG as
    /// a cross-section, the result is cast to int and formatted as a gauge string.
    /// </summary>
    private string GetAWG(ValueHolder vh)
    {
      if (vh.UNIT == (int) Harness.Common.UNIT.AWG)
        return vh.StrVal;
      return QUADATO.Harness.Core.Utils.Utils.AWGToString((int)QUADATO.Harness.Core.Utils.Utils.CSAToAWG(vh.NumVal));
    }

    /// <summary>
    /// Formats the wire, both ends and the cut length in place; the wire-ends override calls this
    /// first and then reads bundle and internal IDs.
    /// </summary>
    protected virtual void FillProps(ProcessedItem item, BaseReportEntry entry)
    {
      FillProps(item.Wire, entry);
      FillProps(item.Start, entry);
      FillProps(item.End, entry);

      item.CutLength.StrVal = GetRoundedValue(
        vh: item.CutLength,
        uc: UNIT_CLASS.LENGTH,
        destUnit: UnitsOptions.LengthUnit,
        digits: UnitsOptions.ValidDigitsLength);
    }

    protected void FillProps(Wire w, BaseReportEntry entry)
    {
      w.CoreSize.StrVal = GetXSectionStrVal(w);

      w.Diameter.StrVal = GetRoundedValue(
        vh: w.Diameter,
        uc: UNIT_CLASS.LENGTH,
        destUnit: UnitsOptions.DiameterUnit,
        digits: UnitsOptions.ValidDigitsDiameter);
    }

    protected virtual string GetXSectionStrVal(Wire w)
    {
      var destinationUnit = UnitsOptions.CrossSectionUnit;
      var valueHolder = w.CoreSize;
      // AWG is a gauge rather than a scalable unit, so it bypasses ratio conversion and rounding.
      if (destinationUnit == Common.UNIT.AWG)
      {
        return GetAWG(valueHolder);
      }
      else
      {
     return     GetRoundedValue(
                valueHolder, UNIT_CLASS.AREA,destinationUnit, digits: UnitsOptions.ValidDigitsCrossSection);
      }
    }

    protected void FillProps(EndSpecification e, BaseReportEntry entry)
    {
      FillProps(e.WireTerminal, entry);
      FillProps(e.Seal, entry);

      // Stripping and pull-off lengths use ValidDigitsStrippingLength, while the coating length
      // below uses a fixed 4 digits regardless of configuration.
      e.StrippingLength.StrVal = GetRoundedValue(e.StrippingLength, UNIT_CLASS.LENGTH, UnitsOptions.LengthUnit,
        UnitsOptions.ValidDigitsStrippingLength);
      e.PullOffLength.StrVal = GetRoundedValue(e.PullOffLength, UNIT_CLASS.LENGTH, UnitsOptions.LengthUnit,
        UnitsOptions.ValidDigitsStrippingLength);
      e.CoatingLength.StrVal = GetLengthStrval(e.CoatingLength, UNIT_CLASS.LENGTH, UnitsOptions.LengthUnit, digits: 4);
    }

    private void FillProps(WireTerminal t, BaseReportEntry entry)
    {
      if (t == null) return;
      t.StrippingLength.StrVal = GetRoundedValue(t.StrippingLength, UNIT_CLASS.LENGTH, UnitsOptions.LengthUnit,
        UnitsOptions.ValidDigitsStrippingLength);
    }

    private void FillProps(Seal s, BaseReportEntry entry)
    {
      return;
    }
  }


  /// <summary>
  /// Adds per-end connection data for wire-ends machines, reading the keys registered by
  /// WCRConfigAdapterWireEndsBase and the BundleID and InternalID keys added by the Metzner and
  /// Schleuniger adapters.
  /// </summary>
  public abstract class TransformerWireEndsBase : TransformerBase
  {
    protected TransformerWireEndsBase(WCRConfig conf) : base(conf)
    {
    }

    protected override void FillProps(ProcessedItem item, BaseReportEntry entry)
    {
      base.FillProps(item, entry);
      item.BundleID = PropertyMapping.GetValue("BundleID", entry);
      item.InternalID= PropertyMapping.GetValue("InternalID", entry);
    }

    protected override void FillMachineSpecific(ProcessedItem item, BaseReportEntry entry)
    {
      item.Start.Identifier = new ConnectionIdentifier
      {
        Plant = PropertyMapping.GetValue("Plant_Start", entry),
        Location = PropertyMapping.GetValue("Location_Start", entry),
        Device = PropertyMapping.GetValue("Device_Start", entry),
        Pin = PropertyMapping.GetValue("Pin_Start", entry)
      };
      // End treatment is derived from the terminal and stripping length set in FromReportEntry,
      // before FillProps rewrites any StrVal.
      item.Start.EndTreatment = GetET(item.Start);
      item.Start.Direction = PropertyMapping.GetValue("Direction_Start",entry);
      item.End.Identifier = new ConnectionIdentifier
      {
        Plant = PropertyMapping.GetValue("Plant_End", entry),
        Location = PropertyMapping.GetValue("Location_End", entry),
        Device = PropertyMapping.GetValue("Device_End", entry),
        Pin = PropertyMapping.GetValue("Pin_End", entry)
      };
      item.End.EndTreatment = GetET(item.End);
      item.End.Direction = PropertyMapping.GetValue("Direction_End", entry);
      // Formatting runs last, so all values are set when the base loop calls TransformEntry.
      FillProps(item, entry);
    }

    private EndTreatment GetET(EndSpecification end)
    {
      // Crimp when a terminal exists, otherwise Strip when the raw stripping length is positive,
      // otherwise Cut; an end with no terminal and stripping length 0 gives Cut.
      if (end.WireTerminal != null) return EndTreatment.Crimp;
      if (end.StrippingLength.NumVal > 0.0) return EndTreatment.Strip;
      return EndTreatment.Cut;
    }
  }
  #endregion
}

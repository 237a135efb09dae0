/*
 * Holds the in-memory model for one wire of the wire-cutting report and builds it from a generic
 * report entry. ProcessedItem.FromReportEntry copies lengths and diameters as cloned ValueHolders.
 * It names the wire, terminals and seals through the configured WCRMapping, and derives each end's
 * pull-off length as half its stripping length. Terminals and seals are created only when the
 * entry has the matching From or To property and the mapped name is not blank. The transformers
 * later fill the StrVal fields, connection identifiers, end treatment and machine-specific strings
 * on the same objects.
 */
using System;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ObjectModel
{
  /// <summary>
  /// Locates one wire end; the four strings are filled by the wire-ends transformer from the Plant,
  /// Location, Device and Pin mappings.
  /// </summary>
  public class ConnectionIdentifier
  {
    public string Plant { get; set; }
    public string Location { get; set; }
    public string Device { get; set; }
    public string Pin { get; set; }
  }

  /// <summary>
  /// FromReportEntry sets the seal, terminal and the three lengths; Identifier, EndTreatment and
  /// Direction are set later by the wire-ends transformer.
  /// </summary>
  public class EndSpecification
  {
    public ConnectionIdentifier Identifier { get; set; }

    public EndTreatment EndTreatment { get; set; }
    public ValueHolder StrippingLength { get; set; }
    public ValueHolder PullOffLength { get; set; }
    public ValueHolder CoatingLength { get; set; }

    public WireTerminal WireTerminal { get; set; }
    public Seal Seal { get; set; }

    public string Imprint { get; set; }

    public string ImprintOffset { get; set; }
    public string Direction { get; set; }

    public string DirectionTranslated { get; set; }
  }

  public abstract class EntityBase
  {
    public string Name { get; set; }
    public string Key { get; set; }

    /// <summary>
    /// Name falls back to the key when no name is given, so Seal, WireTerminal and Wire, which pass
    /// only one string, get equal Key and Name.
    /// </summary>
    protected EntityBase(string key, string name = null)
    {
      Key = key;
      Name = name ?? key;
    }
  }

  public static class EntityBaseExtension
  {
    public static string GetKey(this EntityBase entity)
    {
      // Returns an empty string for a null entity, so callers can read the key of an optional
      // terminal or seal without a null check.
      return entity == null ? string.Empty : entity.Key;
    }
  }

  public class ProcessedItem : EntityBase
  {
    /// <summary>
    /// Keeps the source entry so the transformer loop can pass it to FillMachineSpecific and the
    /// mappings can read further properties from it.
    /// </summary>
    public BaseReportEntry RepEntry { get; private set; }

    public ProcessedItem(string key, BaseReportEntry entry) : base(key)
    {
      RepEntry = entry;
    }

    public string InternalID { get; set; }

    public Wire Wire { get; set; }
    public EndSpecification Start { get; set; }
    public EndSpecification End { get; set; }

    public ValueHolder CutLength { get; set; }


    public string ImprintEndless { get; set; }
    public string ImprintMiddle { get; set; }
    public string ImprintEndlessOffset { get; set; }

    public string BundleID { get; set; }

    public string CadCabelCode { get; set; }
    public string CadCabelWireType { get; set; }

    public string KomaxFont { get; set; }

    public static ProcessedItem FromReportEntry(BaseReportEntry entity, WCRMapping mapping)
    {
      var leftStripLen = entity.Properties["StripLengthFrom"].ValueHolder.Clone();
      var rightStripLen = entity.Properties["StripLengthTo"].ValueHolder.Clone();

      // Pull-off length is half the stripping length on the same end, in the stripping length's
      // own unit; a stripping length of 6 gives 3.
      var leftPullOff = leftStripLen.Clone();
      leftPullOff.NumVal *= 0.5; // half of strip len
      var rightPullOff = rightStripLen.Clone();
      rightPullOff.NumVal *= 0.5; // half of strip len

      var leftCoat = entity.Properties["CoatingLengthFrom"].ValueHolder.Clone();
      var rightCoat = entity.Properties["CoatingLengthTo"].ValueHolder.Clone();


      // Reports, through RedPillMod.Assert, each required property name the entry lacks, joined
      // with commas into one message.
      CheckEntityProps(entity);
      // The item key is the WireName display value, while the wire's Name comes from the Wire_name
      // mapping, so the two can differ.
      var pi = new ProcessedItem(entity.Properties["WireName"].GetDisplayValue(), entity)
      {
        Wire = new Wire(mapping.GetValue("Wire_name", entity))
        {
          CoreSize = entity.Properties["CoreDiameter"].ValueHolder.Clone(),
          Diameter = entity.Properties["OutsideDiameter"].ValueHolder.Clone(),
          ColorCode = entity.Properties["ManufacturingColor"].GetDisplayValue(),
        },
        CutLength = entity.Properties["Length"].ValueHolder.Clone(),

        Start = new EndSpecification
        {
          Seal = HasEntryProp(entity,"SealFrom") ? CreateSeal(mapping.GetValue("Seal_name_start", entity)) : null,
          WireTerminal =HasEntryProp(entity,"TerminatorFrom")? CreateTerminal(mapping.GetValue("Terminal_name_start", entity), leftStripLen ):null,
         
          StrippingLength = leftStripLen,
          PullOffLength = leftPullOff,
          CoatingLength = leftCoat,
        },
        End = new EndSpecification
        {
          Seal = HasEntryProp(entity, "SealTo") ? CreateSeal(mapping.GetValue("Seal_name_end", entity)) : null,
          WireTerminal = HasEntryProp(entity, "TerminatorTo")? CreateTerminal(mapping.GetValue("Terminal_name_end", entity), rightStripLen):null,

          StrippingLength =rightStripLen,
          PullOffLength = rightPullOff,
          CoatingLength = rightCoat,
        },
      };

      return pi;
    }

    private static bool HasEntryProp(BaseReportEntry entity, string propKey)
    {
      return entity.Properties.ContainsKey(propKey);
    }

    private static void CheckEntityProps(BaseReportEntry entity)
    {
      var reqProps = new[]
      {
        "OccName", "PartNumber", "CoreDiameter", "OutsideDiameter", "ManufacturingColor",
        "Length", "StripLengthFrom", "StripLengthTo"
      };
      var missing = Array.FindAll(reqProps, p => !entity.Properties.ContainsKey(p));
      RedPillMod.Assert(missing.Length == 0, "jane.doe",
        "Missing properties in WireCuttingReport\n{0}".FormatMe(missing.Aggregate(",")));
    }

    private static Seal CreateSeal(string name)
    {
      // A null or whitespace mapped name yields no seal, the same result as a missing SealFrom or
      // SealTo property.
      return name.IsNullOrWhiteSpace() ? null : new Seal(name);
    }

    private static WireTerminal CreateTerminal(string name, ValueHolder strippingLength)
    {
      // A blank mapped name yields no terminal, so the transformer later classes that end as Strip
      // or Cut instead of Crimp.
      return name.IsNullOrWhiteSpace() ? null : new WireTerminal(name) { StrippingLength = strippingLength };
    }
  }

  public class Seal : EntityBase
  {
    public Seal(string name) : base(name)
    {
    }
  }

  public class WireTerminal : EntityBase
  {
    public WireTerminal(string name) : base(name)
    {
    }

    public ValueHolder StrippingLength { get; set; }
  }

  public class Wire : EntityBase
  {
    public Wire(string name) : base(name)
    {
    }

    /// <summary>
    /// Core cross-section; the transformers format it either as an area in the configured unit or
    /// as an AWG string.
    /// </summary>
    public ValueHolder CoreSize { get; set; }

    public ValueHolder Diameter { get; set; }

    public string ColorCode { get; set; }
  }
}

/*
 * Turns a deserialized wire-cutting XML configuration into a WCRConfig and a WCRMapping, which
 * name the entry properties the report reads under each key. WCRConfigAdapterBase builds units,
 * sorting, empty file and project sections, and a base mapping for the wire and terminal names.
 * WCRConfigAdapterWireEndsBase adds start and end plant, location, device, pin and direction
 * mappings, and loads end-treatment settings when the machine item implements IEndTreatment.
 * Machine adapters call base.GetConfig first and then overwrite or extend the result, and each
 * GetMapping override calls its base, so entries accumulate along the inheritance chain.
 */
using System.Linq;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ConfigAdapters
{
  public class WCRConfigAdapterWireEndsBase : WCRConfigAdapterBase
  {
    protected override WCRMapping GetMapping(CommonMachine machine)
    {
      WCRMapping mapping = base.GetMapping(machine);
      // The cast requires the machine's CommonMapping to be a CommonStartEndMapping; any other
      // mapping type throws InvalidCastException here.
      var common = (CommonStartEndMapping)machine.CommonMapping;
      // Plant, location, device and pin pass resetWhenEmpty true, while the two direction entries
      // below pass false.
      mapping.AddPropertyMapping("Plant_Start", GetMapping(common.PlantStart, true));
      mapping.AddPropertyMapping("Plant_End", GetMapping(common.PlantEnd, true));
      mapping.AddPropertyMapping("Location_Start", GetMapping(common.LocationStart, true));
      mapping.AddPropertyMapping("Location_End", GetMapping(common.LocationEnd, true));
      mapping.AddPropertyMapping("Device_Start", GetMapping(common.DeviceStart, true));
      mapping.AddPropertyMapping("Device_End", GetMapping(common.DeviceEnd, true));
      mapping.AddPropertyMapping("Pin_Start", GetMapping(common.PinStart, true));
      mapping.AddPropertyMapping("Pin_End", GetMapping(common.PinEnd, true));
      mapping.AddPropertyMapping("Direction_Start", GetMapping(common.DirectionStart, false));
      mapping.AddPropertyMapping("Direction_End", GetMapping(common.DirectionEnd, false));
      return mapping;
    }

    public override WCRConfig GetConfig(WireCuttingConfig xmlConfig)
    {
      WCRConfig conf = base.GetConfig(xmlConfig);
      var endTreatment = xmlConfig.Item as IEndTreatment;
      // Machines without end-treatment settings keep the configuration from the base unchanged.
      if (endTreatment != null)
        conf.LoadEndTreatmentMapping(endTreatment.GetEndTreatment());
      return conf;
    }
  }

  public abstract class WCRConfigAdapterBase
  {
    public virtual WCRConfig GetConfig(WireCuttingConfig xmlConfig)
    {
      CommonMachine commonMachine = xmlConfig.Item;
      var sortingOptions = new WCRSortingFilter
      {
        MaxBundleCrossSizeSum = commonMachine.SortingOptions.MaxBundleCrossSizeSum,
        MaxWireCountPerBundle = commonMachine.SortingOptions.MaxWireCountPerBundle,
        SortByProperty = commonMachine.SortingOptions.Property.OrderBy(p => p.Order).Select(p => p.Name).ToList(),
      };

      WCRUnits unitsOptions = new WCRUnits
      {
        CrossSectionUnit = GetAreaUnit(commonMachine.Units.CrossSection),
        DiameterUnit = GetLengthUnit(commonMachine.Units.Diameter),
        LengthUnit = GetLengthUnit(commonMachine.Units.Length),
        ValidDigitsCrossSection = commonMachine.Units.ValidDigitsCrossSection,
        ValidDigitsDiameter = commonMachine.Units.ValidDigitsDiameter,
        ValidDigitsLength = commonMachine.Units.ValidDigitsLength,
        ValidDigitsStrippingLength = commonMachine.Units.ValidDigitsStrippingLength,
      };
      // FileOptions and ProjectProperties start empty here; derived adapters replace the file
      // options and fill the project object in place.
      return new WCRConfig
      {
        FileOptions = new WCRFileIOConfig(),
        MachineType = xmlConfig.Item.MachineType,
        UnitsOptions = unitsOptions,
        SortingOptions = sortingOptions,
        ProjectProperties = new WCRProjectConfig(),
      };
    }

    protected UNIT GetAreaUnit(CrossSectionConst csc)
    {
      // Maps the XML enum onto UNIT by adding one to its integer value, so XML value 0 becomes
      // UNIT value 1, 1 becomes 2, and so on; reordering either enum changes the result.
      return (UNIT)((int)csc + 1);
    }

    protected UNIT GetLengthUnit(LengthConst lc)
    {
      return (UNIT)((int)lc + 1);
    }

    protected virtual WCRMapping GetMapping(CommonMachine machine)
    {
      WCRMapping mapping = new WCRMapping();
      mapping.AddPropertyMapping("Wire_name",        GetMapping(machine.CommonMapping.WireName));
      mapping.AddPropertyMapping("Terminal_name_start",GetMapping(machine.CommonMapping.TerminalNameStart));
      mapping.AddPropertyMapping("Terminal_name_end", GetMapping(machine.CommonMapping.TerminalNameEnd));
      return mapping;
    }

    /// <summary>
    /// Builds one PropMapping from a mixed list of parts taken in ascending Order: property names,
    /// limited file-name properties (as the string form of their name), date formats, literal text
    /// and a counter. Any other Orderable type adds nothing.
    /// </summary>
    protected PropMapping GetMapping(Orderable[] props, bool resetWhenEmpty = false)
    {
      PropMapping mapping = new PropMapping(resetWhenEmpty);
      // OrderBy is a stable sort, so parts that share an Order value keep their array order.
      foreach (var prop in props.OrderBy(p => p.Order))
      {
        if (prop is Property p)
          mapping.AppendProperty(p.Name);      
        else if (prop is LimitedFileNameProperty lfp)
          mapping.AppendProperty(lfp.Name.ToString());
        else if (prop is Date d)
          mapping.AppendDate(d.Format);
        else if (prop is Text t)
          mapping.AppendText(t.Value);
        else if (prop is Counter c)
          mapping.AppendCounter();
      }

      return mapping;
    }
    /// <summary>
    /// Wraps a single literal string as a mapping that holds only that text, with resetWhenEmpty
    /// false.
    /// </summary>
    protected PropMapping GetMapping( string text)
    {
      var m = new PropMapping(false);
      m.AppendText(text);

      return m;
    }


  }
}

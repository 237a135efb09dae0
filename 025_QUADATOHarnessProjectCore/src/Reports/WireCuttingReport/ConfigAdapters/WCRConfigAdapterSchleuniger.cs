/*
 * Builds the wire-cutting report configuration for a Schleuniger machine on top of the wire-ends
 * base adapter. Besides the common limits, it copies the endless and imprint text offsets into a
 * WCRSchleunigerLimits. It fills the company data from the project definition and takes the
 * bundle-by-wire-type sorting flag. It also extends the property mapping with bundle, internal ID,
 * translated direction and project name entries.
 */
using System;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ConfigAdapters
{
  public class WCRConfigAdapterSchleuniger : WCRConfigAdapterWireEndsBase
  {
    public override WCRConfig GetConfig(WireCuttingConfig xmlConfig)
    {
      WCRConfig conf = base.GetConfig(xmlConfig);
      var schleuniger = xmlConfig.Item as Schleuniger;
      if (schleuniger == null)
        throw new ArgumentException("Instance of Schleuniger was expected.");

      WCRSchleunigerLimits limits = new WCRSchleunigerLimits()
      {
        MinimalLength = schleuniger.Limits.MinWireLength,
        MaximalLength = schleuniger.Limits.MaxWireLength,
        MaximalCoreSize = schleuniger.Limits.MaxCrossSection,
        EndlessTextOffset = schleuniger.Limits.EndlessTextOffset,
        ImprintTextOffset = schleuniger.Limits.ImprintTextOffset
      };

      // ProjectProperties is the empty WCRProjectConfig created by WCRConfigAdapterBase.GetConfig,
      // so it is filled in place rather than replaced.
      AddProjectProperties(schleuniger,conf.ProjectProperties);

      conf.FileOptions = new WCRFileIOConfig(GetMapping(schleuniger.FileName,false));
      // SortingOptions is the filter already built by the base adapter; only this flag is added,
      // and the bundle limits and sort order stay as read there.
      conf.SortingOptions.BundleUpByWireType = schleuniger.SortingOptions.BundleUpByWireType;
      // A WCRSchleunigerLimits is stored in the WCRLimits-typed slot, so readers that need the
      // text offsets must look for this type.
      conf.LimitsOptions = limits;
      conf.PropertyMapping = GetMapping(schleuniger);
      conf.MachineType = WCRMachineType.Schleuniger;
      return conf;
    }

    protected override WCRMapping GetMapping(CommonMachine schleuniger)
    {
      var conf = base.GetMapping(schleuniger);
      var mapping = ((Schleuniger)schleuniger).Mapping;
      conf.AddPropertyMapping("BundleID",GetMapping(mapping.BundleID,false));
      conf.AddPropertyMapping("InternalID",GetMapping(mapping.BundleID,false));
      // These entries use the default resetWhenEmpty of false, unlike the location entries of the
      // base, which pass true.
      conf.AddPropertyMapping("Direction_translatedA", GetMapping(mapping.DirectionTranslatedStart));
      conf.AddPropertyMapping("Direction_translatedB", GetMapping(mapping.DirectionTranslatedEnd));

      conf.AddPropertyMapping("Project_name",GetMapping(mapping.ProjectName));
      return conf;
    }

    /// <summary>
    /// Copies city, name and street only; other fields of the project object keep whatever they
    /// held before.
    /// </summary>
    protected void AddProjectProperties(Schleuniger schleuniger, WCRProjectConfig project)
    {
      project.CompanyCity = schleuniger.ProjectDefinition.CompanyCity;
      project.CompanyName = schleuniger.ProjectDefinition.CompanyName;
      project.CompanyStreet = schleuniger.ProjectDefinition.CompanyStreet;
    }
  }
}

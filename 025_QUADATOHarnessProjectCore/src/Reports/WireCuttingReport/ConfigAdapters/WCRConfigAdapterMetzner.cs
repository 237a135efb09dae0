/*
 * Builds the wire-cutting report configuration for a Metzner machine. The wire-ends base adapter
 * supplies the units, sorting, end-treatment and connection mappings. This adapter then adds the
 * length and cross-section limits, the output file-name mapping and the BundleID and InternalID
 * property mappings, and sets the machine type.
 */
using System;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport;

using Extensions = QUADATO.Harness.Core.Extensions;

namespace QUADATO.Harness.ProjectCore.Reports.WireCuttingReport.ConfigAdapters
{
  public class WCRConfigAdapterMetzner : WCRConfigAdapterWireEndsBase
  {
    public override WCRConfig GetConfig(WireCuttingConfig xmlConfig)
    {
      WCRConfig conf = base.GetConfig(xmlConfig);
      // The base call has already read xmlConfig.Item and built units and sorting from it, so a
      // non-Metzner item is rejected only after that work.
      var metzner = xmlConfig.Item as Metzner;
      if (metzner == null)
        throw new ArgumentException("Instance of Metzner was expected.");

      WCRLimits limits = new WCRLimits
      {
        MinimalLength = metzner.Limits.MinWireLength,
        MaximalLength = metzner.Limits.MaxWireLength,
        MaximalCoreSize = metzner.Limits.MaxCrossSection,
      };

      conf.FileOptions = new WCRFileIOConfig(GetMapping(metzner.FileName,false));


      conf.LimitsOptions = limits;
      conf.PropertyMapping = GetMapping(metzner);
      // The base set MachineType from the XML item; it is overwritten here, so the returned
      // configuration always reports Metzner.
      conf.MachineType = WCRMachineType.Metzner;
      return conf;
    }

    protected override WCRMapping GetMapping(CommonMachine metzner)
    {
      var conf = base.GetMapping(metzner);
      var mapping = ((Metzner)metzner).Mapping;
      conf.AddPropertyMapping("BundleID",GetMapping(mapping.BundleID,false));
      conf.AddPropertyMapping("InternalID",GetMapping(mapping.InternalID,false));
      // Entries added here sit on top of the wire, terminal and start/end entries the base
      // overrides registered first.
      return conf;
    }

  }
}

/*
 * Presents a surface protection on the nailboard as an OccNBundleProtection. It adds no properties
 * of its own: the constructor passes everything to the base and only sets the type tag. The
 * override picks the surface-protection channel settings from the nailboard display configuration.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
  /// <summary>
  /// The attributes expose the class as OccNbSurfaceProtection in the nailboard API, hide the
  /// listed inherited properties, including for subclasses, and register o2_srfprot as its
  /// serialized name.
  /// </summary>
  [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbSurfaceProtection")]
  [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { ApiPropertyIgnoreList.LibraryName_STR, ApiPropertyIgnoreList.Selectable_STR, ApiPropertyIgnoreList.Color_STR,
                                      ApiPropertyIgnoreList.AvoidApplyDisplayConfiguration_STR, ApiPropertyIgnoreList.Length_VH_STR, ApiPropertyIgnoreList.OutsideDiameter_VH_STR,
                                      ApiPropertyIgnoreList.Width_VH_STR, ApiPropertyIgnoreList.Supplier_STR,
                                      ApiPropertyIgnoreList.Manufacturer_STR, ApiPropertyIgnoreList.ElClassUI_STR, ApiPropertyIgnoreList.FillPattern_STR },
                                    InheritThisAttribute = true)]
  [SerializedClass( "o2_srfprot" )]
  public class OccNSurfaceProtection : OccNBundleProtection, IUVPNOccSurfaceProtection
  {
    #region construction

    public OccNSurfaceProtection() : base()
    {
    }

    public OccNSurfaceProtection( FlexNailboard nailboard,
           OccSurfaceProtection occSurfaceProtection,
           OccBundle occBundle,
           Flex2DDrawingInputs inputs )
      : base(nailboard, occSurfaceProtection, occBundle, inputs )
    {
      // Set after the base constructor, so this tag is the one that remains.
      _type = OCC_TYPE.nBUNDLE_SURFACE_PROTECTION;
    }

    #endregion construction

    protected override DisplayConfigurations.Nailboard.SettingItems.ChannelSettings GetBundleSettings(DisplayConfiguration style)
    {
      // Requires style to carry a nailboard display configuration, which is dereferenced directly.
      return style.AsNailboardDisplayConfiguration.SurfaceProtection;
    }
  }
}

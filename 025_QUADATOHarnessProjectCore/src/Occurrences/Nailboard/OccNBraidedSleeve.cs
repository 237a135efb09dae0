/*
 * Presents a braided sleeve on the nailboard as an OccNBundleProtection whose extra properties are
 * read-only. The full constructor passes the designer-side OccBraidedSleeve, the bundle and the
 * drawing inputs to the base, keeps a Clone of the sleeve's length correction and tags the object
 * as OCC_TYPE.nBUNDLE_BRAIDED_SLEEVE. Diameter interval, density and crossing are not stored here:
 * each read asks GetLibEntity() for a BraidedSleeve and returns ValueHolder.Invalid when the
 * entity is of another type. GetBundleSettings supplies the braided-sleeve channel settings from
 * the display configuration.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
  /// <summary>
  /// The attributes expose the class to the nailboard API as OccNbBraidedSleeve, hide the listed
  /// inherited properties there and mark that ignore list as inherited. They also register
  /// o2_bsleeve as its serialized class name.
  /// </summary>
  [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbBraidedSleeve")]
  [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { ApiPropertyIgnoreList.LibraryName_STR, ApiPropertyIgnoreList.Selectable_STR, ApiPropertyIgnoreList.Color_STR,
                                      ApiPropertyIgnoreList.AvoidApplyDisplayConfiguration_STR, ApiPropertyIgnoreList.Length_VH_STR, ApiPropertyIgnoreList.OutsideDiameter_VH_STR,
                                      ApiPropertyIgnoreList.Width_VH_STR, ApiPropertyIgnoreList.Supplier_STR,
                                      ApiPropertyIgnoreList.Manufacturer_STR, ApiPropertyIgnoreList.ElClassUI_STR, ApiPropertyIgnoreList.FillPattern_STR },
                                    InheritThisAttribute = true)]
  [SerializedClass( "o2_bsleeve" )]
  public class OccNBraidedSleeve : OccNBundleProtection, IUVPNOccBraidedSleeve
  {
    #region properties

    /// <summary>
    /// pgnDiameterInterval / pgdDiameterInterval
    /// Category pgcGeneral
    /// unit class UNIT_CLASS.LENGTH
    /// </summary>
    [EditableAttribute(Name= PropNames.Group_General_DiameterInterval_STR, Description = PropDescs.Group_General_DiameterInterval_STR,
      Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.LENGTH,
    ReadOnly = true)]
    public ValueHolder DiameterInterval_UI
    {
      get
      {
        // The pattern match checks the type and binds it in one step, so a null entity or one that
        // is not a BraidedSleeve takes the Invalid branch.
        if (GetLibEntity() is BraidedSleeve braidSleeve)
        {
          return braidSleeve.Diameter.ValueHolder;
        }
        return ValueHolder.Invalid;
      }
      // Assigned values are dropped, so the grid always shows the library entity's current value.
      set { }
    }

    /// <summary>
    /// pgnDensity / pgdDensity 
    /// Category pgcGeneral
    /// unit class UNIT_CLASS.NUMBER
    /// </summary>
    [EditableAttribute( Name = PropNames.Group_General_Density_STR, Description = PropDescs.Group_General_Density_STR,
      Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.NUMBER,
      ReadOnly = true)]
    public ValueHolder Density_UI
    {
      get
      {
        if (GetLibEntity() is BraidedSleeve braidSleeve)
        {
          return braidSleeve.Density.ValueHolder;
        }
        return ValueHolder.Invalid;
      }
      set { }
    }

    /// <summary>
    /// pgnCrossing / pgdCrossing
    /// Category pgcGeneral
    /// unit class UNIT_CLASS.NUMBER
    /// </summary>
    [EditableAttribute( Name= PropNames.Group_General_Crossing_STR, Description = PropDescs.Group_General_Crossing_STR,
      Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.NUMBER,
      ReadOnly = true)]
    public ValueHolder Crossing_UI
    {
      get
      {
        if( GetLibEntity() is BraidedSleeve braidSleeve )
        {
          return braidSleeve.Crossing.ValueHolder;
        }
        return ValueHolder.Invalid;
      }
      set { }
    }

    /// <summary>
    /// pgnLengthCorrection / pgdLengthCorrection
    /// Category pgcGeneral
    /// unit class UNIT_CLASS.PERCENT
    /// </summary>
    [EditableAttribute( Name = "pgnLengthCorrection", Description = "pgdLengthCorrection",
      Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.PERCENT,
      ReadOnly = true)]
    public ValueHolder LengthCorrection_UI
    {
      // This is the only property backed by a field on this object. A null field, as left by the
      // parameterless constructor before any data is loaded, reads as ValueHolder.Invalid.
      get { return _lenCorr == null ? ValueHolder.Invalid : _lenCorr;}
      set { }
    }

    // Stored under the key lencorr and protected so subclasses can reach it.
    [SerializedAttribute( "lencorr" )]
    protected ValueHolder _lenCorr;

    #endregion properties

    #region construction

    public OccNBraidedSleeve() : base()
    {
    }

    public OccNBraidedSleeve( FlexNailboard nailboard,
           OccBraidedSleeve occBraidedSleeve,
           OccBundle occBundle,
           Flex2DDrawingInputs inputs )
      : base(nailboard, occBraidedSleeve, occBundle, inputs )
    {
      // occBraidedSleeve must not be null. The field holds the result of Clone() rather than the
      // source's own holder, and stays null when the source has no correction.
      _lenCorr = occBraidedSleeve.LengthCorrection != null ? occBraidedSleeve.LengthCorrection.Clone() : null;

      // Assigned after the base constructor has finished, so this is the type the instance keeps,
      // whatever the base may have set.
      _type = OCC_TYPE.nBUNDLE_BRAIDED_SLEEVE;
    }

    #endregion construction

    // Dereferences AsNailboardDisplayConfiguration, so style must carry a nailboard configuration.
    protected override DisplayConfigurations.Nailboard.SettingItems.ChannelSettings GetBundleSettings(DisplayConfiguration style)
    {
      return style.AsNailboardDisplayConfiguration.BraidedSleeve;
    }
  }
}

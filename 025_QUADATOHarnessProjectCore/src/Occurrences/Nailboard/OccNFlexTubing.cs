/*
 * Presents flexible tubing on the nailboard as an OccNBundleProtection with read-only properties.
 * Inner diameter and bend radius are looked up on each read from the library entity, which must be
 * a FlexTubing; otherwise the value is ValueHolder.Invalid. The maximum fill ratio comes from the
 * designer occurrence and the current fill ratio from the bundle. The constructor reads both once
 * and stores them in serialized fields. GetBundleSettings chooses the flex-tubing channel
 * settings.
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
  /// The attributes expose the class as OccNbFlexibleTubing in the nailboard API, hide the listed
  /// inherited properties from it, including in subclasses, and register o2_flxtub as its
  /// serialized class name.
  /// </summary>
  [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbFlexibleTubing")]
  [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { ApiPropertyIgnoreList.LibraryName_STR, ApiPropertyIgnoreList.Selectable_STR, ApiPropertyIgnoreList.Color_STR,
                                      ApiPropertyIgnoreList.AvoidApplyDisplayConfiguration_STR, ApiPropertyIgnoreList.Length_VH_STR, ApiPropertyIgnoreList.OutsideDiameter_VH_STR,
                                      ApiPropertyIgnoreList.Width_VH_STR, ApiPropertyIgnoreList.Supplier_STR,
                                      ApiPropertyIgnoreList.Manufacturer_STR,  ApiPropertyIgnoreList.ElClassUI_STR, ApiPropertyIgnoreList.FillPattern_STR },
                                    InheritThisAttribute = true)]
  [SerializedClass( "o2_flxtub" )]
  public class OccNFlexTubing : OccNBundleProtection, IUVPNOccFlexTubing
  {
    #region properties

    /// <summary>
    /// pgnInnerDiameter / pgdInnerDiameter  
    /// Category pgcGeneral
    /// unit class UNIT_CLASS.LENGTH
    /// </summary>
    [EditableAttribute( Name = PropNames.Group_General_InnerDiameter_STR, Description = PropDescs.Group_General_InnerDiameter_STR, 
      Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.LENGTH, 
      ReadOnly = true)]
    public ValueHolder InnerDiameter_VH
    {
      get
      {
        // A null entity or one that is not a FlexTubing fails the match and gets
        // ValueHolder.Invalid.
        if (GetLibEntity() is FlexTubing flexTubing)
        {
          return flexTubing.InnerDiameter.ValueHolder;
        }
        return ValueHolder.Invalid;
      }
      // Assigned values are dropped, and the value always comes from the library entity.
      set { }
    }

    /// <summary>
    /// pgnMaxBendRadius / pgdMaxBendRadius 
    /// Category pgcGeneral
    /// unit class UNIT_CLASS.LENGTH
    /// </summary>
    [EditableAttribute( Name = "pgnMaxBendRadius", Description = "pgdMaxBendRadius",
      Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.LENGTH, 
      ReadOnly = true)]
    public ValueHolder MinBendRadius_VH
    {
      get
      {
        if (GetLibEntity() is FlexTubing flexTubing)
        {
          // Reports the library tubing's BendRadius, labelled in the grid with the
          // pgnMaxBendRadius name and description keys.
          return flexTubing.BendRadius.ValueHolder;
        }
        return ValueHolder.Invalid;
      }
      set { }
    }

    /// <summary>
    /// pgnFillRatioMax / pgdFillRatioMax
    /// Category pgcGeneral
    /// unit class  UNIT_CLASS.PERCENT
    /// </summary>
    [EditableAttribute( Name = PropNames.Group_General_FillRatioMax_STR, Description = PropDescs.Group_General_FillRatioMax_STR,
      Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.PERCENT,
      ReadOnly = true)]
    public ValueHolder FillRatioMax_VH
    {
      // A null field, as after the parameterless constructor or when the designer occurrence had
      // no maximum, reads as ValueHolder.Invalid.
      get { return _maxFillRatio == null ? ValueHolder.Invalid : _maxFillRatio; }
      set { }
    }

    /// <summary>
    /// pgnFillRatio / pgdFillRatio
    /// Category pgcGeneral
    /// unit class UNIT_CLASS.PERCENT
    /// </summary>
    [ApiProperty(ApiName = "CurrentlyFilled", DocumentationFile = "../../Documentation/docsOccProperties.xml",
      DocumentationPath = "docs/members[@name='Properties']/CurrentlyFilled/*", PropertyType = ApiPropertyType.PercentProperty,
      IsReadOnly = true, DataRequest = ApiDataReaderRequest.ProjectData)]
    [EditableAttribute( Name = PropNames.Group_General_FillRatio_STR, Description = PropDescs.Group_General_FillRatio_STR,
      Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.PERCENT,
      ReadOnly = true)]
    public virtual ValueHolder CurrentlyFillRatio_VH
    {
      // Unlike the other properties, a missing current ratio yields a newly constructed default
      // ValueHolder on every call, not ValueHolder.Invalid. The property is virtual and is
      // published to the API as the read-only percent property CurrentlyFilled.
      get { return _currFillRatio == null ? new ValueHolder() : _currFillRatio; }
      set { }
    }

    // The keys fillmax and fillcurr name the stored fields. Both are protected so subclasses can
    // reach them.
    [SerializedAttribute( "fillmax" )]
    protected ValueHolder _maxFillRatio;

    [SerializedAttribute( "fillcurr" )]
    protected ValueHolder _currFillRatio;

    #endregion properties

    #region construction

    public OccNFlexTubing() : base()
    {
    }

    public OccNFlexTubing( FlexNailboard nailboard,
           OccFlexTubing occFlexTubing,
          OccBundle occBundle,
          Flex2DDrawingInputs inputs )
      : base( nailboard, occFlexTubing, occBundle, inputs)
    {
      // Both ratios are read only here; the properties never go back to the designer occurrence or
      // the bundle. occFlexTubing itself must not be null.
      ValueHolder fillRatioMax = occFlexTubing.FillRatioMax_VH;
      _maxFillRatio = fillRatioMax != null ? fillRatioMax.Clone() : null;
      // occBundle may be null. The current ratio then stays null and reads as a default
      // ValueHolder.
      ValueHolder fillRatio = occBundle != null ? occBundle.FillRatio : null;
      _currFillRatio = fillRatio != null ? fillRatio.Clone() : null;
      
      // Assigned after the base constructor, so this type tag is the one that remains.
      _type = OCC_TYPE.nBUNDLE_FLEX_TUBING;
    }

    #endregion construction

    // Needs style to carry a nailboard display configuration, since its FlexTubing settings are
    // read directly.
    protected override DisplayConfigurations.Nailboard.SettingItems.ChannelSettings GetBundleSettings(DisplayConfiguration style)
    {
      return style.AsNailboardDisplayConfiguration.FlexTubing;
    }

  }

}

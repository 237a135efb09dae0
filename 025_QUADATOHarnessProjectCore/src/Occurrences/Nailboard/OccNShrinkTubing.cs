/*
 * Presents shrink tubing on the nailboard as an OccNBundleProtection that also implements
 * IOccShrinkTubing. The diameter values come from the library entity at read time. Diameter_UI and
 * BeforeShrink both report the before-shrink value, but they fall back in different ways. The
 * length correction is taken from the designer occurrence at construction and serialized.
 * ShowProperty forces manufacturer and manufacturing colour to be visible, and GetBundleSettings
 * supplies the shrink-tubing channel settings.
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
  /// The attributes expose the class as OccNbShrinkTubing in the nailboard API, hide the listed
  /// inherited properties from it, including in subclasses, and register o2_shrinktb as its
  /// serialized class name.
  /// </summary>
  [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbShrinkTubing")]
  [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { ApiPropertyIgnoreList.LibraryName_STR, ApiPropertyIgnoreList.Selectable_STR, ApiPropertyIgnoreList.Color_STR,
                                      ApiPropertyIgnoreList.AvoidApplyDisplayConfiguration_STR, ApiPropertyIgnoreList.Length_VH_STR, ApiPropertyIgnoreList.OutsideDiameter_VH_STR,
                                      ApiPropertyIgnoreList.Width_VH_STR, ApiPropertyIgnoreList.Supplier_STR,
                                      ApiPropertyIgnoreList.Manufacturer_STR, ApiPropertyIgnoreList.ElClassUI_STR
                                      , ApiPropertyIgnoreList.FillPattern_STR},
                                    InheritThisAttribute = true)]
  [SerializedClass( "o2_shrinktb" )]

  public class OccNShrinkTubing : OccNBundleProtection, IOccShrinkTubing, IUVPNOccShrinkTubing
  {
    #region properties

    /// <summary>
    /// pgnDiameter / pgdDiameter 
    /// Category pgcGeneral
    /// unit class UNIT_CLASS.LENGTH
    /// </summary>
    [EditableAttribute( Name = PropNames.Group_General_Diameter_STR, Description = PropDescs.Group_General_Diameter_STR,
      Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.LENGTH, 
      ReadOnly = true)]
    public ValueHolder Diameter_UI
    {
      get
      {
        if (GetLibEntity() is ShrinkTubing shrinkTubing)
        {
          // Shows the BeforeShrink value under the plain diameter label. A non-shrink-tubing
          // entity gives ValueHolder.Invalid.
          return shrinkTubing.BeforeShrink.ValueHolder;
        }
        return ValueHolder.Invalid;
      }
      set { }
    }

    /// <summary>
    /// pgnShrinkDiameter pgdShrinkDiameter
    /// </summary>
    [EditableAttribute(Name = PropNames.Group_General_ShrinkDiameter_STR,
     Description = PropDescs.Group_General_ShrinkDiameter_STR,
     Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.LENGTH)]
    public ValueHolder ShrinkDiameter
    {
      // This property has no setter and no ReadOnly flag. It goes through GetLibEntityShrinkTube,
      // so when the entity is not a ShrinkTubing it returns the value of a default ShrinkTubing
      // instead of ValueHolder.Invalid.
      get { return GetLibEntityShrinkTube().ShrinkDiameter.ValueHolder; }
    }

    /// <summary>
    /// pgnBeforeShrink pgdBeforeShrink
    /// </summary>
    [EditableAttribute(Name = PropNames.Group_General_BeforeShrink_STR, 
      Description = PropDescs.Group_General_BeforeShrink_STR,
      Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.LENGTH)]
    public ValueHolder BeforeShrink
    {
      // Same value as Diameter_UI when the entity matches, but it uses the default-instance
      // fallback of GetLibEntityShrinkTube.
      get { return GetLibEntityShrinkTube().BeforeShrink.ValueHolder; }
    }

    /// <summary>
    /// pgnLengthCorrection / pgdLengthCorrection 
    /// Category pgcGeneral
    /// unit class UNIT_CLASS.PERCENT
    /// </summary>
    [EditableAttribute( Name = "pgnLengthCorrection", Description = "pgdLengthCorrection",
      Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.PERCENT, 
      ReadOnly = true)]
    public ValueHolder LengthCorrection
    {
      // A null field, as after the parameterless constructor or when the source had none, reads as
      // ValueHolder.Invalid. Assignments are dropped.
      get { return _lengthCorrection == null ? ValueHolder.Invalid : _lengthCorrection; }
      set { }
    }

    // Stored under the key lencorr, the same key the braided sleeve uses for its own field.
    [SerializedAttribute( "lencorr" )]
    protected ValueHolder _lengthCorrection;

    #endregion properties

    #region construction

    public OccNShrinkTubing() : base()
    {
    }

    public OccNShrinkTubing(FlexNailboard nailboard,
           OccShrinkTubing occShrinkTubing,
           OccBundle occBundle,
           Flex2DDrawingInputs inputs )
      : base(nailboard, occShrinkTubing, occBundle, inputs )
    {
      // occShrinkTubing must not be null. A missing correction stays null, and otherwise the field
      // holds the result of Clone().
      _lengthCorrection = occShrinkTubing.LengthCorrection != null ? occShrinkTubing.LengthCorrection.Clone() : null;

      _type = OCC_TYPE.nBUNDLE_SHRINK_TUBING;
    }

    #endregion construction

    protected override DisplayConfigurations.Nailboard.SettingItems.ChannelSettings GetBundleSettings(DisplayConfiguration style)
    {
      return style.AsNailboardDisplayConfiguration.ShrinkTubing;
    }

    // Manufacturer and manufacturing colour are always shown, whatever the base decides for them.
    // Every other name is left to the base.
    public override bool ShowProperty(string name)
    {
      if (name == PropNames.Manufacturer_STR)
      {
        return true;
      }
      else if (name == PropNames.ManufacturingColor_STR)
      {
        return true;
      }
      return base.ShowProperty(name);
    }

    // Gives the shrink-diameter accessors an object to read from even when the library entity is
    // missing or of another type.
    private ShrinkTubing GetLibEntityShrinkTube()
    {
      if (GetLibEntity() is ShrinkTubing shrinkTubing)
      {
        return shrinkTubing;
      }
      // Nothing is cached, so each call that misses the match constructs a new ShrinkTubing.
      return new ShrinkTubing();
    }
  }
}

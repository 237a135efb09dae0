/*
 * Presents wrap tape on the nailboard as an OccNBundleProtection. Tape width and a thickness
 * scaled by the number of layers come from the library WrapTape at read time. The layer count is
 * derived from the stored overlap ratio. Overlap length and ratio are taken from the designer
 * occurrence at construction and serialized. When display settings are applied, the base runs
 * first and then the colour is replaced, either with the original 3D colour or with black adjusted
 * to the background; the pattern colour is then set to match.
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
  /// The attributes expose the class as OccNbWrapTape in the nailboard API, hide the listed
  /// inherited properties, including for subclasses, and register o2_wtape as its serialized name.
  /// </summary>
  [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbWrapTape")]
  [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { ApiPropertyIgnoreList.LibraryName_STR, ApiPropertyIgnoreList.Selectable_STR, ApiPropertyIgnoreList.Color_STR,
                                      ApiPropertyIgnoreList.AvoidApplyDisplayConfiguration_STR, ApiPropertyIgnoreList.Length_VH_STR, ApiPropertyIgnoreList.OutsideDiameter_VH_STR,
                                      ApiPropertyIgnoreList.Width_VH_STR, ApiPropertyIgnoreList.Supplier_STR,
                                      ApiPropertyIgnoreList.Manufacturer_STR,  ApiPropertyIgnoreList.ElClassUI_STR,  ApiPropertyIgnoreList.FillPattern_STR },
                                    InheritThisAttribute = true)]
  [SerializedClass( "o2_wtape" )]
  public class OccNWrapTape : OccNBundleProtection, IUVPNOccWrapTape
  {
    #region properties

    /// <summary>
    /// pgnThickness / pgdThickness
    /// Category pgcGeneral
    /// unit class UNIT_CLASS.LENGTH
    /// </summary>
    [EditableAttribute( Name = PropNames.Group_General_Thickness_STR, Description = PropDescs.Group_General_Thickness_STR, 
      Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.LENGTH, 
      ReadOnly = true)]
    public ValueHolder WrapTypeThickness_VH
    {
      get
      {
        if (GetLibEntity() is WrapTape wrapTape)
        {
          // The shown thickness is the tape thickness times the layer count that
          // OccWrapTape.Layers derives from the overlap ratio. For example, if Layers returns 2
          // and the tape is 0.13 thick, the result is 0.26. A null ratio field passes the NumVal
          // of ValueHolder.Invalid.
          double thicknessFactor = OccWrapTape.Layers(OverlapRatio_VH.NumVal);
          // SetUp is called on the result of Clone() rather than on the library's own Thickness
          // holder, which would otherwise be overwritten on every read.
          var res = wrapTape.Thickness.ValueHolder.Clone();
          res.SetUp(wrapTape.Thickness.ValueHolder.NumVal * thicknessFactor, "");
          return res;
        }
        return ValueHolder.Invalid;
      }
      set { }
    }

    /// <summary>
    /// pgnWidth / pgdWidth
    /// Category pgcGeneral
    /// unit class UNIT_CLASS.LENGTH
    /// </summary>
    [EditableAttribute( Name = PropNames.Group_General_Width_STR, Description = PropDescs.Group_General_Width_STR,
      Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.LENGTH,
      ReadOnly = true)]
    public ValueHolder WrapTypeWidth_VH
    {
      get
      {
        if (GetLibEntity() is WrapTape wrapTape)
        {
          // A null entity or one that is not a WrapTape yields ValueHolder.Invalid, and
          // assignments are dropped.
          return wrapTape.Width.ValueHolder;
        }
        return ValueHolder.Invalid;
      }
      set { }
    }

    /// <summary>
    /// pgnOverlapLength / pgdOverlapLength
    /// Category pgcGeneral  
    /// unit class UNIT_CLASS.LENGTH
    /// </summary>
    [EditableAttribute( Name = PropNames.Group_General_OverlapLength_STR, Description = PropDescs.Group_General_OverlapLength_STR,
      Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.LENGTH,
      ReadOnly = true)]
    public ValueHolder OverlapLength_VH
    {
      // Both overlap values come from fields filled in the constructor. A null field reads as
      // ValueHolder.Invalid.
      get { return _overlapLength == null ? ValueHolder.Invalid : _overlapLength; }
      set { }
    }

    /// <summary>
    /// pgnOverlapRatio / pgdOverlapRatio
    /// Category pgcGeneral
    /// unit class UNIT_CLASS.PERCENT
    /// </summary>
    [EditableAttribute( Name = PropNames.Group_General_OverlapRatio_STR, Description = PropDescs.Group_General_OverlapRatio_STR,
      Category = PropCategories.Group_General_STR, UnitClass = UNIT_CLASS.PERCENT,
      ReadOnly = true)]
    public ValueHolder OverlapRatio_VH
    {
      get { return _overlapRatio == null ? ValueHolder.Invalid : _overlapRatio; }
      set { }
    }

    // olapl and olapr are the keys under which the two overlap fields are stored.
    [SerializedAttribute( "olapl" )]
    protected ValueHolder _overlapLength;

    [SerializedAttribute( "olapr" )]
    protected ValueHolder _overlapRatio;

    #endregion properties

    #region construction

    public OccNWrapTape() : base()
    {
    }

    public OccNWrapTape( FlexNailboard nailboard,
           OccWrapTape occWrapTape,
           OccBundle occBundle,
           Flex2DDrawingInputs inputs )
      : base(nailboard, occWrapTape, occBundle, inputs )
    {
      // occWrapTape must not be null. Each overlap value stays null when the source lacks it, and
      // otherwise the field holds the result of Clone().
      _overlapLength = occWrapTape.OverlapL_VH != null ? occWrapTape.OverlapL_VH.Clone() : null;
      _overlapRatio = occWrapTape.OverlapP_VH != null ? occWrapTape.OverlapP_VH.Clone() : null;

      _type = OCC_TYPE.nBUNDLE_WRAP_TAPE;
    }

    #endregion construction

    protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
    {
      // The base runs first so that the colour chosen below overrides anything the base assigned.
      base.ApplyDisplayConfiguration(style);

      // The choice reads the SurfaceProtections switch, not the wrap-tape settings. When the
      // switch is on, the occurrence keeps Orig3DColor; when it is off, it becomes black, passed
      // through CreateInvertedIfRequired with the parent organizer's background colour.
      Color = style.AsNailboardDisplayConfiguration.SurfaceProtections.ApplyColorToSurfaceProtection ? Orig3DColor : MathLib.Styling.FlexColor.Black.
               CreateInvertedIfRequired(ParentOrganizer.BackgroundColor);

      // Keeps the fill pattern in the same colour as the outline just chosen.
      SetPatternColor(Color);
    }

    // Requires style to carry a nailboard display configuration, whose WrapTape settings are
    // returned.
    protected override DisplayConfigurations.Nailboard.SettingItems.ChannelSettings GetBundleSettings(DisplayConfiguration style)
    {
      return style.AsNailboardDisplayConfiguration.WrapTape;
    }

  }

}

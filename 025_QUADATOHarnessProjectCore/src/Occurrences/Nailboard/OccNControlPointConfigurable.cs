/*
 * Defines a nailboard control point that a display configuration can switch to look like a native
 * point. The switch is the Place flag of the configuration's native-point settings item. While the
 * point shows as native, its colour setter does nothing and its control-point size is left
 * unchanged. Style lookups choose between the native-point and control-point settings through that
 * same flag.
 */
using System;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tools;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
  public abstract class OccNControlPointConfigurable : OccNControlPoint
  {
    [NonSerialized]
    protected float _initRadius;

    protected OccNControlPointConfigurable()
    {
    }

    /// <summary>
    /// The neighbour lookup in the form the configurable points (OccNTiePoint) call it, with ref
    /// arguments; 017 calls OccNControlPoint's public form with out arguments.
    /// </summary>
    protected void GetSurroundingPoints(ref OccNControlPoint prevCP, ref OccNControlPoint nextCP)
    {
      base.GetSurroundingPoints(out prevCP, out nextCP);
    }

    /// <summary>
    /// Both constructors pass the nailboard and the middle point straight to OccNControlPoint.
    /// </summary>
    protected OccNControlPointConfigurable(FlexNailboard nailboard, OccNonOrientedControlPoint occMiddlePoint)
      : base(nailboard, occMiddlePoint)
    {
    }

    protected OccNControlPointConfigurable(FlexNailboard nailboard, OccSpecialComponentBase occMiddlePoint)
      : base(nailboard, occMiddlePoint)
    {
    }

    public abstract bool DisplayAsNativePoint { get; set; }

    public override FlexColor Color
    {
      get => base.Color;
      set
      {
        // Colour set from outside is dropped while the point looks native, so the native styling
        // keeps its colour.
        if (!DisplayAsNativePoint)
        {
          base.Color = value;
        }
      }
    }

    protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
    {
      // The flag is updated before the base call, so the base runs with the flag already matching
      // this configuration.
      DisplayAsNativePoint = GetDisplayAsNativePoint(style.AsNailboardDisplayConfiguration);
      base.ApplyDisplayConfiguration(style);
    }

    protected override void SetStyleWidthPatternColor(DisplayConfigurations.Nailboard.NailboardDisplayConfiguration style)
    {
      // Reads the Place flag from the given style rather than from the stored property, so it can
      // differ from DisplayAsNativePoint.
      var item = GetDisplayAsNativePoint(style) ? GetNativePointDisplayConfiguration(style) : GetControlPointDisplayConfiguration(style);
      SetStyleWidthPatternColor(item);
    }

    protected void OnDisplayChanged()
    {
      // Uses the stored flag and the nailboard's current configuration, so it restyles the point
      // after the flag changes without a new configuration being applied.
      var item = DisplayAsNativePoint ? GetNativePointDisplayConfiguration(Nailboard.CurrentDisplayConfiguration) : GetControlPointDisplayConfiguration(Nailboard.CurrentDisplayConfiguration);
      SetStyleWidthPatternColor(item);
    }

    protected override void SetCPSize(DisplayConfigurations.Nailboard.NailboardDisplayConfiguration style)
    {
      // Native-looking points keep their existing size; only control-point display resets it.
      if (!DisplayAsNativePoint)
      {
        Size = GetControlPointSize(null);
      }
    }

    public override bool ShowProperty(string name)
    {
      return base.ShowProperty(name);
    }

    private bool GetDisplayAsNativePoint(DisplayConfigurations.Nailboard.NailboardDisplayConfiguration style)
    {
      // A missing item, or an item that is not a DecorablePointSettingsItem, counts as not native.
      return (GetNativePointDisplayConfiguration(style) as DecorablePointSettingsItem)?.Place == true;
    }
  }
}

/*
 * Exposes one Pattern to a property grid and a preview as flat, change-notifying properties. It
 * reads and writes the pattern's first two lines and first outline through cached references. Each
 * setter writes straight into the wrapped pattern and then raises PropertyChanged, which
 * PatternPreview uses to redraw. ShowProperty hides the settings of any part whose enabled flag is
 * off. SetDefaults rebuilds the pattern from fixed metric values, and Reset copies back the
 * snapshot taken at construction. Both re-cache the line and outline references because they can
 * replace the objects the cache points at.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace QUADATO.Harness.AppCore.Appearance
{
  public class PatternViewModel : NotifyPropertyOnce, IPropertyGridQuery
  {
    /// <summary>
    /// Each of these three sets names the grid properties that belong to one part. ShowProperty
    /// shows a name from a set only while that part is enabled.
    /// </summary>
    private static readonly HashSet<string> Line1Properties = new HashSet<string>()
    {
      "Angle1",
      "Spacing1",
      "Thickness1",
      "Offset1"
    };
    private static readonly HashSet<string> Line2Properties = new HashSet<string>()
    {
      "Angle2",
      "Spacing2",
      "Thickness2",
      "Offset2"
    };
    private static readonly HashSet<string> OutlineProperties = new HashSet<string>()
    {
      "OutlineType",
      "OutlineBaseline",
      "OutlineSpacing",
      "OutlineWidth",
      "OutlineHeight",
      "OutlineThickness",
      "OutlineOffset"
    };
    /// <summary>
    /// The enabled flags themselves are never offered in the grid. ShowProperty returns false for
    /// them after the three part checks miss.
    /// </summary>
    private static readonly HashSet<string> HiddenProperties = new HashSet<string>()
    {
      "Enabled1",
      "Enabled2",
      "OutlineEnabled"
    };
    /// <summary>
    /// Edited in place, so every setter changes the caller's Pattern object directly.
    /// </summary>
    private readonly Pattern _pat;
    /// <summary>
    /// The state Reset restores; it is fixed at construction and SetDefaults does not touch it.
    /// </summary>
    private readonly Pattern _patOriginal;
    /// <summary>
    /// References into _pat's lists; they go stale whenever those lists or their items are
    /// replaced, which is why InitLinesInternal is re-run after such changes.
    /// </summary>
    private PatternOutline _outline;
    private PatternLine _line1;
    private PatternLine _line2;

    /// <summary>
    /// pat must not be null: the snapshot would also be null, and InitLinesInternal would throw
    /// reading its Lines.
    /// </summary>
    public PatternViewModel(Pattern pat, Pattern patOriginal = null)
    {
      this._pat = pat;
      // Without a caller-supplied original, a clone of pat taken now becomes the Reset target, so
      // later edits do not alter it.
      this._patOriginal = patOriginal ?? pat?.CloneAs<Pattern>();
      this.InitLinesInternal();
    }

    public Bitmap Preview
    {
      get => this._pat.Preview;
      set => this._pat.Preview = value;
    }

    /// <summary>
    /// Requires at least two entries in Lines and one in Outlines, or indexing throws. Any further
    /// lines or outlines are not exposed by this model.
    /// </summary>
    private void InitLinesInternal()
    {
      this._line1 = this._pat.Lines[0];
      this._line2 = this._pat.Lines[1];
      this._outline = this._pat.Outlines[0];
    }

    [EditableAttribute(Name = "pgnName", Description = "pgdName", Category = "pgcGeneral", ReadOnly = true)]
    public string Name
    {
      get => this._pat.Name;
      set
      {
        this._pat.Name = value;
        this.RaisePropertyChanged("Name");
      }
    }

    [EditableAttribute(Name = "pgnEnabled", Description = "pgdEnabled", Category = "pgcFirstLine", ReadOnly = true)]
    public bool Enabled1
    {
      // An unset flag reads as false, so a part with no Enabled value counts as disabled and its
      // settings are hidden by ShowProperty.
      get => this._line1.Enabled.GetValueOrDefault();
      set
      {
        this._line1.Enabled = new bool?(value);
        this.RaisePropertyChanged("Enabled1");
      }
    }

    [EditableAttribute(Name = "pgnAngle", Description = "pgdAngle", Category = "pgcFirstLine", UnitClass = UNIT_CLASS.ANGLE, ReadOnly = true)]
    public ValueHolderLight? Angle1
    {
      get => this._line1.Angle;
      set
      {
        this._line1.Angle = value;
        this.RaisePropertyChanged("Angle1");
      }
    }

    [EditableAttribute(Name = "pgnLineSpacing", Description = "pgdLineSpacing", Category = "pgcFirstLine", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
    public ValueHolderLight? Spacing1
    {
      get => this._line1.Spacing;
      set
      {
        this._line1.Spacing = value;
        this.RaisePropertyChanged("Spacing1");
      }
    }

    [EditableAttribute(Name = "pgnThickness", Description = "pgdThickness", Category = "pgcFirstLine", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
    public ValueHolderLight? Thickness1
    {
      get => this._line1.Thickness;
      set
      {
        this._line1.Thickness = value;
        this.RaisePropertyChanged("Thickness1");
      }
    }

    [EditableAttribute(Name = "pgnOffset", Description = "pgdOffset", Category = "pgcFirstLine", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
    public ValueHolderLight? Offset1
    {
      get => this._line1.Offset;
      set
      {
        this._line1.Offset = value;
        this.RaisePropertyChanged("Offset1");
      }
    }

    public FlexColor Color1
    {
      get
      {
        // An unset colour reads as FlexColor.Invalid rather than a default colour. A set colour is
        // wrapped with alpha 1.
        return !this._line1.Color.HasValue ? FlexColor.Invalid : new FlexColor(this._line1.Color.Value, 1f);
      }
      // Like Color2 and OutlineColor, this setter raises PropertyChanged, so the preview redraws
      // when it changes.
      set
      {
        this._line1.Color = new Color3?((Color3) value);
        this.RaisePropertyChanged("Color1");
      }
    }

    [EditableAttribute(Name = "pgnEnabled", Description = "pgdEnabled", Category = "pgcSecondLine", ReadOnly = true)]
    public bool Enabled2
    {
      get => this._line2.Enabled.GetValueOrDefault();
      set
      {
        this._line2.Enabled = new bool?(value);
        this.RaisePropertyChanged("Enabled2");
      }
    }

    [EditableAttribute(Name = "pgnAngle", Description = "pgdAngle", Category = "pgcSecondLine", UnitClass = UNIT_CLASS.ANGLE, ReadOnly = true)]
    public ValueHolderLight? Angle2
    {
      get => this._line2.Angle;
      set
      {
        this._line2.Angle = value;
        this.RaisePropertyChanged("Angle2");
      }
    }

    [EditableAttribute(Name = "pgnLineSpacing", Description = "pgdSpacing", Category = "pgcSecondLine", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
    public ValueHolderLight? Spacing2
    {
      get => this._line2.Spacing;
      set
      {
        this._line2.Spacing = value;
        this.RaisePropertyChanged("Spacing2");
      }
    }

    [EditableAttribute(Name = "pgnThickness", Description = "pgdThickness", Category = "pgcSecondLine", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
    public ValueHolderLight? Thickness2
    {
      get => this._line2.Thickness;
      set
      {
        this._line2.Thickness = value;
        this.RaisePropertyChanged("Thickness2");
      }
    }

    [EditableAttribute(Name = "pgnOffset", Description = "pgdOffset", Category = "pgcSecondLine", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
    public ValueHolderLight? Offset2
    {
      get => this._line2.Offset;
      set
      {
        this._line2.Offset = value;
        this.RaisePropertyChanged("Offset2");
      }
    }

    public FlexColor Color2
    {
      get
      {
        return !this._line2.Color.HasValue ? FlexColor.Invalid : new FlexColor(this._line2.Color.Value, 1f);
      }
      set
      {
        this._line2.Color = new Color3?((Color3) value);
        this.RaisePropertyChanged("Color2");
      }
    }

    [EditableAttribute(Name = "pgnEnabled", Description = "pgdEnabled", Category = "pgcOutline", ReadOnly = true)]
    public bool OutlineEnabled
    {
      get => this._outline.Enabled.GetValueOrDefault();
      set
      {
        this._outline.Enabled = new bool?(value);
        this.RaisePropertyChanged("OutlineEnabled");
      }
    }

    [EditableAttribute(Name = "pgnOutlineType", Description = "pgdOutlineType", Category = "pgcOutline", ReadOnly = true)]
    public OutlineType OutlineType
    {
      get => this._outline.OutlineType.GetValueOrDefault();
      set
      {
        this._outline.OutlineType = new OutlineType?(value);
        this.RaisePropertyChanged("OutlineType");
      }
    }

    [EditableAttribute(Name = "pgnBaseline", Description = "pgdBaseline", Category = "pgcOutline", ReadOnly = true)]
    public bool OutlineBaseline
    {
      get => this._outline.Baseline.GetValueOrDefault();
      set
      {
        this._outline.Baseline = new bool?(value);
        this.RaisePropertyChanged("OutlineBaseline");
      }
    }

    [EditableAttribute(Name = "pgnOutlineSpacing", Description = "pgdOutlineSpacing", Category = "pgcOutline", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
    public ValueHolderLight? OutlineSpacing
    {
      get => this._outline.Spacing;
      set
      {
        this._outline.Spacing = value;
        this.RaisePropertyChanged("OutlineSpacing");
      }
    }

    [EditableAttribute(Name = "pgnOutlineWidth", Description = "pgdOutlineWidth", Category = "pgcOutline", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
    public ValueHolderLight? OutlineWidth
    {
      get => this._outline.Width;
      set
      {
        this._outline.Width = value;
        this.RaisePropertyChanged("OutlineWidth");
      }
    }

    [EditableAttribute(Name = "pgnOutlineHeight", Description = "pgdOutlineHeight", Category = "pgcOutline", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
    public ValueHolderLight? OutlineHeight
    {
      get => this._outline.Height;
      set
      {
        this._outline.Height = value;
        this.RaisePropertyChanged("OutlineHeight");
      }
    }

    [EditableAttribute(Name = "pgnOutlineThickness", Description = "pgdOutlineThickness", Category = "pgcOutline", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
    public ValueHolderLight? OutlineThickness
    {
      get => this._outline.Thickness;
      set
      {
        this._outline.Thickness = value;
        this.RaisePropertyChanged("OutlineThickness");
      }
    }

    [EditableAttribute(Name = "pgnOffset", Description = "pgdOffset", Category = "pgcOutline", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
    public ValueHolderLight? OutlineOffset
    {
      get => this._outline.Offset;
      set
      {
        this._outline.Offset = value;
        this.RaisePropertyChanged("OutlineOffset");
      }
    }

    public FlexColor OutlineColor
    {
      get
      {
        return !this._outline.Color.HasValue ? FlexColor.Invalid : new FlexColor(this._outline.Color.Value, 1f);
      }
      set
      {
        this._outline.Color = new Color3?((Color3) value);
        this.RaisePropertyChanged("OutlineColor");
      }
    }

    /// <summary>
    /// Replaces both lists with new ones. The old line and outline objects are detached, and the
    /// cache is refreshed at the end. This call raises no change notification of its own.
    /// </summary>
    public void SetDefaults()
    {
      this._pat.Lines = new List<PatternLine>();
      this._pat.Outlines = new List<PatternOutline>();
      PatternLine patternLine1 = new PatternLine();
      PatternLine patternLine2 = new PatternLine();
      PatternOutline patternOutline = new PatternOutline();
      UnitSettings units = Core.Settings.Settings.GetUnits();
      UNIT angleUnit = (UNIT) units.Angle;
      UNIT lengthUnit = (UNIT) units.Length;
      patternLine1.Enabled = new bool?(true);
      patternLine1.Angle = new ValueHolderLight?(ValueHolderLight.FromUnit(45f, UNIT_CLASS.ANGLE, UNIT.DEGREE, angleUnit));
      patternLine1.Spacing = new ValueHolderLight?(ValueHolderLight.FromUnit(3f, UNIT_CLASS.LENGTH, UNIT.MILLIMETER, lengthUnit));
      patternLine1.Thickness = new ValueHolderLight?(ValueHolderLight.FromUnit(1f, UNIT_CLASS.LENGTH, UNIT.MILLIMETER, lengthUnit));
      patternLine1.Offset = new ValueHolderLight?(ValueHolderLight.FromUnit(0.0f, UNIT_CLASS.LENGTH, UNIT.MILLIMETER, lengthUnit));
      patternLine1.Color = new Color3?(new Color3(0.0f, 0.0f, 0.0f));
      patternLine2.Enabled = new bool?(false);
      patternLine2.Angle = new ValueHolderLight?(ValueHolderLight.FromUnit(-45f, UNIT_CLASS.ANGLE, UNIT.DEGREE, angleUnit));
      patternLine2.Spacing = new ValueHolderLight?(ValueHolderLight.FromUnit(3f, UNIT_CLASS.LENGTH, UNIT.MILLIMETER, lengthUnit));
      patternLine2.Thickness = new ValueHolderLight?(ValueHolderLight.FromUnit(1f, UNIT_CLASS.LENGTH, UNIT.MILLIMETER, lengthUnit));
      patternLine2.Offset = new ValueHolderLight?(ValueHolderLight.FromUnit(0.0f, UNIT_CLASS.LENGTH, UNIT.MILLIMETER, lengthUnit));
      patternLine2.Color = new Color3?(new Color3(0.0f, 0.0f, 0.0f));
      patternOutline.Enabled = new bool?(true);
      patternOutline.Baseline = new bool?(false);
      patternOutline.OutlineType = new OutlineType?(OutlineType.Diamond);
      patternOutline.Width = new ValueHolderLight?(ValueHolderLight.FromUnit(5f, UNIT_CLASS.LENGTH, UNIT.MILLIMETER, lengthUnit));
      patternOutline.Height = new ValueHolderLight?(ValueHolderLight.FromUnit(5f, UNIT_CLASS.LENGTH, UNIT.MILLIMETER, lengthUnit));
      patternOutline.Spacing = new ValueHolderLight?(ValueHolderLight.FromUnit(2f, UNIT_CLASS.LENGTH, UNIT.MILLIMETER, lengthUnit));
      patternOutline.Thickness = new ValueHolderLight?(ValueHolderLight.FromUnit(0.5f, UNIT_CLASS.LENGTH, UNIT.MILLIMETER, lengthUnit));
      patternOutline.Offset = new ValueHolderLight?(ValueHolderLight.FromUnit(0.0f, UNIT_CLASS.LENGTH, UNIT.MILLIMETER, lengthUnit));
      patternOutline.Color = new Color3?(new Color3(0.0f, 0.0f, 0.0f));
      this._pat.Lines.Add(patternLine1);
      this._pat.Lines.Add(patternLine2);
      this._pat.Outlines.Add(patternOutline);
      // Needed because the cached references still point at the discarded lists' items.
      this.InitLinesInternal();
    }

    /// <summary>
    /// Returns to the construction snapshot, not to SetDefaults values. Because CopyTo may replace
    /// the lists, the cache is refreshed before notifying.
    /// </summary>
    public void Reset()
    {
      this._patOriginal.CopyTo(this._pat);
      this.InitLinesInternal();
      // A null name is the conventional signal that all properties changed. In PatternPreview it
      // is not "Name", so the scene rebuilds.
      this.RaisePropertyChanged(null);
    }

    public virtual bool ShowProperty(string name)
    {
      if (PatternViewModel.Line1Properties.Contains(name))
        return this.Enabled1;
      if (PatternViewModel.Line2Properties.Contains(name))
        return this.Enabled2;
      if (PatternViewModel.OutlineProperties.Contains(name))
        return this.OutlineEnabled;
      return !PatternViewModel.HiddenProperties.Contains(name);
    }

    /// <summary>
    /// No category is ever hidden, and attributes pass through unchanged; visibility is decided
    /// only per property.
    /// </summary>
    public virtual bool ShowPropertiesCategory(string name) => true;

    public EditableAttribute AlterAttribute(EditableAttribute originalValue, string name) => originalValue;

    /// <summary>
    /// Builds a horizontal sample strip from (-0.05,-0.015) to (0.05,0.015), 0.1 wide by 0.03 tall.
    /// The pattern fill covers the strip, and a border rectangle is drawn around it.
    /// </summary>
    private IRenderable GetPreviewRenderable(Pattern pat)
    {
      R2DGroup r2Dgroup = new R2DGroup();
      R2DPatternFill r2DpatternFill = new R2DPatternFill(pat);
      r2DpatternFill.ContentType = GRAPH_TYPE.G2D_PATTERN;
      ComputesPts p0 = new ComputesPts(new Point3(-0.05f, -0.015f, 0.0f), Point3.Invalid, Point3.Invalid, float.NaN, true);
      ComputesPts p1 = new ComputesPts(new Point3(-0.05f, 0.015f, 0.0f), Point3.Invalid, Point3.Invalid, float.NaN, true);
      ComputesPts p2 = new ComputesPts(new Point3(0.05f, -0.015f, 0.0f), Point3.Invalid, Point3.Invalid, float.NaN, true);
      ComputesPts p3 = new ComputesPts(new Point3(0.05f, 0.015f, 0.0f), Point3.Invalid, Point3.Invalid, float.NaN, true);
      // The last two points lie on the strip's horizontal centre line at its left and right ends.
      r2DpatternFill.SetComputedPts(p0, p1, p2, p3, new Point3(-0.05f, 0.0f, 0.0f), new Point3(0.05f, 0.0f, 0.0f));
      // The corners are passed as p0, p1, p3, p2, which walks the edge in order: bottom-left,
      // top-left, top-right, bottom-right. The line width of 0.001 is one hundredth of the strip
      // width.
      r2Dgroup.Add(new R2DRectangle(p0.CrossPt, p1.CrossPt, p3.CrossPt, p2.CrossPt, false)
      {
        Width = 0.001f,
        ZoomableLineWidth = true
      });
      r2Dgroup.Add(r2DpatternFill);
      return r2Dgroup;
    }

    /// <summary>
    /// Renders the live pattern, so the result reflects every setter and the Reset or SetDefaults
    /// calls made before it.
    /// </summary>
    public IRenderable GetPreviewRenderable() => this.GetPreviewRenderable(this._pat);

    [Obsolete]
    public IRenderable GetPreviewRenderableHackLine()
    {
      // Works on a clone, so the thickness changes below never reach the edited pattern.
      Pattern pat = this._pat.CloneWithNewGuid();
      foreach (PatternLine line in pat.Lines)
      {
        if (line.Thickness.HasValue)
        {
          // ValueHolderLight is a value type read through a nullable, so .Value yields a copy. The
          // doubled copy must be written back, or the change is lost; for example, 1 mm becomes 2
          // mm.
          ValueHolderLight valueHolderLight = line.Thickness.Value;
          valueHolderLight.SIValue *= 2f;
          line.Thickness = new ValueHolderLight?(valueHolderLight);
        }
      }
      foreach (PatternOutline outline in pat.Outlines)
      {
        if (outline.Thickness.HasValue)
        {
          ValueHolderLight valueHolderLight = outline.Thickness.Value;
          valueHolderLight.SIValue *= 2f;
          outline.Thickness = new ValueHolderLight?(valueHolderLight);
        }
      }
      // Uses the same strip geometry as the live preview; only the clone's line and outline
      // thicknesses differ.
      return this.GetPreviewRenderable(pat);
    }
  }
}

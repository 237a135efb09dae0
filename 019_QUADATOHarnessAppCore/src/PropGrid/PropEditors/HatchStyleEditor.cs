/*
 * Edits the hatch settings of one or more SegHatchConfig objects in a property bar. SetValue
 * compares the incoming configs field by field and keeps each field that all of them share, while
 * mixed fields are shown blank, as an invalid colour, as pattern 0 or as an indeterminate check
 * box. User edits update the private fields and raise ValueChanged, and PrepareValueForSetToObj
 * then writes only the known fields onto a clone of each target config. Picking a preset hatch
 * loads every value from SegHatchConfig.GetHatch, while editing any single value resets the preset
 * to 0. The _enableEvents flag keeps programmatic control updates from raising ValueChanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics;

namespace QUADATO.Harness.AppCore.PropGrid.PropEditors
{
  /// <summary>
  /// Hatch style control to view and set hatch properties.
  /// </summary>
  public partial class HatchStyleEditor : UserControl, IPropertyBarControl
  {
    #region Fields...
    
    /// <summary>
    /// Re-entry guard for DisplayValues, since setting controls there can fire handlers that lead
    /// back to it.
    /// </summary>
    bool __displaying;
    /// <summary>
    /// FlexColor.Invalid here means the selected configs have different colours.
    /// </summary>
    FlexColor _color;
    LPattern _lpattern;
    /// <summary>
    /// These three stay null until SetValue or a preset pick fills them, and DisplayValues does
    /// nothing while any of them is null.
    /// </summary>
    ValueHolder _angle_VH;
    ValueHolder _lwidth_VH;
    ValueHolder _lDist_VH;
    HPattern _hpattern;
    /// <summary>
    /// Each flag is true when every selected config agrees on that value or the user has edited it,
    /// and only then is the value copied out.
    /// </summary>
    bool _lWidthC;
    bool _angleC;
    bool _ldistC;
    
    #endregion Fields...
    
    #region Ctor...

    public HatchStyleEditor()
    {
      InitializeComponent();
      // Lays out the control once at start, and because _hideColor starts true, this hides the
      // colour row.
      this.HatchStyleEditor_ChangeSize(null, null);
    }

    #endregion Ctor...

    #region IPropertyBarControl Specific...

    /// <summary>
    /// Adopts the hatch control's settings to given hatch config.
    /// </summary>
    /// <param name="valueinObj">Hatch config object.</param>
    public object PrepareValueForSetToObj(object valueinObj)
    {
      // Works on the result of Clone, so fields left untouched below keep the value the target
      // config already had.
      var hatchCfg = ((SegHatchConfig)valueinObj).Clone() as SegHatchConfig;

      // An invalid colour or a line pattern of 0 means the selection was mixed, so each target
      // keeps its own value.
      if (_color.IsValid())
      {
        hatchCfg.Color = _color;
      }
      if (_lpattern != 0)
      {
        hatchCfg.LinePattern = _lpattern;
      }

      if(_angleC)
      {
        hatchCfg.Angle_VH = _angle_VH.Clone();
      }
      
      if (_ldistC)
      {
        hatchCfg.LinesDistance_VH = _lDist_VH.Clone();
      }

      if (_lWidthC)
      {
        hatchCfg.LineWidth_VH = _lwidth_VH.Clone();
      }

      // The hatch pattern is written unconditionally, even when it is 0.
      hatchCfg.HatchPattern = _hpattern;
      // Indeterminate means the configs disagreed on Cross, so that property is left as it is.
      if (chkCrossLines.CheckState != CheckState.Indeterminate)
      {
        hatchCfg.Cross = chkCrossLines.Checked;
      }
      return hatchCfg;
    }
    
    /// <summary>
    /// Event raised when the value changes.
    /// </summary>
    public event EventHandler ValueChanged;

    /// <summary>
    /// Sets values to control.
    /// </summary>
    /// <param name="vals"></param>
    /// <param name="senders"></param>
    public void SetValue(object[] vals, object[] senders)
    {
      // All flags start true and are cleared at the first config that differs from vals[0]. For
      // example, angles 30, 30 and 45 clear _angleC at i = 2, so the angle field is shown empty.
      bool lpequal = true;
      bool lcequal = true;
      bool lcrequal = true;
      bool lphequal = true;
      _lWidthC = _angleC = _ldistC = true;

      // Any value that is not a SegHatchConfig disables the whole control. An empty array passes
      // this loop and returns below with the fields unchanged.
      foreach (var vl in vals)
      {
        if (!(vl is SegHatchConfig))
        {
          this.Enabled = false;
          return;
        }
      }
      if (vals.Length == 0)
      {
        return;
      }

      var _segstyle = (SegHatchConfig)vals[0];

      if (vals.Length > 1)
      {
        for (int i = 1; i < vals.Length; i++)
        {
          SegHatchConfig ss = (SegHatchConfig)vals[i];
          if (lphequal && (_segstyle.HatchPattern != ss.HatchPattern))
          {
            lphequal = false;
          }
          if (_angleC && !_segstyle.Angle.EqualsWithEps(ss.Angle))
          {
            _angleC = false;
          }
          if (lcequal && (_segstyle.Color != ss.Color))
          {
            lcequal = false;
          }
          if (lcrequal && (_segstyle.Cross != ss.Cross))
          {
            lcrequal = false;
          }
          if (lpequal && (_segstyle.LinePattern != ss.LinePattern))
          {
            lpequal = false;
          }

          // Line width is compared as float NumVal with an epsilon, while angle and distance use
          // their Angle and LinesDistance values.
          if (_lWidthC && !((float)_segstyle.LineWidth_VH.NumVal).EqualsWithEps((float)ss.LineWidth_VH.NumVal))
          {
            _lWidthC = false;
          }
          if (_ldistC && !_segstyle.LinesDistance.EqualsWithEps(ss.LinesDistance))
          {
            _ldistC = false;
          }
        }
      }

      // Events are turned off so that filling the controls neither raises ValueChanged nor resets
      // the preset pattern.
      _enableEvents = false;

      // A mixed value gets a fresh ValueHolder, and because its flag is false, SetPE shows it
      // without a string value.
      _angle_VH = _angleC ? _segstyle.Angle_VH.Clone() : new ValueHolder();
      _lDist_VH = _ldistC ? _segstyle.LinesDistance_VH.Clone() : new ValueHolder();
      _lwidth_VH = _lWidthC ? _segstyle.LineWidth_VH.Clone() : new ValueHolder();

      _hpattern = lphequal ? _segstyle.HatchPattern : 0;
      _lpattern = lpequal ? _segstyle.LinePattern : 0;
      _color = lcequal ? _segstyle.Color : FlexColor.Invalid;

      // If all configs agree, the box is Checked or Unchecked to match; otherwise it is
      // Indeterminate.
      chkCrossLines.CheckState = lcrequal ? _segstyle.Cross ? CheckState.Checked : CheckState.Unchecked : CheckState.Indeterminate;

      DisplayValues();
      _enableEvents = true;
    }

    /// <summary>
    /// Read-only is just the inverse of Enabled, and DisplayValues passes Enabled on to each child
    /// control.
    /// </summary>
    public bool ReadOnly
    {
      get { return !Enabled; }
      set 
      { 
        Enabled = !value;
        DisplayValues();
      }
    }

    /// <summary>
    /// Hides color setting from HatchControl.
    /// </summary>
    public bool HideColorSettings
    {
      get
      {
        return _hideColor;
      }
      set
      {
        _hideColor = value;
        // Re-lays out the control so the colour row appears or disappears and the group height
        // follows.
        HatchStyleEditor_ChangeSize(null, EventArgs.Empty);
      }
    }
    bool _hideColor = true;

    #endregion IPropertyBarControl Specific...

    #region Internal...

    void RaiseValueChanged()
    {
      RaiseValueChanged(true);
    }
    /// <summary>
    /// Nothing happens while events are disabled or nobody is subscribed, and that includes the
    /// preset reset. With setCustomStyle true, an edited preset becomes pattern 0. Events are off
    /// around the reset so that handlers fired by the combo change return early from here.
    /// </summary>
    void RaiseValueChanged(bool setCustomStyle)
    {
      if (!_enableEvents ||
          ValueChanged==null)
        return;
      if (setCustomStyle)
      {
        _enableEvents = false;
        cmbHatchPattern.HatchPattern = 0;
        _hpattern = 0;
        _enableEvents = true;
      }
      ValueChanged(this, new EventArgs());
    }
    /// <summary>
    /// Pushes the stored values into the editors and mirrors Enabled onto them. The caller's
    /// _enableEvents state is saved and then restored rather than forced to true.
    /// </summary>
    void DisplayValues()
    {
      if (_angle_VH == null ||
          _lwidth_VH == null ||
          _lDist_VH == null)
      {
        return;
      }


      if (__displaying) return;
      __displaying = true;
      var ee = _enableEvents;
      _enableEvents = false;
      SetPE(peAngle, _angle_VH, UNIT_CLASS.ANGLE, !_angleC);
      SetPE(peLineDist, _lDist_VH, UNIT_CLASS.LENGTH, !_ldistC);
      SetPE(peLineWidth, _lwidth_VH, UNIT_CLASS.LENGTH, !_lWidthC);
      {
        cmbHatchPattern.HatchPattern = _hpattern;
        cmbLinePattern.LinePattern = _lpattern;
        cmbColor.Color = _color;
        peAngle.Enabled = Enabled;
        peLineDist.Enabled = Enabled;
        peLineWidth.Enabled = Enabled;
        cmbHatchPattern.Enabled = Enabled;
        cmbLinePattern.Enabled = Enabled;
        cmbColor.Enabled = Enabled;
        chkCrossLines.Enabled = Enabled;
      }


      _enableEvents = ee;
      __displaying = false;
    }
    /// <summary>
    /// Wraps the holder in a Property of the given unit class, and SetUpStrVal runs only when the
    /// value is known.
    /// </summary>
    void SetPE(QUADATO.Harness.Primitives.Editors.PropertyEditors.PropEdit pe, ValueHolder vh, UNIT_CLASS uc, bool empty)
    {
      var p = new Property(uc, vh);
      if (!empty)
      {
        p.SetUpStrVal();
      }
      pe.Property = p;
    }
    /// <summary>
    /// Boolean flag which specifies whether events should be raised or not.
    /// </summary>
    bool _enableEvents = true;
    #endregion Internal...

    #region EventHandlers...

    /// <summary>
    /// Editing a field marks it as known, so a previously mixed value is now copied to every
    /// target.
    /// </summary>
    private void peLineWidth_ValueChanged(object sender, EventArgs e)
    {
      _lWidthC = true;
      RaiseValueChanged();
    }

    private void peLineDist_ValueChanged(object sender, EventArgs e)
    {
      _ldistC = true;
      RaiseValueChanged();
    }

    private void peAngle_ValueChanged(object sender, EventArgs e)
    {
      _angleC = true;
      RaiseValueChanged();
    }

    /// <summary>
    /// Cross has no flag of its own, because the check state itself carries the mixed case.
    /// </summary>
    private void chkCrossLines_CheckedChanged(object sender, EventArgs e)
    {
      RaiseValueChanged();
    }

    private void cmbLinePattern_PatternChanged(object sender, EventArgs e)
    {
      _lpattern = cmbLinePattern.LinePattern;
      RaiseValueChanged();
    }

    private void cmbColor_SelectedColorChanged(object sender, EventArgs e)
    {
      _color = cmbColor.Color;
      RaiseValueChanged();
    }

    #endregion EventHandlers...

    /// <summary>
    /// Stores the chosen pattern, but for Undefined it stops there without loading any values.
    /// </summary>
    private void cmbHatchPattern_SelectedIndexChanged(object sender, EventArgs e)
    {
      _hpattern = ((QUADATO.Harness.Primitives.Editors.Patterns.ComboBoxPatternHatch)sender).HatchPattern;
      
      if (_hpattern == HPattern.Undefined)
        return;

      // Loads every value from the preset and marks all numeric fields as known. The check box is
      // set with events off, and RaiseValueChanged(false) keeps _hpattern as the chosen preset.
      var _segstyle = SegHatchConfig.GetHatch(((QUADATO.Harness.Primitives.Editors.Patterns.ComboBoxPatternHatch)sender).HatchPattern);
      _angle_VH = _segstyle.Angle_VH.Clone();
      _lDist_VH = _segstyle.LinesDistance_VH.Clone();
      _lwidth_VH = _segstyle.LineWidth_VH.Clone();
      _lWidthC = _angleC = _ldistC = true;
      _lpattern = _segstyle.LinePattern;
      _color = _segstyle.Color;
      var ee = _enableEvents;
      _enableEvents = false;
      chkCrossLines.CheckState = _segstyle.Cross ? CheckState.Checked : CheckState.Unchecked;
      _enableEvents = ee;

      DisplayValues();
      RaiseValueChanged(false);
    }
    /// <summary>
    /// Performs resizing of all controls.
    /// </summary>
    private void HatchStyleEditor_ChangeSize(object sender, EventArgs e)
    {
      //Adjust patterns width according control with
      cmbHatchPattern.Width = Width - 16;
      // Makes the group as wide as the control, while the hatch combo is 16 pixels narrower.
      grpCustom.Width = Width;

      //Calculate space from the top of the Cross hatch check box and the bottom of group.

      int distancebottomofpanel = grpCustom.Height - chkCrossLines.Top;

      //Calculate space from the bottom of groupCustom and the bottom of the control.
      int distancebottomofpanelcontrol = this.Height - (grpCustom.Height + grpCustom.Top);

      // The gap under the check box is kept when it moves. With the designer layout the gap is 255
      // - 217 = 38, so hiding colour puts the box at lblColor.Top 172 and gives a group height of
      // 210.
      cmbColor.Visible = lblColor.Visible = !_hideColor;
      if (_hideColor)
      {
        chkCrossLines.Top = lblColor.Top;
      }
      else
      {
        // With colour shown, the box goes 5 pixels below the colour combo, at 189 + 22 + 5 = 216
        // in the designer layout.
        chkCrossLines.Top = cmbColor.Bottom + 5;
      }

      //change groupbox height
      grpCustom.Height = chkCrossLines.Top + distancebottomofpanel;

      // Keeps the measured space under the group, so the control's height follows the new group
      // height.
      this.Height = grpCustom.Top + grpCustom.Height + distancebottomofpanelcontrol;
    }
  }
}

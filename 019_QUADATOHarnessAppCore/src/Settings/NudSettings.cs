/*
 * Provides NumericUpDown editors for integer settings, plus the panel type that groups settings on
 * screen. SetValue takes the first value it is given and clamps it into the range that
 * GetIntervalValues sets. PrepareValueForSetToObj hands the control's own Value back for writing.
 * Each subclass sets a narrower range. Each subclass also subscribes to Settings_Changed in its
 * constructor, re-reads its range when that event fires, and unsubscribes in Dispose.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Primitives.StdControls;
using System;

namespace QUADATO.Harness.AppCore.Settings
{
  /// <summary>
  /// základní třída pro editaci nastavení v NumericUpDown
  /// </summary>
  public class NudSettings : NudStd, IPropertyBarControl
  {
    /// <summary>
    /// The default range is 0 to Int32.MaxValue. SetValue calls this method before every clamp, so
    /// an override can return bounds that depend on current settings.
    /// </summary>
    protected virtual void GetIntervalValues()
    {
      MaxValue = Int32.MaxValue;
      MinValue = 0;
    }

    public virtual void SetValue(object[] vals, object[] senders)
    {
      // An empty array leaves Value as it was.
      if (vals.Length == 0)
        return;
      GetIntervalValues();
      // The unboxing cast only accepts a boxed int. Any other boxed type, even long or short,
      // throws InvalidCastException.
      int val = (int)vals[0];

      // For example, with LsGridMultipleRatio2DSize bounds of 1 to 10, an incoming 25 is stored as
      // 10 and 0 is stored as 1.
      if (val > MaxValue)
        val = MaxValue;
      if (val < MinValue)
        val = MinValue;
      Value = val;
    }

    public bool ReadOnly { get; set; }

    /// <summary>
    /// The argument is ignored; what gets written to the setting is always the control's current
    /// Value.
    /// </summary>
    public virtual object PrepareValueForSetToObj(object valueinObj)
    {
      return Value;
    }
  }

  /// <summary>
  /// editor pro global::{Quadato}LODLevels
  /// </summary>
  public class LODNudControl : NudSettings
  {
    private bool _disposed;

    public LODNudControl()
    {
      // Subscribes to the global Settings_Changed event. The matching DeRegister call is in
      // Dispose.
      Singleton<EventProvider>.Instance.Register(NamedEvents.Settings_Changed, SettingsRefr);
    }

    protected override void GetIntervalValues()
    {
      // The upper bound follows the current DefaultNumOfLODLevels setting, which is why this
      // control listens for settings changes.
      MinValue = 0; MaxValue = QUADATO.Harness.Core.Settings.Settings.Common.DefaultNumOfLODLevels;
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
      if (!_disposed)
      {
        Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Settings_Changed, SettingsRefr);
      }
    }

    private void SettingsRefr(object sender, EPEventArg e)
    {
      GetIntervalValues();
    }
  }

  /// <summary>
  /// editor pro global::{Quadato}ControlPointsBMPSize
  /// </summary>
  public class NudControlCPSize : NudSettings
  {
    private bool _disposed;

    public NudControlCPSize()
    {
      Singleton<EventProvider>.Instance.Register(NamedEvents.Settings_Changed, SettingsRefr);
    }

    protected override void GetIntervalValues()
    {
      // This range is fixed, so a refresh on Settings_Changed yields the same 101 to 500 every
      // time.
      MinValue = 101; MaxValue = 500;
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
      if (!_disposed)
      {
        Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Settings_Changed, SettingsRefr);
      }
    }

    private void SettingsRefr(object sender, EPEventArg e)
    {
      GetIntervalValues();
    }
  }

  /// <summary>
  /// editor pro global::{Quadato}2DGridMultipleRatio
  /// </summary>
  public class LsGridMultipleRatio2DSize : NudSettings
  {
    private bool _disposed;

    public LsGridMultipleRatio2DSize()
    {
      Singleton<EventProvider>.Instance.Register(NamedEvents.Settings_Changed, SettingsRefr);
    }

    protected override void GetIntervalValues()
    {
      MinValue = 1; MaxValue = 10;
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
      if (!_disposed)
      {
        Singleton<EventProvider>.Instance.DeRegister(NamedEvents.Settings_Changed, SettingsRefr);
      }
    }

    private void SettingsRefr(object sender, EPEventArg e)
    {
      GetIntervalValues();
    }
  }

  /// <summary>
  /// panel, který je spravován pomocí <see cref="CategorySettingsView"/> v rámci <see cref="SettingsControl"/>
  /// </summary>
  public class SettingsPanel : GroupBoxStd
  {
    /// <summary>
    /// Holds the category ID that AddGroup receives; GroupSorter orders panels by this string.
    /// </summary>
    public string EAID;
  }
}

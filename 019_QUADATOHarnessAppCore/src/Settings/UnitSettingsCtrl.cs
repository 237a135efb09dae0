using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.Settings
{
    /// <summary>
    /// Settings editor that picks the unit of a unit class (named by the settings' Editor strings,
    /// e.g. UnitSettings.Length, CommonSettings.ImportUnit: int fields holding a unit ID).
    /// The settings screen sets the unit class first, which fills
    /// the list with that class's units; the value is the chosen unit's ID.
    /// </summary>
    public class UnitSettingsCtrl : ComboBoxStd, IPropertyBarControl, IPropertyBarControlUnitClass
    {
        private bool _killEvents;

        public UnitSettingsCtrl()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            SelectedIndexChanged += UnitSettingsCtrl_SelectedIndexChanged;
        }

        public event EventHandler ValueChanged;

        public void SetUpUnitClass(UNIT_CLASS uc)
        {
            _killEvents = true;
            Items.Clear();
            foreach (Unit unit in uc.ToUnitClass().Units.Values)
                Items.Add(unit);
            _killEvents = false;
        }

        public void SetValue(object[] vals, object[] senders)
        {
            _killEvents = true;
            // Only a single int value selects a unit; anything else leaves the list unselected.
            SelectedItem = vals.Length == 1 && vals[0] is int id
                ? Items.OfType<Unit>().FirstOrDefault(u => u.ID == id)
                : null;
            _killEvents = false;
        }

        public object PrepareValueForSetToObj(object valueinObj)
        {
            return SelectedItem is Unit unit ? unit.ID : valueinObj;
        }

        public bool ReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        private void UnitSettingsCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_killEvents)
                ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

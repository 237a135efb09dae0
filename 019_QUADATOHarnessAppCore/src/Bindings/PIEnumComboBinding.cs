/*
 * Two-way binding between an enum combo box and a model value of type T. Selection changes write
 * to the model. ModelToControl writes the model back into the combo.
 */
using QUADATO.Harness.AppCore;
using QUADATO.Harness.AppCore.PropGrid;
using System;
using System.Windows.Forms;
namespace QUADATO.Harness.AppCore.Bindings
{
	public class PIEnumComboBinding<T> : PropertyBindingBase
	{
		private readonly PIEnumCombo _control;

		private readonly Func<T> _getter;

		private readonly Action<T> _setter;

		public PIEnumComboBinding(PIEnumCombo control, Func<T> getter, Action<T> setter)
		{
			_setter = setter;
			_getter = getter;
			_control = control;
			_control.SelectedIndexChanged += OnControlChanged;
		}

		public override void ControlToModel()
		{
			EnumcmbInfo enumcmbInfo = (EnumcmbInfo)_control.SelectedItem;
			// The selected item's stored value must be castable to T, or the cast throws.
			_setter((T)enumcmbInfo.val);
		}

		public override void ModelToControl()
		{
			// Suppresses the SelectedIndexChanged write-back that setting the value would trigger.
			_ignore = true;
			_control.SetValue(new object[1] { _getter() }, null);
			_ignore = false;
		}

		public override void Dispose()
		{
			_control.SelectedIndexChanged -= OnControlChanged;
		}
	}
}

/*
 * Binds a text box to an optional measured value. Typed text is parsed as an angle or a length,
 * depending on the unit class. The model value is formatted back into text for display.
 */
using QUADATO.Harness.AppCore;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using System;
using System.Windows.Forms;
namespace QUADATO.Harness.AppCore.Bindings
{
	public class TextboxUnitBinding : TextboxBindingBase
	{
		private readonly TextBoxBase _control;

		private readonly Func<ValueHolderLight?> _getter;

		private readonly Action<ValueHolderLight?> _setter;

		private readonly UNIT_CLASS _unitClass;

		private readonly int _unit;

		public TextboxUnitBinding(TextBoxBase control, Func<ValueHolderLight?> getter, Action<ValueHolderLight?> setter, UNIT_CLASS unitClass)
			: base(control)
		{
			_setter = setter;
			_getter = getter;
			_control = control;
			_unitClass = unitClass;
			// Default unit for the class, read once when the binding is created.
			_unit = Core.Settings.Settings.GetUnits().GetDefaultUnit(unitClass);
		}

		public override void ControlToModel()
		{
			string text = _control.Text;
			float val = 0f;
			int valueInfo = 0;
			bool parsed = false;
			UNIT_CLASS unitClass = _unitClass;
			// Only ANGLE and LENGTH are parsed; for any other class parsed stays false and the
			// model is never set.
			switch (unitClass)
			{
			case UNIT_CLASS.ANGLE:
				parsed = ConvertProp.TryParseAngle(text, out val, out valueInfo);
				break;
			case UNIT_CLASS.LENGTH:
				parsed = ConvertProp.TryParseLength(text, out val, out valueInfo);
				break;
			}
			// Unparseable text leaves the model unchanged, and the base's ModelToControl then
			// restores the previous text.
			if (parsed)
			{
				ValueHolderLight valueHolderLight = new ValueHolderLight(val, valueInfo);
				_setter(valueHolderLight);
			}
		}

		public override void ModelToControl()
		{
			_ignore = true;
			ValueHolderLight? valueHolderLight = _getter();
			// When the model has no value, the current text is left as it is.
			if (valueHolderLight.HasValue)
			{
				_control.Text = ConvertProp.ValueToString(valueHolderLight.Value.SIValue, _unitClass, valueHolderLight.Value.Unit, int.MaxValue, true);
			}
			_ignore = false;
		}
	}
}

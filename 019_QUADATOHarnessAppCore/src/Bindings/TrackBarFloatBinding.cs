/*
 * Binds a track bar's integer position to a float model value. A range converter maps between the
 * float range min..max and the bar's Minimum..Maximum, as they are when the binding is created.
 */
using System;
using System.Windows.Forms;
namespace QUADATO.Harness.AppCore.Bindings
{
	public class TrackBarFloatBinding : PropertyBindingBase
	{
		private readonly TrackBar _control;

		private readonly Func<float> _getter;

		private readonly Action<float> _setter;

		private readonly RangeConverter _converter;

		public TrackBarFloatBinding(TrackBar control, Func<float> getter, Action<float> setter, float min, float max)
		{
			_setter = setter;
			_getter = getter;
			// The bar's range is captured here, so changing Minimum or Maximum later does not
			// update the mapping.
			_converter = new RangeConverter(min, max, control.Minimum, control.Maximum);
			_control = control;
			_control.ValueChanged += OnControlChanged;
		}

		public override void ControlToModel()
		{
			_setter((float)_converter.ToValue(_control.Value));
		}

		public override void ModelToControl()
		{
			_ignore = true;
			// The cast truncates toward zero, and the result must lie within the bar's range or
			// assigning Value throws.
			_control.Value = (int)_converter.FromValue(_getter());
			_ignore = false;
		}

		public override void Dispose()
		{
			_control.ValueChanged -= OnControlChanged;
		}
	}
}

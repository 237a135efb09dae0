/*
 * Binds a text box's raw text to a string property. The base class commits it on leaving the box
 * or pressing Return.
 */
using System;
using System.Windows.Forms;
namespace QUADATO.Harness.AppCore.Bindings
{
	public class TextboxBinding : TextboxBindingBase
	{
		private readonly TextBoxBase _control;

		private readonly Func<string> _getter;

		private readonly Action<string> _setter;

		public TextboxBinding(TextBoxBase control, Func<string> getter, Action<string> setter)
			: base(control)
		{
			_setter = setter;
			_getter = getter;
			_control = control;
		}

		public override void ControlToModel()
		{
			_setter(_control.Text);
		}

		public override void ModelToControl()
		{
			// Prevents the text assignment from being treated as a user edit.
			_ignore = true;
			_control.Text = _getter();
			_ignore = false;
		}
	}
}

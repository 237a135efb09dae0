/*
 * Commits text box edits only when the box is left or Return is pressed, not on every keystroke,
 * and only if the text was modified.
 */
using QUADATO.Harness.AppCore;
using System;
using System.Windows.Forms;
namespace QUADATO.Harness.AppCore.Bindings
{
	public abstract class TextboxBindingBase : PropertyBindingBase
	{
		private readonly TextBoxBase _control;

		protected TextboxBindingBase(TextBoxBase control)
		{
			_control = control;
			_control.Leave += OnControlLeave;
			_control.KeyDown += OnKeyDown;
		}

		private void UpdateBinding()
		{
			if (_control.Modified)
			{
				ControlToModel();
				// Rewrites the text from the model right away, so rejected or normalized input
				// shows the value actually stored.
				ModelToControl();
			}
		}

		protected void OnControlLeave(object sender, EventArgs e)
		{
			UpdateBinding();
		}

		protected void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				UpdateBinding();
				_control.SelectAll();
				// The key is consumed so Return does not reach the text box.
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		public override void Dispose()
		{
			_control.KeyDown -= OnKeyDown;
			_control.Leave -= OnControlLeave;
		}
	}
}

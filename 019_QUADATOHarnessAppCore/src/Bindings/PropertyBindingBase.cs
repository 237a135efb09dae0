/*
 * Base for two-way control-to-model bindings. _ignore blocks control events while code updates the
 * control.
 */
using System;
namespace QUADATO.Harness.AppCore.Bindings
{
	public abstract class PropertyBindingBase : IPropertyBinding, IDisposable
	{
		protected bool _ignore;

		public abstract void ControlToModel();

		public abstract void ModelToControl();

		public abstract void Dispose();

		protected virtual void OnControlChanged(object sender, EventArgs args)
		{
			if (!_ignore)
			{
				ControlToModel();
			}
		}
	}
}

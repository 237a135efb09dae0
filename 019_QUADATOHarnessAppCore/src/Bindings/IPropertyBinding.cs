/*
 * Copies a value on demand in either direction between control and model, and is disposable.
 */
using System;

namespace QUADATO.Harness.AppCore.Bindings
{
	public interface IPropertyBinding : IDisposable
	{
		void ControlToModel();

		void ModelToControl();
	}
}

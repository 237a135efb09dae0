/*
 * Adds a call that passes a property name to the command-building control.
 */
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.AppCore.PropGrid
{
	public interface IPropertyBarControlCMDPrepareName : IPropertyBarControlCMD, IPropertyBarControlBase
	{
		void PreInitalizeCommand(string PropertyName);
	}
}

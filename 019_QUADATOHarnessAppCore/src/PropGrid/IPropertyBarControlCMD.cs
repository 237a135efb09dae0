/*
 * Property bar control that turns a set of changed objects on a graphics control into one
 * IUndoable command.
 */
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using System.Collections.Generic;

namespace QUADATO.Harness.AppCore.PropGrid
{
	public interface IPropertyBarControlCMD : IPropertyBarControlBase
	{
		IUndoable PrepareCommand(IEnumerable<object> changedobj, IGraphicsControl ctrl);
	}
}

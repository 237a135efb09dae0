/*
 * Contract for a named processor that runs over a list of library entities with an object array of
 * parameters. It offers a WinForms control for its settings and reports progress and changes
 * through the supplied progress and the Changed event.
 */
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QUADATO.Harness.Core.LibEntitiesProcessors
{
	public interface ILibEntityProcessor : IListItem
	{
		event EventHandler Changed;

		bool Process(List<LibEntity> libEntities, object[] parameters);

		Control CreateConfigurationControl();

		string Name { get; }

		string UiName { get; }

		string UiDescription { get; }

		bool IsValid { get; }

		IReadOnlyList<Type> RequiredParameters { get; }

		void InitializeProgress(IProgressWithMessage progress, float progressStep);
	}
}

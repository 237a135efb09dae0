/*
 * Runs the same finishing steps as the select-execute handler: it re-enables selection
 * notifications, fires the change and raises select-finished. It then fits the view to the
 * selection set and returns null.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.ProjectImport;
using System;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
	public class ZoomToExecuteDataModelHandler : DataModelActionHandler
	{
		public ZoomToExecuteDataModelHandler(FlexDesigner org, PlatformDataSearcher dataSearcher)
			: base(org, dataSearcher)
		{
		}

		protected override Command? GetCommand(BaseLine model, ProjectImportSettings settings)
		{
			_org.SelectSet.RaiseSelChanged=true;
			_org.SelectSet.OnSelectionChanged();
			Singleton<EventProvider>.Instance.Invoke(NamedEvents.HarnessSelectFinished, null, EventArgs.Empty);
			// The fit runs last so that it works on the completed selection.
			_org.FitToSelectSet();
			
			return null;
		}
	}
}

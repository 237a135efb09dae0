/*
 * Finishes a batch selection. It turns selection-change notifications back on for the designer's
 * select set, fires one change, then raises the select-finished event. GetCommand always returns
 * null, so no command is made.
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
	public class SelectExecuteDataModelHandler : DataModelActionHandler
	{
		public SelectExecuteDataModelHandler(FlexDesigner org, PlatformDataSearcher dataSearcher)
			: base(org, dataSearcher)
		{
		}

		protected override Command? GetCommand(BaseLine model, ProjectImportSettings? settings)
		{
			// SelectOccurrenceModelHandler switches RaiseSelChanged off while it adds occurrences.
			// It has to be switched back on before OnSelectionChanged fires.
			_org.SelectSet.RaiseSelChanged=true;
			_org.SelectSet.OnSelectionChanged();
			Singleton<EventProvider>.Instance.Invoke(NamedEvents.HarnessSelectFinished, null, EventArgs.Empty);
			return null;
		}
	}
}

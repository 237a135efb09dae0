/*
 * Adds the designer occurrence that matches a platform data model to the designer's selection set.
 * The static FirstOcc flag marks the start of a batch. The first call silences selection
 * notifications, clears the set and raises the clear-selection event, and later calls only add.
 * FirstOcc stays false until it is set back to true from outside. GetCommand returns null in every
 * case.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Platform;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.ProjectImport;
using QUADATO.Harness.Core.Events;
using System;
using System.Linq;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
	public class SelectOccurrenceModelHandler : DataModelActionHandler
	{
		/// <summary>
		/// Shared by every instance. Once the first call has cleared the selection, it stays false
		/// until something outside this class resets it.
		/// </summary>
		public static bool FirstOcc = true;

		public SelectOccurrenceModelHandler(FlexDesigner org, PlatformDataSearcher dataSearcher)
			: base(org, dataSearcher)
		{
		}

		protected override Command GetCommand(BaseLine model, ProjectImportSettings settings)
		{
			var occ = _dataSearcher.FindOccurrence(model);
			if (occ == null)
			{
				return null;
			}

			if (FirstOcc)
			{
				_org.SelectSet.RaiseSelChanged=false;
				_org.SelectSet.Clear();
				Singleton<EventProvider>.Instance.Invoke(NamedEvents.HarnessClearSelectionSet, null, EventArgs.Empty);
				FirstOcc = false;
			}
			// Unregistered occurrences are skipped without notice, but by then the first-call
			// clearing has already run.
			if (_org.IsOccRegistered(occ))
			{
				OccSelectSet selectSet = _org.SelectSet;
				// For a cable, its first insulator-graph child is selected in its place. Any other
				// occurrence, or a cable without such a child, is selected itself.
				object? obj = (occ as OccCable)?.Children.OfType<OccCablesInsulatorGraph>().FirstOrDefault();
				if (obj == null)
				{
					obj = occ;
				}

				selectSet.Add((BaseOccurrence)obj);
			}

			return null;
		}
	}
}

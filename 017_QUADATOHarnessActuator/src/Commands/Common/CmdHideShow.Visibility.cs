// The rest of CmdHideShow<T>: the visibility change that Redo applies and the Undo that puts the
// previous visibility back (_oldValues holds the old visibility by entity ID).
using System.Collections.Generic;

using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Actuator.Commands.Common
{
	public partial class CmdHideShow<T>
	{
		public override void Undo()
		{
			base.Undo();
			foreach (T item in _graphObj)
			{
				if (item != null && _oldValues.TryGetValue(item.ID, out bool wasVisible))
					item.SetVisibility(wasVisible, this);
			}
			Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_VisibleChanged, this, !_toShow);

			if (AllowRender)
				Singleton<EventProvider>.Instance.Invoke(NamedEvents.GD_RefreshNeeded, this);
		}

		private void ChangeVisibility(IEnumerable<T> items)
		{
			foreach (T item in items)
			{
				if (item == null)
					continue;
				// The first value seen for an ID is the one Undo restores.
				if (item.ID != null && !_oldValues.ContainsKey(item.ID))
					_oldValues.Add(item.ID, item.Visible);
				item.SetVisibility(_toShow, this);
			}
		}
	}
}

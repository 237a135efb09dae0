/*
 * Keeps a set of occurrences in step with the renderables selected in the organizer's current
 * view, in both directions. When the view's selection changes, SelectSet_SelectionChanged rebuilds
 * the occurrence set: each renderable is mapped to its occurrence and replaced by that
 * occurrence's master occurrences or transfer targets when it has any. When occurrences are
 * selected or deselected here, SelectNode and DeSelectNode push their renderables, and those of
 * slaved occurrences, into the view. The _fromRenderable flag, and switching RaiseSelChanged off
 * on both sides for the duration, stop the two directions from triggering each other.
 * OccHighlightSet runs the same logic against the view's highlight set.
 */
using QUADATO.Harness.Common.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Base;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore.Occurrences;
using EventArgs = System.EventArgs;
using QUADATO.Harness.Common.Extensions;


namespace QUADATO.Harness.ProjectCore
{
	/// <summary>
	/// SetUpEvents subscribes on _selectionSet unconditionally, so construction expects the
	/// organizer to have a current view.
	/// </summary>
	public class OccSelectSet : BaseSelectionSet<BaseOccurrence>
	{
		#region protected Members

		protected FlexBaseOrganizer _organizer;
		protected SelectionSet _selectionSet;
		protected bool _isHighlightSet;
		/// <summary>
		/// True only while the view's selection is being copied in, so that SelectNode and
		/// DeSelectNode do not write the same renderables back to the view.
		/// </summary>
		protected bool _fromRenderable;
		/// <summary>
		/// Compared with each occurrence's DisabledActions flags by DisabledActionSelector.
		/// </summary>
		protected OccurrenceActionType _actionType;

		#endregion // protected Members

		#region Constructors and Destructors

		public OccSelectSet(FlexBaseOrganizer organizer)
		{
			_organizer = organizer;
			if (_organizer.CurrentView != null)
				_selectionSet = _organizer.CurrentView.SelectSet;

			// A virtual call from the constructor, so a derived override runs before the derived
			// constructor body.
			SetUpEvents();
		}

		protected virtual void SetUpEvents()
		{
			_selectionSet.SelectionChanged += SelectSet_SelectionChanged;
			if(_organizer.CurrentView != null)
				_organizer.CurrentView.SelectChanging += CurrentView_SelectChanging;
		}

		#endregion // Constructors and Destructors

		#region IDisposable

		private bool _disposed = false;

		/// <summary>
		/// A second call does nothing. Disposing runs before _organizer is cleared because it needs
		/// the organizer's view to unsubscribe.
		/// </summary>
		public void Dispose()
		{
			if(!_disposed)
			{
				this.Disposing();
				_organizer = null;
				_disposed = true;
			}
		}

		protected virtual void Disposing()
		{
			_selectionSet.SelectionChanged -= SelectSet_SelectionChanged;
			if(_organizer.CurrentView != null)
				_organizer.CurrentView.SelectChanging -= CurrentView_SelectChanging;

			_selectionSet = null;
		}

		#endregion // IDisposable

		#region Properties

		/// <summary>
		/// Controls the logic of selecting occurrences.
		/// </summary>
		/// <remarks>
		/// If there is already an <see cref="OccurrenceM"/> renderable selected in the sheet editor
		/// then selecting occurrences in the Cable Structure viewer should be
		/// able to select other ports and the custom views associated.
		/// This property allows this behavior.
		/// </remarks>
		public bool SelectingFromOtherPart { get; set; }

		public override SelectionFilterType FilterType
		{
			get
			{
				return base.FilterType;
			}
			set
			{
				// The selector is installed only the first time the DisabledActions flag appears;
				// after that an existing DisabledActionSelector is kept. Base then applies the
				// full flag value.
				if (Utils.TestFlag((int)value, (int)SelectionFilterType.DisabledActions)
					&& !(_filter is DisabledActionSelector))
				{
					_filter = new DisabledActionSelector(this);
				}
				base.FilterType = value;
			}
		}

		public OccurrenceActionType Actiontype
		{
			get
			{
				return _actionType;
			}
			set
			{
				_actionType = value;
			}
		}
		#endregion // Properties

		#region Event Handlers

		public event EventHandler<EventArgs<BaseOccurrence>> AfterSelectionChanged;

		/// <summary>
		/// Vetoes a view selection when the mapped occurrence fails CanSelect, or when any of its
		/// masters (or its transfer targets, if TransferSelection is set) fails. For example, with
		/// two masters where only the second is rejected, the loop cancels on the second.
		/// Renderables without an occurrence are never vetoed.
		/// </summary>
		protected void CurrentView_SelectChanging(object sender, CancelableEventArgs<IRenderable> e)
		{
			var occurrence = _organizer.GetOccurrenceByRndr(e.Object);
			if (occurrence == null)
				return;

			List<BaseOccurrence> masters;
			if (!occurrence.TransferSelection)
			{
				masters = _organizer.GetMasterOccs(occurrence, RelationType.OccToRepres);
			}
			else
			{
				masters = occurrence.GetTransferSelectionTo();
			}

			if (masters.Count > 0)
			{
				foreach (var m in masters)
				{
					if (!CanSelect(m))
					{
						e.Cancel = true;
						return;
					}
				}
			}
			else
			{
				e.Cancel = !CanSelect(occurrence);
			}
		}

		protected void SelectSet_SelectionChanged(object sender, EventArgs e)
		{
			// When both sides are empty, nothing has changed.
			if (Count == 0 && _selectionSet.Count == 0)
				return;
			// When the view was cleared, Clear empties this set too; AfterClear then clears the
			// view with its events off.
			if (_selectionSet.Count == 0 && Count != 0)
			{
				this.Clear();
				return;
			}

			BaseOccurrence occurrence;
			// check if renderables are the same as in our select set
			IRenderable[] insRndr = _selectionSet.GetSelectionArray();
			// Nothing is rebuilt when every view renderable maps to an occurrence already selected
			// here and the counts match.
			bool same = true;
			foreach (IRenderable rndr in insRndr)
			{
				occurrence = _organizer.GetOccurrenceByRndr(rndr);
				if (!Selected(occurrence))
				{
					same = false;
					break;
				}
			}
			if (same && Count == _selectionSet.Count)
			{
				return;
			}

			// Events are off on both sides during the rebuild, so at most one SelectionChanged is
			// raised, at the end.
			bool raiseSelChanged = RaiseSelChanged;
			RaiseSelChanged = false;
			_selectionSet.RaiseSelChanged = false;

			// Empties the backing collections directly rather than calling Clear, so the view set
			// being read is left intact.
			_selectedObjectsDict.Clear();
			_selectedObjects.Clear();
			var occurrencesAdd = new List<BaseOccurrence>();
			// Occurrences added while this flag is set do not copy their renderables back to the
			// view unless SelectingFromOtherPart is set. Masters are collected and added after the
			// flag is reset, so their renderables do reach the view.
			_fromRenderable = true;
			foreach (IRenderable renderable in insRndr)
			{
				occurrence = _organizer.GetOccurrenceByRndr(renderable);
				if (occurrence != null)
				{
					List<BaseOccurrence> masters;
					if (!occurrence.TransferSelection)
					{
						masters = _organizer.GetMasterOccs(occurrence, RelationType.OccToRepres);
					}
					else
					{
						masters = occurrence.GetTransferSelectionTo();
					}

					if (masters.Count > 0)
					{
						occurrencesAdd.AddRange(masters);
					}
					else
					{
						Add(occurrence);
					}
					SelectForTransferOccurrence(occurrence);
				}
			}
			_fromRenderable = false;
			foreach (BaseOccurrence occurAdd in occurrencesAdd)
			{
				Add(occurAdd);
			}
			_selectionSet.RaiseSelChanged = true;
			RaiseSelChanged = raiseSelChanged;
			if (raiseSelChanged)
			{
				OnSelectionChanged(null);
			}

			// Raised after every rebuild, even when SelectionChanged was suppressed.
			OnAfterSelectionChanged(SelectedItem);
		}

		/// <summary>
		/// Sets whether selection changes raise their events (here and in the view's selection set)
		/// until the returned object is disposed; then the previous state comes back and, with
		/// <paramref name="raiseAtEnd"/>, one SelectionChanged is raised for the whole block.
		/// </summary>
		public IDisposable RaiseSelChangedUsing(bool raiseSelChanged, bool raiseAtEnd)
		{
			return new RaiseSelChangedScope(this, raiseSelChanged, raiseAtEnd);
		}

		private sealed class RaiseSelChangedScope : IDisposable
		{
			private readonly OccSelectSet _owner;
			private readonly bool _oldRaise;
			private readonly bool _oldSetRaise;
			private readonly bool _raiseAtEnd;

			public RaiseSelChangedScope(OccSelectSet owner, bool raiseSelChanged, bool raiseAtEnd)
			{
				_owner = owner;
				_oldRaise = owner.RaiseSelChanged;
				_oldSetRaise = owner._selectionSet.RaiseSelChanged;
				_raiseAtEnd = raiseAtEnd;
				owner.RaiseSelChanged = raiseSelChanged;
				owner._selectionSet.RaiseSelChanged = raiseSelChanged;
			}

			/// <summary>
			/// Both flags are restored before the optional single event is raised.
			/// </summary>
			public void Dispose()
			{
				_owner.RaiseSelChanged = _oldRaise;
				_owner._selectionSet.RaiseSelChanged = _oldSetRaise;
				if (_raiseAtEnd)
					_owner.OnSelectionChanged(null);
			}
		}

		/// <summary>Raises SelectionChanged now (callers pass null: no event data).</summary>
		public void OnSelectionChanged(object arg)
		{
			OnSelectionChanged();
		}

		protected virtual void OnAfterSelectionChanged(BaseOccurrence occurrence)
		{
			var handler = AfterSelectionChanged;
			handler?.Invoke(this, new EventArgs<BaseOccurrence>(occurrence));
		}

		/// <summary>
		/// Mirrors a clear into the view set with that set's events off, then restores its previous
		/// flag.
		/// </summary>
		protected override void AfterClear()
		{
			base.AfterClear();
			var selChanged = _selectionSet.RaiseSelChanged;
			_selectionSet.RaiseSelChanged = false;
			_selectionSet.Clear();
			_selectionSet.RaiseSelChanged = selChanged;
		}

		/// <summary>
		/// Pushes the occurrence's visible renderable into the view if it is not already there,
		/// then the renderables of its slaved occurrences. Events are switched off only if they
		/// were on, and restored the same way. Occurrences that are not BaseGraphOcc have no
		/// renderable and are skipped.
		/// </summary>
		protected override void SelectNode(BaseOccurrence occurrence)
		{
			base.SelectNode(occurrence);
			if (_fromRenderable && SelectingFromOtherPart == false)  return;
			var raiseSelChanged = RaiseSelChanged;
			var selChanged = _selectionSet.RaiseSelChanged;

			BaseGraphOcc gphOcc = occurrence as BaseGraphOcc;
			if (gphOcc == null)
				return;


			if (raiseSelChanged)
				RaiseSelChanged = false;
			if (selChanged)
				_selectionSet.RaiseSelChanged = false;


			IRenderable renderable = gphOcc.GetRenderable();
			if (renderable != null && renderable.Visible && !_selectionSet.Selected(renderable))
			{
				_selectionSet.Add(renderable);
			}

			SelectForTransferOccurrence(gphOcc);

			if (raiseSelChanged)
				RaiseSelChanged = true;
			if (selChanged)
				_selectionSet.RaiseSelChanged = true;
		}

		/// <summary>
		/// Clears the selected occurrences and selects them again.
		/// </summary>
		public void Refresh()
		{
			// Works on the organizer's SelectSet, which need not be this instance; the remove and
			// re-add runs with that set's events off, and the flag is then restored.
			bool raiseSelChanged = _organizer.SelectSet.RaiseSelChanged;
			_organizer.SelectSet.RaiseSelChanged = false;
			var occurrences = _organizer.SelectSet.ToList();
			_organizer.SelectSet.Clear();
			_organizer.SelectSet.Add(occurrences);
			_organizer.SelectSet.RaiseSelChanged = raiseSelChanged;
		}

		/// <summary>
		/// Removes the occurrence's visible renderable from the view, together with the visible
		/// renderables of its OccToRepres slaves, with events handled as in SelectNode.
		/// </summary>
		protected override void DeSelectNode(BaseOccurrence occurrence)
		{
			base.DeSelectNode(occurrence);
			if (_fromRenderable && SelectingFromOtherPart == false) return;
			var raiseSelChanged = RaiseSelChanged;
			var selChanged = _selectionSet.RaiseSelChanged;
			BaseGraphOcc gphOcc = occurrence as BaseGraphOcc;
			if (gphOcc == null)
				return;
			

			if(raiseSelChanged)
				RaiseSelChanged = false;
			if (selChanged)
				_selectionSet.RaiseSelChanged = false;


			var slaves = _organizer.GetSlavedOccs(occurrence, RelationType.OccToRepres);

			IRenderable renderable = gphOcc.GetRenderable();
			if ((renderable != null) && renderable.Visible)
			{
				_selectionSet.Remove(renderable);
			}

			foreach (var occ in slaves)
			{
				if (occ is BaseGraphOcc)
				{
					var rndr = (occ as BaseGraphOcc).GetRenderable();
					if ((rndr != null) && rndr.Visible)
					{
						_selectionSet.Remove(rndr);
					}
				}
			}

			if (raiseSelChanged)
				RaiseSelChanged = true;
			if (selChanged)
				_selectionSet.RaiseSelChanged = true;
		}

		#endregion // Event Handlers

		#region Other Methods

		/// <summary>
		/// Adds to the view each visible renderable of the occurrences slaved to this one through
		/// OccToRepres; occurrences that are not graph occurrences or have no renderable are
		/// skipped.
		/// </summary>
		private void SelectForTransferOccurrence(BaseOccurrence occurrence)
		{
			foreach (var occ in _organizer.GetSlavedOccs(occurrence, RelationType.OccToRepres))
			{
				if (occ is BaseGraphOcc)
				{
					var rndr = (occ as BaseGraphOcc).GetRenderable();
					if ((rndr != null) && rndr.Visible)
					{
						_selectionSet.Add(rndr);
					}
				}
			}
		}

		/// <summary>
		/// Only graph occurrences with a non-null renderable contribute.
		/// </summary>
		public IEnumerable<IRenderable> GetSelectedRenderablesFromSelectedOccurrences()
		{
			return this.Where(o => o is BaseGraphOcc).Select(o => ((BaseGraphOcc) o).GetRenderable()).WhereNotNull();
		}
		#endregion // Other Methods
		
		#region Selector Methods

		/// <summary>
		/// These hooks accept every occurrence; restrictions come from CanSelect and the installed
		/// filter.
		/// </summary>
		protected override bool SelectNodeImpl(BaseOccurrence occurrence)
		{
			return true;
		}

		protected override bool DeSelectNodeImpl(BaseOccurrence occurrence)
		{
			return true;
		}

		protected override bool SelTypeMatch(BaseOccurrence occurrence)
		{
			return true;
		}

		protected override bool DeHighlightNodeImpl(BaseOccurrence occurrence)
		{
			return true;
		}

		protected override bool HighlightNodeImpl(BaseOccurrence occurrence)
		{
			return true;
		}
		#endregion

		public override IEnumerable<BaseOccurrence> Filter(IEnumerable<IRenderable> renderables)
		{
			return renderables.Select(r => _organizer.GetOccurrenceByRndr(r)).Where(o => CanSelect(o));
		}

		protected class DisabledActionSelector : SelectorPre
		{
			private readonly OccSelectSet _occSelectSet;

			public DisabledActionSelector(OccSelectSet occSelectSet)
				: base(occSelectSet)
			{
				_occSelectSet = occSelectSet;
			}

			/// <summary>
			/// An occurrence counts as disabled when its DisabledActions flags contain the current
			/// Actiontype. With Negative false, a disabled occurrence is rejected; with Negative
			/// true, only disabled occurrences are accepted.
			/// </summary>
			public override bool CanSelect(BaseOccurrence occurrence)
			{
				bool disabled = Utils.TestFlag((int)occurrence.DisabledActions, (int)_occSelectSet.Actiontype);
				return base.Negative == disabled;
			}
		}
	}

	/// <summary>
	/// Uses the view's HighLightSet as _selectionSet, so all of the base synchronisation runs on
	/// highlighting. SetUpEvents runs from the base constructor, before _isHighlightSet is set.
	/// </summary>
	public class OccHighlightSet : OccSelectSet
	{
		private HighLightSet _highlightSet;

		public OccHighlightSet(FlexBaseOrganizer organizer) : base(organizer)
		{
			_isHighlightSet = true;
		}

		#region Constructors and Destructors
		protected override void SetUpEvents()
		{
			if (_organizer.CurrentView != null)
			{
				_highlightSet = _organizer.CurrentView.HighLightSet;
				_selectionSet = _highlightSet;
			}
			if(_organizer.CurrentView != null)
				_organizer.CurrentView.HighlightChanging += CurrentView_SelectChanging;

			_highlightSet.SelectionChanged += SelectSet_SelectionChanged;
		}

		protected override void Disposing()
		{
			if (_organizer.CurrentView != null)
				_organizer.CurrentView.HighlightChanging -= CurrentView_SelectChanging;

			_highlightSet.SelectionChanged -= SelectSet_SelectionChanged;
			_highlightSet = null;
		}

		#endregion // Constructors and Destructors

		protected override void SelectingEntity(BaseOccurrence occurrence)
		{
			occurrence.OnHighlight();
		}

		protected override void DeSelectingEntity(BaseOccurrence occurrence)
		{
			occurrence.OnDeHighlight();
		}

		protected override bool _Selectable(BaseOccurrence occurrence)
		{
			// A raw post-selector on the highlight set lets any occurrence through; otherwise the
			// base selection rules decide.
			if (_highlightSet.IsRawPostSelector())
			{
				return true;
			}
			return base._Selectable(occurrence);
		}
	}
}

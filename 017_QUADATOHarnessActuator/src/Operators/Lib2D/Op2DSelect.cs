/*
 * Selects items in a 2D view on top of the translate operator, and adds grip editing and
 * hidden-item picking. An Alt left-down only records the mode; the matching mouse-up gathers the
 * items under the cursor, lets a picker dialog choose among them, and adds the result to the
 * selection (Ctrl appends). A left-down on an attached, highlighted grip point starts a modify:
 * undo state is captured, moves call ModifyPoint, and mouse-up raises ObjectModified with the
 * changed items. Any other click selects a visible item and hands over to the base translate
 * logic. Grips are refreshed on attach and on every selection change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using XForms = System.Windows.Forms;
using GRAPHICS = QUADATO.Harness.Graphics;

using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.UIFactory;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
	public class Op2DSelect : Op2DTranslate
	{
		/// <summary>
		/// Its key points are cleared whenever a click leaves something selected.
		/// </summary>
		private KeyPointator _keyptr;

		/// <summary>
		/// True once a valid move has been applied in the current grip drag. It decides when
		/// RepositionPoints runs and whether EndModify reports changes.
		/// </summary>
		protected bool _modified;
		protected bool _modifying;
		protected bool _hiddenselect;
		protected bool _appendselect;
		protected R2DGripPoint _gp;

		public event Op2DModifyObjectEventHandler ObjectModify;
		public event Op2DModifyingObjectEventHandler ObjectModifying;
		public event Op2DModifiedObjectEventHandler ObjectModified;

		public bool HighLight
		{
			get
			{
				return _highlight;
			}

			set
			{
				_highlight = value;
			}
		}

		private bool _highlight = true;

		public Op2DSelect(IGraphicsControl grphControl, IPropertyReflectionEditor propEditor) : base(grphControl, null, propEditor)
		{
			this._keyptr = new KeyPointator(grphControl);
		}

		public override void Attach()
		{
			if (!__isInit)
				return;
			base.Attach();
			this.RefreshGrips();
			this._View.Render();
		}

		public override void Detach()
		{
			// Grips are hidden only when the operator is not in the Ready state.
			if (this._State != OperatorState.Ready)
				this.HideGrips();
			base.Detach();
		}

		public override void Dispose()
		{
			this._keyptr.Dispose();
			base.Dispose();
		}

		protected override void SetSelectSetFilter(bool on)
		{
			this._View.HighLightSet.ClearFilters();
			this._View.SelectSet.ClearFilters();
		}

		protected override bool ValidAction()
		{
			// While a grip drag is running, base translate actions are refused.
			if (_modifying)
			{
				return false;
			}

			return base.ValidAction();
		}

		#region Event handlers
		public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
		{
			// Hover highlighting feeds the HighLightSet that OnLMouseDown reads the grip from. It
			// is skipped during translation or when HighLight is off.
			if (_highlight && !_transforming)
				this._View.HighLightByMouse(E.WindowLoc);
			return EventResult.CANCEL;
		}

		public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
		{
			_hiddenselect = false;
			_appendselect = false;

			// The selection itself happens on mouse-up; here only the hidden and append flags are
			// stored.
			if (E.ALT)
			{
				if (E.CTRL)
					_appendselect = true;

				_hiddenselect = true;

				return EventResult.CANCEL;
			}

			_gp = _View.HighLightSet.SelectedItem as R2DGripPoint;
			// A click that is not on an attached grip is treated as a normal selection or
			// translation.
			if (_gp == null || !_gp.Attached)
			{
				//Select a visible item
				this._View.SelectByMouse(E.WindowLoc, E.CTRL, E.CTRL);
				if (_selRndrs.Count > 0)
					this._keyptr.ClearAllKeypoints();

				return base.OnLMouseDown(sender, E);
			}
			else
			{
				//Modify an item with grip
				if (_gp.Renderable != null || !_gp.Attached)
				{
					_modifying = true;

					// The first, last and new points all start at the click's world location.
					_ptFirst = E.WorldLoc;
					_ptLast = _ptFirst;
					_ptNew = _ptFirst;
					this._CreatedObject = _gp.Renderable;

					BeginModify();
				}
				return EventResult.CANCEL;
			}
		}

		public override EventResult OnLMouseMove(object sender, FMouseEventArgs E)
		{
			EventResult result = base.OnLMouseMove(sender, E);
			// Points are modified only while the grip is still attached.
			if (_modifying && _gp!=null && _gp.Attached)
			{
				DoModify(E);

				this._View.Render();
				if (_propertyEditor != null)
					_propertyEditor.UpdateValues();
			}
			return result;
		}

		public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
		{
			if (E.ALT && _hiddenselect)
			{
				// Items under the cursor across the whole scene go to SelectHidden; without Ctrl
				// the current selection is cleared first.
				IEnumerable<IRenderable> rndResult = this._View.SelectByMouse(this._View.Scene, E.WindowLoc);
				if (!_appendselect)
					_View.SelectSet.Clear();
				_View.SelectSet.Add(SelectHidden(rndResult, _appendselect));
				_View.Refresh();
				return EventResult.CANCEL;
			}

			if (_modifying)
			{
				// Clearing the grip and created object makes the next click start from scratch.
				EndModify();
				_gp = null;
				_CreatedObject = null;
				_modifying = false;
				this._View.Render();
				return EventResult.CANCEL;
			}
			else
			{
				return base.OnLMouseUp(sender, E);
			}
		}

		public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
		{
			// Right-click selects only when no grip is held, and returns OK rather than CANCEL.
			if (_gp == null)
			{
				//Select a visible item
				this._View.SelectByMouse(E.WindowLoc, E.CTRL, E.CTRL);
				if (_selRndrs.Count > 0)
					this._keyptr.ClearAllKeypoints();
			}
			return EventResult.OK;
		}
		#endregion

		#region Modifing
		protected virtual void BeginModify()
		{
			Log.WriteVerbose("OpBeginModify: {0}, Type: {1}, Name: {2}, ID: {3}", this.ToString(), _gp.Renderable.ToString(), _gp.Renderable.Name, _gp.Renderable.ID);
			// Highlighting is switched back on in EndModify.
			_gp.Highlightable = false;
			// AddToModifyUndoList records the state before the edit; EndModify completes the same
			// dictionary with FillModifyUndoList.
			_changedItems = new Dictionary<string, ChangedItem>();
			_gp.Renderable.AddToModifyUndoList(_changedItems);
			OnObjectModify(_gp);

			_modified = false;
		}

		protected virtual void DoModify(FMouseEventArgs E)
		{
			_ptNew = E.ComputedWorldLoc;
			// Invalid points are skipped. If no move is valid, _modified stays false and EndModify
			// reports nothing.
			if (_ptLast.IsValid() && _ptNew.IsValid())
			{
				// RepositionPoints runs once, before the first change of a drag.
				if (!_modified)
					_gp.Renderable.RepositionPoints();

				_gp.Renderable.ModifyPoint(_gp, _ptNew);

				OnObjectModifying(_gp);
				_modified = true;
			}
		}

		protected virtual void EndModify()
		{
			// Without a real change, no ObjectModified event is raised, but the cleanup below
			// still runs.
			if (_modified)
			{
				Log.WriteVerbose("OpEndModify: {0}", this.ToString());
				if (_gp != null)
				{
					_gp.Renderable.FillModifyUndoList(this._changedItems);

					// The changed items are copied into a list and sent with the grip and the clip
					// point.
					List<ChangedItem> myList = new List<ChangedItem>();
					myList.AddRange(_changedItems.Values);

					OnObjectModified(myList, _gp);
				}
			}
			_changedItems = null;
			if (_gp != null)
				_gp.Highlightable = true;
			_View.HighLightSet.ClearFilters();
			_View.SelectSet.ClearFilters();
			ResetClipPoints();
		}

		protected void OnObjectModify(R2DGripPoint grip)
		{
			if (ObjectModify != null) ObjectModify(this, new EventArgs<R2DGripPoint>(grip));
		}

		protected void OnObjectModifying(R2DGripPoint grip)
		{
			if (ObjectModifying != null) ObjectModifying(this, new EventArgs<R2DGripPoint>(grip));
		}

		protected void OnObjectModified(List<ChangedItem> myList, R2DGripPoint grip)
		{
			if (ObjectModified != null) ObjectModified(this, new OpChangeItemGripEventArgs(myList, grip, _clpPt));
		}
		#endregion

		protected void RefreshGrips()
		{
			((IGraphicsControl2D)_View).RefreshGrips(_selRndrs.OfType<IGrippable>().ToList());
		}

		protected void HideGrips()
		{
			((IGraphicsControl2D)_View).RefreshGrips(new List<IGrippable>());
		}

		protected override void SelectSet_SelectionChanged(object sender, EventArgs e)
		{
			base.SelectSet_SelectionChanged(sender, e);
			RefreshGrips();
		}

		protected virtual IEnumerable<IRenderable> SelectHidden(IEnumerable<IRenderable> rndList, bool append)
		{
			IfrmSelectEntity<IRenderable> entity = _View.UserControlFactory_Create<IfrmSelectEntity<IRenderable>>(UIObject.frm_Library_SelectRenderable, _View, rndList, null);
			// If the factory returns no dialog, nothing is selected.
			if (entity != null)
				return entity.Run();
			else
				return Enumerable.Empty<IRenderable>();
		}
	}
}

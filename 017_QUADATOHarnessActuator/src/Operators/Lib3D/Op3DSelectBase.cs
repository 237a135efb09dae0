/*
 * Shared base for selection operators in the 3D view. Hovering highlights what is under the cursor
 * and can also show key points. A left click selects directly, and if that leaves the selection
 * empty it starts a rubber-band selection through an embedded rectangle operator fed by forwarded
 * mouse events. Holding ALT defers the pick to mouse-up, where the renderables found under the
 * cursor go to the subclass's SelectHidden, and the right button can also select when RMBSelect is
 * set.
 */
namespace QUADATO.Harness.Actuator.Operators.Lib3D
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using QUADATO.Harness.Core;
	using QUADATO.Harness.Graphics.GraphicsControls;
	using QUADATO.Harness.Graphics.Operators;
	using QUADATO.Harness.Graphics.Renderables;
	using QUADATO.Harness.Graphics.Renderables.Common;
	using QUADATO.Harness.Graphics.Selection;
	using QUADATO.Harness.Common;
	using QUADATO.Harness.Graphics.Renderables.Lib3D;
	using QUADATO.Harness.MathLib;

	public abstract class Op3DSelectBase : Base3DOper
	{
		private bool _HighLight = true;
		private bool _ShowKeyPoints = false;
		public bool RMBSelect = false; //use RMB for construction
		public bool HighLight
		{
			get { return this._HighLight; }
			set { this._HighLight = value; }
		}

		public bool ShowKeyPoints
		{
			get { return this._ShowKeyPoints; }
			set { this._ShowKeyPoints = value; }
		}
		protected bool _selectByRectangleEnabled = true;
		protected bool _multiselect = true;

		private KeyPointator kpts;
		/// <summary>
		/// Detached right after creation, so it gets no events of its own; OnLMouseDown,
		/// OnLMouseMove and OnLMouseUp drive it.
		/// </summary>
		private OpSelectByRect3D _opSelectByRect = null;

		public Op3DSelectBase(IGraphicsControl ctr)
			: base(ctr, true)
		{
			this.kpts = new KeyPointator(ctr);

			if (this._selectByRectangleEnabled)
			{
				this._opSelectByRect = new OpSelectByRect3D(ctr);
				this._opSelectByRect.Detach();
			}
		}
		public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
		{
			if (this._HighLight)
			{
				this._View.HighLightByMouse(E.WindowLoc);

				if (this._ShowKeyPoints)
				{
					kpts.ProcessHelpers(E, true, true);
				}
			}
			return EventResult.OK;
		}

		public override EventResult OnMMouseUp(object sender, FMouseEventArgs E)
		{
			base.OnMMouseUp(sender, E);

			// Redoes the hover highlight at the release point after the base middle-button
			// handling.
			return this.On_MouseMove(sender, E);
		}

		protected virtual void HandleShiftLMB()
		{
			// The camera target moves to the center of the selected item's bounding sphere only
			// when something is both highlighted and selected; the camera is updated either way.
			if (this._View.HighLightSet.SelectedItem != null && this._View.SelectSet.SelectedItem != null)
				this._View.Camera.Target = ((IBoundable)this._View.SelectSet.SelectedItem).BoundingSphere.center;

			this._View.UpdateCamera();
		}

		protected bool _hiddenselect = false;
		protected bool _appendselect = false;
		/// <summary>
		/// Set on a left click that leaves the selection empty; while true, left-drag moves and the
		/// release go to the rectangle operator and a right click is ignored.
		/// </summary>
		bool _doSelect = false;

		public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
		{
			this._hiddenselect = false;
			this._appendselect = false;
			if (E.ALT)
			{                                  // Start hidden select mode using ALT
				if (E.CTRL)                  // Append selection using ALT+CTRL
					this._appendselect = true;        // signal for new selection set MouseUp
				this._hiddenselect = true; // signal for hidden selection at MouseUp
			}
			else                            // 3D object select mode using only LMB
			{
				this._View.SelectByMouse(E.WindowLoc, E.CTRL, true); // Select 3D object

				if (this._finished)
					return EventResult.OK;

				this._doSelect = this._View.SelectSet.Count == 0; //If no _View.SelectSet, trying to find rectangle area and start selection mode
				if (this._multiselect && this._doSelect)
				{
					this._View.KeyPoints.ClearChildren();
					this._View.Render(); 
					if (this._selectByRectangleEnabled)
						_opSelectByRect.OnLMouseDown(sender, E);
				}
				if (E.SHIFT)              // Rotate to center
				{
					this.HandleShiftLMB();
				}
			}
			return EventResult.OK;
		}

		public override EventResult OnLMouseMove(object sender, FMouseEventArgs E)
		{
			if (this._multiselect && this._doSelect && this._selectByRectangleEnabled)
				_opSelectByRect.OnLMouseMove(sender, E);
			return EventResult.OK;
		}

		public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
		{
			// Both the flag from the press and ALT at release are required; otherwise the release
			// is handled as a rectangle selection if one is running.
			if (E.ALT && this._hiddenselect)
			{
				IEnumerable<IRenderable> hiddenSel;

				hiddenSel = _View.SelectByMouse(_View.Scene, E.WindowLoc);
				this.SelectHidden(hiddenSel, this._appendselect);
				_View?.Refresh();
				return EventResult.OK;
			}
			if (this._multiselect)
			{
				if (this._doSelect && this._selectByRectangleEnabled)
				{
					this._doSelect = false;
					_opSelectByRect.OnLMouseUp(sender, E);
				}
			}
			return EventResult.OK;
		}

		public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
		{
			if (!this.RMBSelect)
			{
				return base.OnRMouseDown(sender, E);
			}

			// Ignored while a rubber-band selection is running.
			if (this._doSelect)
				return EventResult.OK;

			if (this._View.SelectSet.Count > 1)
			{
				this._View.SelectByMouse(E.WindowLoc, false, false); //deselect all objects
			}
			else
			{
				// With one or no object selected, the right click selects what is under the cursor
				// instead.
				this._View.SelectByMouse(E.WindowLoc, false, true); 
			}

			this._doSelect = false;

			return EventResult.OK;
		}

		public override void Dispose()
		{
			kpts.Dispose();
			base.Dispose();
		}

		protected abstract void SelectHidden(IEnumerable<IRenderable> rndList, bool append);
	}
}

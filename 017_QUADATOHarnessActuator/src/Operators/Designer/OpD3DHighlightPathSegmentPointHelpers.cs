using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Graphics.Operators;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
	///<summary>
	/// Operator for highlighting a path segment point with the help of key points, planes or faces
	///</summary>
	public class OpD3DHighlightPathSegmentPointHelpers : OpD3DHighlightPathSegmentPoint
	{
		private Base3DConstructWithHelpers.HelperTypes _helper;
		private KeyPointator kpts;
		/// <summary>
		/// AllowKeypts property
		/// </summary>
		public bool AllowKeypts;
		/// <summary>
		/// AllowPlanes property
		/// </summary>
		public bool AllowPlanes;
		/// <summary>
		/// AllowFace property
		/// </summary>
		public bool AllowFace;

		/// <summary>
		/// Constructor for creating an instance of this class.
		/// </summary>
		/// <param name="wsp">FlexDesigner.</param>
		/// <param name="showPointOnOcc">HighlightOcc.</param>
		public OpD3DHighlightPathSegmentPointHelpers(FlexDesigner wsp, HighlightOcc showPointOnOcc)
			: base(wsp, showPointOnOcc, false)
		{
			// Key point helper is bound to the view current at construction and disposed in
			// Dispose.
			kpts = new KeyPointator(wsp.CurrentView);
		}

		public Base3DConstructWithHelpers.HelperTypes HelperType
		{
			get { return _helper; }
			set
			{
				_helper = value;
				List<IRenderable> listRenderables = new List<IRenderable>();
				// The operator's own highlight renderables are passed on so the new filters can
				// exclude them.
				if (_hlcp != null)
					listRenderables.Add(_hlcp);
				if (_hlfp != null)
					listRenderables.Add(_hlfp);
				InitHLSS(Designer.CurrentView, value, listRenderables);
			}
		}

		private void InitHLSS(IGraphicsControl view, Base3DConstructWithHelpers.HelperTypes helperType, IEnumerable<IRenderable> filterInstanceList)
		{ // in most cases pushsettings are made AFTER pop in a constructor,
			// but here we call this method on each event fire so we must preserve settings and always have the same element on stack....
			// this means the previous HL Set must ONLY be changed by pop & pushsettings - or all settings lost!!
			view.HighLightSet.PopSettings();
			view.SelectSet.PopSettings();

			view.HighLightSet.PushSettings(true);
			view.SelectSet.PushSettings(true);

			Base3DConstructWithHelpers.SetupHLSSFilterS(view, helperType, filterInstanceList, false);
			// Plane highlighting is switched on for Plane and off for every other type except Axis;
			// for Axis this call leaves it as it is.
			if (helperType != Base3DConstructWithHelpers.HelperTypes.Axis)
				Base3DConstructWithHelpers.SetPlaneHL_SS(view, helperType == Base3DConstructWithHelpers.HelperTypes.Plane);
		}

		/// <summary>
		/// Releases the key point helper and disposes the operator.
		/// </summary>
		public override void Dispose()
		{
			// Throws if Dispose runs twice, since the field is then null.
			kpts.Dispose();
			kpts = null;
			base.Dispose();  
		}
		/// <summary>
		/// Method for attach the event.
		/// </summary>
		public override void Attach()
		{
			// Key events go through the hosting form so Shift and Ctrl are seen even while the 3D
			// view has no focus.
			Form f = this._View.FindForm();
			if (f != null)
				f.KeyDown += OpD3DPlaceLibPart_PreviewKeyDown;

			base.Attach();
		}
		/// <summary>
		/// Method for detach the operator. Raise DetachEvent event.
		/// </summary>
		public override void Detach()
		{
			if (kpts != null)
				kpts.ClearAllKeypoints();
			// Plane highlighting is turned off before base.Detach, which pops the highlight and
			// selection settings.
			Base3DConstructWithHelpers.SetPlaneHL_SS(this._designer.CurrentView, false);
			base.Detach();
			// The form is looked up again rather than stored; if the view has left its form by
			// now, the handler stays attached.
			Form f = this._View.FindForm();
			if (f != null)
				f.KeyDown -= OpD3DPlaceLibPart_PreviewKeyDown;
		}

		/// <summary>
		/// Method that calculate and returns the point position.
		/// </summary>
		protected override Point3 GetPointPosition()
		{
			Point3 ret = base.GetPointPosition();
			// A point found by the base class wins; a key point centre is used only when there is
			// none.
			if (ret.IsValid())
				return ret;
			if (_helper == Base3DConstructWithHelpers.HelperTypes.KeyPoint && Utils.ObjectIs<R3DKeyPoint>(_designer.CurrentView.HighLightSet.SelectedItem))
				ret = ((R3DKeyPoint) _designer.CurrentView.HighLightSet.SelectedItem).Center;
			return ret;
		}
		/// <summary>
		/// Method for set current view properties and highlight current industrial object.
		/// </summary>
		/// <param name="E">An instance of <see cref="FMouseEventArgs"/>.</param>
		protected override void HighlightOnMouse(FMouseEventArgs E)
		{
			if (_helper == Base3DConstructWithHelpers.HelperTypes.KeyPoint)
			{
				Designer.CurrentView.HighLightByMouse(E.WindowLoc, true, true);
				// The view highlight must run first so the key points are worked out against the
				// item now under the cursor.
				kpts.ProcessHelpers(E, true, true);
			}
			else
			{
				kpts.ClearAllKeypoints();

				if (_helper == Base3DConstructWithHelpers.HelperTypes.Face)
				{
					Designer.CurrentView.HighLightSet.SelectionType = SelectionType.GroupConnected;
					// Selection-changed events are held back for this single mouse pass, and the
					// old setting is put back afterwards.
					bool raiseSelChanged = Designer.CurrentView.HighLightSet.RaiseSelChanged;
					Designer.CurrentView.HighLightSet.RaiseSelChanged = false;
					Designer.CurrentView.HighLightByMouse(E.WindowLoc, true, true);
					Designer.CurrentView.HighLightSet.RaiseSelChanged = raiseSelChanged;
				}

			}
		}

		/// <summary>
		/// If the shift key is pressed down, HelperType property is assigned to Base3DConstructWithHelpers.HelperTypes.Plane.
		/// if the control key is pressed down, HelperType property is assigned to Base3DConstructWithHelpers.HelperTypes.KeyPoint.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">An instance of <see cref="KeyEventArgs"/>.</param>
		private void OpD3DPlaceLibPart_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			//Base on Visual Studion 2010 ,windows system API:Form.PreviewKeyDown event has bug,if the keydown is crtl,
			//ShiftKey and Alt ,The form Control.PreviewKeyDown event will never be invorked.
			if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey)
				if (this._ViewC.RectangleToScreen(this._ViewC.ClientRectangle).Contains(Control.MousePosition))
					if (!_ViewC.Focused)
						//You have to foucs Render Window ,and make room for invork visual 3d event .
						//Such as keydown ,mousedowmn etc .
					{

						// Acts only when the cursor is over the view and the view lacks focus; the
						// key is then sent straight to OnKeyDown, because the view would not get
						// it otherwise.
						_View.Focus();
						this.OnKeyDown(this, new FKeyEventArg(new KeyEventArgs(e.KeyCode)));

					}
		}
		/// <summary>
		/// Switches the helper type when the shift or control key is pressed down.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="E">An instance of <see cref="FKeyEventArg"/>.</param>
		public override EventResult OnKeyDown(object sender, FKeyEventArg E)
		{
			if (AllowPlanes && E.KeyCode == Keys.ShiftKey)
			{
				// Key repeat raises KeyDown over and over; checking first avoids resetting the
				// filters on every repeat.
				if (HelperType != Base3DConstructWithHelpers.HelperTypes.Plane)
					HelperType = Base3DConstructWithHelpers.HelperTypes.Plane;
				return EventResult.OK;
			}
			if (AllowKeypts && E.KeyCode == Keys.ControlKey)
			{
				if (HelperType != Base3DConstructWithHelpers.HelperTypes.KeyPoint)
					HelperType = Base3DConstructWithHelpers.HelperTypes.KeyPoint;
				return EventResult.OK;
			}
			return base.OnKeyDown(sender, E);
		}

		/// <summary>
		/// Handle OnKeyUp. OnKeyUp is called directly.
		/// </summary>
		/// <param name="sender">object.</param>
		/// <param name="E">An instance of <see cref="FKeyEventArg"/>.</param>
		/// <returns></returns>
		public override EventResult OnKeyUp(object sender, FKeyEventArg E)
		{
			// Releasing either key goes back to the default helper, even when the other key is
			// still held.
			if (E.KeyCode == Keys.ShiftKey || E.KeyCode == Keys.ControlKey)
			{
				SetDefaultHelper();
				return EventResult.OK;
			}
			return base.OnKeyUp(sender, E);
		}

		/// <summary>
		/// Method for set default value for highlight filter.
		/// </summary>
		public void SetDefaultHelper()
		{
			_View.HighLightSet.Clear();
			_View.Render();
			// Face when AllowFace is set, otherwise Axis; the setter always rebuilds the filters.
			HelperType = AllowFace ? Base3DConstructWithHelpers.HelperTypes.Face : Base3DConstructWithHelpers.HelperTypes.Axis;
		}
	}
}

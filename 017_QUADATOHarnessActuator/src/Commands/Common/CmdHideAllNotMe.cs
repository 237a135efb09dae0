/*
 * Commands that isolate chosen objects by hiding everything else, plus commands that apply a
 * stored custom view or show all hidden objects again. Each isolate command first hides the other
 * items in its scope and only then shows the kept items, so a kept item ends visible even if the
 * hide pass reached it. The generic bases hold the undo name, the wait cursor and the Execute flow
 * (base Execute, then Redo, then Break), while the subclasses supply Redo for plain renderables or
 * for organizer occurrences. CmdIsolation takes a snapshot of the organizer's visibility before
 * hiding so that Undo can restore it.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;

using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences;

#endregion

namespace QUADATO.Harness.Actuator.Commands.Common
{
	/// <summary>
	/// Hide All But Me
	/// </summary>
	public abstract partial class CmdHideAllNotMeBase<T> : BasePointCommand where T : ISelectableHl<T>
	{
		#region Public Constructors

		/// <summary>
		/// Adds the single object at once; the dictionary is new and empty here, so no duplicate
		/// check is needed.
		/// </summary>
		public CmdHideAllNotMeBase(IGraphicsControl GraphicsControl, T GraphObject) : this(GraphicsControl)
		{
			_graphObj.Add(GraphObject,GraphObject);
		}
		public CmdHideAllNotMeBase(IGraphicsControl GraphicsControl, IEnumerable<T> GraphObjects)
			: this(GraphicsControl)
		{
			// Repeated objects in the input are skipped, since Dictionary.Add throws on a key that
			// is already present.
			foreach(T tmp in GraphObjects)
			{
				if(!_graphObj.ContainsKey(tmp))
				   _graphObj.Add(tmp, tmp);
			}
		}
		/// <summary>
		/// Shared setup for both public constructors: the command is not repeatable, has a fixed
		/// undo name, starts with empty kept and hide lists, and asks for a wait cursor.
		/// </summary>
		private CmdHideAllNotMeBase(IGraphicsControl GraphicsControl)
			: base(GraphicsControl, null)
		{
			_repeatable = false;
			_UndoName = "Hide All But Me";
			_graphObj = new Dictionary<T, T>();
			_brList = new List<T>();
			RequiresWaitCursor = true;
		}

		public override void Execute()
		{
			base.Execute();
			Redo();
			Break();
		}
		public override Object Clone() { return null; }

		#endregion
		#region IDisposable

		public override void Dispose()
		{
			_graphObj = null;
			_brList = null;
			base.Dispose();
		}

		#endregion

		/// <summary>
		/// Callback for the scene walk: returns false and leaves the object alone when it is null
		/// or one of the kept objects, otherwise hides it with this command as the caller and
		/// returns true.
		/// </summary>
		protected bool HideObject(T B)
		{
			if (B == null) 
				return false;			
			if (_graphObj.ContainsKey(B))
				return false;			
			ChangeVisibility(new[]{B},false,this);
			return true;
		}

		/// <summary>Shows or hides the items, naming the caller to their visibility change.</summary>
		protected static void ChangeVisibility(IEnumerable<T> items, bool visible, object caller)
		{
			foreach (T item in items)
			{
				item.SetVisibility(visible, caller);
			}
		}

		/// <summary>
		/// Kept objects, each stored as both key and value, so the dictionary works as a set with
		/// fast membership tests in HideObject.
		/// </summary>
		protected Dictionary<T, T> _graphObj;
		protected List<T> _brList;
	}

	public class CmdHideAllNotMe : CmdHideAllNotMeBase<IRenderable>
	{
		#region Public Constructors

		public CmdHideAllNotMe(IGraphicsControl GraphicsControl, IRenderable GraphObject)
			: base(GraphicsControl, GraphObject)
		{
		}
		public CmdHideAllNotMe(IGraphicsControl GraphicsControl, IEnumerable<IRenderable> GraphObjects)
			: base(GraphicsControl, GraphObjects)
		{
		}

		#endregion

		public override void Redo()
		{
			// With an empty hide list the whole scene is walked and every object outside the kept
			// set is hidden; otherwise only the listed objects are hidden.
			if (_brList.Count == 0)
				_graphicsControl.Scene.ForEach_Ex(HideObject);
			else
			{
				foreach (var cItem in _brList)
				{
					cItem.SetVisibility(false);
				}
			}

			// Kept objects are shown after the hide pass, so they end visible whatever state they
			// started in.
			foreach (var trItem in _graphObj.Keys)
			{
				ChangeVisibility(new[] { trItem }, true, this);
			}

			Singleton<EventProvider>.Instance.Invoke(NamedEvents.GD_RefreshNeeded, this);
		}
	}

	public class CmdHideAllNotMeOcc : CmdHideAllNotMeBase<BaseOccurrence>
	{
		protected FlexBaseOrganizer _org;
		#region Public Constructors

		public CmdHideAllNotMeOcc(FlexBaseOrganizer org, BaseOccurrence GraphObject): this(org,GraphObject.Enumerate())
		{
		}
		public CmdHideAllNotMeOcc(FlexBaseOrganizer org, IEnumerable<BaseOccurrence> GraphObjects)
			: base(org.CurrentView, GraphObjects)
		{
			_org = org;
		}

		#endregion

		public override void Redo()
		{
			// Only occurrences with editable visibility are touched, and VisibleByUser changes
			// with them; the second loop has the same check, so a kept occurrence whose visibility
			// is not editable is not forced visible.
			foreach (var trItem in _org.GetOrganizerOccurrences())
			{
				if (trItem.VisibilityEditable())
				{
					trItem.SetVisibility(false, this);
					trItem.VisibleByUser = false;
				}

			}
			foreach (var trItem in _graphObj.Keys)
			{
				if (trItem.VisibilityEditable())
				{
					trItem.SetVisibility(true, this);
					trItem.VisibleByUser = true;
				}
			}
			// Occ_VisibleChanged is raised with false for the hide, then a redraw is requested.
			Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_VisibleChanged, this, false);
			Singleton<EventProvider>.Instance.Invoke(NamedEvents.GD_RefreshNeeded, this);
		}
	}

	public class CmdIsolation : CmdHideAllNotMeOcc
	{
		protected Dictionary<string,bool> _visibility = new Dictionary<string, bool>();

		#region Public Constructors

		public CmdIsolation(FlexBaseOrganizer org, IEnumerable<BaseOccurrence> GraphObjects)
			: base(org, GraphObjects)
		{

		}

		public override void Execute()
		{
			base.Execute();
		}
		#endregion

		public override void Redo()
		{
			// The snapshot is taken before base.Redo hides anything, so it records the visibility
			// from before isolation.
			_visibility = _org.CreateVisibilitySnapshot();
			base.Redo();
		}

		public override void Undo()
		{
			base.Undo();
			// The snapshot is restored only when it exists and is cleared afterwards, so a second
			// Undo without a Redo in between does nothing beyond base.Undo.
			if (_visibility == null)
				return;
			_org.RestoreVisibilitySnapshot(_visibility);
			_visibility = null;
			_org.CurrentView.Render();
		}
		public override void Dispose()
		{
			_visibility = null;
			base.Dispose();
		}		
	}

	#region Set CustomView

	public class CmdSetCustomView : BasePointCommand
	{
		#region Private Fields

		FlexBaseOrganizer _org;
		CustomView _view;

		#endregion

		#region Public Constructors

		/// <summary>
		/// View for activation
		/// </summary>
		/// <param name="org"></param>
		/// <param name="view"></param>
		public CmdSetCustomView(FlexBaseOrganizer org, CustomView view)
		{
			_org = org;
			_view = view;
		}

		#endregion

		#region Public Methods

		public override void Execute()
		{
			base.Execute();
			// With no view, or with UseVisibility set but no stored visibility, Execute returns
			// without rendering and without setting the finished status.
			if (_view == null)
				return;

			if (_view.UseVisibility)
			{
				if (_view.Visibility == null) return;
				_org.RestoreVisibilitySnapshot(_view.Visibility);
			}

			// The view is rendered once after the visibility is restored and again after the
			// camera is set and updated, so the last frame uses the new camera.
			_org.CurrentView.Render();
			if (_view.UseCamera)
			{
				_org.CurrentView.Camera.Set(_view.Camera);
				_org.CurrentView.UpdateCamera(true, false, true);
			}

			_org.CurrentView.Render();

			_cmdStatus = CommandStatus.FINISHED_SUCCESSFUL;
		}

		public override void Dispose()
		{
			_view = null;
			_org = null;
			base.Dispose();
		}

		public override Object Clone() { return new CmdSetCustomView(_org, _view); }

		#endregion

	}
	#endregion

	#region Show All Hidden

	public abstract class CmdShowAllHiddenBase<T> : BasePointCommand where T : ISelectableHl<T>
	{
		#region Public Constructors

		public CmdShowAllHiddenBase(IGraphicsControl GraphicsControl)
			: base(GraphicsControl, null)
		{
			_repeatable = false;
			_UndoName = "Show all hidden";
			RequiresWaitCursor = true;
		}

		public override void Execute()
		{
			base.Execute();
			Redo();
			Break();
		}
		public override Object Clone() { return new CmdShowAllHidden(_graphicsControl); }

		#endregion
	}
	public class CmdShowAllHidden : CmdShowAllHiddenBase<IRenderable>
	{
		public CmdShowAllHidden(IGraphicsControl GraphicsControl)
			: base(GraphicsControl)
		{
		}
		public override void Redo()
		{			
			_graphicsControl.Scene.ForEach((IRenderable graphObj) =>
			{
				if (!graphObj.Visible) graphObj.SetVisibility(true);
				return;
			});
			Singleton<EventProvider>.Instance.Invoke(NamedEvents.GD_RefreshNeeded, this);
		}
	}

	public class CmdShowAllHiddenOcc : CmdShowAllHiddenBase<BaseOccurrence>
	{
		#region Private Fields

		FlexBaseOrganizer _org;
		bool _raiseEvents = true;

		#endregion

		#region Public Constructors

		public CmdShowAllHiddenOcc(FlexBaseOrganizer org)
			: base(org.CurrentView)
		{
			_org = org;

		}

		#endregion

		#region Public Properties

		public bool RaiseEvents
		{
			get { return _raiseEvents; }
			set { _raiseEvents = value; }
		}

		#endregion

		public override void Redo()
		{
			foreach (var item in _org.GetOrganizerOccurrencesFilteredByConfig())
			{
				// Only occurrences from the config-filtered list that are hidden and have editable
				// visibility are shown, and VisibleByUser is set to match.
				if (!item.Visible && item.VisibilityEditable())
				{					
					item.SetVisibility(true, this);
					item.VisibleByUser = true;
				}
			}

			// On a workdesk the active dimension style occurrence is also made visible, through
			// its Visible property.
			if (_org is FlexWorkdesk)
			{
				((FlexWorkdesk)_org).ActiveDimensionStyleOcc.Visible = true;
			}

			// Setting RaiseEvents to false lets a caller show everything without the
			// visibility-changed event or the refresh request.
			if (_raiseEvents)
			{
				Singleton<EventProvider>.Instance.Invoke(NamedEvents.Occ_VisibleChanged, this, true);
				Singleton<EventProvider>.Instance.Invoke(NamedEvents.GD_RefreshNeeded, this);
			}
		}

		public override void Dispose()
		{
			_org = null;
			base.Dispose();
		}

	}

	#endregion
}

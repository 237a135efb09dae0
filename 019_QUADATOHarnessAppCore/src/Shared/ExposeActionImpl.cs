using System;
using System.Collections.Generic;
using System.ComponentModel;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using EventArgs = System.EventArgs;

namespace QUADATO.Harness.AppCore.Shared
{
	/// <summary>
	/// This class holds the information of the buttons in the central ribbon control
	/// for a specific composite/dock document tab.<br />
	/// 
	/// Remark:<br />
	/// A <see cref="ComposDocTab">Composite document tab</see> can define the visibility of the main action
	/// of the central ribbon control. The control is not directly linked to a main action,
	/// so it can differ if you use a larger display or if you build a new workflow
	/// with additional tab pages.
	/// </summary>
	public class ExposeActionImpl : IExposeAction, IActionListProxy
	{
		#region Fields (5) 

		ActionListProvider _actionListProvider;
		List<ActionControlBase> _exposedMainActions;
		bool _isShown;
		string _Name;
		bool _exposeActions = true;

		#endregion Fields 

		#region Constructors (1) 

		/// <summary>
		/// Creates an instance of this type
		/// </summary>
		/// <param name="actionListProvider">Defines the action provider for this exposed actions provider</param>
		/// <param name="name">Identification name</param>
		public ExposeActionImpl(ActionListProvider actionListProvider, string name)
		{
			_Name = name;
			_actionListProvider = actionListProvider;
		}

		#endregion Constructors 

		#region Properties (5) 

		/// <summary>
		/// Indicates if the buttons of the _Name tag are shown in the main ribbon.<br />
		/// An one document holder show/hide mechanism (for example the <see cref="ComposDocTab.ActivateForeign">ActivateForeign</see>
		/// or the <see cref="ComposDocTab.ActivateTab">ActivateTab</see>).
		/// </summary>
		public bool IsShown
		{
			// Setting this only stores the flag: it raises no event and does not enable or disable
			// the provider.
			get
			{
				return _isShown;
			}
			set
			{
				_isShown = value;
			}
		}

		/// <summary>
		/// The name of the tag, which acts as a display that determines the actions of the ribbon button<br />
		/// For example, the <see cref="MainForm.RestrictMainButtonsToView">MainForm.RestrictMainButtonsToView</see>
		/// - this button is assigned to this view.
		/// </summary>
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		/// <summary>
		/// Indicates whether to expose the actions in the ribbon menu, if it is hidden<br />
		/// if it is false then it prevents the actions of being shown when the tap is activated..
		/// </summary>
		public bool ExposeActions
		{
			get
			{
				return _exposeActions;
			}
			set
			{
				_exposeActions = value;
			}
		}

		/// <summary>
		/// List of actions that should be displayed in the central ribbon control.
		/// If a nulla value is known, the mamn actions of the assigned
		/// <see cref="ActionListProvider">action list provider</see> are taken as actions
		/// with its button state.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public List<ActionControlBase> ExposedMainActions
		{
			get
			{
				return _exposedMainActions;
			}
			set
			{
				_exposedMainActions = value;
			}
		}

		/// <summary>
		/// Indicates the provider that should be used for this exposed actions.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ActionListProvider ActionProvider => _actionListProvider;

		#endregion Properties 

		#region events
		/// <summary>
		/// Carries the single action that changed, unlike ExposedActionsChanged, which carries no
		/// action.
		/// </summary>
		public event EventHandlerT<ActionControlBase> ExposedOneActionChanged;
		public event EventHandler<ActionEventArgs> ExposedActionsChanged;
		public event EventHandler<ActionEventArgs> HideActions;
		public event EventHandler<ActionEventArgs> ShowActions;

		/// <summary>
		/// Internal, so only code in this assembly can raise these two change events; the hide and
		/// show events are raised only through DoHideActions and DoShowActions.
		/// </summary>
		internal void OnExposedActionsChanged()
		{
			ExposedActionsChanged?.Invoke(this, new ActionEventArgs());
		}

		internal void OnExposedOneActionChanged(ActionControlBase acb)
		{
			ExposedOneActionChanged?.Invoke(this, new EventArgs<ActionControlBase>(acb));
		}

		protected void OnHideActions()
		{
			HideActions?.Invoke(this, new ActionEventArgs());
		}

		protected void OnShowActions()
		{
			ShowActions?.Invoke(this, new ActionEventArgs());
		}
		#endregion
		#region Methods (6) 

		/// <summary>
		/// Setzt neue Aktionsliste und neuen Aktionsprovider<br />
		/// Sets new action list and new action provider
		/// </summary>
		/// <param name="alp">new actionListProvider</param>
		/// <param name="lst">new ActionList</param>
		public void Set(ActionListProvider alp, List<ActionControlBase> lst)
		{
			// A non-null alp is swapped in first, so FillActions hides and shows through the new
			// provider.
			if (alp != null)
			{
				_actionListProvider = alp;
			}
			
			FillActions(lst);
			// Assigned again whatever its value: a null alp still clears the provider, but only
			// after FillActions has run against the previous one.
			_actionListProvider = alp;
		}

		/// <summary>
		/// Fills the main action list list and action shortcut list in the
		/// <see cref="MainForm">MainForm</see> with controls available in this action list provider.
		/// </summary>
		/// <param name="lst">List with actions</param>
		public void FillActions(List<ActionControlBase> lst)
		{
			// Hides before the list is replaced, so the provider is disabled and HideActions is
			// raised first. A null list leaves the actions hidden.
			DoHideActions();
			_exposedMainActions = lst;
			if (lst != null)
			{
				DoShowActions();
			}
		}

		/// <summary>
		/// This method makes the actions visible too.<br />
		/// The action provider enables the ribbon control.
		/// Do not use this method if you have built a actionlistprovider yourself.
		/// </summary>
		public void DoShowActions()
		{
			// Without a provider nothing happens and ShowActions is not raised.
			if (_actionListProvider == null)
			{
				return;
			}

			// Enabled is set before the event, so ShowActions handlers already see an enabled
			// provider.
			ActionProvider.Enabled = true;
			OnShowActions();
		}
		/// <summary>
		/// This method hides all size functions of its actions as long as it is not needed.<br />
		/// For the
		/// <see cref="MainForm">main form</see>
		/// , the action list provider is hide. So there arent any actions that should be
		/// changed (for example the undo button state).
		/// Dont use this method if you have built a actionlistprovider yourself.
		/// </summary>

		public void DoHideActions()
		{
			// Without a provider nothing happens and HideActions is not raised.
			if (_actionListProvider == null)
			{
				return;
			}

			ActionProvider.Enabled = false;
			OnHideActions();
		}

		/// <summary>
		/// Access to this object
		/// </summary>
		/// <returns>A string with the indentifier which can be accsessed by <see cref="IActionListProxy"/> object</returns>
		public override string ToString()
		{
			return "ExposeActionImpl - " + Name;
		}

		public void ReloadActions()
		{
			DoHideActions();
			// Unlike FillActions(null), this shows the provider again after clearing the list.
			ExposedMainActions = null;
			DoShowActions();
		}

		#endregion Methods 
	}
}

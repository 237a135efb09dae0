/*
 * Supplies the shared base for interactive commands that publish buttons to a command bar through
 * an ActionListProvider and may drive a graphics operator held in _OpWorker. The constructor
 * builds the provider and, for interactive commands, lets the subclass register its actions in
 * SetUpActions before the provider is ended and loaded. The button list is built lazily through
 * the CreateExposedActionList hook and rebuilt after ReloadActions clears it. Break, Finish and
 * Suspend hide the actions and Awake shows them, while Suspend and Awake also detach or reattach
 * the operator, and Dispose releases the provider and operator once.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using System.Collections.Generic;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
	/// <summary>
	/// Base class of Command
	/// </summary>
	public abstract class BaseActionCmdSimple : CommandBase, IExposeAction, IActionListProxy
	{
		/// <summary>
		/// Only stored here and cleared on Dispose.
		/// </summary>
		protected IRenderable _ParentNode;

		protected IGraphicsControl _graphicsControl;
		protected List<ActionControlBase> _ExposedMainActions;
		protected Harness.Common.Actions.ActionListProvider _ActionListProvider;

		protected Graphics.Operators.BaseOperator _OpWorker;

		bool _isShown = false;
		bool _exposeActions = true;

		protected BaseActionCmdSimple(IGraphicsControl view, CmdRunEnv environment)
			: this(view, environment, true)
		{
		}

		protected BaseActionCmdSimple(IGraphicsControl view, bool interactive)
						: this(view, CmdRunEnv.NotSet, interactive)
		{
		}

		/// <summary>
		/// SetUpActions is a virtual call made from this constructor, so an override runs before
		/// any derived constructor body and cannot rely on state those bodies set.
		/// </summary>
		protected BaseActionCmdSimple(IGraphicsControl view, CmdRunEnv environment, bool interactive)
		{
			_graphicsControl = view;
			_runEnv = environment;

			_ActionListProvider = new Harness.Common.Actions.ActionListProvider();
			// The `as` cast leaves Parent null when the view is not a Windows Forms control.
			_ActionListProvider.Parent = view as System.Windows.Forms.Control;

			// With interactive false no actions are created and the provider is neither ended nor
			// loaded.
			if (interactive)
			{
				SetUpActions();
				_ActionListProvider.EndInit();
				Harness.Common.LrsSystem.LRS.Instance.LoadALP(_ActionListProvider, "Commands");
			}
		}

		protected BaseActionCmdSimple(IGraphicsControl view, IRenderable parentNode)
			: this(view, CmdRunEnv.NotSet)
		{
			_ParentNode = parentNode;
		}

		public bool IsShown { get { return _isShown; } set { _isShown = value; } } 

		public bool ExposeActions { get { return _exposeActions; } set { _exposeActions = value; } }

		#region IExposeAction members

		public event EventHandler<Harness.Common.Actions.ActionEventArgs> ExposedActionsChanged;
		public event Harness.Common.Events.EventHandlerT<ActionControlBase> ExposedOneActionChanged;
		internal void OnExposedActionsChanged()
		{
			if (ExposedActionsChanged != null)
				ExposedActionsChanged(this, new Harness.Common.Actions.ActionEventArgs());
		}

		internal void OnExposedOneActionChanged(ActionControlBase acb)
		{
			if (ExposedOneActionChanged != null)
				ExposedOneActionChanged(this, new Harness.Common.Events.EventArgs<ActionControlBase>(acb));
		}

		public event EventHandler<Harness.Common.Actions.ActionEventArgs> HideActions;
		public event EventHandler<Harness.Common.Actions.ActionEventArgs> ShowActions;
		public Harness.Common.Actions.ActionListProvider ActionProvider
		{
			get { return _ActionListProvider; }
		}

		/// <summary>
		/// Built on first read by CreateExposedActionList followed by
		/// AfterExposedMainActionsCreated, and built again after being set to null.
		/// </summary>
		public List<ActionControlBase> ExposedMainActions
		{
			get
			{
				if (_ExposedMainActions == null)
					CreateExposedMainActions();

				return _ExposedMainActions;
			}
			set { _ExposedMainActions = value; }
		}

		protected virtual List<ActionControlBase> CreateExposedActionList()
		{
			return new List<ActionControlBase>();
		}

		void CreateExposedMainActions()
		{
			_ExposedMainActions = CreateExposedActionList();
			AfterExposedMainActionsCreated();
		}

		protected virtual void AfterExposedMainActionsCreated()
		{
		}

		/// <summary>
		/// shows and enables the base action list on the Command bar
		/// </summary>
		public void DoShowActions()
		{
			OnShowActions();
		}

		/// <summary>
		/// disables and hides the base action list on the Command bar
		/// </summary>
		public void DoHideActions()
		{
			OnHideActions();
		}

		/// <summary>
		/// Listeners are told before the provider is disabled.
		/// </summary>
		protected void OnHideActions()
		{
			if (HideActions != null)
				HideActions(this, new Harness.Common.Actions.ActionEventArgs());
			_ActionListProvider.Enabled = false;
		}

		/// <summary>
		/// The event args carry SetACFocus, and the provider is enabled only after listeners have
		/// run.
		/// </summary>
		protected void OnShowActions()
		{
			if (ShowActions != null)
				ShowActions(this, new Harness.Common.Actions.ActionEventArgs(SetACFocus));
			_ActionListProvider.Enabled = true;
		}

		/// <summary>
		/// Hiding, clearing the list and showing again makes the next read of ExposedMainActions
		/// rebuild it from CreateExposedActionList.
		/// </summary>
		public void ReloadActions()
		{
			DoHideActions();
			ExposedMainActions = null;
			DoShowActions();
		}

		protected virtual bool SetACFocus
		{
			get { return true; }
		}

		#endregion IExposeAction members

		#region ICommand members

		public override void Execute()
		{
			base.Execute();
			UpdateDescription();
		}

		/// <summary>
		/// Actions are hidden before the base class handles the break, and the same order holds in
		/// Finish.
		/// </summary>
		public override void Break()
		{
			DoHideActions();
			base.Break();
		}

		public override void Finish()
		{
			DoHideActions();
			base.Finish();
		}

		protected virtual void SetUpActions()
		{
		}

		/// <summary>
		/// Sets the status directly without calling the base implementation, and the operator stays
		/// allocated so Awake can attach it again.
		/// </summary>
		public override void Suspend()
		{
			if (_OpWorker != null)
				_OpWorker.Detach();
			_cmdStatus = CommandStatus.SUSPENDED;
			DoHideActions();
		}

		public override void Awake()
		{
			if (_OpWorker != null)
				_OpWorker.Attach();
			_cmdStatus = CommandStatus.WORKING;
			DoShowActions();
		}

		/// <summary>
		/// The provider and operator are released only on the first call, while base.Dispose runs
		/// on every call.
		/// </summary>
		public override void Dispose()
		{
			if (!_disposed)
			{
				_ParentNode = null;
				_graphicsControl = null;
				_ExposedMainActions = null;
				if (_ActionListProvider != null)
					_ActionListProvider.Dispose();
				_ActionListProvider = null;

				if (_OpWorker != null)
					_OpWorker.Dispose();
				_OpWorker = null;
			}
			base.Dispose();
		}

		public override HistoryList PropagatedHistory
		{
			get { return null; }
		}

		/// <summary>
		/// Detaches before disposing and then clears the field, so later Suspend, Awake and Dispose
		/// calls skip the operator.
		/// </summary>
		protected virtual void CancelOps()
		{
			if (_OpWorker != null)
			{
				_OpWorker.Detach();
				_OpWorker.Dispose();
				_OpWorker = null;
			}
		}
		#endregion ICommand members
	}
}

/*
 * Adds offset entry and optional forced placement to the library-placement base. The operator is
 * an OpD3DPlaceLibPart. Its ObjectPlaced event finishes the command, and its BeforePlaced event
 * goes to the subclass. If SetPosRot supplied both a position and a rotation before Execute, the
 * part is placed right away and the command finishes. Otherwise it waits for a click in the scene,
 * with Z locked in the Workdesk environment. CancelOps unhooks both events before the base
 * detaches the operator, and Break, Finish and Dispose all call it.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Support;
using Action = QUADATO.Harness.Common.Actions.Action;
using QUADATO.Harness.Actuator.Operators.Lib3D;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
	public abstract class CmdD3DPlaceWithOffset : CmdD3DPlaceBase_Deprecated, IPositionPlace
	{
		private Action _actOffsetLbl;

		private Action _actOffsetVal;

		private Action _actOK;

		/// <summary>
		/// Position and rotation applied by PlaceImediately when _forcePosRot is set.
		/// </summary>
		protected Vector3 _forcedPos;

		protected Vector3 _forcedRot;

		protected bool _forcePosRot;

		/// <summary>
		/// Used only in forced mode, where it decides whether the link dialog appears.
		/// </summary>
		protected bool _forceShowLinkDialog;

		protected LinkType _forceLinked;

		protected BaseGraphOcc GraphOcc => _occs?.Occurrence as BaseGraphOcc;

		protected OpD3DPlaceLibPart OpPlace => _operator as OpD3DPlaceLibPart;

		protected CmdD3DPlaceWithOffset(FlexBaseOrganizer organizer, IRenderable parentNode, BookmarkList bookmarks, CmdRunEnv environment)
			: base(organizer, parentNode, bookmarks, environment)
		{
		}

		/// <summary>
		/// The text box value is parsed as a length and applied to the operator only when it is an
		/// OpD3DPlaceLibPart.
		/// </summary>
		private void actOffsetVal_Execute(object sender, EventArgs e)
		{
			float offset = 0f;
			offset = ActHelper.ParseUpdateLength(_actOffsetVal, false);
			if (Utils.ObjectIs<OpD3DPlaceLibPart>(_operator))
			{
				((OpD3DPlaceLibPart)(object)_operator).Offset = offset;
			}
		}

		private void actOK_Execute(object sender, EventArgs e)
		{
		}

		protected void Operator_ObjectPlaced(object sender, OpPlaceEventArgs<SortedOccurrences> e)
		{
			Finish();
		}

		protected abstract void Operator_BeforePlaced(object sender, OpPlaceEventArgs<SortedOccurrences> e);

		/// <summary>
		/// The base type applies whenever the link dialog is shown. Only a hidden dialog falls back
		/// to the forced link type.
		/// </summary>
		protected override LinkType LinkType
		{
			get
			{
				if (ShowLinkDialog)
				{
					return base.LinkType;
				}
				return _forceLinked;
			}
		}

		/// <summary>
		/// Interactive placement always shows the dialog; forced placement follows
		/// _forceShowLinkDialog.
		/// </summary>
		protected override bool ShowLinkDialog
		{
			get
			{
				if (!_forcePosRot)
				{
					return true;
				}
				return _forceShowLinkDialog;
			}
		}

		protected override Base3DOper CreateOperator()
		{
			return new OpD3DPlaceLibPart(_organizer, _parentNode, _occs);
		}

		/// <summary>
		/// Base Execute loads occurrences before it creates the operator, so OpPlace is null on the
		/// first load. This pushes occurrences into an operator that already exists.
		/// </summary>
		protected override void OnOccurrencesCreated(SortedOccurrences sortedOccs)
		{
			if (OpPlace != null)
			{
				OpPlace.Occurrence = sortedOccs;
			}
			base.OnOccurrencesCreated(sortedOccs);
		}

		protected override void CancelOps()
		{
			if (OpPlace != null)
			{
				OpPlace.ObjectPlaced -= Operator_ObjectPlaced;
				OpPlace.BeforePlaced -= Operator_BeforePlaced;
			}
			base.CancelOps();
		}

		protected virtual void PlaceImediately()
		{
			OpPlace.ForcePlace(_forcedPos, _forcedRot);
		}

		/// <summary>
		/// After base Execute the operator exists unless the command was canceled.
		/// </summary>
		public override void Execute()
		{
			base.Execute();
			if (!IsCanceled)
			{
				// Forced path: handlers are hooked so ObjectPlaced and BeforePlaced fire during
				// the immediate placement, then the command finishes without user input.
				if (_forcePosRot)
				{
					OpPlace.ObjectPlaced += Operator_ObjectPlaced;
					OpPlace.BeforePlaced += Operator_BeforePlaced;
					PlaceImediately();
					Finish();
				}
				else if (OpPlace != null)
				{
					// In the Workdesk environment placement is locked in Z.
					OpPlace.LockZ = base.IsInEnvironment(CmdRunEnv.Workdesk);
					OpPlace.ObjectPlaced += Operator_ObjectPlaced;
					OpPlace.BeforePlaced += Operator_BeforePlaced;
				}
			}
		}

		/// <summary>
		/// Registers the offset label, the offset value and OK before the base actions. The offset
		/// text starts as zero formatted as a length.
		/// </summary>
		protected override void SetUpActions()
		{
			_actOffsetLbl = new Action
			{
				Name = "OffsetLbl",
				Text = "Offset:"
			};
			_actionListProvider.AddAction(_actOffsetLbl);
			_actOffsetVal = new Action
			{
				Name = "OffsetVal",
				Text = ConvertProp.ValueToString(0f, UNIT_CLASS.LENGTH, null, int.MaxValue),
				LRSable = false
			};
			_actOffsetVal.Execute += actOffsetVal_Execute;
			_actionListProvider.AddAction(_actOffsetVal);
			_actOK = new Action
			{
				Name = "OK",
				Text = "OK"
			};
			_actOK.Execute += actOK_Execute;
			_actionListProvider.AddAction(_actOK);
			base.SetUpActions();
		}

		protected override List<ActionControlBase> CreateExposedActionList()
		{
			List<ActionControlBase> list = base.CreateExposedActionList();
			list.Add(new ActionControlLabel(_actOffsetLbl, "", "OffsetLbl"));
			list.Add(ActHelper.CreateTBox(_actOffsetVal, "", "OffsetVal", TextBoxEvents.TextChanged, 64));
			return list;
		}

		protected override void UpdateDescription()
		{
			if (base.IsInEnvironment(CmdRunEnv.Workdesk))
			{
				SetDescription(LRS.Instance["Designer", "Click_in_scene_to_place_object_wdsk", "Click_in_scene_to_place_object_WDSK"]);
			}
			else
			{
				SetDescription(LRS.Instance["Designer", "Click_in_scene_to_place_object", "Click_in_scene_to_place_object"]);
			}
		}

		/// <summary>
		/// The operator is detached while suspended and reattached on Awake, so scene input does
		/// not reach it in between.
		/// </summary>
		public override void Suspend()
		{
			_operator.Detach();
			base.Suspend();
		}

		public override void Awake()
		{
			_operator.Attach();
			base.Awake();
		}

		public override void Break()
		{
			CancelOps();
			base.Break();
		}

		public override void Finish()
		{
			CancelOps();
			base.Finish();
		}

		public override void Dispose()
		{
			if (!base.Disposed)
			{
				CancelOps();
			}
			base.Dispose();
		}

		/// <summary>
		/// Forced placement turns on only when both pos and rot are given. For example, pos with a
		/// null rot leaves _forcePosRot false, and placement stays interactive. Null arguments
		/// leave their fields unchanged. Execute reads _forcePosRot, so call this first.
		/// </summary>
		public void SetPosRot(Vector3? pos, Vector3? rot, LinkType? linked, bool? showLinkDialog)
		{
			Vector3 position;
			Vector3 rotation;
			if (pos.HasValue)
			{
				position = pos.GetValueOrDefault();
				if (rot.HasValue)
				{
					rotation = rot.GetValueOrDefault();
					_forcePosRot = true;
					_forcedPos = position;
					_forcedRot = rotation;
				}
			}
			if (linked.HasValue)
			{
				_forceLinked = linked.GetValueOrDefault();
			}
			if (!showLinkDialog.HasValue)
			{
				return;
			}
			_forceShowLinkDialog = showLinkDialog.GetValueOrDefault();
		}
	}
}

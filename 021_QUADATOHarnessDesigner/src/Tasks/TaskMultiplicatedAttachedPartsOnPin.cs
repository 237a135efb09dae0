using System;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
	/// <summary>
	/// Task civi sa dvoje prpojke (terminal, seal, plug) pripojene na rovnaky pin.
	/// </summary>
	/// <seealso cref="QUADATO.Harness.ProjectCore.OccTaskInfo" />
	internal class TaskMultiplicatedAttachedPartsOnPin : OccTaskInfo
	{
		/// <summary>
		/// Holds the attached-part kind this task counts: terminal, plug or seal. It becomes part
		/// of the hash, so each kind on one pin is a separate task.
		/// </summary>
		private OCC_TYPE _type;

		/// <summary>
		/// Initializes a new instance of the <see cref="TaskMultiplicatedAttachedPartsOnPin"/> class.
		/// </summary>
		/// <param name="occurrence">The occurrence.</param>
		/// <param name="attype">The attytype of item to check.</param>
		public TaskMultiplicatedAttachedPartsOnPin(BaseOccurrence occurrence, OCC_TYPE attype)
			: base(occurrence, TaskInfo.ComposeMessage(_lrs, Common.Singleton<Common.LrsSystem.LRS>.Instance.GetEnum<OCC_TYPE>("Studio", attype)))
		{
			_type = attype;
			Type = TASK_TYPE.MORE_ATTACHED;
			SetEntityName();

			IsResolvable = true;
		}

		/// <summary>
		/// checks if entry is actual from the document point of view
		/// If task is not needed anymore returns false
		/// </summary>
		/// <returns></returns>
		public override bool IsActual()
		{
			if (!IsOccRegistered())
				return false;

			SetEntityName();
			return TestMultiplicatedAttachedPartsOnPin(Occurrence, _type, GetOrganizer());
		}

		/// <summary>
		/// gets a sortable unique task id based on creating parameters
		/// </summary>
		/// <returns></returns>
		public override string GetHashString()
		{
			return base.GetHashString() + _type.ToString();
		}

		/// <summary>
		/// Clones instance.
		/// </summary>
		/// <returns>New instance that has same values of properties as this instance.</returns>
		protected override TaskInfo Clone_CreateInstance()
		{
			return new TaskMultiplicatedAttachedPartsOnPin(Occurrence, _type);
		}
    
		/// <summary>
		/// executes repair action
		/// </summary>
		/// <param name="ci"></param>
		public override bool Execute(CommandInvoker ci)
		{
			if (null == Occurrence)
			{
				return false;
			}

			// For any other kind the type stays null, so nothing is detached, yet the method still
			// returns true.
			Type type = null;
			if (_type == OCC_TYPE.wWIRE_TERMINAL)
			{
				type = typeof(IOccTerminal);
			}

			if (_type == OCC_TYPE.wCAVITY_PLUG)
			{
				type = typeof(IOccCavityPlug);
			}

			if (_type == OCC_TYPE.wCAVITY_SEAL)
			{
				type = typeof(IOccCavitySeal);
			}

			if (type != null)
			{
				var childs = GetOrganizer().GetSlavedOccsIs(Occurrence, type).ToList();
				if (childs.Count > 1)
				{
					// The first attached part of the kind is kept, and every later one is detached
					// with an attach command of kind Change.
					for (int i = 1; i < childs.Count; i++)
					{
						ci.ExecuteCommand(new CmdD3DAttachPart(GetOrganizer(), Occurrence, childs[i], OCC_ATTACHED_CMD.remove, false, false));
					}
				}
			}
    
			// Clearing the occurrence ID marks the task as spent after the repair.
			_occurrenceID = string.Empty;
			return true;
		}

		#region helper functions

		private static string _lrs = Common.Singleton<Common.LrsSystem.LRS>.Instance["Project", "task_MoreAttachedParts", "task_MoreAttachedParts"];

		private void SetEntityName()
		{
			// A node takes its name from the pin it connects to. When both cases apply, the node
			// form is written last and wins.
			if ((Occurrence as IOccPin)?.PinParentPart != null)
			{
				Entity = (Occurrence as IOccPin).PinParentPart.Name + ":" + (Occurrence as IOccPin).Name;
			}
    
			if ((Occurrence as OccNode)?.GetConnectedPin(false) != null && ((Occurrence as OccNode).GetConnectedPin(false).PinParentPart != null))
			{
				Entity = (Occurrence as OccNode).GetConnectedPin(false).PinParentPart.Name + ":" + (Occurrence as OccNode).GetConnectedPin(false).Name;
			}
		}

		/// <summary>
		/// Operation Tests the multiplicated attached parts on pin. legacy
		/// </summary>
		/// <param name="parentOcurrence">The parent ocurrence.</param>
		/// <param name="attachedPartType">Type of the attached part.</param>
		/// <param name="org">The org.</param>
		/// <returns>True if test succeeds, false if not.</returns>
		public static bool TestMultiplicatedAttachedPartsOnPin(BaseOccurrence parentOcurrence, OCC_TYPE attachedPartType, FlexBaseOrganizer org)
		{
			// Only Composition slaves are counted, and the loop stops as soon as a second match is
			// seen.
			var slData = org.GetSlavedOccs(parentOcurrence, RelationType.Composition);

			var cnt = 0;
			foreach (BaseOccurrence br in slData)
			{
				if (br.Type == attachedPartType)
					cnt++;
				if (cnt > 1)
					return true;
			}
			// Zero or one matching part means no duplicate.
			return false;
		}

		#endregion helper functions
	}
}

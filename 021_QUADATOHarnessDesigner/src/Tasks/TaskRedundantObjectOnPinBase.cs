using System;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
	/// <summary>
	/// A Base class for tasks about objects, that are attached to same pin. E.G. two plugs attached to same pin.
	/// </summary>
	/// <seealso cref="QUADATO.Harness.ProjectCore.OccTaskInfo" />
	internal abstract class TaskRedundantObjectOnPinBase : OccTaskInfo
	{
		/// <summary>
		/// The occurrence id of pin to attach the occurrence to.
		/// </summary>
		protected string _pinID;

		private string _msgFormat;

		/// <summary>
		/// Constructs task with specified occurrence and pin to run further checks and place in Designer Task list.
		/// </summary>
		/// <param name="occurrence">The occurrence to check.</param>
		/// <param name="occPin">The OccPin to check redundancy.</param>
		/// <param name="msgLrstext">The LRS key for error message.</param>
		protected TaskRedundantObjectOnPinBase(BaseOccurrence occurrence, IOccPin occPin, string msgLrstext)
			: base(occurrence, TaskInfo.ComposeMessage(msgLrstext, occurrence.Name))
		{
			Type = TASK_TYPE.MORE_ATTACHED;
			// Only the pin ID is stored, and the pin is looked up again on each query, so a
			// deleted pin ends the task.
			_pinID = occPin.ID;
			IsResolvable = true;

			if (null != occPin.PinParentPart)
			{
				Entity = occPin.PinParentPart.Name + ":" + occPin.Name;
			}

			// The message key is kept so the message can be rebuilt with the occurrence's current
			// name.
			_msgFormat = msgLrstext;
		}

		/// <summary>
		/// finds the IOccPin which is parent of modifiable pin by ID;
		/// if modifiablePin is node,  since node does not have ID,
		/// then the ID of node and therefor ID of pin
		/// is set to whole line ID, this will be identificator and condition of pin connectivity
		/// </summary>
		/// <returns></returns>
		protected IOccPin GetPin()
		{
			return SelfControler<BaseOccurrence>.FindInstance(_pinID) as IOccPin;
		}

		/// <summary>
		/// executes an action on this task
		/// </summary>
		/// <param name="ci"></param>
		public override bool Execute(CommandInvoker ci)
		{
			if (!IsOccRegistered())
				return false;
			ci.ExecuteCommand(new CmdDeleteOcc(GetOrganizer(), Occurrence));
			// Deleting the redundant occurrence resolves the task, and the empty ID marks it as
			// spent.
			_occurrenceID = String.Empty;
			return true;
		}

		/// <summary>
		/// Fills the clonned instance.
		/// </summary>
		/// <param name="instance">The instance to fill.</param>
		protected override void FillClone(TaskInfo instance)
		{
			// The pin ID is copied after base filling because subclass clone constructors receive
			// the pin through GetPin. That returns null if the pin no longer exists.
			base.FillClone(instance);
			((TaskRedundantObjectOnPinBase)instance)._pinID = _pinID;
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
        
			var pin = GetPin();
			if (pin == null)
				return false;
        
			if (null != pin.PinParentPart)
			{
				Entity = pin.PinParentPart.Name + ":" + pin.Name;
				Message = TaskInfo.ComposeMessage(_msgFormat, Occurrence.Name);
			}
        
			TaskRequiredAttachedPart.TestPin(pin, GetOrganizer(),
				out bool terminalPresent, out bool plugPresent, out bool sealPresent,
				out bool plugAllowed, out bool sealAllowed, out bool terminalAllowed);
        
			// The task stays actual while TestPin reports this kind as allowed on the pin. Any
			// other occurrence type ends the task.
			switch (Occurrence.Type)
			{
				case OCC_TYPE.wWIRE_TERMINAL: return terminalAllowed;
				case OCC_TYPE.wCAVITY_PLUG: return plugAllowed;
				case OCC_TYPE.wCAVITY_SEAL: return sealAllowed;
				default: return false;
			}
		}
	}
}

using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation;

namespace QUADATO.Harness.Designer.Tasks
{
	/// <summary>
	/// Provides a task, that describes, why entry in Designer Task list refers to invalid cable unit.
	/// </summary>
	/// <seealso cref="QUADATO.Harness.ProjectCore.OccTaskInfo" />
	public class TaskInvalidCableUnit : OccTaskInfo
	{
		/// <summary>
		/// Gets or sets the reason of validation fail.
		/// </summary>
		/// <value>
		/// The reason.
		/// </value>
		public CableUnitInvalidityReason Reason { get; private set; }

		/// <summary>
		/// Entities which make the cable unit incomplete
		/// </summary>
		private List<BaseOccurrence> _problematicOccurrences;

		/// <summary>
		/// Constructs task on given occurrence.
		/// </summary>
		/// <param name="cu">The cable unit to be checked for validity.</param>
		/// <param name="reason">The reason of invalidity.</param>
		public TaskInvalidCableUnit(OccCableUnit cu, CableUnitInvalidityReason reason) : base(cu, Common.Singleton<Common.LrsSystem.LRS>.Instance["Project", "task_invalidCableUnit", "Cable unit is invalid"])
		{
			Type = TASK_TYPE.INVALID_CABLE_UNIT;
			Reason = reason;
			
			_problematicOccurrences = new List<BaseOccurrence>();
			
			// The null-conditional guards only Clear; the AddRange below still requires the
			// inherited list to exist.
			IDForSelectSet?.Clear();

			// Starts with every graphical sub-object of the cable unit as the select set.
			// IDForSelectSet below reports the problematic occurrences instead.
			IDForSelectSet.AddRange(cu.GetAllGraphicalSuborderedObjects().Select(occ => occ.ID));
		}

		/// <summary>
		/// Constructs task on given occurrence.
		/// </summary>
		/// <param name="cu">The cable unit to be checked for validity.</param>
		/// <param name="reason">The reason of invalidity.</param>
		/// <param name="problematicOccs">The occurrences which render cable unit invalid.</param>
		public TaskInvalidCableUnit(OccCableUnit cu, CableUnitInvalidityReason reason, IEnumerable<BaseOccurrence> problematicOccs) : this(cu, reason)
		{
			// Copies the sequence so that later changes to the caller's collection do not alter
			// this task.
			_problematicOccurrences = problematicOccs.ToList();
		}

		/// <summary>
		/// checks if entry is actual from the document point of view
		/// If task is not needed anymore returns false
		/// </summary>
		/// <returns></returns>
		public override bool IsActual()
		{
			OccCableUnit cu = (Occurrence as OccCableUnit);
			if (cu == null)
			{
				return false;
			}

			// Validation is rerun on each query, so Reason, Message and the problematic list
			// follow the current document rather than the state at creation.
			CableUnitValidityResult result = cu.IsValidWithReason();

			if (result.Valid)
			{
				return false;
			}

			Entity = cu.Name;

			// UpdateFrom runs only for an invalid result, so a task that became valid keeps its
			// last reason and occurrences.
			UpdateFrom(result);

			return true;
		}

		/// <summary>
		/// executes an action on for example item double click on in designer task list
		/// </summary>
		/// <param name="ci"></param>
		public override void OnDoubleClick(CommandInvoker ci)
		{
			FitOnProblematicEntities();
		}

		/// <summary>
		/// Fits designer view on the entities which render cable unit invalid.
		/// </summary>
		private void FitOnProblematicEntities()
		{
			FlexBaseOrganizer org = GetOrganizer();

			List<IRenderable> renderablesToFitOn = new List<IRenderable>();

			foreach (BaseGraphOcc occurrenceCasted in _problematicOccurrences.OfType<BaseGraphOcc>())
			{
				BaseGraphOcc occurrenceToFitOn = occurrenceCasted;
				// For a forked cable the view fits on the cable part or its bundle, so the other
				// master causing the conflict is visible, not just the fork.
				if (occurrenceToFitOn is OccCableForked)
				{
					//invalid forkOutlet results to fit on whole forking, to see other master causing invalidity
					//let's find some other master...
					occurrenceToFitOn = GetOccurrenceToFitOn(occurrenceToFitOn as OccCableForked);
				}

				// All flattened child renderables are collected so that one Fit call covers every
				// problematic entity together.
				renderablesToFitOn.AddRange(occurrenceToFitOn.GetRenderable().ChildrenFlat<IRenderable>());

			}

			org.CurrentView.Fit(renderablesToFitOn);			
		}

		/// <summary>
		/// Clones instance.
		/// </summary>
		/// <returns>New instance of TaskInvalidCableUnit</returns>
		protected override TaskInfo Clone_CreateInstance()
		{
			return new TaskInvalidCableUnit(Occurrence as OccCableUnit, Reason, _problematicOccurrences);
		}

		/// <summary>
		/// Updates self from the specified Cable unit.
		/// </summary>
		/// <param name="updateFrom">The cable unit to take updated information from.</param>
		private void UpdateFrom(CableUnitValidityResult updateFrom)
		{
			if (null == updateFrom)
			{
				return;
			}

			Reason = updateFrom.Reason;
			// The null test here always takes the first branch, because null input already
			// returned above.
			_problematicOccurrences = updateFrom != null ? new List<BaseOccurrence>(updateFrom.ProblematicOccs) : new List<BaseOccurrence>();
			Message = updateFrom.ErrorMessage;
		}

		/// <summary>
		/// Falls back to the first parent bundle when the top cable entity has no valid bounding
		/// box, and to the forked cable itself when it has no parent bundle.
		/// </summary>
		private BaseGraphOcc GetOccurrenceToFitOn(OccCableForked occCable)
		{
			//let's find some other master causing problem and fit on it, so user sees cause, not only its result
			BaseGraphOcc occurrenceToFitOn = null;

			//first try cable part
			occurrenceToFitOn = occCable.GetTopCableEntity() as BaseGraphOcc;

			//if there is no cable part, and thus it has invalid renderable...
			if (!occurrenceToFitOn.GetRenderable().BoundingBox.IsValid())
			{
				//...get bundle...
				occurrenceToFitOn = (BaseGraphOcc)occCable.Parents.OfType<OccBundle>().FirstOrDefault() ?? occCable;
			}

			return occurrenceToFitOn;
		}

		/// <summary>
		/// Gets or sets the ids of objects to be selected in designer document when executing some action on this task.
		/// </summary>
		/// <value>
		/// The identifier for select set.
		/// </value>
		public override StringList IDForSelectSet
		{
			get
			{
				if (null == _problematicOccurrences)
				{
					//should not be null...
					return new StringList();
				}

				// Selection is rebuilt from the current problematic occurrences on every read; the
				// setter writes only to the base storage.
				return _problematicOccurrences.Select(occ => occ.ID).ToStringList();
			}
			set
			{
				base.IDForSelectSet = value;
			}
		}
	}
}

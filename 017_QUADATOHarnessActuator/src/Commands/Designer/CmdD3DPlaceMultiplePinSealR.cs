/*
 * Places multiple-pin seals on the attached-parts base, not the cavity base. Selection rests only
 * on OccMultiplePinSeal.CanAddMultiplePinSeal, and the validation flag is never consulted.
 * Finishing raises the CommandExecuted event before the base finish runs.
 */
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
	[CommandRecord("PlaceMPSeal")]
	public class CmdD3DPlaceMultiplePinSealR : CmdD3DPlaceAttachedPartsR
	{
		public CmdD3DPlaceMultiplePinSealR() { }

	    /// <summary>
	    /// Fixes the category to MultiplePinSeal.
	    /// </summary>
	    public CmdD3DPlaceMultiplePinSealR(FlexBaseOrganizer organizer, BookmarkList bookmarks, bool ignorePlacingValidation = false) : 
			base(organizer, bookmarks, new [] { CategoryType.MultiplePinSeal }, ignorePlacingValidation)
	    {
	    }

		public override void Finish()
		{
			// The event carries a null argument and fires before base.Finish.
			Singleton<EventProvider>.Instance.Invoke(NamedEvents.CommandExecuted, null);
			base.Finish();
		}

		protected override BaseRecordableCommand CreateClone() => new CmdD3DPlaceMultiplePinSealR(_org, _bookmarks);

		public override bool CanSelect(BaseOccurrence b)
		{
			// No type filter and no ignorePlacingValidation bypass apply here, so the static test
			// alone decides.
			return OccMultiplePinSeal.CanAddMultiplePinSeal(b);
		}

		protected override string CsdOccSel => "csdOccPlaceMPinSeal";
	}
}

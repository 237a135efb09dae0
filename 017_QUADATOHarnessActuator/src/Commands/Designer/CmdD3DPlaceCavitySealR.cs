/*
 * Places cavity seals with the same selection shape as the plug command, using OccCavitySeal's
 * check. An occurrence qualifies when it passes the base type test and some related pin can take a
 * seal, or always when validation is ignored.
 */
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
	[CommandRecord("PlaceCavitySeal")]
	public class CmdD3DPlaceCavitySealR : CmdD3DPlaceCavityBaseR
	{
		public CmdD3DPlaceCavitySealR() { }

		public CmdD3DPlaceCavitySealR(FlexBaseOrganizer organizer, BookmarkList bookmarks, bool ignorePlacingValidation = false) : 
			base(organizer, bookmarks, new CategoryType[] { CategoryType.CavitySeal }, ignorePlacingValidation)
		{
		}

	    public override bool CanSelect(BaseOccurrence b)
	    {
		    if (_ignorePlacingValidation)
		    {
				return true;
		    }	    
			// Any returns false for an empty list and stops at the first pin that accepts a seal.
			return base.CanSelect(b) && GetListFromOcc(b).OfType<IOccPin>().Any(OccCavitySeal.CanAddCavitySeal);
	    }

	    public override bool CanSelectSimplified(BaseOccurrence bo)
	    {
		    if (_ignorePlacingValidation)
		    {
				return true;
		    }
		    // Calls this class's own CanSelect, so the related-pin seal test runs first. Super and
		    // connection pins are then excluded. Special components are not excluded here, unlike
		    // the plug command.
		    return CanSelect(bo)
					&& (!(bo is OccSuperPin))
					&& (!(bo is OccConnectionPin))
					&& OccCavitySeal.CanAddCavitySeal(bo as IOccPin);
	    }

	    /// <summary>
	    /// The clone gets the default false for ignorePlacingValidation.
	    /// </summary>
	    protected override BaseRecordableCommand CreateClone() => new CmdD3DPlaceCavitySealR(_org, _bookmarks);
		

		protected override string CsdOccSel => "csdOccPlaceCavitySeal";
	}
}

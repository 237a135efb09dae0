/*
 * Places cavity plugs. Unless placing validation is switched off, an occurrence is selectable only
 * if it passes the cavity base type test and at least one related pin can take a plug. The
 * simplified check instead asks about the occurrence itself. The command is recorded as
 * PlaceCavityPlug and clones itself from the shared organizer and bookmarks.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Common;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
	[CommandRecord("PlaceCavityPlug")]
	public class CmdD3DPlaceCavityPlugR : CmdD3DPlaceCavityBaseR
	{
		public CmdD3DPlaceCavityPlugR() { }

	    /// <summary>
	    /// Fixes the category to CavityPlug. Validation stays on unless the caller passes true.
	    /// </summary>
	    public CmdD3DPlaceCavityPlugR(FlexBaseOrganizer organizer, BookmarkList bookmarks, bool ignorePlacingValidation = false) : 
			base(organizer, bookmarks, new [] { CategoryType.CavityPlug }, ignorePlacingValidation)
	    {
	    }

        public override bool CanSelect(BaseOccurrence b)
        {
            // With validation off, any occurrence is selectable, and even the type test is
            // skipped.
            if (_ignorePlacingValidation)
            {
                return true;
            }
            // Short-circuiting keeps GetListFromOcc from running when the type test fails. Any
            // stops at the first pin that accepts a plug, and an empty list yields false.
            return base.CanSelect(b) && GetListFromOcc(b).OfType<IOccPin>().Any(OccCavityPlug.CanAddCavityPlug);
        }

        public override bool CanSelectSimplified(BaseOccurrence bo)
		{
            if (_ignorePlacingValidation)
            {
                return true;
            }

            // Stricter than CanSelect: super pins, connection pins and special components are
            // rejected, and the occurrence itself must accept a plug.
            return base.CanSelect(bo)
				&& !(bo is OccSuperPin)
				&& !(bo is OccConnectionPin)
				&& !(bo is OccSpecialComponentBase)
                && OccCavityPlug.CanAddCavityPlug(bo as IOccPin);
			}

		/// <summary>
		/// Only organizer and bookmarks are passed, so the clone gets the default false for
		/// ignorePlacingValidation.
		/// </summary>
		protected override BaseRecordableCommand CreateClone() => new CmdD3DPlaceCavityPlugR(_org, _bookmarks);

		protected override string CsdOccSel => "csdOccPlaceCavityPlug";
		}
	}

/*
 * Base for the cavity part placement commands. Its type test limits selection to pins, virtual
 * pins and special components. It also tells the selection request which component types have
 * their related occurrences collected through the inherited GetRelatedOccs. Subclasses pass a
 * one-element category array up the constructor chain and add their own part check on top of this
 * type test.
 */
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public abstract class CmdD3DPlaceCavityBaseR : CmdD3DPlaceAttachedPartsR
    {
        protected CmdD3DPlaceCavityBaseR() { }

        /// <summary>
        /// Passes organizer, bookmarks, categories and the validation flag unchanged to the
        /// attached-parts base.
        /// </summary>
        protected CmdD3DPlaceCavityBaseR(FlexBaseOrganizer org, BookmarkList bookmarks, CategoryType[] categories, bool ignorePlacingValidation) : 
			base(org, bookmarks, categories, ignorePlacingValidation)
        {
        }

        public override bool CanSelect(BaseOccurrence b)
        {
            // This is a pure type test with no state check, so subclasses must add the check for
            // whether the part fits.
            return b is OccPin || b is OccSpecialComponentBase || b is OccVirtualPin;
        }

        /// <summary>
        /// Maps each listed type to GetRelatedOccs, so picking a splice or super pin widens to its
        /// related occurrences. Types left out of the map get no related selector. Every read of
        /// the property builds a new map.
        /// </summary>
        protected override BaseSelectWithPredicateRequest<BaseOccurrence>.ArgsDiag.RelatedSelector RelatedSelector =>
            new BaseSelectWithPredicateRequest<BaseOccurrence>.ArgsDiag.RelatedSelector
            {
                    { typeof(OccSplice),             GetRelatedOccs },
                    { typeof(OccFuse),               GetRelatedOccs },
                    { typeof(OccLight),              GetRelatedOccs },
                    { typeof(OccCapacitor),          GetRelatedOccs },
                    { typeof(OccResistor),           GetRelatedOccs },
                    { typeof(OccSuperPin),           GetRelatedOccs },
                    { typeof(OccConnectionPin),      GetRelatedOccs }
            };
    }
}

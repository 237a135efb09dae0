/*
 * Serves creators that make at most one dependant of type TS for each controlling occurrence of
 * type TM. It turns the single-result hook into the sequence form the base class expects.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.ItemCreators
{
    /// <summary>
    /// Creator with single type of results.
    /// Styler 1:1, occurrence derived directly.
    /// </summary>
    internal abstract class StyledSingleItemCreator<TM, TS> : StyledItemCreatorBase
        where TM : class
        where TS : class
    {
        #region Abstract - Override In Derived

        protected abstract BaseOccurrence CreateDependantOccurrence(BaseOccurrence controllingOcc);
        #endregion

        protected StyledSingleItemCreator(Flex2DDrawing nailboard, bool forceCreate, bool forceRemove)
            : base(nailboard, forceCreate, forceRemove)
        {
        }

        #region Overrides

        protected override IEnumerable<BaseOccurrence> GetControllingOccs(IEnumerable<BaseOccurrence> occs)
        {
            // Keeps the inputs that are both TM and BaseOccurrence; OfType also drops nulls.
            return occs.OfType<TM>().OfType<BaseOccurrence>();
        }

        protected override IEnumerable<BaseOccurrence> GetDependantOccurrences(BaseOccurrence controllingOcc)
        {
            return _drawing.GetSlavedOccs<TS>(controllingOcc);
        }

        protected override bool AreAllDependantsCreated(BaseOccurrence controllingOcc, List<BaseOccurrence> depOcc)
        {
            // One existing dependant counts as complete, so a controller that already has any TS
            // dependant gets no new one.
            return depOcc.Any();
        }

        protected override IEnumerable<BaseOccurrence> CreateDependantOccurrences(BaseOccurrence controllingOcc)
        {
            // Wraps the single created occurrence as a sequence for UpdateOccurrence.
            return CreateDependantOccurrence(controllingOcc).Enumerate();
        }

        #endregion
    }
}

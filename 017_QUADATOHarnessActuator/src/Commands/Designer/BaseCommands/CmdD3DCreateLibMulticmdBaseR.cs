using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.Designer.BaseCommands
{
    /// <summary>
    /// Base command for placing similar parts where we need to first load the part and then select the occurrence.
    /// This command ensures that the old entities are preserved when undone and new ones removed.
    /// </summary>
    public abstract class CmdD3DCreateLibMulticmdBaseR : BaseRecordableOccMulticommand, ILibraryPlaceCommand
    {
        protected readonly CategoryType[] _cats;
        protected readonly BookmarkList _bookmarks;

        protected CmdD3DCreateLibMulticmdBaseR(FlexBaseOrganizer org, BookmarkList bookmarks, CategoryType[] categories)
            : base(org)
        {
            _cats = categories;
            _bookmarks = bookmarks;
        }

        // for serialization
        protected CmdD3DCreateLibMulticmdBaseR()
        {
        }

        public GUIDVer PartGuidVer { get; set; }

        // Request the data from the user in data requests and pass them to created data commands.
        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new GuidVerRequest(this, "PartGuidVer", SetPartGuid,
                new GuidVerRequest.Args { Categories = _cats, Bookmarks = _bookmarks, InitialValue = PartGuidVer })
                             { DescriptionLRSKey = CsdGuidVer };

            // When OccToReplace is set it is preselected; the chosen occurrence goes to
            // PlaceParts.
            yield return new OccurrenceRequest(this, "OccurrenceMaster", PlaceParts, _org, CreateSelectArgs())
                             { DefaultValue = OccToReplace == null ? null : new[] { OccToReplace }, DescriptionLRSKey = CsdOccSel };
        }

        protected virtual BaseSelectWithPredicateRequest<BaseOccurrence>.Args CreateSelectArgs()
        {
            // Single selection without link dialog, filtered by CanSelect.
            return OccurrenceRequest.CreateArgs(_org, multiselect: false, canSelect: CanSelect);
        }

        protected abstract string CsdGuidVer { get; }
        protected abstract string CsdOccSel { get; }
        public abstract BaseOccurrence OccToReplace { get; set; }

        // This is used as a predicate for the selection request
        public abstract bool CanSelect(BaseOccurrence occ);

        // Call create commands here in their respective Data, Create and Place states with the selected occurrences
        protected abstract void PlaceParts(IEnumerable<BaseOccurrence> selected);

        protected virtual void SetPartGuid(GUIDVer gv)
        {
            PartGuidVer = gv;
        }

        public virtual BaseOccurrence CreatedOccurrence
        {
            get
            {
                // Occurrence of the first finished create command, or null if none has finished.
                return _finishedCmds.OfType<CmdD3DCreateOccRecordable>()
                                    .Select(c => c.CreatedOccurrence)
                                    .FirstOrDefault();
            }
        }

        public virtual SortedOccurrences CreatedOccurrenceSorted
        {
            get 
            {
                // Null when no create command has finished.
                return CreatedOccurrencesSorted.FirstOrDefault();
            }
        }

        public IEnumerable<SortedOccurrences> CreatedOccurrencesSorted
        {
            get 
            {
                // Evaluated lazily, so it reflects _finishedCmds when enumerated, not when read;
                // an entry is null for a command that created nothing.
                return _finishedCmds.OfType<CmdD3DCreateOccRecordable>()
                                    .Select(c => c.CreatedOccurrenceSorted);
            }
        }

        #region ILibraryPlaceCommand interface
        public CategoryType[] GetCategoryTypes()
        {
            return _cats;
        }
        #endregion

    }
}

using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Linq;
namespace QUADATO.Harness.Actuator.Commands.Designer.BaseCommands
{
    /// <summary>
    /// Some helper methods for placing parts, selected by bookmark
    /// </summary>
    public abstract class CmdD3DPlaceBaseRecordable : CmdD3DCreateLibPlaceOccRecordable
    {
        protected BaseOccurrence[] _selOccs;

        protected CmdD3DPlaceBaseRecordable()
        {
        }

        protected CmdD3DPlaceBaseRecordable(FlexBaseOrganizer org, BookmarkList bmk, CategoryType[] categories)
            : base(org, bmk)
        {
            _categoryTypes = categories;
        }
        
        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // The part request comes first and the target request second, so creation starts only
            // after a target is picked.
            return base.CreateDataRequests().Concat(PlaceBaseRequestData());
        }
        protected virtual IEnumerable<DataRequest> PlaceBaseRequestData()
        {
            // Only one target can be picked, with no link dialog, and CanSelect decides which
            // occurrences qualify.
            yield return new OccurrenceRequest(this, "OccurrenceMaster", OccSelected, _org,
                                               OccurrenceRequest.CreateArgs(_org, multiselect: false, canSelect: CanSelect));
        }
        /// <summary>
        /// Accepts any occurrence; override to limit valid targets.
        /// </summary>
        protected virtual bool CanSelect(BaseOccurrence bo)
        {
            return true;
        }

        protected override string CsdOccSel
        {
            get { return "csdOccPlaceBase"; } // request for a location to place at - at the moment, it is the occurrence we snap onto
        }
        protected override string CsdGuidVer
        {
            get { return "csdGuidPlaceBase"; } // request for part to place - very general
        }

        void OccSelected(BaseOccurrence[] ss)
        {
            // Stored before EstablishOccurrence so the target is available while the occurrence is
            // created and placed.
            _selOccs = ss;  // the occurrence we are attaching to
            EstablishOccurrence(); // do the job
        }
    }
}

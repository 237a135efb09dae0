// The worker of the pre-planning service: the import of planning data from a file into the planning
// segment is the host's planning import, which the native-core stand-in does not hold: it refuses.
using System;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Planning;

namespace Quadato.DorvaLix.HEServices
{
  public partial class PrePlanningService
  {
    /// <summary>Imports pre-planning data from the file: the stand-in has no planning import and refuses.</summary>
    public bool ImportData(Project pProject, string strFileName, string strScheme, string strAdditionalParameter, bool bSkipHeader,
      PlanningSegment pSegmentPlanning, bool bIgnoreErrors, bool bOverwrite, bool bUpdateOnly, bool bOption1, bool bOption2)
    {
      throw new NotSupportedException("The host's planning import is not available.");
    }
  }
}

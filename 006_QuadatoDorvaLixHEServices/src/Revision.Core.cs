// The workers of Revision: the host compares a project with its revision and marks what changed,
// adds revision markers, and completes the revision of pages.
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.HEServices
{
  public partial class Revision
  {
    /// <summary>
    /// Marks the objects of the project that differ from the revision (see the native core); the schema and the kind
    /// of identification are the host's.
    /// </summary>
    public void CompareProjects(Project oProject, Project oRevision, string strSchemaName, bool bRemoveOldMarkers, string strRevisionMarker,
      bool bUseAlternateIdentification, bool bCreateDeletedObjectInfo, bool bAppendResult)
    {
      NativeHEServices.CompareRevision(HostObjects.ProjectId(oProject), HostObjects.ProjectId(oRevision), bRemoveOldMarkers, strRevisionMarker, bAppendResult);
    }

    public void CompareProjects(Project oProject, Project oRevision, bool bRemoveOldMarkers, string strRevisionMarker, bool bAppendResult)
    {
      CompareProjects(oProject, oRevision, "", bRemoveOldMarkers, strRevisionMarker, false, false, bAppendResult);
    }

    public void AddRevisionMarkers(Project oProject, string strRevisionMarker)
    {
      NativeHEServices.AddRevisionMarkers(HostObjects.ProjectId(oProject), strRevisionMarker);
    }

    public unsafe void CompletePages(Page[] pagesToComplete, string strIndex, string strRevDescription, string strReasonOfChange, bool bCompleteProject)
    {
      foreach (Page page in pagesToComplete)
        NativeHEServices.CompletePage(NativeDataModel.Object(Handle.Fetch(page)), strIndex, strRevDescription, strReasonOfChange);
    }
  }
}

// The workers of the synchronization: copying parts between the open project and the parts
// database of the system, each handed to the host as a job with the project and the store mode.
using System.Collections;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.HEServices
{
  public partial class Synchronize
  {
    /// <summary>Has the host store the project's parts in the parts database of the system.</summary>
    public void Parts(Project pProject, StoreMode storemode, bool bOption)
    {
      NativeHEServices.RunJob("SynchronizeParts", HostObjects.ProjectId(pProject), storemode, bOption);
    }

    /// <summary>Has the host copy the parts of the system's parts database into the project.</summary>
    public void PartsFromSystemToProject(Project pProject, StoreMode storemode)
    {
      NativeHEServices.RunJob("PartsFromSystemToProject", HostObjects.ProjectId(pProject), storemode);
    }

    /// <summary>Has the host copy the parts of the system's parts database into the open project of the link file.</summary>
    public void PartsFromSystemToProject(string strFullLinkFileName, StoreMode storemode)
    {
      NativeHEServices.RunJob("PartsFromSystemToProject", HostObjects.ProjectId(strFullLinkFileName), storemode);
    }

    /// <summary>Has the host store the listed parts of the project in the parts database of the system.</summary>
    public void PartToSystem(Project oProject, ArrayList lParts, StoreMode storemode, bool bOption)
    {
      NativeHEServices.RunJob("PartToSystem", HostObjects.ProjectId(oProject), lParts == null ? null : lParts.ToArray(), storemode, bOption);
    }
  }
}

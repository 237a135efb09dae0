// The workers of Edit and Edit3D: the host opens a page, or an installation space, of an open
// project in its editor, found by its name or by the device it shows.
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.E3D;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.HEServices
{
  internal static partial class HostObjects
  {
    /// <summary>The first object of the type named so in the project; null for none.</summary>
    internal static ObjectState Find(ushort nProjectId, InternalTypeIds.TypeIds eType, string strName)
    {
      ObjectState[] found = NativeHEServices.FindObjects(nProjectId, (uint)eType, strName);
      return found.Length > 0 ? found[0] : null;
    }

    /// <summary>The object or the first object holding it (at any depth) of the type; null for none.</summary>
    internal static ObjectState Within(ObjectState obj, InternalTypeIds.TypeIds eType)
    {
      for (ObjectState current = obj; current != null; current = current.Parent)
        if (current.TypeId == (uint)eType)
          return current;
      return null;
    }
  }

  public partial class Edit
  {
    /// <summary>Opens the page of that name (none: the page showing the device of that name) in the host's editor.</summary>
    private void OpenPageWithNameAndDeviceNameInternal(string strFullLinkFileName, string strPageName, string strDeviceName)
    {
      ushort nId = HostObjects.ProjectId(strFullLinkFileName);
      ObjectState page = string.IsNullOrEmpty(strPageName)
        ? HostObjects.Within(HostObjects.Find(nId, InternalTypeIds.TypeIds.Function, strDeviceName), InternalTypeIds.TypeIds.Page)
        : HostObjects.Find(nId, InternalTypeIds.TypeIds.Page, strPageName);
      if (page != null)
        NativeHEServices.OpenInEditor(page);
    }
  }

  public partial class Edit3D
  {
    /// <summary>Opens the installation space of that name in the host's 3D editor; null when the project holds none.</summary>
    public InstallationSpace OpenInstallationSpace(string strFullLinkFileName, string strFullName)
    {
      return open(HostObjects.Find(HostObjects.ProjectId(strFullLinkFileName), InternalTypeIds.TypeIds.InstallationSpace, strFullName));
    }

    /// <summary>Opens the installation space the 3D placement is placed in.</summary>
    public unsafe void OpenInstallationSpaceWithPlacement3D(Placement3D oPlacement)
    {
      open(HostObjects.Within(NativeDataModel.Object(Handle.Fetch(oPlacement)), InternalTypeIds.TypeIds.InstallationSpace));
    }

    /// <summary>Opens the installation space the 3D placement of the device of that name is placed in.</summary>
    public void OpenInstallationSpaceWithDeviceName(string strFullLinkFileName, string strDeviceName)
    {
      open(HostObjects.Within(HostObjects.Find(HostObjects.ProjectId(strFullLinkFileName), InternalTypeIds.TypeIds.Function3D, strDeviceName),
        InternalTypeIds.TypeIds.InstallationSpace));
    }

    private static InstallationSpace open(ObjectState space)
    {
      if (space == null)
        return null;
      NativeHEServices.OpenInEditor(space);
      return (InstallationSpace)HostObjects.Wrap(space);
    }
  }
}

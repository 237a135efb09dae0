// The open projects and objects of the host, as the services hand them over to it and take new
// ones from it.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.HEServices
{
  internal static unsafe partial class HostObjects
  {
    internal static ushort ProjectId(Project oProject) => NativeDataModel.GetProjectId(Handle.Fetch(oProject));

    /// <summary>The open project of the link file; a project the host does not hold open cannot be worked on.</summary>
    internal static ushort ProjectId(string strFullLinkFileName)
    {
      ushort nId = NativeHEServices.FindProjectId(strFullLinkFileName);
      if (nId == 0)
        throw new ProjectOpenException(strFullLinkFileName);
      return nId;
    }

    internal static object[] ObjectIds(IEnumerable objects)
    {
      List<object> ids = new List<object>();
      foreach (StorableObject obj in objects)
        ids.Add(obj.ObjectIdentifier);
      return ids.ToArray();
    }

    /// <summary>A new object of the type in the open project, holding the values (name, value, ...), wrapped in its class.</summary>
    internal static StorableObject Create(ushort nProjectId, InternalTypeIds.TypeIds eType, params object[] values)
    {
      Quadato.DorvaLix.DataModel.BaseHandle* handle = (Quadato.DorvaLix.DataModel.BaseHandle*)NativeDataModel.Allocate(NativeDataModel.HandleSize);
      try
      {
        NativeDataModel.CreateObject(handle, (uint)eType, nProjectId);
        for (int i = 0; i + 1 < values.Length; i += 2)
          NativeDataModel.SetAttribute(handle, (string)values[i], values[i + 1]);
        return Quadato.DorvaLix.DataModel.InternalObjectFactory.CreateStorableObject(handle);
      }
      finally
      {
        NativeDataModel.DeleteHandle(handle);
      }
    }

    internal static ObjectState[] Pages(ArrayList arrayPages)
    {
      List<ObjectState> pages = new List<ObjectState>();
      foreach (Page page in arrayPages)
        pages.Add(NativeDataModel.Object(Handle.Fetch(page)));
      return pages.ToArray();
    }

    internal static ObjectState[] Pages(ushort nProjectId, StringCollection colNames)
    {
      List<string> names = null;
      if (colNames != null)
      {
        names = new List<string>();
        foreach (string strName in colNames)
          names.Add(strName);
      }
      return NativeHEServices.GetPages(nProjectId, (uint)InternalTypeIds.TypeIds.Page, names);
    }
  }
}

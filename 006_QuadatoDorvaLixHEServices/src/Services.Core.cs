// The workers of the smaller services: the search database and the selection of the host, and the
// release of the name service's native tools.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.HEServices
{
  internal static unsafe partial class HostObjects
  {
    /// <summary>The object, wrapped in the class of its type.</summary>
    internal static StorableObject Wrap(ObjectState obj)
    {
      Quadato.DorvaLix.DataModel.BaseHandle* handle = (Quadato.DorvaLix.DataModel.BaseHandle*)NativeDataModel.NewHandle(obj);
      try
      {
        return Quadato.DorvaLix.DataModel.InternalObjectFactory.CreateStorableObject(handle);
      }
      finally
      {
        NativeDataModel.DeleteHandle(handle);
      }
    }

    /// <summary>The open project of the id.</summary>
    internal static Project Project(ushort nProjectId)
    {
      Quadato.DorvaLix.DataModel.BaseHandle* handle = (Quadato.DorvaLix.DataModel.BaseHandle*)NativeDataModel.NewProjectHandle(nProjectId);
      try
      {
        return (Project)Quadato.DorvaLix.DataModel.InternalObjectFactory.CreateStorableObject(handle);
      }
      finally
      {
        NativeDataModel.DeleteHandle(handle);
      }
    }
  }

  public partial class Search
  {
    /// <summary>Empties the search database of the project.</summary>
    public void ClearSearchDB(Project pProject)
    {
      NativeHEServices.ClearSearchResults(HostObjects.ProjectId(pProject));
    }

    /// <summary>The objects the searches found in the project, from the start index on, at most that many.</summary>
    public StorableObject[] GetSearchDBEntries(Project pProject, uint nStartIndex, uint nCount)
    {
      List<StorableObject> entries = new List<StorableObject>();
      foreach (ObjectState obj in NativeHEServices.GetSearchResults(HostObjects.ProjectId(pProject), nStartIndex, nCount))
        entries.Add(HostObjects.Wrap(obj));
      return entries.ToArray();
    }
  }

  public partial class SelectionSet
  {
    private ushort[] m_arrSelectedProjects;
    private int m_nNextSelectedProject;

    /// <summary>The first (bFirst) or next project selected in the host; null after the last.</summary>
    private Project GetSelectedProjects(bool bFirst)
    {
      if (bFirst)
      {
        m_arrSelectedProjects = NativeHEServices.GetSelectedProjects();
        m_nNextSelectedProject = 0;
      }
      if (m_arrSelectedProjects == null || m_nNextSelectedProject >= m_arrSelectedProjects.Length)
        return null;
      Project oProject = HostObjects.Project(m_arrSelectedProjects[m_nNextSelectedProject++]);
      if (m_bLockProjectByDefault)
        oProject.LockObject();
      return oProject;
    }

    /// <summary>The objects selected in the host (of the types set, when set), locked when asked by default.</summary>
    private StorableObject[] getSelectionInternal(bool bRecursive)
    {
      List<StorableObject> selection = new List<StorableObject>();
      foreach (ObjectState obj in NativeHEServices.GetSelectedObjects(bRecursive))
      {
        if (_arrTypesIDs != null && Array.IndexOf(_arrTypesIDs, (int)obj.TypeId) < 0)
          continue;
        StorableObject oObject = HostObjects.Wrap(obj);
        if (m_bLockSelectionByDefault)
          oObject.LockObject();
        selection.Add(oObject);
      }
      return selection.ToArray();
    }
  }

  public partial class NameService3D
  {
    /// <summary>Releases the native function placement tools.</summary>
    private unsafe void ReleaseUnmanaged()
    {
      if (m_EsFuncPlTool != null)
      {
        Marshal.FreeHGlobal((IntPtr)m_EsFuncPlTool);
        m_EsFuncPlTool = null;
      }
    }
  }
}

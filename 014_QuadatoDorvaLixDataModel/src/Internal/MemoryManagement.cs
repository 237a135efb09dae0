/*
 * Process-wide registry of unmanaged handle wrappers, with one instance created eagerly when the
 * class is first used. addObject lists a wrapper, removeObject releases and unlists one, and exit
 * releases every wrapper still listed.
 */
using System.Collections.Generic;

namespace Quadato.DorvaLix.DataModel.Internal
{
  class MemoryManagement
  {
    public static MemoryManagement Instance
    {
      get
      {
        return sm_oInstance;
      }
    }
    public void exit()
    {
      foreach (var oObject in m_listObjects)
      {
        oObject.Release();
      }
    }
    public void addObject(UnmanagedClassHandleBase pObject)
    {
      // Null is ignored; adding the same wrapper twice lists it twice.
      if (pObject != null)
      {
        m_listObjects.Add(pObject);
      }
    }
    public void removeObject(UnmanagedClassHandleBase pObject)
    {
      if (pObject != null)
      {
        // Release runs before the wrapper leaves the list.
        pObject.Release();
        m_listObjects.Remove(pObject);
      }
    }
    private List<UnmanagedClassHandleBase> m_listObjects = new List<UnmanagedClassHandleBase>();
    private MemoryManagement()
    {
    }
    private static MemoryManagement sm_oInstance = new MemoryManagement();
  }
}

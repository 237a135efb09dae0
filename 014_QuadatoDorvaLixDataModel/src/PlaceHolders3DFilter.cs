/*
 * Supports one criterion, a name. Setting Name stores the name and marks the type Name.
 * ResetFilter returns to NotInitialized with an empty name, and getFilterType exposes the current
 * state internally.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
  public class PlaceHolders3DFilter : AbstractDMObjectFilter
  {
    internal enum FilterType
    {
      NotInitialized,
      Name
    }

    private FilterType m_nType;

    private string m_strName;

    public PlaceHolders3DFilter()
    {
    }

    private void ReleaseManaged()
    {
    }

    private void ReleaseUnmanaged()
    {
    }

    public override void ResetFilter()
    {
      base.ResetFilter();
      m_nType = FilterType.NotInitialized;
      // After a reset the name is an empty string, whereas a new instance starts with null because
      // the constructor sets nothing.
      m_strName = string.Empty;
    }

    public string Name
    {
      get
      {
        return m_strName;
      }
      set
      {
        // Null is accepted here and still switches the type to Name. With only two states, there
        // is no Mixed case.
        m_strName = value;
        m_nType = FilterType.Name;
      }
    }

    internal FilterType getFilterType()
    {
      return m_nType;
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          ReleaseManaged();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          ReleaseUnmanaged();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
  }
}

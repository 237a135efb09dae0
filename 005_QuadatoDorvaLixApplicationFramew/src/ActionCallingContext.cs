using System;

namespace Quadato.DorvaLix.ApplicationFramework
{
  /// <summary>
  /// Named string parameters an action is called with and hands back (e.g. "_result"); a managed wrapper of the
  /// host's native calling context.
  /// </summary>
  public class ActionCallingContext : IDisposable
  {
    private unsafe AfActionCallingContext* m_pContext;
    private readonly bool m_bDelete;

    public unsafe ActionCallingContext()
    {
      m_pContext = Module1.CreateCallingContext();
      m_bDelete = true;
    }

    /// <summary>
    /// Wraps the host's context of a running action; the host keeps it.
    /// </summary>
    public unsafe ActionCallingContext(AfActionCallingContext* pContext)
    {
      m_pContext = pContext;
      m_bDelete = false;
    }

    public unsafe AfActionCallingContext* GetInternalContext()
    {
      return m_pContext;
    }

    /// <summary>
    /// Sets the parameter, replacing an earlier value of the same name.
    /// </summary>
    public unsafe void AddParameter(string strName, string strValue)
    {
      Module1.SetCallingContextParameter(m_pContext, strName, strValue);
    }

    /// <summary>
    /// Reads the parameter into strValue; false, and strValue unchanged, when it is not set.
    /// </summary>
    public unsafe bool GetParameter(string strName, ref string strValue)
    {
      string strFound = Module1.GetCallingContextParameter(m_pContext, strName);
      if (strFound == null)
      {
        return false;
      }
      strValue = strFound;
      return true;
    }

    /// <summary>
    /// Names of the parameters set, in the order they were first set.
    /// </summary>
    public unsafe string[] GetParameters()
    {
      return Module1.GetCallingContextParameterNames(m_pContext);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>Releases the native context (when this wrapper created it); derived contexts release theirs first.</summary>
    protected virtual unsafe void Dispose(bool disposing)
    {
      if (m_bDelete && m_pContext != null)
      {
        Module1.DestroyCallingContext(m_pContext);
      }
      m_pContext = null;
    }
  }
}

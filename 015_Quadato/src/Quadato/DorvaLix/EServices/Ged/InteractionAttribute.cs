/*
 * Class-level attribute describing an interaction: its name, the name of the base interaction it
 * builds on, an ordinal and a priority. The public properties are plain wrappers over internal
 * fields, so code in the same assembly can also read or write those fields directly. Both numbers
 * default to 20 when the attribute leaves them unset, and both names default to null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.EServices.Ged
{
  [AttributeUsage(AttributeTargets.Class)]
  public class InteractionAttribute : Attribute, IDisposable
  {
    public string Name
    {
      get
      {
        return this.m_strName;
      }
      set
      {
        this.m_strName = value;
      }
    }

    public string NameOfBaseInteraction
    {
      get
      {
        return this.m_strNameOfBaseInteraction;
      }
      set
      {
        this.m_strNameOfBaseInteraction = value;
      }
    }

    public int Ordinal
    {
      get
      {
        return this.m_iOrdinal;
      }
      set
      {
        this.m_iOrdinal = value;
      }
    }

    public int Prio
    {
      get
      {
        return this.m_iPrio;
      }
      set
      {
        this.m_iPrio = value;
      }
    }

    /// <summary>
    /// DisposeManaged only forwards to the empty DisposeUnmanaged, so neither branch releases
    /// anything.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
        this.DisposeManaged();
      else
        this.DisposeUnmanaged();
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    public InteractionAttribute()
    {
      this.m_strName = null;
      this.m_strNameOfBaseInteraction = null;
      // Ordinal and priority both default to 20, which applies whenever an attribute usage does
      // not set them by name.
      this.m_iOrdinal = 20;
      this.m_iPrio = 20;
    }

    private void DisposeManaged()
    {
      this.DisposeUnmanaged();
    }

    private void DisposeUnmanaged()
    {
    }

    internal string m_strName;
    internal string m_strNameOfBaseInteraction;
    internal int m_iOrdinal;
    internal int m_iPrio;
  }
}

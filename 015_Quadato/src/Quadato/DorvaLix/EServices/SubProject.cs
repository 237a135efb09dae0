/*
 * Read-only view of one sub-project: its scheme name, its number and, through its owning
 * collection, its project. The private constructor prevents direct creation, and the disposal
 * methods hold no resources.
 */
using Quadato.DorvaLix.DataModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.EServices
{
  public partial class SubProject : IDisposable
  {
    public string SchemeName
    {
      get
      {
        // Returns the schema name field; the schema path field is kept alongside it but not
        // exposed by any property here.
        return this.m_strSchemaName;
      }
    }

    public int Number
    {
      get
      {
        // The stored number is a short, so it is widened here and always falls between -32768 and
        // 32767.
        return this.m_nSubProjectNumber;
      }
    }

    public Project Project
    {
      get
      {
        // The project is read through the owning collection each time, so a sub-project without a
        // collection throws here.
        return this.m_oCollection.Project;
      }
    }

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

    private void DisposeManaged()
    {
    }

    private void DisposeUnmanaged()
    {
    }

    private SubProject()
    {
    }

    private SubProjectsCollection m_oCollection;
    private string m_strSchemaPath;
    private string m_strSchemaName;
    private short m_nSubProjectNumber;

    /// <summary>
    /// Status values of a sub-project, numbered implicitly from 0 for Unknown to 5 for Revisioned.
    /// </summary>
    public enum SubProjectStatus
    {
      Unknown,
      WorkingSectionOverlaps,
      SubProjectStored,
      SubProjectFiledOff,
      SubProjectNotEditable,
      Revisioned,
    }
  }
}

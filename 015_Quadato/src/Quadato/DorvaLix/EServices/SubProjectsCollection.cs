/*
 * Collection of a project's sub-projects that keeps the project it was created for and builds
 * SubProject objects that point back to itself, which is how each SubProject finds its project.
 * The non-generic enumerator forwards to GetEnumerator2, and disposal releases nothing.
 */
using Quadato.DorvaLix.DataModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.EServices
{
  public partial class SubProjectsCollection : IEnumerable<SubProject>, IEnumerable, IDisposable
  {
    public virtual IEnumerator GetEnumerator()
    {
      // The non-generic form delegates so that both enumeration paths yield the same sequence.
      return this.GetEnumerator2();
    }

    public Project Project
    {
      get
      {
        return this.m_pProject;
      }
    }

    private unsafe SubProject getSubProjectObject(EString* esSchemePath, int nSubProjectName)
    {
      // The number is cut to 16 bits without an overflow check; for example 40000 becomes 40000 -
      // 65536 = -25536.
      return new SubProject(this, esSchemePath, unchecked ((short) nSubProjectName));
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

    public SubProjectsCollection(Project pProject)
    {
      // The project passed in here is the one every SubProject created by this collection returns
      // through its Project property.
      this.m_pProject = pProject;
    }

    private Project m_pProject;
  }
}

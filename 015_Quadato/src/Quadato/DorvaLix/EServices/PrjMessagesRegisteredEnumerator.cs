/*
 * Index-based enumerator over a message list, in which the two-argument Init prepares the list and
 * count and the shorter Init overloads fill in defaults. The position starts at -1, so MoveNext
 * must be called before Current.
 */
using Quadato.DorvaLix.DataModel;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.EServices
{
  public partial class PrjMessagesRegisteredEnumerator : IEnumerator
  {
    public virtual object Current
    {
      get
      {
        // Reading before the first MoveNext, or after Reset, indexes -1 and the ArrayList throws.
        return this.m_vpEPMsg[this.m_nCurrent];
      }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool MoveNext()
    {
      int nCurrent = this.m_nCurrent;
      // With a count of 3 the position goes -1, 0, 1, 2 and then stops. With a count of 0, -1 >=
      // -1 ends the loop at once.
      if (nCurrent >= this.m_nCount - 1)
        return false;
      this.m_nCurrent = nCurrent + 1;
      return true;
    }

    public virtual void Reset()
    {
      this.m_nCurrent = -1;
    }

    public void Init(Project oProject)
    {
      // The single-argument forms default the licensed-only flag to true and the project to null.
      this.Init(true, oProject);
    }

    public void Init([MarshalAs(UnmanagedType.U1)] bool bOnlyLicensed)
    {
      this.Init(bOnlyLicensed, null);
    }

    public void Init()
    {
      this.Init(true, null);
    }

    public PrjMessagesRegisteredEnumerator()
    {
      this.m_nCurrent = -1;
      this.m_nCount = 0;
    }

    private int m_nCurrent;
    private int m_nCount;
    private ArrayList m_vpEPMsg;
  }
}

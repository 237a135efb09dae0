/*
 * Enumerable view of the registered project messages that builds a fresh, initialized enumerator
 * for each loop, passing it the licensing filter flag and a project.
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
  public class PrjMessagesRegisteredCollection : IEnumerable
  {
    public virtual IEnumerator GetEnumerator()
    {
      return this.GetRegisteredPrjMsgsEnumerator();
    }

    public PrjMessagesRegisteredEnumerator GetRegisteredPrjMsgsEnumerator()
    {
      PrjMessagesRegisteredEnumerator enumerator = new PrjMessagesRegisteredEnumerator();
      // The enumerator is initialized on each call, so every loop starts at the first message.
      enumerator.Init(this.m_bOnlyLicensed, this.m_oProject);
      return enumerator;
    }

    public PrjMessagesRegisteredCollection([MarshalAs(UnmanagedType.U1)] bool bOnlyLicensed)
    {
      this.m_bOnlyLicensed = bOnlyLicensed;
      // The project stays null in both constructors shown here, so Init always receives null for
      // it.
      this.m_oProject = null;
    }

    public PrjMessagesRegisteredCollection()
    {
      // The parameterless form restricts the listing to licensed messages.
      this.m_bOnlyLicensed = true;
      this.m_oProject = null;
    }

    private bool m_bOnlyLicensed;
    private Project m_oProject;
  }
}

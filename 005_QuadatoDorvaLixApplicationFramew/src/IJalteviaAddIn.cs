/*
 * Declares the hooks of a COM-visible add-in: registration, which can ask through its ref flag to
 * load at start, then unregistration, initialisation, GUI initialisation and exit.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  [Guid("772B6E84-84D0-3597-8397-363C01BB41B6")]
  public interface IJalteviaAddIn
  {
    [return: MarshalAs(UnmanagedType.U1)]
    bool OnRegister(ref bool bLoadOnStart);

    [return: MarshalAs(UnmanagedType.U1)]
    bool OnUnregister();

    [return: MarshalAs(UnmanagedType.U1)]
    bool OnInit();

    [return: MarshalAs(UnmanagedType.U1)]
    bool OnInitGui();

    [return: MarshalAs(UnmanagedType.U1)]
    bool OnExit();
  }
}

/*
 * Extends a named interface with what a batch run of an action needs. It gives the project-open
 * requirement, the display and internal names, the lists of settings and persistent parameters,
 * and the context keys for project, page filter and selection.
 */
using Quadato.DorvaLix.Base;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  public interface IJalteviaActionBatchExtension : IInterface
  {
    ProjectOpenRequirement GetProjectRequirement();

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetParameters(ActionCallingContext pCallingContext);

    string[] GetListOfSettings();

    string GetBatchActionDisplayName();

    string GetBatchActionName();

    string GetProjectParameterInContext();

    string[] GetPersistentParameters();

    string GetPageFilterParameterNameInContext();

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetSelectionParameter([MarshalAs(UnmanagedType.U1)] bool bForProject, ActionCallingContext pContext);
  }
}

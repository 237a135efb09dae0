// The parts of the name service: the page it is bound to (a native page handle of its own) and
// the naming workers. The workers are the host's naming engine, which the native-core stand-in refuses; the option
// switches only set the options.
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.HEServices
{
  public partial class NameService
  {
    /// <summary>The page the naming works on; null when none is bound.</summary>
    public unsafe Page Page
    {
      get
      {
        // Each read builds a new Page wrapper from the stored handle, so two reads give two
        // different objects for the same page.
        return m_phPage == null ? null : (Page)InternalObjectFactory.CreateStorableObject((Quadato.DorvaLix.DataModel.BaseHandle*)m_phPage);
      }
      set
      {
        // The old handle is released before a new one is stored. Assigning null therefore unbinds
        // the page without leaking the old handle.
        ReleaseUnmanaged();
        if (value != null)
          m_phPage = (PageHandle*)NativeDataModel.CopyHandle(Handle.Fetch(value));
      }
    }

    /// <summary>Releases the native page handle.</summary>
    private unsafe void ReleaseUnmanaged()
    {
      // The null check and the nulling afterwards make a repeated release a no-op.
      if (m_phPage != null)
      {
        NativeDataModel.DeleteHandle(m_phPage);
        m_phPage = null;
      }
    }

    public UniversalPropertyList EvaluateName(FunctionBase pFunctionBase)
    {
      // Each worker passes its own name to RefuseNaming. If that call returns, the worker gives
      // back null.
      NativeHEServices.RefuseNaming("EvaluateName");
      return null;
    }

    public bool AdjustFullName(FunctionBase pFunctionBase)
    {
      // Like the other bool workers, this returns false once RefuseNaming returns, and the
      // function is left as it was.
      NativeHEServices.RefuseNaming("AdjustFullName");
      return false;
    }

    public bool SetVisibleNameAndAdjustFullName(FunctionBase pFunctionBase, UniversalPropertyList jalteviaVisibleName, string sVisibleNameFormat)
    {
      NativeHEServices.RefuseNaming("SetVisibleNameAndAdjustFullName");
      return false;
    }

    public bool AdjustVisibleName(FunctionBase pFunctionBase)
    {
      NativeHEServices.RefuseNaming("AdjustVisibleName");
      return false;
    }

    public bool SetFullNameAndAdjustVisibleName(FunctionBase pFunctionBase, UniversalPropertyList jalteviaFullName)
    {
      NativeHEServices.RefuseNaming("SetFullNameAndAdjustVisibleName");
      return false;
    }

    public bool EvaluateAndSetAllNames()
    {
      // This one has no argument, because it works on the whole bound page rather than a single
      // function.
      NativeHEServices.RefuseNaming("EvaluateAndSetAllNames");
      return false;
    }

    public bool EvaluateAndSetAllVisibleNames()
    {
      NativeHEServices.RefuseNaming("EvaluateAndSetAllVisibleNames");
      return false;
    }

    public FunctionBase[] GetSortedListOfLogicals()
    {
      NativeHEServices.RefuseNaming("GetSortedListOfLogicals");
      return null;
    }

    public Function FindNameGivingFunction(Function pActual)
    {
      NativeHEServices.RefuseNaming("FindNameGivingFunction");
      return null;
    }

    public FunctionBase FindNameGivingObject(Function f)
    {
      NativeHEServices.RefuseNaming("FindNameGivingObject");
      return null;
    }

    public void UpdateConnectionDefinitionPointsParent(ConnectionDefinitionPoint pCDP)
    {
      // Has nothing to return, so only the refusal call is made.
      NativeHEServices.RefuseNaming("UpdateConnectionDefinitionPointsParent");
    }

    public bool CanDeviceTagBeNested(Function pFunction)
    {
      NativeHEServices.RefuseNaming("CanDeviceTagBeNested");
      return false;
    }

    public void EnableRemovalOfUnnecessaryProjectStructures(bool bForceRemoval)
    {
      // Only a flag is stored here. The parameter's value goes into the flag as it is.
      RemovalOfUnnecessaryProjectStructuresIsEnabled = bForceRemoval;
    }

    public void EnableRemovalOfUnnecessaryDeviceTagNameParts(bool bForceRemoval)
    {
      RemovalOfUnnecessaryDeviceTagNamePartsIsEnabled = bForceRemoval;
    }

    public void EnableAdjustmentOfDeviceTagSeparator(bool bAdjustDevTagSeparator)
    {
      // Like the two methods above, this only sets an option flag and does no naming itself.
      AdjustmentOfDeviceTagSeparatorIsEnabled = bAdjustDevTagSeparator;
    }
  }
}

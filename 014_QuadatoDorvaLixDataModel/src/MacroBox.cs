using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Quadato.DorvaLix.DataModel
{
  /// <summary>
  /// This is a symbol reference that represents a macro box.
  /// </summary>
  public class MacroBox : SymbolReference
  {
    /// <summary>
    /// For internal use only. Use the static factory methods instead.
    /// </summary>
    private protected unsafe MacroBox(DMMacroBoxHandle* handle)
      : base((SymbolReferenceHandle*) handle)
    {
    }

    /// <summary>
    /// The try/finally makes sure the base class still disposes if this class's own cleanup throws.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          this.DisposeManaged();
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
          this.FinalizeNative();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }

    /// <summary>
    /// For internal use only.
    /// </summary>
    public MacroBox()
    {
    }
    /// <summary>
    /// Returns the property list of the object.
    /// </summary>
    public MacroBoxPropertyList Properties
    {
      get
      {
        // The property list is created lazily and cached. The cast depends on the override below.
        return (MacroBoxPropertyList) (this.properties ?? this.createPropertyList());
      }
    }

    /// <summary>
    /// Internal use Only.
    /// </summary>
    internal override unsafe void setHandle(BaseHandle* handle)
    {
      // The cast checks the handle against the macro box type before the wrapper adopts it.
      this.useHandle(Module1.CastToMacroBoxHandle(handle, 144U));
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    internal static ushort getStaticTypeId()
    {
      return Module1.GetMacroBoxTypeId();
    }

    /// <summary>
    /// Saves the created object in the data base.
    /// </summary>
    private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
    {
      Module1.CreateMacroBoxObject(result, nId);
    }

    /// <summary>
    /// Creates the property list of the object.
    /// </summary>
    private protected override UniversalPropertyList createPropertyList()
    {
      MacroBoxPropertyList macroBoxPropertyList = new MacroBoxPropertyList(this);
      // The list is cached so that repeated Properties calls return the same instance.
      this.properties = macroBoxPropertyList;
      return macroBoxPropertyList;
    }

    private void DisposeManaged()
    {
    }

    private void FinalizeNative()
    {
    }

    /// <summary>
    /// For internal use only, do not use!
    /// </summary>
    protected internal enum DMClassId
    {
      /// <summary>
      /// This is the native class identifier. It must match the native data model.
      /// </summary>
      InternalTypeId = 37, // 0x00000025
    }

    public class Enums
    {
      /// <summary>
      /// In these enums the value 0 means the choice is deferred to settings. The numbers are
      /// passed to native code, so they must stay unchanged.
      /// </summary>
      public enum InsertMacroBox
      {
        FromProjectSettings = 0,
        Yes = 1,
        No = 2,
      }

      public enum TakeConnectionPointDesignationsIntoAccount
      {
        FromUserSettings = 0,
        Yes = 1,
        No = 2,
      }

      public enum TypeOfUsage
      {
        Undefined = 0,
        Definition = 1,
        Reference = 2,
        Inferior = 3,
      }
    }
  }
}

using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Quadato.DorvaLix.DataModel
{
  /// <summary>Dynamic connection line</summary>
  /// <remarks>
  /// The <b>DynamicConnectionLine</b> class handles the following actions:
  /// - Place a dynamic connection line
  /// - Delete a dynamic connection line
  /// - Identify a dynamic connection line
  /// - Edit the function type of a dynamic connection line
  /// - Edit the Unique identity of a dynamic connection line
  /// - Determine the function type of a particular connection line
  /// </remarks>
  public class DynamicConnectionLine : SymbolReference
  {
    /// <summary>
    /// For internal use only. Use the static factory methods instead.
    /// </summary>
    private protected unsafe DynamicConnectionLine(DMDynConnectLineHandle* handle)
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
    public unsafe DynamicConnectionLine()
      : base(null)
    {
    }
    /// <summary>Property List</summary>
    public DynamicConnectionLinePropertyList Properties
    {
      get
      {
        // The property list is created lazily and cached. The cast depends on the override below.
        return (DynamicConnectionLinePropertyList) (this.properties ?? this.createPropertyList());
      }
    }

    /// <summary>
    /// Internal use Only.
    /// </summary>
    internal override unsafe void setHandle(BaseHandle* handle)
    {
      // The cast checks the handle against the dynamic connection line type before the wrapper
      // adopts it.
      this.useHandle(Module1.CastToDynamicConnectionLineHandle(handle, 144U));
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    internal static ushort getStaticTypeId()
    {
      return Module1.GetDynamicConnectionLineTypeId();
    }

    /// <summary>
    /// Saves the created object in the data base.
    /// </summary>
    private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
    {
      Module1.CreateDynamicConnectionLineObject(result, nId);
    }

    /// <summary>
    /// Creates the property list of the object.
    /// </summary>
    private protected override UniversalPropertyList createPropertyList()
    {
      DynamicConnectionLinePropertyList connectionLinePropertyList = new DynamicConnectionLinePropertyList(this);
      // The list is cached so that repeated Properties calls return the same instance.
      this.properties = connectionLinePropertyList;
      return connectionLinePropertyList;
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
      InternalTypeId = 33, // 0x00000021
    }
  }
}

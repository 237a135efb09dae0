using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Quadato.DorvaLix.DataModel
{
  /// <summary>
  /// Class defines the symbolic representation of a <b>InterruptionPoint</b> object.
  /// </summary>
  public class InterruptionPoint : FunctionBase, IWriteProtection
  {
    /// <summary>
    /// This sort key is seeded from the native initial value when the object is constructed.
    /// </summary>
    private int m_iSortId;

    /// <summary>
    /// For internal use only. Use the static factory methods instead.
    /// </summary>
    private protected unsafe InterruptionPoint(InterruptionPointHandle* handle)
            : base((FunctionBaseHandle*) handle)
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
    public unsafe InterruptionPoint()
      : base(null)
    {
      // Only the first element of the native initial sort-id table is used.
      this.m_iSortId = Module1.InitialSortId[0];
    }

    /// <summary>
    /// Returns the property list of the object.
    /// </summary>
    public InterruptionPointPropertyList Properties
    {
      get
      {
        // The property list is created lazily and cached. The cast depends on the override below.
        return (InterruptionPointPropertyList) (this.properties ?? this.createPropertyList());
      }
    }

    /// <summary>
    /// Internal use Only.
    /// </summary>
    internal override unsafe void setHandle(BaseHandle* handle)
    {
      // The cast checks the handle against the interruption point type before the wrapper adopts
      // it.
      this.useHandle(Module1.CastToInterruptionPointHandle(handle, 144U));
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    internal static ushort getStaticTypeId()
    {
      return Module1.GetInterruptionPointTypeId();
    }

    /// <summary>
    /// Saves the created object in the data base.
    /// </summary>
    private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
    {
      Module1.CreateInterruptionPointObject(result, nId);
    }

    /// <summary>
    /// Creates the property list of the object.
    /// </summary>
    private protected override UniversalPropertyList createPropertyList()
    {
      InterruptionPointPropertyList interruptionPointPropertyList = new InterruptionPointPropertyList(this);
      // The list is cached so that repeated Properties calls return the same instance.
      this.properties = interruptionPointPropertyList;
      return interruptionPointPropertyList;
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
      InternalTypeId = 70, // 0x00000046
    }
  }
}

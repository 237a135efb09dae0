using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Quadato.DorvaLix.DataModel
{
  /// <summary>
  /// Groups a set of length dimensions together.
  /// </summary>
  public class DimensionGroup : Group
  {
    /// <summary>
    /// For internal use only. Use the static factory methods instead.
    /// </summary>
    private protected unsafe DimensionGroup(DmgDimensionGroupHandle* handle)
      : base((DmgGroupHandle*) handle)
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
    public unsafe DimensionGroup()
      : base(null)
    {
    }
    /// <summary>
    /// Returns the property list of the object.
    /// </summary>
    public DimensionGroupPropertyList Properties
    {
      get
      {
        // The property list is created lazily and cached. The cast depends on the override below.
        return (DimensionGroupPropertyList) (this.properties ?? this.createPropertyList());
      }
    }

    /// <summary>
    /// Internal use Only.
    /// </summary>
    internal override unsafe void setHandle(BaseHandle* handle)
    {
      // The cast checks the handle against the dimension group type before the wrapper adopts it.
      this.useHandle(Module1.CastToDimensionGroupHandle(handle, 144U));
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    internal static ushort getStaticTypeId()
    {
      return Module1.GetDimensionGroupTypeId();
    }

    /// <summary>
    /// Saves the created object in the data base.
    /// </summary>
    private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
    {
      Module1.CreateDimensionGroupObject(result, nId);
    }

    /// <summary>
    /// Creates the property list of the object.
    /// </summary>
    private protected override UniversalPropertyList createPropertyList()
    {
      DimensionGroupPropertyList groupPropertyList = new DimensionGroupPropertyList(this);
      // The list is cached so that repeated Properties calls return the same instance.
      this.properties = groupPropertyList;
      return groupPropertyList;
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
      InternalTypeId = 98, // 0x00000062
    }

    public class Enums
    {
      /// <summary>
      /// These values are passed to native code, so the numbers must stay unchanged. The members
      /// are listed in reverse numeric order.
      /// </summary>
      public enum DimensionType
      {
        Continued = 3,
        Incremental = 2,
        BaseLine = 1,
      }
    }
  }
}

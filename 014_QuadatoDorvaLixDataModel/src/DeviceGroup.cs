using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Quadato.DorvaLix.DataModel
{
  /// <summary>
  /// Represents a group of devices.
  /// </summary>
  public class DeviceGroup : Group
  {
    /// <summary>
    /// For internal use only. Use the static factory methods instead.
    /// </summary>
    private protected unsafe DeviceGroup(DMDeviceGroupHandle* handle)
      : base((DmgGroupHandle*) handle)
    {
    }

    /// <summary>
    /// The try/finally makes sure the base class releases its state even if this class's own
    /// cleanup throws.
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
    public DeviceGroup()
    {
    }

    /// <summary>
    /// Returns the property list of the object. 
    /// </summary>
    public DeviceGroupPropertyList Properties
    {
      get
      {
        // The property list is created on first access and cached. The cast relies on
        // createPropertyList below building a DeviceGroupPropertyList.
        return (DeviceGroupPropertyList) (this.properties ?? this.createPropertyList());
      }
    }

    /// <summary>
    /// Internal use Only.
    /// </summary>
    internal override unsafe void setHandle(BaseHandle* handle)
    {
      // The cast checks the handle against the device group type before the wrapper adopts it.
      this.useHandle(Module1.CastToDeviceGroupHandle(handle, 144U));
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    internal static ushort getStaticTypeId()
    {
      return Module1.GetDeviceGroupTypeId();
    }

    /// <summary>
    /// Saves the created object in the data base.
    /// </summary>
    private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
    {
      Module1.CreateDeviceGroupObject(result, nId);
    }

    /// <summary>
    /// Creates the property list of the object.
    /// </summary>
    private protected override UniversalPropertyList createPropertyList()
    {
      DeviceGroupPropertyList groupPropertyList = new DeviceGroupPropertyList(this);
      // The list is cached in the shared properties field, which hides the base group's list type
      // for this object.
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
      InternalTypeId = 132, // 0x00000084
    }
  }
}

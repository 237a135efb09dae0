/*
 * Wraps a native 3D placeholder handle as a StorableObject that also implements IPlaceHolder.
 * IsDocumentReferenceActive reads and writes through the held Graphics.PlaceHolder, and setHandle
 * re-types a generic handle to the placeholder type. Properties builds a PlaceHolder3DPropertyList
 * on first use and caches it.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D;

public class PlaceHolder3D :
    StorableObject,
    IPlaceHolder
{
  /// <summary>
  /// This is the graphics-side placeholder that IsDocumentReferenceActive forwards to; the property
  /// keeps no value of its own.
  /// </summary>
  private Graphics.PlaceHolder m_pPlaceHolder;
  private protected unsafe PlaceHolder3D(DMPlaceHolder3DHandle* handle) : base((BaseHandle*) handle)
  {
  }

  public unsafe PlaceHolder3D() : base(null)
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public PlaceHolder3DPropertyList Properties => (PlaceHolder3DPropertyList) (this.properties ?? this.createPropertyList());

  /// <summary>
  /// The property is virtual, so subclasses can replace the forwarding. The MarshalAs(U1)
  /// attributes mark the bool as a one-byte value for marshalling.
  /// </summary>
  public virtual bool IsDocumentReferenceActive
  {
    [return: MarshalAs(UnmanagedType.U1)] get => this.m_pPlaceHolder.IsDocumentReferenceActive;
    [param: MarshalAs(UnmanagedType.U1)] set => this.m_pPlaceHolder.IsDocumentReferenceActive = value;
  }

  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMPlaceHolder3DHandle>());

  internal static ushort getStaticTypeId() => DMPlaceHolder3DHandle.getStaticTypeId();

  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId) => DMPlaceHolder3DHandle.construct(result, nId);

  private protected override UniversalPropertyList createPropertyList() => this.properties = new PlaceHolder3DPropertyList(
      this);

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
  {
    // Both branches run base.Dispose from finally with the same flag, so the base cleanup happens
    // even if the release step throws.
    if (bDisposing)
    {
      try
      {
        this.releaseManaged();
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
        this.releaseUnmanaged();
      }
      finally
      {
        base.Dispose(false);
      }
    }
  }

  protected internal enum DMClassId
  {
    InternalTypeId = 206, // 0x000000CE
  }
    }

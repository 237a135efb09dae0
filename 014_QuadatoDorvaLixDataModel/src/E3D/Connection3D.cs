/*
 * Wraps a native 3D connection handle as a Connection. Create(start, end) forwards to a
 * four-argument Create, passing -1 for both extra arguments. The inherited StartPin and EndPin are
 * hidden from the editor and marked obsolete as errors, and they throw NotImplementedException if
 * reached. Properties builds a Connection3DPropertyList on first use and caches it.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D;

public partial class Connection3D :
    Connection
{
  private Graphics.GraphicalLayer m_pLayer;
  /// <summary>
  /// Takes the 3D connection handle and casts it to the ConnectionHandle type that the Connection
  /// base expects.
  /// </summary>
  private protected unsafe Connection3D(DMConnection3DHandle* handle) : base((ConnectionHandle*) handle)
  {
  }

  public unsafe Connection3D() : base(null)
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public Connection3DPropertyList Properties => (Connection3DPropertyList) (this.properties ?? this.createPropertyList());

  /// <summary>Creates a new 3D Object in the database.</summary>
  /// <param name="pStartObject">Link to the start object.</param>
  /// <param name="pEndObject">Link to the end object.</param>
  public void Create(Placement3D pStartObject, Placement3D pEndObject) => this.Create(pStartObject, -1, pEndObject, -1);

  /// <summary>Unused - shuoldn't be used.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [Obsolete("This property is not supported for Connection3D and shouldn't be used. Please use Connection3D.EndConnectionPointPosition instead.", true)]
  public override Pin EndPin => throw new NotImplementedException("This property is not supported for Connection3D and shouldn't be used. Please use Connection3D.EndConnectionPointPosition instead.");

  /// <summary>Unused - shuoldn't be used.</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [Obsolete("This property is not supported for Connection3D and shouldn't be used. Please use Connection3D.StartConnectionPointPosition instead.", true)]
  public override Pin StartPin => throw new NotImplementedException("This property is not supported for Connection3D and shouldn't be used. Please use Connection3D.StartConnectionPointPosition instead.");

  /// <summary>
  /// As&lt;DMConnection3DHandle&gt;() re-types the incoming handle before it is handed to
  /// useHandle, so this object works through the 3D connection handle type.
  /// </summary>
  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMConnection3DHandle>());

  internal static ushort getStaticTypeId() => DMConnection3DHandle.getStaticTypeId();

  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId) => DMConnection3DHandle.construct(result, nId);

  private protected override UniversalPropertyList createPropertyList() => this.properties = new Connection3DPropertyList(
      this);

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
  {
    // The disposing branch runs on an explicit Dispose and the other on finalization. Each passes
    // the same flag on to base.Dispose inside finally, even if the release step throws.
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
    InternalTypeId = 166, // 0x000000A6
  }

  public class Enums
  {
    /// <summary>
    /// Values follow declaration order: Undefined is 0, RoutingWithNetwork is 1 and
    /// RoutingWithoutNetwork is 2. A zero-initialized field therefore reads as Undefined.
    /// </summary>
    public enum RoutingType
    {
      Undefined,
      RoutingWithNetwork,
      RoutingWithoutNetwork,
    }
  }
    }

/*
 * Wraps a native copper-bundle handle as a Function3D item. Construction passes the handle, or
 * null from the public constructor, to Function3D. setHandle re-types a generic handle to the
 * copper-bundle type, createStorableObject makes a new native object of that type, and Properties
 * builds a CopperBundlePropertyList on first use and caches it.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel.E3D;

/// <summary>Represents a copper bundle.</summary>
public class CopperBundle :
    Function3D
{
  private protected unsafe CopperBundle(DMCabCopperBundleHandle* handle) : base((DMCabBaseHandle*) handle)
  {
  }

  public unsafe CopperBundle() : base(null)
  {
  }

  private void releaseManaged()
  {
  }

  private void releaseUnmanaged()
  {
  }

  /// <inheritdoc />
  public CopperBundlePropertyList Properties => (CopperBundlePropertyList) (this.properties ?? this.createPropertyList());

  internal override unsafe void setHandle(BaseHandle* handle) => this.useHandle((BaseHandle*) handle->As<DMCabCopperBundleHandle>());

  internal static ushort getStaticTypeId() => DMCabCopperBundleHandle.getStaticTypeId();

  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId) => DMCabCopperBundleHandle.construct(result, nId);

  /// <summary>
  /// Assigning to properties inside the expression both caches the list and returns it. Properties
  /// therefore builds the list at most once while properties stays non-null.
  /// </summary>
  private protected override UniversalPropertyList createPropertyList() => this.properties = new CopperBundlePropertyList(
      this);

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
  {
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
    InternalTypeId = 189, // 0x000000BD
  }
    }

using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Quadato.DorvaLix.DataModel
{
  /// <summary>
  /// This is a storable object that wraps a native article reference compound handle.
  /// </summary>
  public class MergedArticleReference : StorableObject
  {
    /// <summary>
    /// For internal use only. Use the static factory methods instead.
    /// </summary>
    private protected unsafe MergedArticleReference(DMArticleReferenceCompoundHandle* handle)
      : base((BaseHandle*) handle)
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
    public unsafe MergedArticleReference()
      : base(null)
    {
    }
    /// <summary>
    /// Returns the property list of the object.
    /// </summary>
    public MergedArticleReferencePropertyList Properties
    {
      get
      {
        // The property list is created lazily and cached. The cast depends on the override below.
        return (MergedArticleReferencePropertyList) (this.properties ?? this.createPropertyList());
      }
    }

    /// <summary>
    /// Internal use Only.
    /// </summary>
    internal override unsafe void setHandle(BaseHandle* handle)
    {
      // The cast checks the handle against the merged article reference type before the wrapper
      // adopts it.
      this.useHandle(Module1.CastToMergedArticleReferenceHandle(handle, 144U));
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    internal static ushort getStaticTypeId()
    {
      return Module1.GetMergedArticleReferenceTypeId();
    }

    /// <summary>
    /// Creates the property list of the object.
    /// </summary>
    private protected override UniversalPropertyList createPropertyList()
    {
      MergedArticleReferencePropertyList referencePropertyList = new MergedArticleReferencePropertyList(this);
      // The list is cached so that repeated Properties calls return the same instance.
      this.properties = referencePropertyList;
      return referencePropertyList;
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
      /// This is the native class identifier. It lies in the 10000 range used by the merged types.
      /// </summary>
      InternalTypeId = 10001, // 0x00002711
    }
  }
}

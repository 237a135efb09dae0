using Quadato.DorvaLix.Base;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Quadato.DorvaLix.DataModel
{
  /// <summary>
  /// A group that represents a document.
  /// </summary>
  public class DocumentBase : Group
  {
    /// <summary>
    /// For internal use only. Use the static factory methods instead.
    /// </summary>
    private protected unsafe DocumentBase(DmgDocumentHandle* handle)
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
    public DocumentBase()
    {
    }

    /// <summary>
    /// Returns the property list of the object.
    /// </summary>
    public DocumentBasePropertyList Properties
    {
      get
      {
        // The property list is created lazily and cached. The cast depends on the override below.
        return (DocumentBasePropertyList) (this.properties ?? this.createPropertyList());
      }
    }

    /// <summary>
    /// Sets the location of the <see cref="T:Quadato.DorvaLix.DataModel.DocumentBase"/> object.
    /// </summary>
    /// <value>
    /// Location of the <see cref="T:Quadato.DorvaLix.DataModel.DocumentBase"/> object.
    /// </value>
    public override PointD Location
    {
      // Documents have no position of their own, so setting Location always throws.
      set
      {
        // The null format provider means the current culture is used. The message names the
        // operation and the type.
        throw new ForbiddenOperationException(string.Format(null, "Cannot \"{0}\" \"Location\" property on an instance of {1}.", new object[2]
        {
          "set",
          "DocumentBase"
        }));
      }
    }

    /// <summary>
    /// Internal use Only.
    /// </summary>
    internal override unsafe void setHandle(BaseHandle* handle)
    {
      // The cast checks the handle against the document type before the wrapper adopts it.
      this.useHandle(Module1.CastToDocumentHandle(handle, 144U));
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    internal static ushort getStaticTypeId()
    {
      return Module1.GetDocumentTypeId();
    }

    /// <summary>
    /// Saves the created object in the data base.
    /// </summary>
    private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
    {
      Module1.CreateDocumentObject(result, nId);
    }

    /// <summary>
    /// Creates the property list of the object.
    /// </summary>
    private protected override UniversalPropertyList createPropertyList()
    {
      DocumentBasePropertyList documentBasePropertyList = new DocumentBasePropertyList(this);
      // The list is cached so that repeated Properties calls return the same instance.
      this.properties = documentBasePropertyList;
      return documentBasePropertyList;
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
      InternalTypeId = 43, // 0x0000002B
    }
  }
}

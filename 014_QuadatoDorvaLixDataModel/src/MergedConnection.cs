using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Quadato.DorvaLix.DataModel
{
  public partial class MergedConnection : StorableObject
  {
    /// <summary>
    /// For internal use only. Use the static factory methods instead.
    /// </summary>
    private protected unsafe MergedConnection(DMMergedConnectionHandle* handle)
      : base((BaseHandle*) handle)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:Quadato.DorvaLix.DataModel.MergedConnection"/> class.
    /// </summary>
    /// <param name="connection">Connection to be merged.</param>
    /// <exception cref="T:System.ArgumentNullException">
    /// One or more Placement arguments have not been initialized.
    /// </exception>
    public unsafe MergedConnection(Connection connection)
      : base(null)
    {
      // succeeded becomes true only after Create succeeds. On failure the finally block disposes
      // the half-built base state before the exception propagates.
      bool succeeded = false;
      try
      {
        this.Create(connection);
        succeeded = true;
      }
      finally
      {
        // Only the base Dispose is called here, because this class's own cleanup has nothing to
        // release yet.
        if (!succeeded)
          base.Dispose(true);
      }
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
    public unsafe MergedConnection()
      : base(null)
    {
    }
    /// <summary>
    /// Returns the property list of the object.
    /// </summary>
    public MergedConnectionPropertyList Properties
    {
      get
      {
        // The property list is created lazily and cached. The cast depends on the override below.
        return (MergedConnectionPropertyList) (this.properties ?? this.createPropertyList());
      }
    }

    /// <summary>
    /// Internal use Only.
    /// </summary>
    internal override unsafe void setHandle(BaseHandle* handle)
    {
      // The cast checks the handle against the merged connection type before the wrapper adopts
      // it.
      this.useHandle(Module1.CastToMergedConnectionHandle(handle, 144U));
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    internal static ushort getStaticTypeId()
    {
      return Module1.GetMergedConnectionTypeId();
    }

    /// <summary>
    /// Creates the property list of the object.
    /// </summary>
    private protected override UniversalPropertyList createPropertyList()
    {
      MergedConnectionPropertyList connectionPropertyList = new MergedConnectionPropertyList(this);
      // The list is cached so that repeated Properties calls return the same instance.
      this.properties = connectionPropertyList;
      return connectionPropertyList;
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
      InternalTypeId = 10007, // 0x00002717
    }
  }
}

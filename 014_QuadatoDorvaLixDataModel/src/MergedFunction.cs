using Quadato.DorvaLix.DataModel.E3D;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Quadato.DorvaLix.DataModel
{
  public partial class MergedFunction : StorableObject
  {
    /// <summary>
    /// For internal use only. Use the static factory methods instead.
    /// </summary>
    private protected unsafe MergedFunction(DMMergedFunctionHandle* handle)
      : base((BaseHandle*) handle)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:Quadato.DorvaLix.DataModel.MergedFunction"/> class.
    /// </summary>
    /// <param name="function">The function to be merged.</param>
    /// <exception cref="T:System.ArgumentNullException">
    /// One or more Function arguments have not been initialized.
    /// </exception>
    public unsafe MergedFunction(Function3D function)
      : base(null)
    {
      // succeeded becomes true only after Create succeeds. On failure the finally block disposes
      // the base state before the exception propagates.
      bool succeeded = false;
      try
      {
        this.Create(function);
        succeeded = true;
      }
      finally
      {
        if (!succeeded)
          base.Dispose(true);
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:Quadato.DorvaLix.DataModel.MergedFunction"/> class.
    /// </summary>
    /// <param name="function">The function to be merged.</param>
    /// <exception cref="T:System.ArgumentNullException">
    /// One or more Function arguments have not been initialized.
    /// </exception>
    public unsafe MergedFunction(Function function)
      : base(null)
    {
      // This constructor uses the same guard as the Function3D overload: the base state is
      // released if Create throws.
      bool succeeded = false;
      try
      {
        this.Create(function);
        succeeded = true;
      }
      finally
      {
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
    public unsafe MergedFunction()
      : base(null)
    {
    }
    /// <summary>
    /// Returns the property list of the object.
    /// </summary>
    public MergedFunctionPropertyList Properties
    {
      get
      {
        // The property list is created lazily and cached. The cast depends on the override below.
        return (MergedFunctionPropertyList) (this.properties ?? this.createPropertyList());
      }
    }

    /// <summary>
    /// Internal use Only.
    /// </summary>
    internal override unsafe void setHandle(BaseHandle* handle)
    {
      // The cast checks the handle against the merged function type before the wrapper adopts it.
      this.useHandle(Module1.CastToMergedFunctionHandle(handle, 144U));
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    internal static ushort getStaticTypeId()
    {
      return Module1.GetMergedFunctionTypeId();
    }

    /// <summary>
    /// Creates the property list of the object.
    /// </summary>
    private protected override UniversalPropertyList createPropertyList()
    {
      MergedFunctionPropertyList functionPropertyList = new MergedFunctionPropertyList(this);
      // The list is cached so that repeated Properties calls return the same instance.
      this.properties = functionPropertyList;
      return functionPropertyList;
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
      /// This is the native class identifier. Unlike the other merged types, it lies outside the
      /// 10000 range.
      /// </summary>
      InternalTypeId = 129, // 0x00000081
    }
  }
}

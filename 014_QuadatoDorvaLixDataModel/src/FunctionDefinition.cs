using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Quadato.DorvaLix.DataModel
{
  /// <summary>
  /// This class encapsulates the properties and behavior of a function definition.
  /// </summary>
  public partial class FunctionDefinition : StorableObject
  {
    /// <summary>
    /// These fields are public, static and not readonly, so any caller can change the sentinel
    /// values.
    /// </summary>
    public static int InvalidGroup = -1;
    public static int InvalidId = -1;
    /// <summary>
    /// The project field is assigned only in the obsolete constructor here, where it is set to
    /// null.
    /// </summary>
    private Project m_pProject;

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
    /// For internal use only. Use the static factory methods instead.
    /// </summary>
    private protected unsafe FunctionDefinition(FunctionDefinitionHandle* handle)
      : base((BaseHandle*) handle)
    {
    }

    /// <summary>
    /// For internal use only.
    /// </summary>
    [Obsolete("This constructor has been deprecated. Please use other constructors.")]
    public unsafe FunctionDefinition()
      : base(null)
    {
      // Project therefore returns null for instances created through this constructor.
      this.m_pProject = null;
    }

    /// <summary>
    /// Returns the property list of the object.
    /// </summary>
    public FunctionDefinitionPropertyList Properties
    {
      get
      {
        return (FunctionDefinitionPropertyList) (this.properties ?? this.createPropertyList());
      }
    }

    /// <summary>
    /// Returns the project in which the function definition  is managed.
    /// </summary>
    /// <returns>
    /// Object identification of the project.
    /// </returns>
    /// <exception cref="T:Quadato.DorvaLix.Base.InvalidParameterException">
    /// Invalid project identification.
    /// </exception>
    public override Project Project
    {
      get
      {
        // This returns the cached field and does not query the native object.
        return this.m_pProject;
      }
    }

    /// <summary>
    /// Internal use Only.
    /// </summary>
    internal override unsafe void setHandle(BaseHandle* handle)
    {
      // The cast checks the handle against the function definition type before the wrapper adopts
      // it.
      this.useHandle(Module1.CastToFunctionDefinitionHandle(handle, 144U));
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    internal static ushort getStaticTypeId()
    {
      return Module1.GetFunctionDefinitionTypeId();
    }

    /// <summary>
    /// Creates the property list of the object.
    /// </summary>
    private protected override UniversalPropertyList createPropertyList()
    {
      FunctionDefinitionPropertyList definitionPropertyList = new FunctionDefinitionPropertyList(this);
      // The list is cached so that repeated Properties calls return the same instance.
      this.properties = definitionPropertyList;
      return definitionPropertyList;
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
      InternalTypeId = 60, // 0x0000003C
    }
  }
}

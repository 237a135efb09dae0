/*
 * Wraps a native function handle with template state, property access, connection lookup and
 * article references. Both public constructors start the template fields as null pointers, index
 * ushort.MaxValue, read-only true and check flag false. The obsolete constructor validates its
 * arguments and builds the native object through Create, disposing the base on failure. The
 * property list is created lazily, and disposal releases resources before the base disposes, as
 * Placement3D does.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
public partial class Function : FunctionBase, IArticleUser, IWriteProtection
{
    private unsafe DMFunctionTemplate* m_pTmplt;
    private unsafe BaseHandle* m_hTmpltParent;
    private ushort m_nTemplateIndex;
    private bool m_bReadOnlyTemplate;
    private bool m_bCheckIfThisIsTemplate;

    private protected unsafe Function(DMFunctionHandle* handle) : base((FunctionBaseHandle*) handle)
    {
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This constructor has been deprecated. Please use static method: Create(Project pProject, FunctionDefinition pFunctionDefinition) to create function.")]
    public unsafe Function(Page page, FunctionDefinition functionDefinition)
      : base((FunctionBaseHandle*) null)
    {
      this.m_pTmplt = null;
      this.m_hTmpltParent = null;
      this.m_nTemplateIndex = ushort.MaxValue;
      this.m_bReadOnlyTemplate = true;
      this.m_bCheckIfThisIsTemplate = false;
      // Any exception, including the two ArgumentNullExceptions below, leaves succeeded false, so
      // the finally disposes the base before the exception reaches the caller.
      bool succeeded = false;
      try
      {
        if (page == null)
          throw new ArgumentNullException(nameof (page), Resources.GetString(Resources.ENC_ARG_NULL, nameof(page)));
        if (functionDefinition == null)
          throw new ArgumentNullException(nameof (functionDefinition), Resources.GetString(Resources.ENC_ARG_NULL, nameof(functionDefinition)));
        this.Create(page, functionDefinition);
        succeeded = true;
      }
      finally
      {
        if (!succeeded)
          base.Dispose(true);
      }
    }

    public unsafe Function()
      : base((FunctionBaseHandle*) null)
    {
      this.m_pTmplt = null;
      this.m_hTmpltParent = null;
      this.m_nTemplateIndex = ushort.MaxValue;
      this.m_bReadOnlyTemplate = true;
      this.m_bCheckIfThisIsTemplate = false;
    }

    public FunctionPropertyList Properties
    {
      get
      {
        // Unlike Placement3D.Properties, this checks the field first and then reads it back,
        // relying on createPropertyList to store the new list.
        if (this.properties == null)
          this.createPropertyList();
        return (FunctionPropertyList) this.properties;
      }
    }

    public virtual unsafe bool IsCoveredTemplate
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        // True only when this is a template and the native call reports true, so a non-template
        // never counts as covered.
        return this.IsTemplate && Module.DMFunction_isCoveredTemplate((DMHandleBase*) this.getHandle());
      }
    }

    public bool IsTemplateReadOnly
    {
      // Returns the field alone; both public constructors set it to true.
      [return: MarshalAs(UnmanagedType.U1)] get => this.m_bReadOnlyTemplate;
    }

    /// <summary>
    /// Builds a new filter and finder against this function's Project on every read, so the array
    /// reflects the project at call time and is not cached.
    /// </summary>
    public virtual Connection[] Connections
    {
      get
      {
        ConnectionsFilter filter = new ConnectionsFilter();
        DMObjectsFinder finder = new DMObjectsFinder(this.Project);
        filter.Function = this;
        return finder.GetConnections(filter);
      }
    }

    /// <summary>
    /// Forwards to the four-argument overload with "1", 1 and false as the remaining arguments.
    /// </summary>
    public virtual ArticleReference AddArticleReference(string strArticleNR)
    {
      return this.AddArticleReference(strArticleNR, "1", 1U, false);
    }

    /// <summary>
    /// Casts a generic handle to the function type before using it.
    /// </summary>
    internal override unsafe void setHandle(BaseHandle* handle)
    {
      this.useHandle(Module.DMFunction_cast(handle, 144U));
    }

    internal static ushort getStaticTypeId() => Module.DMFunction_getStaticTypeId();

    private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
    {
      Module.DMFunction_new(result, nId);
    }

    private protected override UniversalPropertyList createPropertyList()
    {
      FunctionPropertyList functionPropertyList = new FunctionPropertyList(this);
      this.properties = functionPropertyList;
      return functionPropertyList;
    }

    /// <summary>
    /// The finally makes base.Dispose run even when releasing this object's resources throws.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          this.DisposeResources();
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
          this.ReleaseResources();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }

    private void DisposeResources()
    {
      this.ReleaseResources();
    }
}
}

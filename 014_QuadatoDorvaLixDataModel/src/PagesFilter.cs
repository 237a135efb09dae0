/*
 * Records what a page search should match: a name, a document type or a property list. m_type
 * tracks which kinds were set. configFilterState moves from NotInitialized to the first kind used
 * and to Mixed once a different kind follows. ResetFilter returns all fields to their constructor
 * defaults, and the copy constructor duplicates them. ExactNameMatching changes only the matching
 * flag.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
  public class PagesFilter : AbstractDMObjectFilter
  {
    internal enum FilterType
    {
      NotInitialized,
      Name,
      Properties,
      PageDocumentType,
      Mixed
    }

    private FilterType m_type;

    private string m_pName;

    private DocumentTypeManager.DocumentType m_docType;

    private bool m_bExactMatching;

    public PagesFilter(PagesFilter rOther)
      : base(rOther)
    {
      m_type = rOther.m_type;
      // String.Clone returns the same instance, so this copies the reference.
      m_pName = ((rOther.m_pName != null) ? (rOther.m_pName.Clone() as string) : null);
      m_docType = rOther.m_docType;
      m_bExactMatching = rOther.m_bExactMatching;
    }

    public PagesFilter()
    {
      m_type = FilterType.NotInitialized;
      m_pName = null;
      m_docType = DocumentTypeManager.DocumentType.Undefined;
      m_bExactMatching = false;
    }

    private void ReleaseManaged()
    {
    }

    private void ReleaseUnmanaged()
    {
    }

    public string Name
    {
      get
      {
        return m_pName;
      }
      set
      {
        if (value == null)
        {
          // Null is rejected before configFilterState runs, so a failed call leaves m_type as it
          // was.
          throw new ArgumentNullException("name", string.Format(Module.off(112u), "name"));
        }
        // Example: on a new filter this sets Name. A later DocumentType assignment then turns it
        // into Mixed.
        configFilterState(FilterType.Name);
        m_pName = value;
      }
    }

    public DocumentTypeManager.DocumentType DocumentType
    {
      get
      {
        return m_docType;
      }
      set
      {
        // Any value, Undefined included, counts as a document type criterion and updates the
        // state.
        configFilterState(FilterType.PageDocumentType);
        m_docType = value;
      }
    }

    public unsafe void SetFilteredPropertyList(PagePropertyList searchedPropList)
    {
      if (searchedPropList == null)
      {
        throw new ArgumentNullException("searchedProperties", string.Format(Module.off(112u), "searchedProperties"));
      }
      // The null check again comes first, so the state changes only for a usable list.
      configFilterState(FilterType.Properties);
      setFilteredPropertyList(searchedPropList);
    }

    public override void ResetFilter()
    {
      // The base reset runs first, then this class's fields return to the constructor defaults.
      base.ResetFilter();
      m_type = FilterType.NotInitialized;
      m_pName = null;
      m_docType = DocumentTypeManager.DocumentType.Undefined;
      m_bExactMatching = false;
    }

    public bool ExactNameMatching
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return m_bExactMatching;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        // This does not touch m_type, so it does not count as a criterion.
        m_bExactMatching = value;
      }
    }

    internal FilterType getFilterType()
    {
      return m_type;
    }

    private void configFilterState(FilterType newType)
    {
      // Repeating the same kind changes nothing. Example: Name, Name stays Name. Name, Properties
      // gives Mixed, and once Mixed only ResetFilter leaves that state.
      if (m_type != newType)
      {
        if (m_type == FilterType.NotInitialized)
        {
          m_type = newType;
        }
        else
        {
          m_type = FilterType.Mixed;
        }
      }
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          ReleaseManaged();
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
          ReleaseUnmanaged();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
  }
}

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel.Planning;

namespace Quadato.DorvaLix.DataModel;

/// <summary>
/// Has a single criterion, a property list, giving the states NotInitialized and Properties.
/// SetFilteredPropertyList validates the list, records Properties and passes the unwrapped list to
/// the base. ResetFilter clears base and state together, and setFilterType lets derived classes in
/// this assembly override the state.
/// </summary>
public class SegmentTemplatesFilter : StorableObjectsFilter
{
    internal enum FilterType
    {
        NotInitialized,
        Properties
    }

    private FilterType m_type;

    public unsafe SegmentTemplatesFilter(SegmentTemplatesFilter rOther)
        : base(rOther)
    {
        m_type = rOther.m_type;
    }

    public SegmentTemplatesFilter()
    {
    }

    private void ReleaseManaged()
    {
    }

    private void ReleaseUnmanaged()
    {
    }

    public unsafe void SetFilteredPropertyList(SegmentTemplatePropertyList searchedPropList)
    {
        if (searchedPropList == null)
        {
            // The check runs before any state change, so a null argument leaves the filter
            // untouched.
            throw new ArgumentNullException("searchedProperties", string.Format(Module.off(112u), "searchedProperties"));
        }
        // The state only ever becomes Properties here; later calls keep it and forward each new
        // list.
        if (m_type != FilterType.Properties)
        {
            m_type = FilterType.Properties;
        }
        setFilteredPropertyList(searchedPropList.getPropList());
    }

    public override void ResetFilter()
    {
        base.ResetFilter();
        // NotInitialized is restored after the base clears its own criteria.
        m_type = FilterType.NotInitialized;
    }

    internal FilterType getFilterType()
    {
        return m_type;
    }

    private protected void setFilterType(FilterType nType)
    {
        m_type = nType;
    }

    private void configFilterState(FilterType newType)
    {
        // With two states, this assigns newType directly and has no Mixed case.
        if (m_type != newType)
        {
            m_type = newType;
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

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel.Planning;

namespace Quadato.DorvaLix.DataModel;

/// <summary>
/// Tracks which criteria a segment search uses: a name, a property list, or both, which gives
/// Mixed. The property list is unwrapped with getPropList before the base stores it. ResetFilter
/// clears the criterion kind through the base and sets this class back to NotInitialized.
/// </summary>
public class PlanningSegmentsFilter : StorableObjectsFilter
{
    internal enum FilterType
    {
        NotInitialized,
        Name,
        Properties,
        Mixed
    }

    private FilterType m_type;

    private string m_strName;

    /// <summary>
    /// The copy constructor copies the filter kind and the name.
    /// </summary>
    public unsafe PlanningSegmentsFilter(PlanningSegmentsFilter rOther)
        : base(rOther)
    {
        m_type = rOther.m_type;
        m_strName = rOther.m_strName;
    }

    public PlanningSegmentsFilter()
    {
    }

    private void ReleaseManaged()
    {
    }

    private void ReleaseUnmanaged()
    {
    }

    public unsafe void SetFilteredPropertyList(PlanningSegmentPropertyList searchedPropList)
    {
        if (searchedPropList == null)
        {
            throw new ArgumentNullException("searchedProperties", string.Format(Module.off(112u), "searchedProperties"));
        }
        configFilterState(FilterType.Properties);
        // Only the inner list from getPropList is passed to the base, not the typed wrapper.
        setFilteredPropertyList(searchedPropList.getPropList());
    }

    public override void ResetFilter()
    {
        base.ResetFilter();
        m_type = FilterType.NotInitialized;
    }

    public string Name
    {
        get
        {
            return m_strName;
        }
        set
        {
            // Unlike PagesFilter, this setter accepts null names. The state is updated before the
            // name is stored.
            configFilterState(FilterType.Name);
            m_strName = value;
        }
    }

    internal FilterType getFilterType()
    {
        return m_type;
    }

    private void configFilterState(FilterType newType)
    {
        // From NotInitialized the first kind is taken; any different second kind gives Mixed.
        // Example: Properties, then Name gives Mixed.
        if (m_type != newType)
        {
            if (m_type == FilterType.NotInitialized)
            {
                m_type = newType;
                // The return stops the first assignment from being overwritten with Mixed in the
                // same call.
                return;
            }

            m_type = FilterType.Mixed;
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

/*
 * Extends PlacementsFilter with tracking of which criteria were set: a page, a property list, or
 * both, which gives Mixed. The Page override rejects null, records the criterion and then stores
 * the page through the base setter. ResetFilter clears the base and sets the state back to
 * NotInitialized.
 */
using System;
using System.Runtime.ExceptionServices;
using Quadato.DorvaLix.DataModel.Planning;

namespace Quadato.DorvaLix.DataModel;

public class SegmentPlacementsFilter : PlacementsFilter
{
    internal enum FilterType
    {
        NotInitialized,
        Page,
        Properties,
        Mixed
    }

    private FilterType m_type;

    public unsafe SegmentPlacementsFilter(SegmentPlacementsFilter rOther)
        : base(rOther)
    {
        m_type = rOther.m_type;
    }

    public SegmentPlacementsFilter()
    {
        // Sets the enum's default value explicitly.
        m_type = FilterType.NotInitialized;
    }

    public unsafe void SetFilteredPropertyList(SegmentPlacementPropertyList searchedPropList)
    {
        if (searchedPropList == null)
        {
            throw new ArgumentNullException("searchedProperties", string.Format(Module.off(112u), "searchedProperties"));
        }
        configFilterState(FilterType.Properties);
        // Only the inner list from getPropList reaches the base.
        setFilteredPropertyList(searchedPropList.getPropList());
    }

    public override void ResetFilter()
    {
        base.ResetFilter();
        m_type = FilterType.NotInitialized;
    }

    public override Page Page
    {
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("p", string.Format(Module.off(112u), "p"));
            }
            // The state is updated before base.Page stores the page. This override adds only the
            // null check and the tracking.
            configFilterState(FilterType.Page);
            base.Page = value;
        }
    }

    internal FilterType getFilterType()
    {
        return m_type;
    }

    private void configFilterState(FilterType newType)
    {
        // Example: Page then Properties gives Mixed, while Page twice stays Page.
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
}

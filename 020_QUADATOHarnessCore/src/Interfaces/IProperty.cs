/*
 * A property bar control takes values and senders as two object arrays and can be made read-only;
 * the derived interface adds a value conversion step.
 */
using System;

namespace QUADATO.Harness.Core.Interfaces
{
    public interface IPropertyBarControlBase
    {
        event EventHandler ValueChanged;

        void SetValue(object[] vals, object[] senders);

        bool ReadOnly { get; set; }
    }

    public interface IPropertyBarControl : IPropertyBarControlBase
    {
        object PrepareValueForSetToObj(object valueinObj);
    }
}

/*
 * Binds a CheckBoxX's Checked state to a bool model value: the value is read and written through
 * delegates. The check-change event is routed to the inherited OnControlChanged handler from
 * construction until Dispose.
 */
using System;

using DevComponents.DotNetBar.Controls;

namespace QUADATO.Harness.AppCore.Bindings
{
    public class CheckboxBinding: PropertyBindingBase
    {
        readonly CheckBoxX _control;
        readonly Func<bool> _getter;
        readonly Action<bool> _setter;

        public CheckboxBinding(CheckBoxX control, Func<bool> getter, Action<bool> setter)
        {
            _setter = setter;
            _getter = getter;
            _control = control;
            _control.CheckValueChanged += OnControlChanged;
        }

        public override void ControlToModel()
        {
            _setter(_control.Checked);
        }

        /// <summary>
        /// The inherited _ignore flag is true only while the model value is written into the
        /// checkbox. Any CheckValueChanged raised synchronously by that write therefore arrives
        /// with the flag set.
        /// </summary>
        public override void ModelToControl()
        {
            _ignore = true;
            _control.Checked = _getter();
            _ignore = false;
        }

        public override void Dispose()
        {
            _control.CheckValueChanged -= OnControlChanged;
        }
    }
}

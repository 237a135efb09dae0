/*
 * Binds a ComboBoxColorPicker's Color to a FlexColor model value through getter and setter
 * delegates. The picker's SelectedColorChanged event feeds the inherited OnControlChanged handler
 * until Dispose detaches it.
 */
using System;

using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.Editors.ColorPicker;

namespace QUADATO.Harness.AppCore.Bindings
{
    public class ColorPickerBinding : PropertyBindingBase
    {
        readonly ComboBoxColorPicker _control;
        readonly Func<FlexColor> _getter;
        readonly Action<FlexColor> _setter;

        public ColorPickerBinding(ComboBoxColorPicker control, Func<FlexColor> getter, Action<FlexColor> setter)
        {
            _setter = setter;
            _getter = getter;
            _control = control;
            _control.SelectedColorChanged += OnControlChanged;
        }

        /// <summary>
        /// Reads the picker's Color property, not an event argument, so the value pushed is
        /// whatever the control holds at call time.
        /// </summary>
        public override void ControlToModel()
        {
            _setter(_control.Color);
        }

        /// <summary>
        /// _ignore brackets the write so that a SelectedColorChanged raised synchronously by
        /// setting Color fires while the flag is true.
        /// </summary>
        public override void ModelToControl()
        {
            _ignore = true;
            _control.Color = _getter();
            _ignore = false;
        }

        public override void Dispose()
        {
            _control.SelectedColorChanged -= OnControlChanged;
        }
    }
}

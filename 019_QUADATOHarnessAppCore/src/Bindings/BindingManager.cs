/*
 * Holds two-way bindings between DotNetBar, WinForms and custom editor controls and model values,
 * each given as a getter and setter delegate pair. Each Add overload wraps one control kind in its
 * matching binding class, stores it and returns it to the caller. ModelToControls and
 * ControlsToModel then push values in one direction through every stored binding, in the order the
 * bindings were added. Dispose releases all of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using QUADATO.Harness.AppCore.Appearance;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.AppCore.PropGrid;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.Editors.ColorPicker;

namespace QUADATO.Harness.AppCore.Bindings
{
    public class BindingManager: IDisposable
    {
        /// <summary>
        /// Insertion order is kept, and the bulk pushes and Dispose all reuse it. No member removes
        /// entries, so every binding stays for the manager's whole life.
        /// </summary>
        readonly List<IPropertyBinding> _bindings;

        public BindingManager()
        {
            _bindings = new List<IPropertyBinding>();
        }

        /// <summary>
        /// Every Add overload does the same three steps: build the binding, record it, and return
        /// it. ColorPickerBinding subscribes to the picker's SelectedColorChanged in its
        /// constructor, so the control is wired as soon as this returns.
        /// </summary>
        public IPropertyBinding Add(ComboBoxColorPicker control, Func<FlexColor> getter, Action<FlexColor> setter)
        {
            IPropertyBinding binding = new ColorPickerBinding(control, getter, setter);
            _bindings.Add(binding);
            return binding;
        }

        public IPropertyBinding Add(TextBoxBase control, Func<string> getter, Action<string> setter)
        {
            IPropertyBinding binding = new TextboxBinding(control, getter, setter);
            _bindings.Add(binding);
            return binding;
        }

        /// <summary>
        /// Unlike the plain string overload, values travel as nullable ValueHolderLight, and
        /// unitClass is passed on to TextboxUnitBinding.
        /// </summary>
        public IPropertyBinding Add(TextBoxBase control, Func<ValueHolderLight?> getter, Action<ValueHolderLight?> setter, UNIT_CLASS unitClass)
        {
            IPropertyBinding binding = new TextboxUnitBinding(control, getter, setter, unitClass);
            _bindings.Add(binding);
            return binding;
        }

        public IPropertyBinding Add(CheckBoxX control, Func<bool> getter, Action<bool> setter)
        {
            IPropertyBinding binding = new CheckboxBinding(control, getter, setter);
            _bindings.Add(binding);
            return binding;
        }

        public IPropertyBinding Add(LabelX control, Func<string> getter, Action<string> setter)
        {
            IPropertyBinding binding = new LabelBinding(control, getter, setter);
            _bindings.Add(binding);
            return binding;
        }

        /// <summary>
        /// This overload takes no setter. The label follows the model's PropertyChanged
        /// notifications for propertyName alone, and its text is filled at once.
        /// </summary>
        public IPropertyBinding Add(LabelX control, INotifyPropertyChanged model, string propertyName, Func<string> getter)
        {
            IPropertyBinding binding = new LabelBinding(control, model, propertyName, getter);
            _bindings.Add(binding);
            return binding;
        }

        public IPropertyBinding Add(ImagePicker control, Func<Bitmap> getter, Action<Bitmap> setter)
        {
            IPropertyBinding binding = new ImagePickerBinding(control, getter, setter);
            _bindings.Add(binding);
            return binding;
        }

        public IPropertyBinding Add<T>(PIEnumCombo control, Func<T> getter, Action<T> setter)
        {
            IPropertyBinding binding = new PIEnumComboBinding<T>(control, getter, setter);
            _bindings.Add(binding);
            return binding;
        }

        /// <summary>
        /// min and max go straight to TrackBarFloatBinding together with the float delegates.
        /// </summary>
        public IPropertyBinding Add(TrackBar control, Func<float> getter, Action<float> setter, float min, float max)
        {
            IPropertyBinding binding = new TrackBarFloatBinding(control, getter, setter, min, max);
            _bindings.Add(binding);
            return binding;
        }

        /// <summary>
        /// Calls each binding's ModelToControl in insertion order. A later binding that targets the
        /// same control overwrites an earlier one.
        /// </summary>
        public void ModelToControls()
        {
            foreach (var binding in _bindings)
            {
                binding.ModelToControl();
            }
        }

        public void ControlsToModel()
        {
            foreach (var binding in _bindings)
            {
                binding.ControlToModel();
            }
        }
        #region Implementation of IDisposable

        /// <summary>
        /// Disposes each binding in turn. For the shown bindings, this detaches the event handlers
        /// they attached. The list itself is left as is.
        /// </summary>
        public void Dispose()
        {
            foreach (var binding in _bindings)
            {
                binding.Dispose();
            }
        }
        #endregion
    }
}

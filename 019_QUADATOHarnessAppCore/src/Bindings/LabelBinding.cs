/*
 * Shows a model string in a LabelX, in one of two modes. With getter and setter, the text is
 * refreshed only when ModelToControl is called. With an INotifyPropertyChanged model and a
 * property name, the text updates itself whenever that property changes. No control event is
 * subscribed in either mode.
 */
using System;
using System.ComponentModel;

using DevComponents.DotNetBar;

namespace QUADATO.Harness.AppCore.Bindings
{
    public class LabelBinding : PropertyBindingBase
    {
        readonly LabelX _control;
        readonly Func<string> _getter;
        readonly Action<string> _setter;

        /// <summary>
        /// Set only by the second constructor, so it also tells Dispose whether there is a
        /// PropertyChanged handler to detach.
        /// </summary>
        INotifyPropertyChanged _model;
        string _propertyName;

        public LabelBinding(LabelX control, Func<string> getter, Action<string> setter)
        {
            _setter = setter;
            _getter = getter;
            _control = control;
        }

        /// <summary>
        /// Fills the label immediately, so it shows the current value before any notification
        /// arrives. A null from the getter becomes an empty string.
        /// </summary>
        public LabelBinding(LabelX control, INotifyPropertyChanged model, string property, Func<string> getter)
        {
            _getter = getter;
            _model = model;
            _propertyName = property;
            _model.PropertyChanged += Model_PropertyChanged;
            _control = control;
            _control.Text = _getter() ?? "";
        }

        /// <summary>
        /// Notifications for any other property name are ignored. A notification whose name differs
        /// even in case does not refresh the label.
        /// </summary>
        void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == _propertyName)
            {
                _control.Text = _getter() ?? "";
            }
        }

        /// <summary>
        /// Intentionally empty: a label is display-only, so nothing flows back to the model.
        /// </summary>
        public override void ControlToModel()
        {
        }

        public override void ModelToControl()
        {
            _ignore = true;
            _control.Text = _getter();
            _ignore = false;
        }

        public override void Dispose()
        {
            if (_model != null)
            {
                _model.PropertyChanged -= Model_PropertyChanged;
            }
        }
    }
}

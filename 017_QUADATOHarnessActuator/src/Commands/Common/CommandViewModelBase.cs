/*
 * Binds action-driven UI controls (text boxes, numeric up-downs, check boxes, buttons) to
 * view-model values in both directions. A control's action Execute event reads the control's text
 * or state and passes it to a setter. A PropertyChanged event of this object with the bound name
 * reads the getter and writes the value back into the control. Each subscription is wrapped in a
 * small disposable kept in one list, and Dispose unsubscribes them all. A shared flag stops a
 * control from being rewritten while its own setter is running, and the SetValue helpers raise
 * PropertyChanged only when the value differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives.ActionControls;

namespace QUADATO.Harness.Actuator.Commands.Common
{
    internal class CommandViewModelBase : NotifyPropertyBase, System.IDisposable
    {
        /// <summary>
        /// One entry per event subscription made by the Bind methods; Dispose walks this list.
        /// </summary>
        private readonly List<System.IDisposable> _disposables = new List<System.IDisposable>();
        protected Dictionary<string, QUADATO.Harness.Common.Actions.Action> _handledActions = new Dictionary<string, QUADATO.Harness.Common.Actions.Action>();
        /// <summary>
        /// False only while InvokeSetter runs a setter; the PropertyChanged handlers check it so
        /// the change a control just made is not pushed back into that same control.
        /// </summary>
        private bool _raiseHandleAction = true;

        private void InvokeSetter<T>(Action<T> a, T value)
        {
            // A nested call made while a setter is running is dropped rather than run.
            if (!_raiseHandleAction)
                return;

            _raiseHandleAction = false;
            a(value);
            _raiseHandleAction = true;
        }

        protected void BindLength(string propertyName, ActionControlTextBox txt, Func<ValueHolderLight> getter, Action<ValueHolderLight> setter, Func<ValueHolderLight> defaultValueGetter = null)
        {
            // On Execute the text is parsed into a value and a unit, then reformatted with that
            // unit and written back to both the action and the control, so the box shows the
            // normalized form before the setter receives the new value.
            _disposables.Add(new ActionEventDisposable(txt.Action, (sender, args) =>
            {
                float result = getter().SIValue;
                int unit = 0;
                ConvertProp.ParseLength(txt.Action.Text, out result, out unit);
                string text = ConvertProp.ValueToString(result, UNIT_CLASS.LENGTH, unit, int.MaxValue, true);
                txt.Action.Text = text;
                txt.UpdateText(text);
                ValueHolderLight val = new ValueHolderLight(result, unit);
                InvokeSetter(setter, val);
            }));
            _disposables.Add(new INotifyPropertyChangedDisposable(this, (sender, args) =>
           {
               // The name match ignores case, so a PropertyChanged for "Width" also updates a box
               // bound as "width".
               if (_raiseHandleAction && args.PropertyName.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase))
               {
                   UpdateLengthText(getter, txt);
               }
           }));
            if (defaultValueGetter != null)
            {
                // The default button calls the setter directly, not through InvokeSetter, so a
                // PropertyChanged raised by the setter still refreshes the box.
                var defaultAction = new EventHandler((sender, args) =>
                {
                    var val = defaultValueGetter();
                    setter(val);
                });
                _disposables.Add(new GenericEventDisposable(() => { txt.SpecialButtonClick += defaultAction; }, () => { txt.SpecialButtonClick -= defaultAction; }));
            }

            // Initial fill, so the control shows the current value as soon as it is bound.
            UpdateLengthText(getter, txt);
        }

        /// <summary>
        /// The numeric control is refreshed through UpdateValue, and unlike the text-box overload
        /// its text is not rewritten on Execute.
        /// </summary>
        protected void BindInt(string propertyName, ActionControlNUD txt, Func<int> getter, Action<int> setter)
        {
            _disposables.Add(new ActionEventDisposable(txt.Action, (sender, args) =>
            {
                // Text that is not a number keeps the stored value.
                int settings;
                if (!ConvertProp.ParseInt(txt.Action.Text, out settings))
                    settings = getter();
                InvokeSetter(setter, settings);
            }));
            _disposables.Add(new INotifyPropertyChangedDisposable(this, (sender, args) =>
            {
                if (_raiseHandleAction && args.PropertyName.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase))
                {
                    UpdateIntText(getter, txt);
                }
            }));

            UpdateIntText(getter, txt);
        }

        protected void BindInt(string propertyName, ActionControlTextBox txt, Func<int> getter, Action<int> setter)
        {
            _disposables.Add(new ActionEventDisposable(txt.Action, (sender, args) =>
            {
                int settings;
                // Also rewrites the box with the resulting number; for example, the text "abc"
                // with a stored 5 becomes "5", and 5 is set again.
                if (!ConvertProp.ParseInt(txt.Action.Text, out settings))
                    settings = getter();
                string text = settings.ToString();
                txt.Action.Text = text;
                txt.UpdateText(text);
                InvokeSetter<int>(setter, settings);
            }));
            _disposables.Add(new INotifyPropertyChangedDisposable(this, (sender, args) =>
                {
                    if (_raiseHandleAction && args.PropertyName.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        UpdateIntText(getter, txt);
                    }
                }));
            
            UpdateIntText(getter, txt);
        }

        protected void BindBool(string propertyName, ActionControlCheck actionControlCheck, Func<bool> getter, Action<bool> setter)
        {
            _disposables.Add(new ActionEventDisposable(actionControlCheck.Action, (sender, args) =>
            {
                // Passes the check state the control already holds when Execute fires.
                InvokeSetter(setter, actionControlCheck.Checked);
            }));
            _disposables.Add(new INotifyPropertyChangedDisposable(this, (sender, args) =>
               {
                   if (_raiseHandleAction && args.PropertyName.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase))
                   {
                       UpdateBool(getter, actionControlCheck);
                   }
               }));

            UpdateBool(getter, actionControlCheck);
        }

        public void BindButton(ActionControlBase btn, EventHandler handler)
        {
            _disposables.Add(new ActionEventDisposable(btn.Action, handler));
        }

        protected void BindTextBox(string propertyName, ActionControlTextBox txt, Func<string> getter, Action<string> setter)
        {
            _disposables.Add(new ActionEventDisposable(txt.Action, (sender, args) =>
            {
                InvokeSetter(setter, txt.Action.Text);
            }));
            _disposables.Add(new INotifyPropertyChangedDisposable(this, (sender, args) =>
            {
                if (_raiseHandleAction && args.PropertyName.Equals(propertyName, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    UpdateText(getter, txt);
                }
            }));

            UpdateText(getter, txt);
        }

        /// <summary>
        /// Runs the bind action at construction and keeps the unbind action for Dispose, for events
        /// that are neither action nor PropertyChanged events.
        /// </summary>
        private class GenericEventDisposable : System.IDisposable
        {
            public System.Action OnUnBind;

            public GenericEventDisposable(System.Action onBind, System.Action onUnBind)
            {
                onBind?.Invoke();
                OnUnBind = onUnBind;
            }

            public void Dispose()
            {
                OnUnBind();
            }
        }

        private class ActionEventDisposable : System.IDisposable
        {
            private readonly QUADATO.Harness.Common.Actions.Action _action;
            private readonly EventHandler _handlerAction;

            public ActionEventDisposable(QUADATO.Harness.Common.Actions.Action action, EventHandler handlerAction)
            {
                _action = action;
                _handlerAction = handlerAction;
                // Subscribes at construction; Dispose removes this same handler instance.
                _action.Execute += handlerAction;
            }

            public void Dispose()
            {
                _action.Execute -= _handlerAction;
            }
        }

        private class INotifyPropertyChangedDisposable : System.IDisposable
        {
            private readonly System.ComponentModel.INotifyPropertyChanged _obj;
            private readonly PropertyChangedEventHandler _handlerAction;

            public INotifyPropertyChangedDisposable(System.ComponentModel.INotifyPropertyChanged obj, System.ComponentModel.PropertyChangedEventHandler handlerAction)
            {
                _obj = obj;
                _handlerAction = handlerAction;
                _obj.PropertyChanged += handlerAction;
            }

            public void Dispose()
            {
                _obj.PropertyChanged -= _handlerAction;
            }
        }

        protected void UpdateLengthText(Func<ValueHolderLight> getter, ActionControlTextBox txt)
        {
            var text = Len2Str(getter());
            txt.Action.Text = text;
            txt.UpdateText(text);
        }

        protected void UpdateIntText(Func<int> getter, ActionControlTextBox txt)
        {
            var text = getter().ToString();
            txt.Action.Text = text;
            txt.UpdateText(text);
        }

        protected void UpdateIntText(Func<int> getter, ActionControlNUD txt)
        {
            var integer = getter();
            txt.Action.Text = integer.ToString();
            txt.UpdateValue(integer);
        }

        protected void UpdateBool(Func<bool> getter, ActionControlCheck actionControlCheck)
        {
            var b = getter();
            actionControlCheck.Checked = b;
            // Checked is set first, so the notification carries the new state.
            actionControlCheck.NotifyCheckedChanged();
        }

        protected void UpdateText(Func<object> getter, ActionControlTextBox txt)
        {
            var text = getter().ToString();
            txt.Action.Text = text;
            txt.UpdateText(text);
        }

        protected void UpdateText(Func<string> getter, ActionControlTextBox txt)
        {
            var text = getter();
            txt.Action.Text = text;
            txt.UpdateText(text);
        }

        protected int ParseIntEx(QUADATO.Harness.Common.Actions.Action act, int settings, Action<int> setter)
        {
            return settings;
        }

        protected string Len2Str(ValueHolderLight v)
        {
            // Formats the length in its stored unit with the same arguments BindLength uses, so
            // both paths produce the same text.
            return ConvertProp.ValueToString(v.SIValue, UNIT_CLASS.LENGTH, v.Unit, int.MaxValue, true);
        }

        public void Dispose()
        {
            FreePropertyChanged();
            // Each binding is unsubscribed and the list emptied, so a second Dispose has no
            // bindings left to remove.
            _disposables.ForEach(x => x.Dispose());
            _disposables.Clear();
        }

        protected void SetValue(string propertyName, object value, Func<object> getter, Action<object> setter)
        {
            // Compares references, since both operands are typed object; any other reference calls
            // the setter and raises PropertyChanged.
            if (getter() == value)
                return;

            setter(value);
            OnPropertyChanged(propertyName);
        }

        protected void SetValue<T>(string propertyName, T value, Func<T> getter, Action<T> setter)
        {
            var v = getter();
            // A null current value never counts as equal, so the setter runs and PropertyChanged
            // is raised even when the new value is also null.
            if (v != null && v.Equals(value))
                return;

            setter(value);
            OnPropertyChanged(propertyName);
        }
    }
}

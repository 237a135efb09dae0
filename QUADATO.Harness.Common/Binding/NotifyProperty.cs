using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QUADATO.Harness.Common.Binding
{
    /// <summary>
    /// Marks the bool property that tells whether a bound row is shown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class ReportableVisibleAttribute : Attribute
    {
    }
}

namespace QUADATO.Harness.Common
{
    /// <summary>
    /// Base of view models: PropertyChanged raised by RaisePropertyChanged / OnPropertyChanged
    /// (null or empty name: all properties changed).
    /// </summary>
    public abstract class NotifyPropertyBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>Raises the change of the named property; called from a property setter, the name is the setter's.</summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>Drops every PropertyChanged handler (before the bindings of a disposed view model are unhooked).</summary>
        protected void FreePropertyChanged()
        {
            PropertyChanged = null;
        }

        /// <summary>Raises the change of each named property, in order.</summary>
        protected void OnPropertiesChanged(params string[] propertyNames)
        {
            foreach (string propertyName in propertyNames)
            {
                OnPropertyChanged(propertyName);
            }
        }
    }

    /// <summary>
    /// A view model that raises the change of a property once: a change raised again while its
    /// handlers still run (a handler setting the property back) is not raised a second time.
    /// </summary>
    public abstract class NotifyPropertyOnce : NotifyPropertyBase
    {
        private readonly HashSet<string> _raising = new HashSet<string>();

        protected override void OnPropertyChanged(string propertyName)
        {
            string key = propertyName ?? string.Empty;
            if (!_raising.Add(key))
            {
                return;
            }
            try
            {
                base.OnPropertyChanged(propertyName);
            }
            finally
            {
                _raising.Remove(key);
            }
        }
    }
}

namespace QUADATO.Harness.Common.Events
{
    /// <summary>Progress of a long job, 0..1, reported by the sender.</summary>
    public delegate void ProgressHandler(object sender, float progress);
}

namespace QUADATO.Harness.Common.Utils
{
    /// <summary>
    /// A switch over the run-time type of an object. Case&lt;T&gt;(f) is a strict branch: it takes only objects
    /// whose type is exactly T. CaseIs&lt;T&gt;(f, strict: false) takes T and every type derived from it. Evaluate(obj)
    /// runs the strict branch of the object's own type when there is one, else the first non-strict branch
    /// the object is (in the order they were added), else Default (default(TResult) when none is set).
    /// </summary>
    public class TypeSwitchReturn<TResult>
    {
        private readonly Dictionary<Type, Func<object, TResult>> _strictCases = new Dictionary<Type, Func<object, TResult>>();
        private readonly List<KeyValuePair<Type, Func<object, TResult>>> _cases = new List<KeyValuePair<Type, Func<object, TResult>>>();
        private Func<object, TResult> _default;

        public TypeSwitchReturn<TResult> Case<T>(Func<T, TResult> func)
        {
            return CaseIs(func, true);
        }

        public TypeSwitchReturn<TResult> CaseIs<T>(Func<T, TResult> func, bool strict = false)
        {
            if (strict)
            {
                _strictCases[typeof(T)] = o => func((T)o);
            }
            else
            {
                _cases.Add(new KeyValuePair<Type, Func<object, TResult>>(typeof(T), o => func((T)o)));
            }
            return this;
        }

        public TypeSwitchReturn<TResult> Default(Func<object, TResult> func)
        {
            _default = func;
            return this;
        }

        public TResult Evaluate(object value)
        {
            if (value != null)
            {
                Func<object, TResult> strictCase;
                if (_strictCases.TryGetValue(value.GetType(), out strictCase))
                {
                    return strictCase(value);
                }
                foreach (var c in _cases)
                {
                    if (c.Key.IsInstanceOfType(value))
                    {
                        return c.Value(value);
                    }
                }
            }
            return _default != null ? _default(value) : default(TResult);
        }
    }
}

namespace QUADATO.Harness.Common.Utils
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The void counterpart of <see cref="TypeSwitchReturn{TResult}"/>, with the same rules: Case&lt;T&gt; takes only
    /// objects of exactly type T, CaseIs&lt;T&gt; also derived types (in the order added); Evaluate(obj) runs the exact
    /// branch, else the first matching CaseIs branch, else Default (nothing when none is set).
    /// </summary>
    public class TypeSwitch
    {
        private readonly Dictionary<Type, Action<object>> _strictCases = new Dictionary<Type, Action<object>>();
        private readonly List<KeyValuePair<Type, Action<object>>> _cases = new List<KeyValuePair<Type, Action<object>>>();
        private Action<object> _default;

        public TypeSwitch Case<T>(Action<T> action)
        {
            _strictCases[typeof(T)] = o => action((T)o);
            return this;
        }

        /// <summary>A branch for T and its derived types; strict: for exactly T only (as Case).</summary>
        public TypeSwitch CaseIs<T>(Action<T> action, bool strict = false)
        {
            if (strict)
                return Case(action);
            _cases.Add(new KeyValuePair<Type, Action<object>>(typeof(T), o => action((T)o)));
            return this;
        }

        public TypeSwitch Default(Action<object> action)
        {
            _default = action;
            return this;
        }

        public void Evaluate(object value)
        {
            if (value != null)
            {
                if (_strictCases.TryGetValue(value.GetType(), out Action<object> strictCase))
                {
                    strictCase(value);
                    return;
                }
                foreach (var c in _cases)
                {
                    if (c.Key.IsInstanceOfType(value))
                    {
                        c.Value(value);
                        return;
                    }
                }
            }
            _default?.Invoke(value);
        }
    }
}

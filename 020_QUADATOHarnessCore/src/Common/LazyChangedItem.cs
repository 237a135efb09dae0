/*
 * A ChangedItem whose parent object, property name and values come from Lazy wrappers, so each one
 * is computed on first read instead of at construction. The base class receives nulls, and every
 * overridden getter reads its own Lazy. Setters replace a wrapper with one that returns the
 * assigned value.
 */
using System;

namespace QUADATO.Harness.Core.Common
{
    /// <summary>
    /// Для более срочного расчета используйте передачу параметров через обычный
    /// конструктор, а не через Lazy.
    /// </summary>
    public class LazyChangedItem : ChangedItem
    {
        private readonly Lazy<object> _parentObject;
        private Lazy<string> _propertyName;
        private Lazy<object> _oldValue;
        private Lazy<object> _newValue;
        /// <summary>
        /// The getters dereference all four wrappers without checking, so each argument must be
        /// non-null.
        /// </summary>
        public LazyChangedItem(Lazy<object> parentObject, Lazy<string> propertyName, Lazy<object> oldValue, Lazy<object> newValue, bool useBufferValue = false) :
            base(null,null,null,null,useBufferValue)
        {
            _parentObject = parentObject;
            _propertyName = propertyName;
            _oldValue = oldValue;
            _newValue = newValue;
        }

        /// <summary>
        /// Старое значение
        /// </summary>
        public override object OldValue
        {
            get => _oldValue.Value;
            set =>_oldValue = new Lazy<object>(() => value);
        }

        /// <summary>
        /// Новое значение
        /// </summary>
        public override object NewValue
        {
            get => _newValue.Value;
            set => _newValue = new Lazy<object>(() => value);
        }

        /// <summary>
        /// Родительский объект
        /// </summary>
        public override object ParentObject
        {
            get { return _parentObject.Value; }
        }

        /// <summary>
        /// Имя свойства
        /// </summary>
        public override string PropertyName
        {
            get => _propertyName.Value;
            set => _propertyName = new Lazy<string>(() => value);
        }

        /// <summary>
        /// The new wrappers read this item's fields at their first evaluation. A value set on the
        /// original before the clone's first read therefore shows in the clone, and after that read
        /// the clone keeps its cached result.
        /// </summary>
        public override ChangedItem Clone() => new LazyChangedItem(
            new Lazy<object>(() => _parentObject.Value),
            new Lazy<string>(() => _propertyName.Value),
            new Lazy<object>(() => _oldValue.Value),
            new Lazy<object>(() => _newValue.Value),
            UseBufferValue);
    }
}

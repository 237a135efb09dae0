using System.Diagnostics;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.Core.Common
{
    /// <summary>
    /// Records one property change, with its old and new value, for undo.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class ChangedItem : IDebuggerDisplayable
    {
        public ChangedItem(object parentObject, string propertyName, object oldValue, object newValue,
            bool useBufferValue = false)
        {
            ParentObject = parentObject;
            OldValue = oldValue;
            NewValue = newValue;
            PropertyName = propertyName;
            UseBufferValue = useBufferValue;
        }

        /// <summary>
        /// Старое значение
        /// </summary>
        public virtual object OldValue { get; set; }

        /// <summary>
        /// Новое значение
        /// </summary>
        public virtual object NewValue { get; set; }

        /// <summary>
        /// Родительский объект
        /// </summary>
        public virtual object ParentObject
        {
            // Read-only here, but subclasses may compute it on demand.
            get;
        }

        /// <summary>
        /// Имя свойства
        /// </summary>
        public virtual string PropertyName { get; set; }

        /// <summary>
        /// Требуется ли буферизовать это свойство и записывать данные только после Save
        /// (true = не записывать на прямую в OX)
        /// (false = записать сразу)
        /// </summary>
        public bool UseBufferValue { get; set; }

        /// <summary>
        /// A null parent shows as "NULL" instead of throwing.
        /// </summary>
        public virtual string DebuggerDisplay => "{0} - {1}: {2} -> {3}".FormatMe(ParentObject.ToStringEx("NULL"),
            PropertyName, OldValue, NewValue);

        /// <summary>
        /// Shallow copy: the parent and the values are shared, not copied.
        /// </summary>
        public virtual ChangedItem Clone() => new ChangedItem(ParentObject, PropertyName, OldValue, NewValue,
            UseBufferValue);
    }
}

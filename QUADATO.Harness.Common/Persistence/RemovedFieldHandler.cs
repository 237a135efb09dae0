/*
 * Records the removed fields of one object by tag and routes stored values read for those tags to
 * their handlers. Objects implementing IWithRemovedFields register fields through the
 * AddRemovedField extension, which needs their RemovedFieldHandler to be this class already. Both
 * IVersionDeserializer methods look the tag up and share one dispatch, returning false for a tag
 * that was never registered.
 */
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.Common.Persistence
{
    /// <summary>
    /// Keeps the removed fields of one object: tag, the type the value was stored with, the handler
    /// called with a value of that type, and the handler called when the stored value has another type.
    /// A removed field without handlers is read and dropped.
    /// </summary>
    public class RemovedFieldHandler : IVersionDeserializer
    {
        private class RemovedField
        {
            public Type Type;
            public Action<object> OnRead;
            public Action<object> OnOtherType;
        }

        private readonly Dictionary<string, RemovedField> _fields = new Dictionary<string, RemovedField>();

        public void AddRemovedField(string tag, Type type, Action<object> onRead, Action<object> onOtherType)
        {
            // Registering the same tag again replaces the earlier entry and its handlers.
            _fields[tag] = new RemovedField { Type = type, OnRead = onRead, OnOtherType = onOtherType };
        }

        public bool Contains(string tag)
        {
            return _fields.ContainsKey(tag);
        }

        public bool DeserializeRemovedField(string tag, object value)
        {
            RemovedField field;
            if (!_fields.TryGetValue(tag, out field))
            {
                return false;
            }
            Dispatch(field, value);
            return true;
        }

        public bool DeserializeChangedField(string tag, object value)
        {
            RemovedField field;
            if (!_fields.TryGetValue(tag, out field))
            {
                return false;
            }
            // A changed field is handled exactly like a removed one, so only tags registered here
            // count as handled.
            Dispatch(field, value);
            return true;
        }

        private static void Dispatch(RemovedField field, object value)
        {
            // A null value fits only a type that is not a value type, so null for typeof(int)
            // takes the other-type path.
            bool fits = value == null ? !field.Type.IsValueType : field.Type.IsInstanceOfType(value);
            if (fits)
            {
                if (field.OnRead != null)
                {
                    field.OnRead(value);
                }
            }
            else if (field.OnOtherType != null)
            {
                field.OnOtherType(value);
            }
            else if (field.OnRead != null)
            {
                // With only OnRead given, a value of another type is converted by
                // ObjectMapper.TryConvert; if the conversion fails, the value is dropped without
                // any call.
                object converted;
                if (Serialization.ObjectMapper.TryConvert(value, field.Type, out converted))
                {
                    field.OnRead(converted);
                }
            }
        }
    }

    /// <summary>
    /// this.AddRemovedField(...) for objects that keep a RemovedFieldHandler.
    /// </summary>
    public static class Extension
    {
        public static void AddRemovedField(this IWithRemovedFields obj, string tag, Type type, Action<object> onRead = null, Action<object> onOtherType = null)
        {
            // The cast means registration needs a RemovedFieldHandler itself; any other
            // IVersionDeserializer, or null, throws.
            var handler = obj.RemovedFieldHandler as RemovedFieldHandler;
            if (handler == null)
            {
                throw new InvalidOperationException(obj.GetType().Name + ": create the RemovedFieldHandler before AddRemovedField");
            }
            handler.AddRemovedField(tag, type, onRead, onOtherType);
        }
    }
}

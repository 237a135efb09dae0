/*
 * Describes one command produced while relations are walked: the affected object, a
 * DynamicCommands value and optional data. Equality compares the item by reference and the data by
 * value, and the hash combines all three.
 */
using QUADATO.Harness.Core.DataStructures;
using System;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Core.Relations
{
    public class DynamicCommandItem : CommandItem
    {
        object _item;
        object _data;
        DynamicCommands _command;
        public DynamicCommandItem(object item, DynamicCommands command, object data = null)
        {
            _item = item;
            _command = command;
            _data = data;
        }

        public object Item
        {
            get { return _item; }
            set { _item = value; }
        }
        public DynamicCommands Command
        {
            get { return _command; }
            set { _command = value; }
        }
        public object Data { get { return _data; } set { _data = value; } }

        public override string ToString()
        {
            return _command.ToString() + " [" + _item.ToStringEx("NULL") + "]";
        }

        /// <summary>
        /// The hash mixes item and data hashes with the multiplier 397 and XORs in the command
        /// number, with null counting as 0. All three fields are settable, so changing one while
        /// the instance sits in a hash set or dictionary key changes its hash.
        /// </summary>
        public override int GetHashCode()
        {
            return (((_item != null ? _item.GetHashCode() : 0) * 397)
                ^ (_data != null ? _data.GetHashCode() : 0)) * 397
                ^ (int)_command;
        }

        public override bool Equals(object obj)
        {
            return obj is DynamicCommandItem && Equals((DynamicCommandItem)obj);
        }

        /// <summary>
        /// The item is compared with == on object, meaning reference identity, while the data goes
        /// through object.Equals and so uses its own Equals override.
        /// </summary>
        public bool Equals(DynamicCommandItem dci)
        {
            return dci != null && dci._item == _item && dci._command == _command &&
                object.Equals(_data, dci._data);
        }

        /// <summary>
        /// Two nulls are equal, and a null against a non-null is unequal.
        /// </summary>
        public static bool Equals(DynamicCommandItem dci1, DynamicCommandItem dci2)
        {
            return dci1 != null ? dci1.Equals(dci2) : dci2 == null;
        }
    }
}

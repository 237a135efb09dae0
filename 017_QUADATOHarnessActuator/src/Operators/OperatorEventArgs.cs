/*
 * Event argument and record types for property edits on graphics objects. PropChange holds one
 * object with a property name and its old and new values, and converts itself to a ChangedItem.
 * OpPropChangeEventArgs carries a list of such records for ITransformRenderable.
 * OpChangeItemEventArgs carries ChangedItem lists, with a subclass adding the grip and clip points
 * involved.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;


namespace QUADATO.Harness.Actuator.Operators
{
    /// <summary>
    /// BASIC OPERATOR EVENT ARGS (BASE CLASS) - Edit Box, Actuator
    /// </summary>
    public class OpPropChangeEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Stored as passed, so the list is shared with the caller rather than copied, and the
        /// setter can replace it.
        /// </summary>
        List<PropChange<ITransformRenderable, T>> _ChangedObjects;

        public List<PropChange<ITransformRenderable, T>> ChangedObjects
        {
            get { return _ChangedObjects; }
            set { _ChangedObjects = value; }
        }

        /// <summary>
        /// No null check is made, so ChangedObjects can be null.
        /// </summary>
        public OpPropChangeEventArgs(List<PropChange<ITransformRenderable, T>> ChangedObjects)
        {
            _ChangedObjects = ChangedObjects;
        }
    }

    /// <summary>
    /// PROPCHANGE CLASS - Edit Box, Actuator
    /// </summary>
    public class PropChange<T, O>
    {
        /// <summary>
        /// T is the changed object's type and O the property value type.
        /// </summary>
        protected T _ModifiedObject;

        private O _oldValue;
        private O _newValue;
        private string _PropertyName;

        public string PropertyName
        {
            get { return _PropertyName; }
            set { _PropertyName = value; }
        }

        public O OldValue
        {
            get { return _oldValue; }
            set { _oldValue = value; }
        }

        public O NewValue
        {
            get { return _newValue; }
            set { _newValue = value; }
        }

        public PropChange(T GraphObj, string PropertyName, O oldValue, O newValue)
        {
            _PropertyName = PropertyName;
            _oldValue = oldValue;
            _newValue = newValue;
            _ModifiedObject = GraphObj;
        }

        public T ModifiedObject
        {
            get { return _ModifiedObject; }
            set { _ModifiedObject = value; }
        }


        /// <summary>
        /// Builds a new ChangedItem from the four stored values on each call, always passing false
        /// as the final argument.
        /// </summary>
        public ChangedItem GetChangeItem()
        {
            return new ChangedItem(_ModifiedObject, _PropertyName,
                            _oldValue, _newValue, false);
        }
    }

    /// <summary>
    /// OP GENERIC CHANGE ITEM EVENT ARGS - Edit Box, Actuator
    /// </summary>
    public class OpChangeItemEventArgs : EventArgs
    {
        List<ChangedItem> _changedObjects;

        public List<ChangedItem> ChangedObjects
        {
            get { return _changedObjects; }
            set { _changedObjects = value; }
        }

        public OpChangeItemEventArgs(List<ChangedItem> changedObjects)
        {
            _changedObjects = changedObjects;
        }
    }

    /// <summary>
    /// OP GENERIC EVENT ARG(2): WITH GRIP AND CLIP - Edit Box, Actuator
    /// </summary>
    public class OpChangeItemGripEventArgs : OpChangeItemEventArgs
    {
        /// <summary>
        /// Set only by the constructor and never checked, so either may be null.
        /// </summary>
        R2DGripPoint _grip;
        R2DClipPoint _clip;

        public R2DGripPoint Grip
        {
            get { return _grip; }
        }

        public R2DClipPoint Clip
        {
            get { return _clip; }
        }

        public OpChangeItemGripEventArgs(List<ChangedItem> changedObjects, R2DGripPoint grip, R2DClipPoint clip)
            : base(changedObjects)
        {
            _grip = grip;
            _clip = clip;
        }
    }
}

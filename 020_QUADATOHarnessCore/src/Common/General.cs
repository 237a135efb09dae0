/*
 * Holds shared building blocks. One is a base for controls tied to an action, with category, ID
 * and parent tag. Another is an event-args type that carries a changed property name. There are
 * also recursive walkers over trees whose nodes expose Children and ChildCount. The last is a
 * transform record that converts both ways to and from Matrix4Transform. The walkers visit
 * descendants depth-first in child order, and the start node itself is never passed to the
 * callback.
 */
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.MathLib;
using System;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Core.Common
{
    #region General classes

    /// <summary>
    /// Stores an action with its category, ID and parent tag; none of the setters check their
    /// input.
    /// </summary>
    public abstract class ActionControlBase
    {
        private Action _action;
        private string _id;
        private string _parent;
        private string _category;

        protected ActionControlBase()
        {
        }

        protected ActionControlBase(Action a, string category, string id)
        {
            _action = a;
            _category = category;
            _id = id;
        }

        public Action Action
        {
            get { return _action; }
            set { _action = value; }
        }

        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string ParentTag
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// ID "save" in category "File" prints as "save &lt;File&gt;".
        /// </summary>
        public override string ToString()
        {
            return ID + " <" + Category + ">";
        }
    }

    public class ValueChangedEventArgs : EventArgs
    {
        public string Name;

        public ValueChangedEventArgs(string PropName)
        {
            Name = PropName;
        }
    }

    public class EntityTreeTraverser
    {
        /// <summary>
        /// Pre-order walk: each child is handled before its own children. A null action still walks
        /// the whole tree and does nothing at each node.
        /// </summary>
        public static void ForEach<T>(T startnode, Action<T> action) where T : ITreeEntityDescriptor<T>
        {
            foreach (T child in startnode.Children)
            {
                //if action is null, it's viable only to approve travers
                if (action != null)
                    action(child);

                // Recurses only when ChildCount is positive, so leaves are not descended into.
                if (child.ChildCount > 0)
                    ForEach(child, action);
            }
        }

        /// <summary>
        /// The predicate decides for each node whether its subtree is entered; a false result skips
        /// that node's descendants but not its siblings.
        /// </summary>
        public static void ForEach_Ex<T>(T startNode, Predicate<T> action) where T : ITreeEntityDescriptor<T>
        {
            foreach (T child in startNode.Children)
            {
                // Starts false, so with a null predicate only the direct children are visited and
                // nothing is descended into.
                bool doCont = false;

                if (action != null)
                    doCont = action(child);

                // Uses the non-short-circuit '&'; both sides are plain reads, so the result is the
                // same as with '&&'.
                if ((child.ChildCount > 0) & doCont)
                    ForEach_Ex(child, action);
            }
        }
    }

    /// <summary>
    /// Translation, rotation and scale vectors with an optional composed matrix.
    /// </summary>
    public struct TransformSnapshot
    {
        public Point3 Translation;
        public Point3 Rotation;
        public Point3 Scale;

        public Matrix4 Transform;

        public TransformSnapshot(Point3 translation, Point3 rotation, Point3 scale)
        {
            this.Translation = translation;
            this.Rotation = rotation;
            this.Scale = scale;
            // Marks the matrix as unset when only the vectors are known.
            Transform = Matrix4.Invalid;
        }

        public TransformSnapshot(Point3 translation, Point3 rotation, Point3 scale, Matrix4 transform)
        {
            this.Translation = translation;
            this.Rotation = rotation;
            this.Scale = scale;
            this.Transform = transform;
        }


        /// <summary>
        /// The vector casts and matrix copy make the two conversions lossless round trips of the
        /// four values.
        /// </summary>
        public static implicit operator TransformSnapshot(Matrix4Transform mtrans)
        {
            return new TransformSnapshot((Point3)mtrans.Translation, (Point3)mtrans.Rotation, (Point3)mtrans.Scale, mtrans.Matrix);
        }

        public static implicit operator Matrix4Transform(TransformSnapshot ts)
        {
            return new Matrix4Transform(ts.Transform, (Vector3)ts.Translation, (Vector3)ts.Rotation, (Vector3)ts.Scale);
        }
    }

    #endregion
}

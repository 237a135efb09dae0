using System;
using System.Collections.Generic;

using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// An entity holding child entities in a tree.
    /// </summary>
    public interface IParentOf<out T> where T : IParentOf<T>
    {
        /// <summary>
        /// Direct children only, not all descendants.
        /// </summary>
        IEnumerable<T> Children { get; }
    }

    /// <summary>
    /// An entity that has a parent in a tree.
    /// </summary>
    public interface IChildOf<out T> where T : IParentOf<T>
    {
        /// <summary>
        /// The constraint ensures a parent can list its children.
        /// </summary>
        T Parent { get; }
    }

    /// <summary>
    /// A tree entity with visibility of its node.
    /// </summary>
    public interface ITreeEntityDescriptor<out T> : ITreeEntity<T>, IIDentifiable, IParentOf<T>, IChildOf<T>, INameable
            where T : ITreeEntityDescriptor<T>
    {
        /// <summary>
        /// TreeNodeVisible controls the tree node, while Visible controls the entity itself.
        /// </summary>
        bool TreeNodeVisible { get; set; }

        /// <summary>
        /// caller identifies who made the change, so handlers can skip events they raised
        /// themselves.
        /// </summary>
        void SetVisibility(bool visible, object caller = null);

        bool Visible { get; set; }

        event EventHandler VisibleChanged;

        int ChildCount { get; }
    }
}

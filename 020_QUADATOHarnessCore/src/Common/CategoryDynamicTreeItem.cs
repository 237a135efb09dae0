/*
 * Tree nodes that each carry a name and a Property, stored together as a tuple in the base
 * TreeItem data, are flattened into CategoryDynamic objects. PruneChildren folds single
 * empty-valued children into their parents from the bottom up. GetCategoryTree then walks the
 * nodes in pre-order. Each node builds its category from its parent's category, so every category
 * nests under the categories of its ancestors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Common
{
    public class CategoryDynamicTreeItem : TreeItem
    {
        /// <summary>
        /// The node built here has a null name, so IsValid fails and ToCategoryDynamic returns null
        /// for it.
        /// </summary>
        public CategoryDynamicTreeItem() : this(parent: null, name: null, property: null)
        {
        }

        public CategoryDynamicTreeItem(CategoryDynamicTreeItem parent, string name, Property property) : base(
            parent, Tuple.Create(name, property))
        {
            Name = name;
        }

        /// <summary>
        /// The assertion fires when the node holds no name/property tuple.
        /// </summary>
        public Property PropVal => GetDataAs<Tuple<string, Property>>().AssertNotNullRedPill(assigneeName: "team.owner").Item2;

        public IEnumerable<CategoryDynamicTreeItem> ChildrenTyped => Children.OfType<CategoryDynamicTreeItem>();

        /// <summary>
        /// Two nodes match when neither holds tuple data, or when the names agree through Match and
        /// the properties are the same by ==.
        /// </summary>
        public override bool DataEquals(TreeItem other)
        {
            var a = GetDataAs<Tuple<string, Property>>();
            var b = other.GetDataAs<Tuple<string, Property>>();
            if (a == null)
            {
                return b == null;
            }

            if (b == null)
            {
                return false;
            }

            return a.Item1.Match(b.Item1) && a.Item2 == b.Item2;
        }

        public void PruneChildren()
        {
            // Nejdřív v hloubku.
            ChildrenTyped.ForEach(ch => ch.PruneChildren());
            // The array snapshot is taken before RemoveChild and AddChild change the child list
            // being read.
            var children = ChildrenTyped.ToArray();
            // Syn existuje a zaroveň je pouze jediný -> Rovnou dědí a je pruneován.
            if (children.Length == 1)
            {
                var child = children[0];
                // Only a sole child with an empty value is dropped, and its children move up one
                // level; the grandchildren adopted here are not checked again in this call.
                if (child.PropVal.HasEmptyStrval())
                {
                    RemoveChild(child);
                    child.ChildrenTyped.ForEach(AddChild);
                }
            }
        }

        public IEnumerable<CategoryDynamic> GetCategoryTree()
        {
            // Nodes that fail IsValid add nothing themselves, but their descendants are still
            // visited.
            var subTree = ChildrenTyped.SelectMany(ch => ch.GetCategoryTree());
            var category = ToCategoryDynamic();
            return category != null ? subTree.Prepend(category) : subTree;
        }

        public CategoryDynamic ToCategoryDynamic()
        {
            if (!IsValid())
            {
                return null;
            }

            // The parent's category is rebuilt recursively on every call; that result is null
            // above the root or above an unnamed parent, and it becomes the receiver of
            // CreateSubCategory.
            return ((Parent as CategoryDynamicTreeItem)?.ToCategoryDynamic()).CreateSubCategory(Name,
                new Clause(PropVal, Comparation.C_EQUAL));
        }

        private bool IsValid() => !Name.IsNullOrWhiteSpace();
    }
}

/*
 * Stands in for another TreeNode at a second place in the tree. It has no group or state of its
 * own: it reads the linked group, selection and visibility from its target and writes selection
 * through to the target, so selecting either node marks both. The Reference setter keeps the
 * target's referee list in step.
 */
#nullable enable

using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport.NodeMappers;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport
{
    public class TreeNodeRef : TreeNodeBase
    {
        private TreeNode? _ref;

        /// <summary>
        /// Used by CreateInstance when a reference node is cloned.
        /// </summary>
        public TreeNodeRef()
        {
        }

        public TreeNodeRef(TreeNode reference)
        {
            Reference = reference;
        }

        public TreeNode? Reference
        {
            get => _ref;
            // The node is moved from the old target's referees to the new target's. Selectable is
            // copied only at assignment, so later changes on the target are not mirrored.
            internal set
            {
                if (_ref != null)
                {
                    _ref.RemoveReferee(this);
                }

                _ref = value;

                if (_ref != null)
                {
                    _ref.AddReferee(this);
                    Selectable = _ref.Selectable;
                }
            }
        }

        public override SelectionGroup? LinkedObject => _ref?.LinkedObject;

        public override bool IsSelected
        {
            // Without a target, the node reads as unselected and ignores writes.
            get => _ref?.IsSelected == true;
            set
            {
                if (_ref != null)
                {
                    _ref.IsSelected = value;
                }
            }
        }

        public override bool IsReference => true;

        public override bool TreeNodeVisible
        {
            get => _ref?.TreeNodeVisible == true;
            // Visibility can only be read from the target; the setter calls
            // RedPillMod.NotImplemented instead of storing a value.
            set => RedPillMod.NotImplemented("dev.user",
                $"{nameof(TreeNodeVisible)} not implemented for {nameof(TreeNodeRef)} class");
        }

        protected override TreeNodeBase CreateInstance()
        {
            return new TreeNodeRef();
        }

        protected override TreeNodeBase FillClone(TreeNodeBase node)
        {
            base.FillClone(node);
            if (node is TreeNodeRef cloned)
            {
                // The field is set directly, so the target's referee list is not updated and
                // Selectable is not copied on this path.
                cloned._ref = _ref;
            }

            return node;
        }
    }
}

/*
 * A selection-tree node bound to a SelectionGroup, with selection and visibility flags and a list
 * of nodes that refer to it. Cloning goes through CreateInstance, which keeps the same group, then
 * FillClone, which copies the flags and makes a separate back-reference list that shares the
 * referring nodes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport.NodeMappers;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport
{
	public class TreeNode : TreeNodeBase, IDebuggerDisplayable
	{
		private SelectionGroup _occ;

		private List<TreeNodeBase> _backRefs;

		public TreeNode()
			: this(null) { }

		public TreeNode(SelectionGroup occ)
		{
			_occ = occ;
			_backRefs = new List<TreeNodeBase>();
		}

		public override bool IsSelected { get; set; }
		public override bool TreeNodeVisible { get; set; }

		public override SelectionGroup LinkedObject
		{
			get { return _occ; }
		}

		public IEnumerable<TreeNodeBase> Referees
		{
			get { return _backRefs; }
			// The setter accepts null, drops null entries and keeps its own list copy.
			internal set { _backRefs = value.EmptyIfNull().WhereNotNull().ToList(); }
		}

		protected override TreeNodeBase CreateInstance()
		{
			return new TreeNode(LinkedObject);
		}

		protected override TreeNodeBase FillClone(TreeNodeBase node)
		{
			base.FillClone(node);
			var baseclone = node as TreeNode;
			// When the target is not a TreeNode, nothing extra is copied and null is returned.
			if (baseclone != null)
			{
				baseclone._backRefs = _backRefs.ToList();
				baseclone.TreeNodeVisible = TreeNodeVisible;
				baseclone.IsSelected = IsSelected;
			}
			return baseclone;
		}

		public void AddReferee(TreeNodeBase node)
		{

			// A node already listed is not added twice.
			_backRefs.AddIfNotPresent(node);
		}

		public void RemoveReferee(TreeNodeBase node)
		{
			_backRefs.Remove(node);
		}

	}
}

using System;
using System.Collections.Generic;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.Renderables;
using System.Linq;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Common.Extensions;
namespace QUADATO.Harness.ProjectCore.Exports
{
	/// <summary>
	/// An export tree node that wraps an occurrence and reports its scene node's transform relative
	/// to the parent export node.
	/// </summary>
	public class ExportOccurrenceNode : ExportNode
	{
		// parent export node
		ExportOccurrenceNode _parent;
		// children in the export occurrence hierarchy tree
		private Dictionary<string, ExportOccurrenceNode> _occChildren;
		// occurrence in the harness form's occurrence hierarchy tree
		private BaseOccurrence _occurrenceNode;
		//Should CS children be exported?
		private bool _exportCS = false;

		/// <summary>
		/// Initializes the occurrence node to be included in the export tree
		/// </summary>
		/// <param name="occurrenceNode">The actual equivalent occurrence node of the exported node</param>
		/// <param name="children">The child nodes of the export node</param>
		public ExportOccurrenceNode(BaseOccurrence occurrenceNode, Dictionary<string, ExportOccurrenceNode> children, bool exportCS = false)
		{
			_parent = null;
			_exportCS = exportCS;
			_occurrenceNode = occurrenceNode;
			_occChildren = children;
			// A null children map is replaced with an empty one, so SubNodes never returns null.
			if (children == null)
			{
				_occChildren = new Dictionary<string, ExportOccurrenceNode>();
			}
			if (_occurrenceNode is OccPart)
			{
				// Only parts push their children's occurrence properties down into the child scene
				// nodes, at construction time.
				PropagateProperties(_occurrenceNode);
			}
		}

		public override bool CanUseScale
		{
			get
			{
				return OccurrenceNode is OccPart;
			}
		}

		public override bool ExportCS
		{
			get
			{
				return _exportCS;
			}
		}

		public override bool HasExportStructureNode(SceneNode node)
		{
			if (!base.HasExportStructureNode(node))
				return false;
			// A leaf scene node with one geometry, or an unnamed leaf with several geometries, is
			// not exported as its own structure node.
			if (node.SubNodes.Count == 0)
			{
				if (node.Geometries.Count == 1)
					return false;
				if (string.IsNullOrEmpty(node.Name) && node.Geometries.Count > 1)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Gets the child export nodes
		/// </summary>
		public Dictionary<string, ExportOccurrenceNode> OccChildren
		{
			get { return _occChildren; }
			set { _occChildren = value; }
		}

		/// <summary>
		/// Gets the occurrence
		/// </summary>
		public BaseOccurrence OccurrenceNode
		{
			get { return _occurrenceNode; }
			set { _occurrenceNode = value; }
		}

		/// <summary>
		/// Gets the parent occurrence node
		/// </summary>
		public ExportOccurrenceNode Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}

		/// <summary>
		/// Gets the export node from the associated scene node
		/// </summary>
		public override SceneNode Node
		{
			get 
			{
				// Only graphical occurrences whose renderable is a BaseRenderable_New have a scene
				// node; all other occurrences yield null.
				if (_occurrenceNode != null && _occurrenceNode is BaseGraphOcc)
				{
					BaseRenderable_New rendBase = (_occurrenceNode as BaseGraphOcc).GetRenderable() as BaseRenderable_New;
					if (rendBase != null)
						return rendBase.Node;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the child export nodes
		/// </summary>
		public override IEnumerable<ExportNode> SubNodes
		{
			get
			{
				return _occChildren.Select(pair => pair.Value);
			}
		}

		/// <summary>
		/// Gets the name of the node
		/// </summary>
		public override String Name
		{
			// This throws when no occurrence is set, unlike the other members, which check for
			// null.
			get { return _occurrenceNode.TreeViewName; }
		}

		/// <summary>
		/// Gets the hash table that holds the user properties
		/// </summary>
		public override PropertyList Properties
		{
			get
			{
				PropertyList list = new PropertyList();
				if ((_occurrenceNode != null) && (_occurrenceNode.Properties != null))
					list.AddRange(_occurrenceNode.Properties);
				// Occurrence properties come first and scene node user properties are appended
				// after them, so duplicates are not merged.
				if ((Node != null) && (Node.UserProperties != null))
					list.AddRange(Node.UserProperties);
				return list;
			}
		}

		/// <summary>
		/// Gets the transformation of a scene node after it has gone through the transformations of all of its parents
		/// </summary>
		/// <returns>New transformation of the scene node</returns>
		Matrix4 GetNewTransform()
		{
			// First of all, find relative translation of child in its parent
			return _parent.Node.NetMatrix.Inverse() * (Node.Parent.NetMatrix * (Matrix4.FromTranslation(Node.Translation) * Matrix4.FromRotation(Node.Orientation)));
		}

		/// <summary>
		/// Gets the translation to apply to the scene node
		/// </summary>
		public override Vector3 Translation
		{
			get
			{
				// When both nodes exist, the transform is expressed relative to the parent export
				// node, which may skip intermediate scene nodes; otherwise the node's own local
				// value is used.
				if (_parent != null)
				{
					if ((Node != null) && (_parent.Node != null))
						return GetNewTransform().Translation;
					else if (Node != null)
						return Node.Translation;
				}
				else
				{
					if (Node != null)
						return Node.Translation;
				}
				return Vector3.Zero;
			}
		}

		/// <summary>
		/// Gets The orientation to apply to the scene node
		/// </summary>
		public override Vector3 Orientation
		{
			get
			{
				if (_parent != null)
				{
					if ((Node != null) && (_parent.Node != null))
						return GetNewTransform().Rotation;
					else if (Node != null)
						return Node.Orientation;
				}
				else
				{
					if (Node != null)
						return Node.Orientation;
				}
				return Vector3.Zero;
			}
		}

		/// <summary>
		/// Gets the scale to apply to the scene node
		/// </summary>
		public override Vector3 Scale
		{
			get
			{
				if (Node != null)
					return Node.Scale;
				return Vector3.Ones;
			}
		}

		public override bool MergeWithParent
		{
			get
			{
				// Shield wires are folded into their parent node on export.
				return OccurrenceNode != null && OccurrenceNode is OccShieldWire;
			}
		}
        public override bool HasExportAttributesToGeometry(SceneNode node)
        {
            if (_occurrenceNode?.ParentOrganizer == null) return false;

            // The occurrence is looked up through the organizer by renderable; geometry attributes
            // are exported only for occurrences visible in the tree.
            var occ = _occurrenceNode?.ParentOrganizer.GetOccurrenceByRndr(node.Renderable) as BaseGraphOcc;
            if (occ == null) return false;

            return occ.TreeNodeVisible;
        }

        /// <summary>
        /// Gets whether the coordinate systems of the given child are exported
        /// </summary>
        public override bool ChildExportCS(IRenderable child)
        {
            BaseOccurrence childOcc = _occurrenceNode?.ParentOrganizer?.GetOccurrenceByRndr(child);
            // A child with no known occurrence exports its coordinate systems regardless of this
            // node's ExportCS setting.
            if (childOcc == null) return true;
            return ExportCS && childOcc.Exportable3D;
        }
		private void PropagateProperties(BaseOccurrence occ)
		{
			foreach (BaseOccurrence child in occ.Children)
			{
				if (child != null)
				{
					BaseGraphOcc graphChild = child as BaseGraphOcc;
					if (graphChild != null)
					{
						BaseRenderable_New rendBase = graphChild.GetRenderable() as BaseRenderable_New;
						if (rendBase != null)
							foreach (var prop in child.Properties)
								rendBase.Node.UserProperties.AddIfNotPresent(prop);
						// Recursion stops at non-graphical children, so their descendants get no
						// properties.
						PropagateProperties(child);
					}
				}
			}
		}
	}
}

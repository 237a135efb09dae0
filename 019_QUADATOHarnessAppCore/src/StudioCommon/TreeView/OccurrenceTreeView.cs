/*
 * Builds and maintains a tree of occurrences on top of EntityTreeViewEx by reacting to events for
 * added and removed occurrences and for master-slave relations. AddOccurrence places an
 * independent, visible occurrence that has no treeview organizer under a top-level node that the
 * subclass picks. AddRelation attaches slave nodes beneath the master's nodes and then recurses
 * down the slave's visible slave relations. Every path shares _nodes, which maps an occurrence ID
 * to all of its tree nodes, because one occurrence can appear under several parents. When the
 * tree-name settings change, the rename runs at once if the view is attached and is otherwise
 * deferred until Attach.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;

namespace QUADATO.Harness.AppCore.StudioCommon.TreeView
{
  public abstract class OccurrenceTreeView : EntityTreeViewEx
  {
    #region members

    /// <summary>
    /// Set when a tree-name setting changes while the view is detached. Attach checks it and
    /// ReloadNames clears it, so the deferred rename runs once.
    /// </summary>
    private bool _reloadNamesOnActivation;

    /// <summary>
    /// Entries are removed in a finally block, so the set is empty again once the outermost
    /// AddRelation call returns, even if it throws.
    /// </summary>
    private readonly HashSet<BaseOccurrence> _relationsInProgress = new HashSet<BaseOccurrence>();

    #endregion

    #region abstract methods

    /// <summary>
    /// Returns the top-level node under which AddOccurrence places an occurrence. Returning null
    /// makes AddOccurrence skip the occurrence.
    /// </summary>
    protected abstract DatTreeNodeEx<BaseOccurrence> GetSpecialNode(BaseOccurrence Occ);

    /// <summary>
    /// When this returns false, AddRelation creates no child nodes for the slave, but it still
    /// follows the slave's own slave relations.
    /// </summary>
    protected abstract bool FilterOccurrence(BaseOccurrence occurrence);

    /// <summary>
    /// Called for each master node just before the slave node is attached. The node it returns
    /// becomes the actual parent, so a subclass can redirect the slave.
    /// </summary>
    protected abstract DatTreeNodeEx<BaseOccurrence> ReplaceMasterNode(DatTreeNodeEx<BaseOccurrence> masterNode,
      BaseOccurrence masterOcc, BaseOccurrence slaveOcc);

    /// <summary>
    /// AddRelation negates the result and passes it to ContainsSubNodeByKey when checking each
    /// master node for an existing child.
    /// </summary>
    protected abstract bool IsMasterNodeToBeReplaced(BaseOccurrence masterOcc, BaseOccurrence slaveOcc);

    #endregion

    #region methods

    /// <inheritdoc />
    protected override void T_Added(object sender, EPEventArg e)
    {
      if (e.Data == null) return;
      if (e.Data.Length == 0) return;
      // Only the first element is used. A non-occurrence becomes null, which AddOccurrence
      // ignores.
      var item = e.Data[0] as BaseOccurrence;
      AddOccurrence(item);
    }

    /// <inheritdoc />
    protected override void T_Removed(object sender, EPEventArg e)
    {
      if ((e.Data != null) && (e.Data.Length != 0))
      {
        var o = e.Data[0] as BaseOccurrence;
        if (o != null)
        {
          // Parent images are refreshed before the base removal, while the removed occurrence's
          // nodes can still be reached through _nodes.
          UpdateParentNodes(e.Data[0] as BaseOccurrence);
          // Children of a removed organizer are offered again as top-level entries, and their
          // visible relations are rebuilt.
          if (o.IsTreeViewOrganizer)
            RecurseTreeviewOrganizerNode(o);
        }
      }

      base.T_Removed(sender, e);
    }

    /// <inheritdoc />
    protected override void T_Added_Relation(object sender, EPEventArg e)
    {
      if (e.Data == null) return;
      if (e.Data.Length == 0) return;
      var item = e.Data[0] as RelMasterSlave<BaseOccurrence, BaseOccurrence>;
      if (item == null) return;
      var slave = item.Slave;
      var master = item.Master;
      if (slave == null || master == null) return;
      AddRelation(master, slave, item.TreeViewVisible);
    }

    public override void OnSettingsChanged(UVPEnvironment environment)
    {
      base.OnSettingsChanged(environment);
      var projectSettings = StudioSettings.Instance.Project as ProjectSettings;
      if (projectSettings == null) return;
      // A reload happens only if the tree-name setting of the given environment changed. For
      // example, a change to TreeNamesNailboard during a Workspace call leaves skipReload true.
      var skipReload =
        !(environment == UVPEnvironment.Workspace && projectSettings.TreeNamesWorkspace.IsValueChanged()
          || environment == UVPEnvironment.Workdesk && projectSettings.TreeNamesWorkdesk.IsValueChanged()
          || environment == UVPEnvironment.Nailboard && projectSettings.TreeNamesNailboard.IsValueChanged()
          || environment == UVPEnvironment.CableDrawing && projectSettings.TreeNamesCableDrawing.IsValueChanged());

      if (skipReload)
      {
        return;
      }
      if(_isTreeviewAttached)
        ReloadNames();
      else _reloadNamesOnActivation = true;
    }

    /// <inheritdoc />
    public override void Attach()
    {
      base.Attach();
      if (_reloadNamesOnActivation)
        ReloadNames();
    }

    #endregion

    #region helper methods

    /// <summary>
    /// Reuses the first matching child or creates one. The returned flag lets callers run setup
    /// only once. The created node is not registered in _nodes.
    /// </summary>
    protected (DatTreeNodeEx<BaseOccurrence> Node, bool IsCreated) CreateOrGetNode(DatTreeNodeEx<BaseOccurrence> masterNode, string nodeName, string nodeText, int imageIndex)
    {
      var childNode = FindChildNodeOfGivenName(masterNode, nodeName);

      bool isCreated = false;
      if (childNode == null)
      {
        childNode = new DatTreeNodeEx<BaseOccurrence>(nodeName, nodeText);
        childNode.ImageIndex = imageIndex;
        masterNode.Nodes.Add(childNode);
        isCreated = true;
      }

      return (childNode, isCreated);
    }

    protected static DatTreeNodeEx<BaseOccurrence> FindChildNodeOfGivenName(DatTreeNodeEx<BaseOccurrence> masterNode, string childName)
    {
      DatTreeNodeEx<BaseOccurrence> result = null;

      // Returns the first child with a matching Name that is a DatTreeNodeEx. Matching nodes of
      // any other type are passed over, and the result is null when nothing matches.
      foreach (Node childNode in masterNode.Nodes)
      {
        var dn = childNode.Name == childName;
        if (dn)
        {
          var tagChildNode = childNode as DatTreeNodeEx<BaseOccurrence>;
          if (tagChildNode != null)
          {
            result = tagChildNode;
            break;
          }
        }
      }

      return result;
    }

    protected virtual void UpdateParentNodes(BaseOccurrence occ)
    {
      if ((occ == null) || (_nodes == null))
      {
        return;
      }

      // For each node of occ, this re-runs SetImage on every node of that node's parent
      // occurrence, not only on the one parent node.
      if (!occ.TreeViewParentModifier) return;
      var childnodes = _nodes.GetSlaves(occ.ID);
      foreach (var childnode in childnodes)
      {
        var parentocc = (childnode.Parent as DatTreeNodeEx<BaseOccurrence>).Data;
        if (parentocc == null) continue;
        var parentChildnodes = _nodes.GetSlaves(
          parentocc.ID);
        foreach (var parentChildNode in parentChildnodes)
        {
          if (parentChildNode == null || parentChildNode.Data == null) continue;
          SetImage(parentChildNode);
        }
      }
    }

    protected void RecurseTreeviewOrganizerNode(BaseOccurrence occ)
    {
      if (!occ.IsTreeViewOrganizer) return;
      // Materialized into a list so that the child occurrences are fixed before AddOccurrence and
      // AddRelation change the tree.
      var nodes =
        _nodes.GetSlaves(occ.ID)
          .SelectMany(n => n.Nodes.OfType<DatTreeNodeEx<BaseOccurrence>>())
          .Select(n => n.Data)
          .WhereNotNull()
          .ToList();
      foreach (var node in nodes)
      {
        // After re-adding each child, its visible relations in both directions are looked up
        // through the child's parent organizer and replayed.
        AddOccurrence(node);
        var organizer = (node).GetParentOrganizer();
        var masterRelations = organizer.GetMasterRelationsOcc((node).ID
          );
        foreach (var masterRel in masterRelations.Where(r => r.TreeViewVisible))
        {
          var master = organizer.GetOccurrenceByRel(
            masterRel);
          AddRelation(master, node, masterRel.TreeViewVisible);
        }

        var slaveRelations = organizer.GetSlaveRelationsOcc((node).ID
          );
        foreach (var slaveRel in slaveRelations.Where(r => r.TreeViewVisible))
        {
          var slave = organizer.GetOccurrenceByRel(
            slaveRel);
          AddRelation(node, slave, slaveRel.TreeViewVisible);
        }
      }
    }

    /// <summary>
    /// The text updates are bracketed by begin and end update calls. IDs that no longer resolve to
    /// an instance are skipped, and a node's text is assigned only when it differs.
    /// </summary>
    private void ReloadNames()
    {
      _reloadNamesOnActivation = false;

      TreeView_BeginUpdate(this, new EPEventArg());

      foreach (var node in _nodes.GetAllItems())
      {
        var item = SelfControler<BaseOccurrence>.FindInstance(node.Key);
        if (item == null)
          continue;
        string text = item.TreeViewName;
        foreach (DatTreeNodeEx<BaseOccurrence> dn in node.Value)
          if (dn.Text != text)
            dn.Text = text;
      }

      TreeView_EndUpdate(this, new EPEventArg());
    }

    /// <summary>
    /// Works on the TreeViewNodeOccurrence of both ends. Nothing happens unless the relation is
    /// visible, both ends resolve, the slave is visible and it has a parent organizer.
    /// </summary>
    private void AddRelation(BaseOccurrence occMasterOrig, BaseOccurrence occSlaveOrig, bool relationVisible)
    {
      var occslave = occSlaveOrig.TreeViewNodeOccurrence;
      var occmaster = occMasterOrig.TreeViewNodeOccurrence;

      if (relationVisible && occmaster != null && occslave != null && occslave.TreeNodeVisible)
      {
        var paOcc = occslave.ParentOrganizer;
        if (paOcc == null)
          return;
        var filterValid = FilterOccurrence(occslave);

        if (filterValid)
        {
          // Wenn die Gegenstelle ein Organizer ist und wir einen unabhängigen Man betrachten,
          // dann ist der Man in diesem Zusammenhang nicht mehr unabhängig sondern muss als
          // Kind seiner Gegenstelle angehängt werden.
          if (occmaster.IsTreeViewOrganizer && occslave.Independent)
          {
            // Removes the slave's nodes that sit at the root, under special nodes or under
            // non-organizer occurrences. ToArray takes a snapshot first because RemoveRecursive
            // changes the collection being queried.
            _nodes.GetSlaves(occslave.ID)
              .Where(n =>
              {
                var nodeParent = n.Parent as DatTreeNodeEx<BaseOccurrence>;
                if (nodeParent == null) return true;
                if (_specialNodes.Contains(nodeParent))
                  return true;
                return nodeParent.Data != null && !nodeParent.Data.IsTreeViewOrganizer;
              })
              .ToArray()
              .ForEach(RemoveRecursive);
          }

          // 'IndependentNodeReplace'
          var masterDependentNode = !IsMasterNodeToBeReplaced(occmaster, occslave);

          List<BaseOccurrence> occslavesOrganizers = null;
          if (occslave.Independent)
          {
            // Computed only for independent slaves. The loop reads it only when Independent is
            // true, so it is never null there.
            occslavesOrganizers = occslave.GetTreeviewOrganizers().ToList();
          }

          var occmastersNodes = GetTreeViewNodeOf(occmaster, occslave);

          for (var i = 0; i < occmastersNodes.Count; i++)
          {
            var parentnode = occmastersNodes[i];


            // An independent slave that has organizers goes only under masters that are among
            // them. For example, with organizers {A} and master B, every node of B is skipped.
            // With no organizers, every master node gets a child.
            if (occslave.Independent
                && occslavesOrganizers.Any()
                && !occslavesOrganizers.Contains(occmaster))
            {
              continue;
            }


            // Prevents a second child for the same slave under this master node.
            if (ContainsSubNodeByKey(parentnode, occslave.ID, masterDependentNode))
              continue;
            // The node is keyed by the slave's ID and records the parent occurrence's ID, or null
            // when the parent node has no data.
            var childnode = new DatTreeNodeEx<BaseOccurrence>(occslave.ID,
              occslave.TreeViewName,
              occslave, true, occslave.Independent, true,
              parentnode.Data == null ? null : parentnode.Data.ID);

            _nodes.AddRelation(occslave.ID, childnode);



            // The replacement happens after the node is registered, so _nodes tracks the child
            // whichever parent it finally gets.
            parentnode = ReplaceMasterNode(parentnode, occmaster, occslave);

            AddNode(parentnode, occslave, childnode);

            // Sorting happens only when the instance flag, the global flag and the parent's
            // SortableChildren all allow it.
            if (_allowSort && AllowSortingGlobal && parentnode.SortableChildren)
              InnerSort(parentnode.Nodes, GetComparer(), false);
          }
        }



        // und man muss auch für alle Relationen eine RelativeNode anlegen, 
        // falls die Gegenstellen noch nicht im Baum existieren.
        var slaveRelations = paOcc.GetSlaveRelationsOcc(occslave.ID
          );
        // The recursion follows slave relations downward, so a cycle of visible relations is
        // stopped by skipping a slave whose relations are already being followed.
        if (_relationsInProgress.Add(occslave))
        {
          try
          {
            foreach (var slaveRel in slaveRelations.Where(r => r.TreeViewVisible))
            {
              var osOcc = slaveRel.GetObject() as BaseOccurrence;

              if (osOcc != null && slaveRel.TreeViewVisible && osOcc.TreeNodeVisible)

              {
                AddRelation(occslave, osOcc, true);
              }
            }
          }
          finally
          {
            _relationsInProgress.Remove(occslave);
          }
        }

        // Runs after the whole subtree is built, so the parent images reflect the new children.
        UpdateParentNodes(occslave);
      }

    }

    /// <summary>
    /// The handlers are subscribed on every call, so an occurrence shown under several parents is
    /// subscribed once per node.
    /// </summary>
    private void AddNode(TreeNodeAdv parentNode, BaseOccurrence occ, DatTreeNodeEx<BaseOccurrence> node)
    {
      occ.VisibleChanged += B_VisibleChanged;
      occ.AnchorChanged += B_AnchorChanged;

      node.Style = GetNodeStyleByOccurrence(occ);

      SetImage(node);
      parentNode.Nodes.Add(node);
    }

    /// <summary>
    /// By default this returns every node of the master. Overrides can use the slave to narrow the
    /// list.
    /// </summary>
    protected virtual List<DatTreeNodeEx<BaseOccurrence>> GetTreeViewNodeOf(BaseOccurrence masterOcc,
      BaseOccurrence slaveOcc)
    {
      return _nodes.GetSlaves(masterOcc.ID);
    }




    protected void AddOccurrence(BaseOccurrence addedOcc)
    {
      if (addedOcc == null) return;

      // Organizer-owned or dependent occurrences reach the tree only through AddRelation.
      if (!addedOcc.Independent || !addedOcc.TreeNodeVisible || addedOcc.HasTreeViewOrganizer()) return;

      BeforeAddOccurrenceNode(addedOcc);
      var parentnode = GetSpecialNode(addedOcc);

      if (parentnode == null) return;
      // Duplicates are detected by comparing occurrence objects among the direct children only.
      if (parentnode.Nodes.OfType<DatTreeNodeEx<BaseOccurrence>>().Select(dn => dn.Data).Contains(addedOcc)) return;
      // Unlike relation children, this node's Name is the TreeViewName rather than the ID.
      var node = new DatTreeNodeEx<BaseOccurrence>(addedOcc.TreeViewName, addedOcc.TreeViewName,
        addedOcc, true, true, true, parentnode.Data == null ? null : parentnode.Data.ID);

      AddNode(parentnode, addedOcc, node);
      _nodes.AddRelation(addedOcc.ID, node);

      AfterAddOccurrenceNode(addedOcc);
      if (_allowSort && AllowSortingGlobal && parentnode.SortableChildren)
        InnerSort(parentnode.Nodes, GetComparer(), false);
    }

    protected virtual void BeforeAddOccurrenceNode(BaseOccurrence occurrence) { }

    protected virtual void AfterAddOccurrenceNode(BaseOccurrence occurrence) { }

    /// <summary>
    /// Orders nodes by icon index, which comes from the nail-work pair, the cable-drawing accessory
    /// pair or, for any other or mixed pair, the 3D icon provider. For example, indices 3 and 7
    /// give Sgn(-4) = -1. Equal indices fall through to NodeCompSameTypes.
    /// </summary>
    protected int CompareAccessories(DatTreeNodeEx<BaseOccurrence> node1, DatTreeNodeEx<BaseOccurrence> node2)
    {
      var o1 = node1.Data;
      var o2 = node2.Data;
      int i1 = -1, i2 = -1;

      var wrapped1 = o1 as OccBaseNailWork;
      var wrapped2 = o2 as OccBaseNailWork;
      if (wrapped1 != null && wrapped2 != null)
      {
        i1 = wrapped1.IconIndex;
        i2 = wrapped2.IconIndex;
      }
      else if (o1 is ICableDrawingDerrivedOcc && o2 is ICableDrawingDerrivedOcc
               && o1 is IDrawing2DAccessory drawing1 && o2 is IDrawing2DAccessory drawing2)
      {
        i1 = drawing1.IconIndex;
        i2 = drawing2.IconIndex;
      }
      else
      {
        i1 = Occurrence3DIconProvider.GetIconIndex(o1);
        i2 = Occurrence3DIconProvider.GetIconIndex(o2);
      }

      if (i1 != i2)
        return MathUtils.Sgn(i1 - i2);
      return NodeCompSameTypes(node1, node2, true);
    }
    #endregion
  }
}

/*
 * Builds the designer's occurrence tree. Occurrences are grouped under localized category nodes,
 * coordinate systems and constraints are moved into Handles and Constraints child nodes below
 * their master, and siblings are sorted. The base tree is given IsMasterNodeToBeReplaced and
 * ReplaceMasterNode, so both apply the same type tests. Sorting has two layers.
 * DesignerNodesSorter first pushes the two grouping nodes to the end, by their rank in
 * LastNodesUnderMaster, and otherwise defers to the base sorter. The overridden comparison hooks
 * below then order pins, sub-part holders and accessories, caching accessory status on each node
 * in IsAccessoryOccurrence.
 */
using DevComponents.AdvTree;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using QUADATO.Harness.AppCore.StudioCommon;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.AppCore.StudioCommon.TreeView;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Designer;
using QUADATO.Harness.Primitives.Treeviews;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;

namespace QUADATO.Harness.Designer.Controls
{
  public class DesignerTreeView : OccurrenceTreeView
  {
    #region Fields
    /// <summary>
    /// Node names of the grouping nodes. DesignerNodesSorter looks nodes up by these names in
    /// LastNodesUnderMaster.
    /// </summary>
    protected static string HandlesNodeName = "HandlesNode";
    protected static string ConstraintsNodeName = "ConstraintsNode";

    private static string _handlesNodeText = null;
    private static string _constraintsNodeText = null;

    /// <summary>
    /// Looked up from the LRS singleton on first read and cached in _handlesNodeText; if the lookup
    /// yields null, the next read tries again.
    /// </summary>
    public static string HandlesNodeText
    {
      get
      {
        if (_handlesNodeText == null)
        {
          _handlesNodeText = Singleton<LRS>.Instance["Core", "catHandles", "Handles"];
        }
        return _handlesNodeText;
      }
    }

    /// <summary>
    /// Same lazy lookup and caching as HandlesNodeText, for the constraints grouping node.
    /// </summary>
    public static string ConstraintsNodeText
    {
      get
      {
        if (_constraintsNodeText == null)
        {
          _constraintsNodeText = Singleton<LRS>.Instance["Core", "catConstraints", "Constraints"];
        }
        return _constraintsNodeText;
      }
    }

    /// <summary>
    /// Ranks for the grouping nodes: any node named here sorts after unranked siblings, with
    /// Handles (1) before Constraints (2). It is built from the two name fields declared above it,
    /// which static initialization sets first because they come earlier in the class.
    /// </summary>
    private static Dictionary<string, int> LastNodesUnderMaster = new Dictionary<string, int>() { { HandlesNodeName, 1 }, { ConstraintsNodeName, 2 } };

    #endregion

    #region Constructors
    public DesignerTreeView() : base()
    {
    }

    #endregion

    #region Overrides
    /// <summary>
    /// Must accept exactly the cases ReplaceMasterNode redirects. Coordinate systems count only
    /// under connectors, parts and leading parts; constraints count under any master.
    /// </summary>
    protected override bool IsMasterNodeToBeReplaced(BaseOccurrence masterOcc, BaseOccurrence slaveOcc)
    {
      if (masterOcc is OccConnector || masterOcc is OccPart || masterOcc is OccLeadingPart)
      {
        if (slaveOcc is OccCoordinateSystemBase)
        {
          return true;
        }
      }
      if (slaveOcc is BaseOccConstraint)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Returns the Handles or Constraints child of masterNode, creating it on first use through
    /// CreateOrGetNode, whose tuple's first item is the node. The coordinate-system test runs
    /// first, so a slave matching both tests would land under Handles. Any other pair keeps
    /// masterNode.
    /// </summary>
    protected override DatTreeNodeEx<BaseOccurrence> ReplaceMasterNode(DatTreeNodeEx<BaseOccurrence> masterNode, BaseOccurrence masterOcc, BaseOccurrence slaveOcc)
    {
      if (masterOcc is OccConnector || masterOcc is OccPart || masterOcc is OccLeadingPart)
      {
        if (slaveOcc is OccCoordinateSystemBase)
        {
          return CreateOrGetNode(masterNode, HandlesNodeName, HandlesNodeText, 33).Item1;
        }
      }
      if (slaveOcc is BaseOccConstraint)
      {
        return CreateOrGetNode(masterNode, ConstraintsNodeName, ConstraintsNodeText, 85).Item1;
      }

      return masterNode;
    }

    #region SpecialNodes
    /// <summary>
    /// Adds one category node per OCC_TYPE group, each named by the enum value's text and carrying
    /// that value as Category, then loads them. GetSpecialNode scans the nodes in this order, so
    /// with wOTHER added last, its fallback cases are reached only after every earlier category has
    /// been tried.
    /// </summary>
    protected override void CreateSpecialNodes()
    {
      _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(OCC_TYPE.wENVIRONMENT.ToString(), Singleton<LRS>.Instance["Core", "catEnvironment", "catEnvironment"], null, false, true, false, 33, OCC_TYPE.wENVIRONMENT));
      _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(OCC_TYPE.wHARNESS.ToString(), Singleton<LRS>.Instance["Core", "catHarnessesCableUnits", "catHarnesses"], null, false, true, false, 27, OCC_TYPE.wHARNESS));
      _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(OCC_TYPE.wCONNECTOR.ToString(), Singleton<LRS>.Instance["Core", "catConnectableObjects", "catConnectableObjects"], null, false, true, false, 26, OCC_TYPE.wCONNECTOR));
      _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(OCC_TYPE.nSPECIAL_COMPONENTS.ToString(), Singleton<LRS>.Instance["Core", "catSpecialComponents", "catSpecialComponents"], null, false, true, false, 47, OCC_TYPE.nSPECIAL_COMPONENTS));
      _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(OCC_TYPE.wWIRE.ToString(), Singleton<LRS>.Instance["Core", "catWires", "catWires"], null, false, true, false, 30, OCC_TYPE.wWIRE));
      _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(OCC_TYPE.wPART.ToString(), Singleton<LRS>.Instance["Core", "catParts", "catParts"], null, false, true, false, 29, OCC_TYPE.wPART));
      _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(OCC_TYPE.wLEADING_PART.ToString(), Singleton<LRS>.Instance["Core", "catLeadingParts", "catLeadingParts"], null, false, true, false, 51, OCC_TYPE.wLEADING_PART));
      _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(OCC_TYPE.wCABLE.ToString(), Singleton<LRS>.Instance["Core", "catCables", "catCables"], null, false, true, false, 25, OCC_TYPE.wCABLE));
      _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(OCC_TYPE.wBUNDLE.ToString(), Singleton<LRS>.Instance["Core", "catOrganizers", "catOrganizers"], null, false, true, false, 24, OCC_TYPE.wBUNDLE));
      _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(OCC_TYPE.wASSEMBLY.ToString(), Singleton<LRS>.Instance["Core", "catAssembly", "catAssembly"], null, false, true, false, 59, OCC_TYPE.wASSEMBLY));
      _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(OCC_TYPE.wCOMPLEX_ENTITY.ToString(), Singleton<LRS>.Instance["Core", "catComplexEntities", "catComplexEntities"], null, false, true, false, 81, OCC_TYPE.wCOMPLEX_ENTITY));
      _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(OCC_TYPE.wIMAGE.ToString(), Singleton<LRS>.Instance["Core", "catImage", "catImage"], null, false, true, false, 69, OCC_TYPE.wIMAGE));
      _specialNodes.Add(new DatTreeNodeEx<BaseOccurrence>(OCC_TYPE.wOTHER.ToString(), Singleton<LRS>.Instance["Core", "catOther", "catOther"], null, false, true, false, 28, OCC_TYPE.wOTHER));

      LoadSpecialNodes();
    }
    #endregion

    /// <summary>
    /// Returns true for a null occurrence and for one whose organizer is not a FlexDesigner;
    /// otherwise it returns true only if that FlexDesigner reports the occurrence as part of its
    /// configuration.
    /// </summary>
    protected override bool FilterOccurrence(BaseOccurrence Occ)
    {
      return Occ == null || !(Occ.ParentOrganizer is FlexDesigner) || (Occ.ParentOrganizer as FlexDesigner).IsPartOfConfiguration(Occ);
    }

    protected override int NodeCompSameTypes(DatTreeNodeEx<BaseOccurrence> r1, DatTreeNodeEx<BaseOccurrence> r2, bool ascend)
    {
      // If one of substructures section should be first

      if (r1.Data.ObjectIs<OccSubPart>())
      {
        // When exactly one of the two has sub-parts of its own, that one goes first in ascending
        // order and last in descending; otherwise comparison continues below.
        bool HasSubStructureFirst = (r1.Data as OccSubPart).HasSubParts;
        bool HasSubStructureSecond = (r2.Data as OccSubPart).HasSubParts;

        if (HasSubStructureFirst ^ HasSubStructureSecond)
        {
          if (HasSubStructureFirst)
          {
            return ascend ? -1 : +1;
          }
          else if (HasSubStructureSecond)
          {
            return ascend ? +1 : -1;
          }
        }
      }

      // If one of node is accesorry, it should be last

      bool firstIsAccessory = r1.IsAccessoryOccurrence ?? IsAccessory(r1.Data);
      // The cached flag is used when set; otherwise IsAccessory queries the relations here without
      // storing the result. Accessories go after non-accessories whatever the ascend direction.
      bool secondIsAccessory = r2.IsAccessoryOccurrence ?? IsAccessory(r2.Data);

      if (firstIsAccessory && !secondIsAccessory)
      {
        return +1;
      }

      if (secondIsAccessory && !firstIsAccessory)
      {
        return -1;
      }

      if (firstIsAccessory && secondIsAccessory)
      {
        // Between two accessories, a connector goes last when ascending and first when descending.
        // Remaining ties fall to the icon index difference: indexes 4 and 9 give -5, so r1 comes
        // first in either direction.
        bool firstIsConnectionPoint = r1.Data.Type == OCC_TYPE.wCONNECTOR;
        bool secondIsConnectionPoint = r2.Data.Type == OCC_TYPE.wCONNECTOR;

        if (firstIsConnectionPoint && !secondIsConnectionPoint)
        {
          return ascend ? +1 : -1;
        }

        if (secondIsConnectionPoint && !firstIsConnectionPoint)
        {
          return ascend ? -1 : +1;
        }

        int comparison = Occurrence3DIconProvider.GetIconIndex(r1.Data) - Occurrence3DIconProvider.GetIconIndex(r2.Data);
        if (comparison != 0)
        {

          return comparison;
        }
      }

      // Use base functionality and compare by indexes

      int indexPositionCompare = base.NodeCompSameTypes(r1, r2, ascend);

      return indexPositionCompare;
    }

    protected override DatTreeNodeEx<BaseOccurrence> GetSpecialNode(BaseOccurrence Occ)
    {
      // Category lookup goes by TreeViewType rather than by Type.
      return GetSpecialNode(Occ.TreeViewType);
    }
    protected override IComparer GetComparer()
    {
      return new DesignerNodesSorter(this, true);
    }

    protected override int CompareDifferentTypes(DatTreeNodeEx<BaseOccurrence> node1, DatTreeNodeEx<BaseOccurrence> node2, int order)
    {

      // Unlike NodeCompSameTypes, this stores the computed accessory flag on both nodes, so later
      // comparisons skip the relation query.
      node1.IsAccessoryOccurrence = node1.IsAccessoryOccurrence ?? IsAccessory(node1.Data);
      node2.IsAccessoryOccurrence = node2.IsAccessoryOccurrence ?? IsAccessory(node2.Data);

      bool firstIsAccesory = node1.IsAccessoryOccurrence ?? false;
      bool secondIsAccesory = node2.IsAccessoryOccurrence ?? false;

      // Pins count as connection points unless they are special components. The pin test runs
      // before the accessory test, so a pin that is also an accessory still sorts ahead of a
      // non-pin. With order 1, a pin node1 against a non-pin node2 returns -1 and goes first; a
      // negative order flips this.
      bool firstIsConnectionPoint = node1.Data is IOccPin && !(node1.Data is OccSpecialComponentBase);
      bool secondIsConnectionPoint = node2.Data is IOccPin && !(node2.Data is OccSpecialComponentBase);

      // Start accesory nodes should be first
      if (firstIsConnectionPoint && !secondIsConnectionPoint)
      {
        return -order;
      }

      if (secondIsConnectionPoint && !firstIsConnectionPoint)
      {
        return order;
      }

      if (firstIsAccesory && !secondIsAccesory)
      {
        return order;
      }

      if (secondIsAccesory && !firstIsAccesory)
      {
        return -order;
      }

      // For two accessories CompareAccessories decides, and order is not applied.
      if (firstIsAccesory && secondIsAccesory)
      {
        return CompareAccessories(node1, node2);
      }

      return base.CompareDifferentTypes(node1, node2, order);
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    public override void DisposeInternal()
    {
      base.DisposeInternal();
    }

    #endregion

    #region Privates
    /// <summary>
    /// True when any master relation of occ is of type ACCESSORIS or TIMESTAMP. occ and its
    /// ParentOrganizer must be non-null, since both are dereferenced.
    /// </summary>
    private static bool IsAccessory(BaseOccurrence occ)
    {
      // Accessory flag is status, so it doesn't matter when existing occurrence asks about its status_accessory

      return occ.ParentOrganizer.GetMasterRelationsOccEnumerable(occ).Any(
        rel => rel.Type == RelationType.ACCESSORIS || rel.Type == RelationType.TIMESTAMP);
    }

    /// <summary>
    /// Returns the first category node whose Category equals occType. The numeric code 300 maps to
    /// the environment node, while UNKNOWN and the numeric codes listed below map to the wOTHER
    /// node; any other unmatched type returns null.
    /// </summary>
    private DatTreeNodeEx<BaseOccurrence> GetSpecialNode(OCC_TYPE occType)
    {

      foreach (DatTreeNodeEx<BaseOccurrence> node in _specialNodes)
      {
        if (node.Category == occType)
        {
          return node;
        }
        else if (node.Category == OCC_TYPE.wENVIRONMENT && (int)occType == 300)
        {
          return node;
        }
        // The organizers category holds the bundles (wBUNDLE), matched above. The formboard-harness,
        // assembly-group, formed-part, tape, lead-protection, chain-link, glue-point and studded-terminal
        // type codes that the categories also took have no member in the project model's OCC_TYPE.
        else if (node.Category == OCC_TYPE.wOTHER)
        {
          switch (occType)
          {
            // The formboard, sleeve, tape-group and other part codes listed here before have no member in
            // the project model's OCC_TYPE.
            case OCC_TYPE.UNKNOWN:
            case OCC_TYPE.wOTHER:
              return node;
          }
          if ((int)occType == 302 || (int)occType == 400 || (int)occType == 401 || (int)occType == 402 || (int)occType == 403 || (int)occType == 450)
          {
            return node;
          }
        }
      }

      return null;
    }

    #endregion

    /// <summary>
    /// Puts the named grouping nodes after all other siblings regardless of the ascend flag, then
    /// ranks them against each other. Pairs where neither node is named, or where either object is
    /// not a tree node, fall to the base sorter.
    /// </summary>
    protected class DesignerNodesSorter : NodeSorter
    {
      public DesignerNodesSorter(MultiSelectTreeView tree, bool ascend) : base(tree, ascend) { }

      public override int Compare(object x, object y)
      {
        if (x is DatTreeNodeEx<BaseOccurrence> node1 && y is DatTreeNodeEx<BaseOccurrence> node2)
        {
          bool node1HasOrder = LastNodesUnderMaster.Keys.Contains(node1.Name);
          bool node2HasOrder = LastNodesUnderMaster.Keys.Contains(node2.Name);

          if (node1HasOrder && !node2HasOrder)
          {
            return +1;
          }

          if (node2HasOrder && !node1HasOrder)
          {
            return -1;
          }

          if (node1HasOrder && node2HasOrder)
          {
            // Equal ranks, as for two nodes with the same grouping name, return +1.
            return LastNodesUnderMaster[node1.Name] < LastNodesUnderMaster[node2.Name] ? -1 : +1;
          }
        }
        return base.Compare(x, y);
      }
    }

    private IEnumerable<DatTreeNodeEx<BaseOccurrence>> GetSlaveNodes(BaseOccurrence masterN) => _nodes.GetSlaves(masterN.ID);
  }
}
